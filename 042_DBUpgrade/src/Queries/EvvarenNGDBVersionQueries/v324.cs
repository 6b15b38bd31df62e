/*
 * Adds the nullable decimal(15,6) euro exchange-rate columns that V331 later fills, one to each
 * listed table. FinKompenzacije also gains a plain TecajVrijednost column, which V331 reads as
 * that table's source rate.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V324
    {
        /// <summary>
        /// Each column is declared null with default 0. In SQL Server such a default fills only
        /// rows inserted later, so existing rows read NULL after this runs. V331 therefore wraps
        /// every rate in COALESCE before testing it for zero. decimal(15,6) allows at most nine
        /// digits before the decimal point.
        /// </summary>
        public const string query = @"



--BlagajnaUplatniceIsplatnice 
ALTER TABLE BlagajnaUplatniceIsplatnice								ADD  TecajVrijednostEUR decimal(15,6) null default 0

--Dnevnik 
ALTER TABLE Dnevnik													ADD  TecajVrijednostEUR decimal(15,6) null default 0


--DnevnikRadna 
ALTER TABLE DnevnikRadna											ADD  TecajVrijednostEUR decimal(15,6) null default 0


--FinKompenzacije 
ALTER TABLE FinKompenzacije											ADD  TecajVrijednost decimal(15,6) null default 0
ALTER TABLE FinKompenzacije											ADD  TecajVrijednostEUR decimal(15,6) null default 0


--FinObracunKamataStavke 
ALTER TABLE FinObracunKamataStavke									ADD  TecajEUR decimal(15,6) null default 0


--KnjigaIra
ALTER TABLE KnjigaIra												ADD  TecajVrijednostEUR decimal(15,6) null default 0

--KnjigaUra
ALTER TABLE KnjigaUra												ADD  TecajVrijednostEUR decimal(15,6) null default 0
--ObrtKnjigaPrimitakaIzdataka 


--Protokol
ALTER TABLE Protokol												ADD  TecajVrijednostEUR decimal(15,6) null default 0


--ProtokolKontiranje
ALTER TABLE ProtokolKontiranje										ADD  TecajEUR decimal(15,6) null default 0



--PutniNaloziAkontacije 
ALTER TABLE PutniNaloziAkontacije									ADD  TecajIznosEUR decimal(15,6) null default 0






--PutniNaloziDnevniceObracun 
ALTER TABLE PutniNaloziDnevniceObracun								ADD  TecajVrijednostEUR decimal(15,6) null default 0



--PutniNaloziPutniTroskovi 
ALTER TABLE PutniNaloziPutniTroskovi								ADD  TecajIznosEUR decimal(15,6) null default 0



--TecRazlikeStavke 
ALTER TABLE TecRazlikeStavke										ADD  TecajVrijednostEUR decimal(15,6) null default 0



--Uplata 
ALTER TABLE Uplata													ADD  TecajIznosEUR decimal(15,6) null default 0



";
    }
}
