/*
 * Registers five text codes in TekstoviZaglavlje, each with a description of where its text
 * appears on a printout.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V362
    {
        /// <summary>
        /// Each insert is wrapped in if not exists on KodTeksta, so a rerun adds only the missing
        /// codes and does not break the unique constraint that V360 put on that column. No
        /// TekstoviStavke rows are created, so each code starts with no text.
        /// </summary>
        public const string query = @"

if not exists( select KodTeksta from TekstoviZaglavlje where KodTeksta='FINCST038-001') 
begin
INSERT INTO TekstoviZaglavlje (KodTeksta, Opis)
VALUES ('FINCST038-001','IOS sa stupcima iznos i plaćeno: Tekst koji se nalazi na dnu ispisa prije footera')
end

if not exists( select KodTeksta from TekstoviZaglavlje where KodTeksta='FINCST019-001') 
begin
INSERT INTO TekstoviZaglavlje (KodTeksta, Opis)
VALUES ('FINCST019-001','IOS bez otvorenih stavki: Tekst koji se nalazi pri dnu ispisa');
end

if not exists( select KodTeksta from TekstoviZaglavlje where KodTeksta='FINCST019-002') 
begin
INSERT INTO TekstoviZaglavlje (KodTeksta, Opis)
VALUES ('FINCST019-002','IOS bez otvorenih stavki: Potpis i pečat ( slika )');
end

if not exists( select KodTeksta from TekstoviZaglavlje where KodTeksta='FINCST013-001') 
begin
INSERT INTO TekstoviZaglavlje (KodTeksta, Opis)
VALUES ('FINCST013-001','Opomena za plaćanje: Napomena');
end

if not exists( select KodTeksta from TekstoviZaglavlje where KodTeksta='FINOBR009-001') 
begin
INSERT INTO TekstoviZaglavlje (KodTeksta, Opis)
VALUES ('FINOBR009-001','Transparentnost: Izjava na dnu ispisa');
end

";
    }
}
