/*
 * Converts amounts, exchange rates and currency ids between kuna and euro using one fixed
 * conversion rate, and back-fills the euro columns of the financial database tables. The scalar
 * helpers divide by the rate to get euro and multiply by it to get kuna. When no currency code is
 * given, they pick the direction from the year: a date after 2022 multiplies, and an earlier one
 * divides. When the date is null, they use today's date instead. The database method runs one
 * large SQL batch over a fresh connection. The currency-id helpers look up currencies through
 * DataServiceMaticni.DSValuta. None of the methods share state beyond the rate constant.
 */
namespace DataServiceFinancijsko
{
	using System;
	using System.Data.Entity;
	using System.Windows.Controls;
	using System.Windows;

	/// <summary>
	/// Stateless static helper, so every call depends only on its arguments, the current date, the
	/// database and the TecajPrijelaza constant.
	/// </summary>
	public static class PrijelazEuro
	{
		//parametri za konverziju
		public const decimal TecajPrijelaza = 7.5345m;

		/// <summary>
		/// Divides by the conversion rate and rounds to two decimals, for example 100 / 7.5345 =
		/// 13.2722…, which returns 13.27.
		/// </summary>
		public static decimal KunaUEuro(decimal iznos) 
		{
			try
			{
				// Math.Round without a MidpointRounding argument rounds exact halves to the even
				// neighbour, not away from zero.
				return  Math.Round((iznos / TecajPrijelaza), 2);
			}
			catch (Exception ex)
			{
				// Any exception yields zero, so a caller cannot tell a failed conversion from a
				// genuine zero amount.
				return decimal.Zero;
			}
		}

		/// <summary>
		/// Multiplies by the conversion rate and rounds to two decimals, for example 10 * 7.5345 =
		/// 75.345, which rounds to even and returns 75.34 rather than 75.35.
		/// </summary>
		public static decimal EuroUKunu(decimal iznos) 
		{
			try
			{
				// For amounts near decimal.MaxValue the product exceeds the decimal range and
				// throws OverflowException, which the catch below turns into zero.
				return Math.Round((iznos * TecajPrijelaza), 2);
			}
			catch (Exception ex)
			{
				// As in KunaUEuro, a failure is reported as zero rather than thrown.
				return decimal.Zero;
			}
		}



		/// <summary>
		/// Runs the whole kuna-to-euro back-fill as a single SQL batch and returns true if it
		/// completed without an exception, or false otherwise; it takes no arguments and reads the
		/// connection string from DataManager.
		/// </summary>
		public static async System.Threading.Tasks.Task<bool> HandleKonverzijaOnData()
		{
            // The try covers opening the connection and executing the batch, so connection, SQL
            // and timeout errors all end in the false result below.
            try

			{
				// Each call builds its own SqlConnection from
				// DataManager.ConnectionStringData.ConnStrEvvarenData. The command starts with
				// empty text, and the SQL is assigned only after the connection is open.
				using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", new System.Data.SqlClient.SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData)))
				{
					// The batch first finds the ids of the active EUR and HRK rows in Valuta. For
					// each table, it fills every ...EUR amount column that is still NULL with the
					// kuna column divided by 7.53450, and COALESCE turns a NULL source into 0.
					// Because each UPDATE filters on the target being NULL, running the batch
					// again leaves values it already filled unchanged. This SQL uses its own
					// literal for the rate rather than TecajPrijelaza, so changing the C# constant
					// does not change what the batch writes.
					cmd.Connection.Open();

					//da bi pisao sql kod u cmd.Text
					cmd.CommandText = @"

		DECLARE @ValutaEUR int,@ValutaHRK int
		declare @TecajKon decimal(15,6)

		set @TecajKon = 7.534500




		SET @ValutaEUR = (SELECT TOP(1) Id FROM Valuta WHERE Oznaka = 'EUR' and Aktivan = 1) 	
		SET @ValutaHRK = (SELECT TOP(1) Id FROM Valuta WHERE Oznaka = 'HRK' and Aktivan = 1) 
		
		--BlagajnaStavke
		UPDATE BlagajnaStavke SET DonosEUR = COALESCE((Donos / 7.53450),0)  where DonosEUR is null 
		

        --BlagajnaUplatniceIsplatnice 
        UPDATE BlagajnaUplatniceIsplatnice SET UlazEUR = COALESCE((Ulaz / 7.53450),0) where UlazEUR is null 
        UPDATE BlagajnaUplatniceIsplatnice SET IzlazEUR =COALESCE((Izlaz / 7.53450),0) where IzlazEUR is null
		UPDATE BlagajnaUplatniceIsplatnice SET ValutaEURId =  ValutaId where ValutaEURId is null 
		UPDATE BlagajnaUplatniceIsplatnice SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK
		
        --Dnevnik 
        UPDATE Dnevnik SET DugujeEUR = COALESCE((Duguje / 7.53450),0) where DugujeEUR is null
        UPDATE Dnevnik SET PotrazujeEUR = COALESCE((Potrazuje / 7.53450),0) where PotrazujeEUR is null
		UPDATE Dnevnik SET ValutaEURId =  Valuta_Id where ValutaEURId is null
		UPDATE Dnevnik SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --DnevnikRadna 
        UPDATE DnevnikRadna SET DugujeEUR = COALESCE((Duguje / 7.53450),0) where DugujeEUR is null
        UPDATE DnevnikRadna SET PotrazujeEUR = COALESCE((Potrazuje / 7.53450),0)  where PotrazujeEUR is null
		UPDATE DnevnikRadna SET ValutaEURId =  Valuta_Id where ValutaEURId is null
		UPDATE DnevnikRadna SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK
		
        --FinKompenzacije 
        UPDATE FinKompenzacije SET DugujeEUR = COALESCE((Duguje / 7.53450),0) where DugujeEUR is null
        UPDATE FinKompenzacije SET PotrazujeEUR = COALESCE((Potrazuje / 7.53450),0) where PotrazujeEUR is null

        UPDATE FinKompenzacije SET PlacenoDugujeEUR = COALESCE((PlacenoDuguje / 7.53450),0) where PlacenoDugujeEUR is null
        UPDATE FinKompenzacije SET PlacenoPotrazujeEUR = COALESCE((PlacenoPotrazuje / 7.53450),0) where PlacenoPotrazujeEUR is null
        

        UPDATE FinKompenzacije SET KompenzacijaDugujeEUR = COALESCE((KompenzacijaDuguje / 7.53450),0)  where KompenzacijaDugujeEUR is null
        UPDATE FinKompenzacije SET KompenzacijaPotrazujeEUR = COALESCE((KompenzacijaPotrazuje / 7.53450),0) where KompenzacijaPotrazujeEUR is null
        UPDATE FinKompenzacije SET ValutaEURId =  ValutaId where ValutaEURId is null
        UPDATE FinKompenzacije SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --FinObracunKamataStavke 
        UPDATE FinObracunKamataStavke SET OsnovicaEUR = COALESCE((Osnovica / 7.53450),0) where OsnovicaEUR is null
        UPDATE FinObracunKamataStavke SET IznosKamateEUR = COALESCE((IznosKamate / 7.53450),0) where IznosKamateEUR is null
        UPDATE FinObracunKamataStavke SET ValutaEURId =  ValutaId where ValutaEURId is null
        UPDATE FinObracunKamataStavke SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --FinObracunKamataZaglavljePartner 
        UPDATE FinObracunKamataZaglavljePartner SET IznosKamateEUR = COALESCE((IznosKamate / 7.53450),0) where IznosKamateEUR is null
		

        --KnjigaIra
        UPDATE KnjigaIra SET IznosRacunEUR = COALESCE((IznosRacun / 7.53450),0)  where IznosRacunEUR is null
        UPDATE KnjigaIra SET VirtualSaldoEUR = COALESCE((VirtualSaldo / 7.53450),0)  where VirtualSaldoEUR is null
        UPDATE KnjigaIra SET IznosRacunRobaEUR = COALESCE((IznosRacunRobaKn / 7.53450),0)  where IznosRacunRobaEUR is null
        UPDATE KnjigaIra SET IznosRacunUslugaEUR = COALESCE((IznosRacunUslugaKn / 7.53450),0) where IznosRacunUslugaEUR is null
        UPDATE KnjigaIra SET IznosUslugaEUR = COALESCE((IznosUsluga / 7.53450),0) where IznosUslugaEUR is null
        UPDATE KnjigaIra SET IznosRobaEUR = COALESCE((IznosRoba / 7.53450),0)  where IznosRobaEUR is null
        UPDATE KnjigaIra SET IznosNePodlijezeEUR = COALESCE((IznosNePodlijeze / 7.53450),0) where IznosNePodlijezeEUR is null
        UPDATE KnjigaIra SET VirtualDMinPEUR = COALESCE((VirtualDMinP / 7.53450),0) where VirtualDMinPEUR is null
		UPDATE KnjigaIra SET ValutaEURId =  Valuta_Id  where ValutaEURId is null
		UPDATE KnjigaIra SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK
		
        --KnjigaUra
        UPDATE KnjigaUra SET IznosRacunEUR = COALESCE((IznosRacun / 7.53450),0) where IznosRacunEUR is null
        UPDATE KnjigaUra SET VirtualSaldoEUR = COALESCE((VirtualSaldo / 7.53450),0)  where VirtualSaldoEUR is null
        UPDATE KnjigaUra SET IznosRacunRobaEUR = COALESCE((IznosRacunRobaKn / 7.53450),0)  where IznosRacunRobaEUR is null
        UPDATE KnjigaUra SET IznosRacunUslugaEUR = COALESCE((IznosRacunUslugaKn / 7.53450),0)  where IznosRacunUslugaEUR is null
        UPDATE KnjigaUra SET IznosUslugaEUR = COALESCE((IznosUsluga / 7.53450),0)  where IznosUslugaEUR is null
        UPDATE KnjigaUra SET IznosRobaEUR = COALESCE((IznosRoba / 7.53450),0)  where IznosRobaEUR is null
        UPDATE KnjigaUra SET IznosNePodlijezeEUR = COALESCE((IznosNePodlijeze / 7.53450),0)  where IznosNePodlijezeEUR is null
        UPDATE KnjigaUra SET VirtualDMinPEUR = COALESCE((VirtualDMinP / 7.53450),0)  where VirtualDMinPEUR is null
        UPDATE KnjigaUra SET ValutaEURId =  Valuta_Id  where ValutaEURId is null
        UPDATE KnjigaUra SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --ObrtKnjigaPrimitakaIzdataka 
        UPDATE ObrtKnjigaPrimitakaIzdataka SET PrimitakEUR = COALESCE((Primitak / 7.53450),0) where PrimitakEUR is null
        UPDATE ObrtKnjigaPrimitakaIzdataka SET IzdatakEUR = COALESCE((Izdatak / 7.53450),0) where IzdatakEUR is null
        UPDATE ObrtKnjigaPrimitakaIzdataka SET PdvPrimitakEUR = COALESCE((PdvPrimitak / 7.53450),0) where PdvPrimitakEUR is null
        UPDATE ObrtKnjigaPrimitakaIzdataka SET PdvIzdatakEUR = COALESCE((PdvIzdatak / 7.53450),0) where PdvIzdatakEUR is null
		

        --Protokol
        UPDATE Protokol SET IznosEUR = COALESCE((Iznos / 7.53450),0) where IznosEUR is null
        UPDATE Protokol SET NeoporezivIznosEUR = COALESCE((NeoporezivIznos / 7.53450),0)	 where NeoporezivIznosEUR is null
        update Protokol set IznosPDVEur = ROUND(COALESCE(IznosPDV,0) / @TecajKon,2) where IznosPDVEUR is null
        UPDATE Protokol SET ValutaEURId =  Valuta_Id where ValutaEURId is null
		UPDATE Protokol SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK 

        --ProtokolIIzvod
        UPDATE ProtokolIzvod SET IznosIsplataEUR = COALESCE((IznosIsplata / 7.53450),0)  where IznosIsplataEUR is null
        UPDATE ProtokolIzvod SET IznosUplataEUR = COALESCE((IznosUplata / 7.53450),0) where IznosUplataEUR is null
        UPDATE ProtokolIzvod SET PrethStanjeEUR = COALESCE((PrethStanje / 7.53450),0) where PrethStanjeEUR is null
        UPDATE ProtokolIzvod SET TrenutnoStanjeEUR = COALESCE((TrenutnoStanje / 7.53450),0) where TrenutnoStanjeEUR is null
        UPDATE ProtokolIzvod SET ValutaEURId =  ValutaId where ValutaEURId is null
        UPDATE ProtokolIzvod SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --ProtokolIzvodStavke
        UPDATE ProtokolIzvodStavke SET PotrazujeEUR = COALESCE((Potrazuje / 7.53450),0)  where PotrazujeEUR is null
        UPDATE ProtokolIzvodStavke SET DugujeEUR = COALESCE((Duguje / 7.53450),0)  where DugujeEUR is null
        UPDATE ProtokolIzvodStavke SET ValutaEURId =  ValutaId  where ValutaEURId is null
        UPDATE ProtokolIzvodStavke SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --ProtokolKontiranje
        UPDATE ProtokolKontiranje SET DugujeEUR = COALESCE((Duguje / 7.53450),0)  where DugujeEUR is null
        UPDATE ProtokolKontiranje SET PotrazujeEUR = COALESCE(( Potrazuje / 7.53450),0) where PotrazujeEUR is null
     

        --ProtokolPorez
        UPDATE ProtokolPorez SET OsnovicaEUR = COALESCE((Osnovica / 7.53450),0)  where OsnovicaEUR is null
        UPDATE ProtokolPorez SET IznosPorezaEUR = COALESCE((IznosPoreza / 7.53450),0) where IznosPorezaEUR is null
        UPDATE ProtokolPorez SET NeoporezivIznosEUR = COALESCE((NeoporezivIznos / 7.53450),0) where NeoporezivIznosEUR is null
        

        --ProtokolTransakcijePlacanja 
        UPDATE ProtokolTransakcijePlacanja SET IznosEUR = COALESCE((Iznos / 7.53450),0)  where IznosEUR is null
        UPDATE ProtokolTransakcijePlacanja SET ValutaEURId =  Valuta_Id where ValutaEURId is null
        UPDATE ProtokolTransakcijePlacanja SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --PutniNaloziAkontacije 
        UPDATE PutniNaloziAkontacije SET IznosEUR = COALESCE((Iznos / 7.53450),0) where IznosEUR is null
        UPDATE PutniNaloziAkontacije SET ValutaEURId =  Valuta_Id where ValutaEURId is null
        UPDATE PutniNaloziAkontacije SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --PutniNaloziCijenaGoriva 
        UPDATE PutniNaloziCijenaGoriva SET CijenaEUR = COALESCE((Cijena / 7.53450),0)  where CijenaEUR is null
		

        --ProtokolVeze
        UPDATE ProtokolVeze SET ZatvoreniIznosEUR = COALESCE((ZatvoreniIznosKn / 7.53450),0)  where ZatvoreniIznosEUR is null
        UPDATE ProtokolVeze SET ZatvoreniIznosEURStorno = COALESCE((ZatvoreniIznosKnStorno / 7.53450),0) where ZatvoreniIznosEURStorno is null
       

        --PutniNaloziDnevnice 
        UPDATE PutniNaloziDnevnice SET IznosEUR = COALESCE((Iznos / 7.53450),0) where IznosEUR is null
        UPDATE PutniNaloziDnevnice SET MaxNeporezivIznosEUR = COALESCE((MaxNeporezivIznos / 7.53450),0) where MaxNeporezivIznosEUR is null
        UPDATE PutniNaloziDnevnice SET ValutaEURId =  Valuta_Id  where ValutaEURId is null
        UPDATE PutniNaloziDnevnice SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK 

        --PutniNaloziDnevniceObracun 
        UPDATE PutniNaloziDnevniceObracun SET IznosEUR = COALESCE((IznosKunski / 7.53450),0)  where IznosEUR is null
        UPDATE PutniNaloziDnevniceObracun SET IznosDnevniceEUR = COALESCE((IznosDnevniceKunski / 7.53450),0) where IznosDnevniceEUR is null
		UPDATE PutniNaloziDnevniceObracun SET ValutaEURId =  Valuta_Id where ValutaEURId is null
		UPDATE PutniNaloziDnevniceObracun SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        --PutniNaloziLokoVoznja 
        UPDATE PutniNaloziLokoVoznja SET UkupanIznosEUR = COALESCE((UkupanIznos / 7.53450),0) where UkupanIznosEUR is null
        

        --PutniNaloziModelObracuna 
        UPDATE PutniNaloziModelObracuna SET VrijednostEUR = COALESCE((Vrijednost / 7.53450),0) where VrijednostEUR is null
      

        --PutniNaloziPutniTroskovi 
        UPDATE PutniNaloziPutniTroskovi SET IznosEUR = COALESCE((Iznos / 7.53450),0)  where IznosEUR is null
        UPDATE PutniNaloziPutniTroskovi SET OdobreniIznosEUR = COALESCE(( OdobreniIznos / 7.53450),0) where OdobreniIznosEUR is null
        UPDATE PutniNaloziPutniTroskovi SET ValutaEURId =  Valuta_Id where ValutaEURId is null
        UPDATE PutniNaloziPutniTroskovi SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK

        

        --RazradaPorezaIRA 
        UPDATE RazradaPorezaIRA SET IznosOsnovicaEUR = COALESCE((IznosOsnovica / 7.53450),0)  where IznosOsnovicaEUR is null
        UPDATE RazradaPorezaIRA SET IznosPorezMozeSeOdbitiEUR = COALESCE((IznosPorezMozeOdbiti / 7.53450),0)  where IznosPorezMozeSeOdbitiEUR is null
        UPDATE RazradaPorezaIRA SET IznosPorezNeMozeSeOdbitiEUR = COALESCE((IznosPorezNeMozeOdbiti / 7.53450),0) where IznosPorezNeMozeSeOdbitiEUR is null
	UPDATE RazradaPorezaIRA SET OsnovicaMozeSeOdbitiEUR = COALESCE((OsnovicaMozeSeOdbiti / 7.53450),0)	  where OsnovicaMozeSeOdbitiEUR is null

        --RazradaPorezaIRANaplacenaReal 
        UPDATE RazradaPorezaIRANaplacenaReal SET IznosOsnovicaEUR = COALESCE((IznosOsnovica / 7.53450),0) where IznosOsnovicaEUR is null
        UPDATE RazradaPorezaIRANaplacenaReal SET IznosPorezMozeOdbitiEUR = COALESCE((IznosPorezMozeOdbiti / 7.53450),0) where IznosPorezMozeOdbitiEUR is null
        UPDATE RazradaPorezaIRANaplacenaReal SET IznosPorezNeMozeOdbitiEUR = COALESCE((IznosPorezNeMozeOdbiti / 7.53450),0) where IznosPorezNeMozeOdbitiEUR is null
        UPDATE RazradaPorezaIRANaplacenaReal SET OsnovicaMozeSeOdbitiEUR = COALESCE((OsnovicaMozeSeOdbiti / 7.53450),0) where OsnovicaMozeSeOdbitiEUR is null

        --RazradaPorezaURA 
        UPDATE RazradaPorezaURA SET IznosOsnovicaEUR = COALESCE((IznosOsnovica / 7.53450),0) where IznosOsnovicaEUR is null
        UPDATE RazradaPorezaURA SET IznosPorezMozeSeOdbitiEUR = COALESCE((IznosPorezMozeOdbiti / 7.53450),0) where IznosPorezMozeSeOdbitiEUR is null
        UPDATE RazradaPorezaURA SET IznosPorezNeMozeSeOdbitiEUR = COALESCE((IznosPorezNeMozeOdbiti / 7.53450),0) where IznosPorezNeMozeSeOdbitiEUR is null
	UPDATE RazradaPorezaURA SET OsnovicaMozeSeOdbitiEUR = COALESCE((OsnovicaMozeSeOdbiti / 7.53450),0)	 where OsnovicaMozeSeOdbitiEUR is null
		
        --RazradaPorezaURANaplacenaReal 
        UPDATE RazradaPorezaURANaplacenaReal SET IznosOsnovicaEUR = COALESCE((IznosOsnovica / 7.53450),0)  where IznosOsnovicaEUR is null
        UPDATE RazradaPorezaURANaplacenaReal SET IznosPorezMozeOdbitiEUR = COALESCE((IznosPorezMozeOdbiti / 7.53450),0)  where IznosPorezMozeOdbitiEUR is null
        UPDATE RazradaPorezaURANaplacenaReal SET IznosPorezNeMozeOdbitiEUR = COALESCE((IznosPorezNeMozeOdbiti / 7.53450),0)  where IznosPorezNeMozeOdbitiEUR is null
        UPDATE RazradaPorezaURANaplacenaReal SET OsnovicaMozeSeOdbitiEUR = COALESCE((OsnovicaMozeSeOdbiti / 7.53450),0)  where OsnovicaMozeSeOdbitiEUR is null
        

        --RazradaPorezaProtokol 
        UPDATE RazradaPorezaProtokol SET IznosOsnovicaEUR = COALESCE((IznosOsnovica / 7.53450),0) where IznosOsnovicaEUR is null
        UPDATE RazradaPorezaProtokol SET IznosPorezMozeOdbitiEUR = COALESCE((IznosPorezMozeOdbiti / 7.53450),0) where IznosPorezMozeOdbitiEUR is null
        UPDATE RazradaPorezaProtokol SET IznosPorezNeMozeOdbitiEUR = COALESCE((IznosPorezNeMozeOdbiti / 7.53450),0) where IznosPorezNeMozeOdbitiEUR is null
        UPDATE RazradaPorezaProtokol SET OsnovicaMozeSeOdbitiEUR = COALESCE((OsnovicaMozeSeOdbiti / 7.53450),0) where OsnovicaMozeSeOdbitiEUR is null
		
		

        --SaldakontiVeze
        UPDATE SaldakontiVeze SET ZatvoreniIznosEUR = COALESCE((ZatvoreniIznosKn / 7.53450),0) where ZatvoreniIznosEUR is null
        UPDATE SaldakontiVeze SET ZatvoreniIznosEURStorno = COALESCE((ZatvoreniIznosKnStorno / 7.53450),0) where ZatvoreniIznosEURStorno is null
      

        --TecRazlikeStavke 
        UPDATE TecRazlikeStavke SET TecRazlikaIznosDugujeEUR = COALESCE((TecRazlikaIznosDuguje / 7.53450),0) where TecRazlikaIznosDugujeEUR is null
        UPDATE TecRazlikeStavke SET TecRazlikaIznosPotrazujeEUR = COALESCE((TecRazlikaIznosPotrazuje / 7.53450),0) where TecRazlikaIznosPotrazujeEUR is null
	    UPDATE TecRazlikeStavke SET ValutaEURId =  Valuta_Id where ValutaEURId is null
	    UPDATE TecRazlikeStavke SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK
	    
	    
        --Temeljnica 
        UPDATE Temeljnica SET VirtualTemeljnicaDugujeEUR = COALESCE((VirtualTemeljnicaDuguje / 7.53450),0) where VirtualTemeljnicaDugujeEUR is null
        UPDATE Temeljnica SET VirtualTemeljnicaPotrazujeEUR = COALESCE((VirtualTemeljnicaPotrazuje / 7.53450),0) where VirtualTemeljnicaPotrazujeEUR is null
        UPDATE Temeljnica SET VirtualTemeljnicaSaldoEUR = COALESCE((VirtualTemeljnicaSaldo / 7.53450),0) where VirtualTemeljnicaSaldoEUR is null

        --TemeljnicaRadna 
        UPDATE TemeljnicaRadna SET VirtualTemeljnicaDugujeEUR = COALESCE((VirtualTemeljnicaDuguje / 7.53450),0) where VirtualTemeljnicaDugujeEUR is null
        UPDATE TemeljnicaRadna SET VirtualTemeljnicaPotrazujeEUR = COALESCE((VirtualTemeljnicaPotrazuje / 7.53450),0) where VirtualTemeljnicaPotrazujeEUR is null
        UPDATE TemeljnicaRadna SET VirtualTemeljnicaSaldoEUR = COALESCE((VirtualTemeljnicaSaldo / 7.53450),0) where VirtualTemeljnicaSaldoEUR is null
        

        --Uplata 
        UPDATE Uplata SET IznosEUR = COALESCE((IznosKunski / 7.53450),0) where IznosEUR is null
        UPDATE Uplata SET VirtualSaldoEUR = COALESCE((VirtualSaldo / 7.53450),0) where VirtualSaldoEUR is null
        UPDATE Uplata SET ValutaEURId = ValutaId where ValutaEURId is null
        UPDATE Uplata SET ValutaEURId =  @ValutaEUR WHERE ValutaEURId = @ValutaHRK
        
        
        
        
        Update BlagajnaUplatniceIsplatnice SET TecajVrijednostEUR		        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round(@TecajKon / TecajVrijednost ,6) ,0) ELSE 0 END where TecajVrijednostEUR is null
Update Dnevnik SET TecajVrijednostEUR				                        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round(@TecajKon /  TecajVrijednost ,6) ,0) ELSE 0 END where TecajVrijednostEUR is null
Update DnevnikRadna SET  TecajVrijednostEUR			                        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round(@TecajKon / TecajVrijednost ,6),0)  ELSE 0 END where TecajVrijednostEUR is null
Update FinKompenzacije SET TecajVrijednostEUR		                        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round(@TecajKon / TecajVrijednost ,6),0) ELSE 0 END where TecajVrijednostEUR is null
Update FinObracunKamataStavke SET  TecajEUR			                        = CASE WHEN COALESCE(Tecaj,0)		    <> 0 THEN COALESCE(Round( @TecajKon / Tecaj ,6) ,0) ELSE 0 END where TecajEUR is null
Update KnjigaIra SET  TecajVrijednostEUR			                        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round( @TecajKon / TecajVrijednost ,6),0)  ELSE 0 END where TecajVrijednostEUR is null
Update KnjigaUra SET TecajVrijednostEUR				                        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round( @TecajKon / TecajVrijednost ,6) ,0) ELSE 0 END where TecajVrijednostEUR is null
Update Protokol SET  TecajVrijednostEUR				                        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round( @TecajKon / TecajVrijednost ,6) ,0) ELSE 0 END where TecajVrijednostEUR is null
Update ProtokolKontiranje SET  TecajEUR				                        = CASE WHEN COALESCE(Tecaj,0)		    <> 0 THEN COALESCE(Round( @TecajKon / Tecaj ,6) ,0) ELSE 0 END where TecajEUR is null
Update PutniNaloziAkontacije SET TecajIznosEUR		                        = CASE WHEN COALESCE(TecajIznos,0)		<> 0 THEN COALESCE(Round( @TecajKon / TecajIznos ,6),0)  ELSE 0 END where TecajIznosEUR is null
Update PutniNaloziDnevniceObracun SET  TecajVrijednostEUR			        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round( @TecajKon / TecajVrijednost ,6),0)  ELSE 0 END where TecajVrijednostEUR is null
Update PutniNaloziPutniTroskovi SET  TecajIznosEUR					        = CASE WHEN COALESCE(TecajIznos,0)		<> 0 THEN COALESCE(Round( @TecajKon / TecajIznos ,6) ,0) ELSE 0 END where TecajIznosEUR is null
Update TecRazlikeStavke SET  TecajVrijednostEUR						        = CASE WHEN COALESCE(TecajVrijednost,0) <> 0 THEN COALESCE(Round( @TecajKon / TecajVrijednost ,6) ,0) ELSE 0 END where TecajVrijednostEUR is null
Update Uplata SET TecajIznosEUR										        = CASE WHEN COALESCE(TecajIznos,0)		<> 0 THEN COALESCE(Round(@TecajKon /  TecajIznos ,6) ,0) ELSE 0 END where TecajIznosEUR is null
        






        ";


					// Before this runs, each ValutaEURId is first copied from the row's existing
					// currency id, and an HRK id is then replaced by the EUR id. If either Valuta
					// lookup finds no row, its variable is NULL and the "= @ValutaHRK" comparison
					// matches no rows, so the copied ids stay. The rate columns at the end store
					// @TecajKon divided by the old rate, rounded to six places. For example, an
					// old rate of 7.53 becomes 1.000598, and a zero or NULL old rate becomes 0.
					// Only IznosPDVEur is rounded to two decimals among the amount columns.
					var result = await cmd.ExecuteNonQueryAsync();
					// The returned row count is only printed to the console; it is not part of the
					// method's result.
					Console.WriteLine(result);





				}//using


				// True means only that the batch ran without an exception; it says nothing about
				// how many rows, if any, were updated.
				return true;


			}
			catch (Exception ex)
			{
				// The exception is discarded. The shown code opens no transaction, so any UPDATE
				// statements that completed before an error stay committed when false is returned.
				return false;
			}


		}//HandleKonverzijaOnData


		/// <summary>
		/// Converts an amount with two-decimal rounding. An empty code means the direction comes
		/// from the date, or from today when the date is null. The code "hrk" multiplies by the
		/// rate like EuroUKunu, and "eur" divides like KunaUEuro. Any other code returns the amount
		/// unchanged and unrounded.
		/// </summary>
		public static decimal Konverzija( decimal iznos, DateTime? datum = null, string oznakaValute="")
		{

			try
			{
				// Only the exact empty string, which is the default, enters the date-based branch;
				// a null code skips it and reaches the final else below.
				if (oznakaValute == "")
				{
					if (datum != null)
					{
						// "Year > 2022" means any date from 1 January 2023 on. For example, 100
						// with a date in 2023 returns 753.45.
						if (datum.Value.Year > 2022){
							return Math.Round(iznos * TecajPrijelaza,2);
						}

						// Dates in 2022 or earlier divide instead, so 100 with a date of 31
						// December 2022 returns 13.27.
						return Math.Round(iznos / TecajPrijelaza,2);

					}
					else
					{
						//systemski datum
						if (DateTime.Today.Year > 2022)
						{
							// With no date given, today's year decides the direction, so the same
							// call can give a different result depending on the date it runs.
							return Math.Round(iznos * TecajPrijelaza, 2);

						}

						return Math.Round(iznos / TecajPrijelaza, 2);
					}

				}//if "" 

				// The comparison is exact and case-sensitive, so "HRK" or "Hrk" do not match here
				// and fall through to the unchanged result at the end.
				if (oznakaValute == "hrk")
				{
					return Math.Round(iznos * TecajPrijelaza,2);

				}

				if (oznakaValute == "eur")
				{
					return Math.Round(iznos / TecajPrijelaza,2);
				}
				else
				{
					// Foreign currency codes, upper-case codes and null all return the input
					// amount as is, without rounding.
					return iznos;
				}



			}
			catch (Exception ex)
			{

				// Any exception, such as an overflow in the multiplication, yields zero.
				return decimal.Zero;
			}


		}//Konverzija

        /// <summary>
        /// Converts an exchange-rate value between the kuna and euro bases, rounded to six
        /// decimals. It uses the same choice rules as Konverzija: an empty code follows the date or
        /// today, "hrk" and "eur" are matched exactly, and any other code returns the value
        /// unchanged.
        /// </summary>
        public static decimal KonverzijaTecaja(decimal iznos, DateTime? datum = null, string oznakaValute="")
        {

            try
            {
                // This early return for zero keeps TecajPrijelaza / iznos below from throwing
                // DivideByZeroException. It also makes every branch return 0 for a zero input.
                if (iznos == decimal.Zero) return decimal.Zero;

                if (oznakaValute == "")
                {
                    if (datum != null)
                    {
                        if (datum.Value.Year > 2022)
                        {
                            // From 2023 on, the rate is inverted against the conversion rate. For
                            // example, 7.53 becomes 7.5345 / 7.53 = 1.000598, and 7.5345 becomes
                            // 1.000000.
                            return Math.Round(TecajPrijelaza / iznos, 6);
                        }

                        // Up to 2022, the value is divided by the conversion rate instead. For
                        // example, 7.53 becomes 0.999403.
                        return Math.Round(iznos / TecajPrijelaza, 6);

                    }
                    else
                    {
                        //systemski datum
                        if (DateTime.Today.Year > 2022)
                        {
                            // When no date is given, today's year chooses between the same two
                            // formulas.
                            return Math.Round(TecajPrijelaza / iznos, 6);

                        }

                        return Math.Round(iznos / TecajPrijelaza, 6);
                    }

                }//if "" 

                // Only the exact lower-case "hrk" takes the inverting formula, whatever the date.
                if (oznakaValute == "hrk")
                {
                    return Math.Round(TecajPrijelaza / iznos, 6);

                }

                if (oznakaValute == "eur")
                {
                    // Only the exact lower-case "eur" takes the dividing formula, whatever the
                    // date.
                    return Math.Round(iznos / TecajPrijelaza, 6);
                }
                else
                {
                    // Any other code, including null, returns the rate untouched and unrounded.
                    return iznos;
                }



            }
            catch (Exception ex)
            {

                // Failures return zero, the same value returned for a zero input.
                return decimal.Zero;
            }


        }//Konverzija Tecaja

        /// <summary>
        /// Maps a currency id to the id a posting should use. Currencies whose ValutaKnjizenja is
        /// false keep their own id. For the others, the result is the "hrk" currency for dates up
        /// to 2022, or the "eur" currency from 2023 on; today's date is used when datum is null.
        /// The reverse parameter is not read in this method.
        /// </summary>
        public static short? KonverzijaValuta(short valutaId, DateTime? datum, bool reverse = false)
		{
			try
			{
				if (datum != null)
				{
					// The currency is loaded by id first because its ValutaKnjizenja flag decides
					// whether any substitution happens at all.
					var Valuta = DataServiceMaticni.DSValuta.GetValutaById(valutaId);
					// A currency whose ValutaKnjizenja is false returns its own id, whatever the
					// date.
					if (Valuta.ValutaKnjizenja == false) return Valuta.Id;


					// Dates in 2022 or earlier map to the "hrk" currency.
					if (datum.Value.Year <= 2022)
					{
						var valHrk = DataServiceMaticni.DSValuta.GetValutaByOznaka("hrk");
						// If the "hrk" lookup returns null, the original id is kept instead.
						if (valHrk != null) return valHrk.Id;

						return Valuta.Id;

					}

					// Dates from 2023 on map to the "eur" currency, falling back to the original
					// id when the lookup returns null.
					var valEur = DataServiceMaticni.DSValuta.GetValutaByOznaka("eur");

					if (valEur != null) return valEur.Id;

					return Valuta.Id;


				}
				else
				{
					// This branch mirrors the dated one but uses today's year, so its answer
					// changes once the system clock passes into 2023.
					var Valuta = DataServiceMaticni.DSValuta.GetValutaById(valutaId);
					if (Valuta.ValutaKnjizenja == false) return Valuta.Id;
					//systemski datum

					if (DateTime.Today.Year <= 2022)
					{
						var valHrk = DataServiceMaticni.DSValuta.GetValutaByOznaka("hrk");
						if (valHrk != null) return valHrk.Id;

						// As in the dated branch, when the "hrk" lookup returns null the caller
						// gets the original id back.
						return Valuta.Id;

					}

					var valEur = DataServiceMaticni.DSValuta.GetValutaByOznaka("eur");

					// This is the same null check on the "eur" lookup as in the dated branch.
					if (valEur != null) return valEur.Id;

					return Valuta.Id;
				}



			}
			catch (Exception ex)
			{

				// Any exception, including one caused by dereferencing the first lookup's result,
				// produces null instead of an id.
				return null;
			}


		}//KonverzijaValuta

        /// <summary>
        /// Picks the currency id that belongs with a given currency, checking rules in a fixed
        /// order. First, a currency whose ValutaKnjizenja is false keeps its id. Then devizno keeps
        /// the id. Then donesiHRK returns the "hrk" id. Otherwise, the method returns the "eur" id.
        /// There is no try block, so exceptions from the lookups reach the caller.
        /// </summary>
        public static short GetPripadajucaValuta(short valutaId, bool donesiHRK = false, bool devizno = false)
        {
            //konverzija po potrebi u samo valute

            var valuta = DataServiceMaticni.DSValuta.GetValutaById(valutaId);

            // This check comes before both flags, so a currency whose ValutaKnjizenja is false
            // keeps its id even when donesiHRK is true.
            if (valuta.ValutaKnjizenja == false) return valutaId;

            // devizno is checked before donesiHRK, so when both are true the original id is
            // returned.
            if(devizno == true)
            {
                return valutaId;

            }


            if (donesiHRK == true)
            {
                var hrkRes = DataServiceMaticni.DSValuta.GetValutaByOznaka("hrk");
                // The Id is read directly from the lookup result with no null check, unlike
                // KonverzijaValuta.
                return hrkRes.Id;
            }
            else
            {
                // The currency's own Oznaka is compared with an exact, case-sensitive match. If it
                // does not match, the id comes from looking up "eur" instead.
                if (valuta.Oznaka == "eur") return valutaId;
                else
                {
                    var valutaEks = DataServiceMaticni.DSValuta.GetValutaByOznaka("eur");

                    return valutaEks.Id;

                }

            }




        }//GetPripadajucaValuta

        /// <summary>
        /// Builds a display string with the converted amount and a label naming the result's
        /// currency. For example, the "eur" code with 100 gives "HRK: 753.45", and the "hrk" code
        /// with 100 gives "EUR: 13.27". Codes are compared case-insensitively here, unlike in
        /// Konverzija. The number is formatted by decimal.ToString, so the decimal separator
        /// follows the current culture.
        /// </summary>
        public static string KonverzijaString(decimal iznos, DateTime? datum = null, string oznakaValute = "")
        {

            try
            {
                // An empty code falls back to the date, or to today's date when none is given, to
                // decide whether to show a kuna or a euro figure.
                if (oznakaValute == "")
                {
                    if (datum != null)
                    {
                        // From 2023 on, the amount is treated as euro and shown in kuna, so 100
                        // becomes "HRK: 753.45".
                        if (datum.Value.Year > 2022)
                        {
                            return "HRK: " + Math.Round(iznos * TecajPrijelaza, 2);

                        }

                        // Up to 2022, the amount is treated as kuna and shown in euro, so 100
                        // becomes "EUR: 13.27".
                        return "EUR: " + Math.Round(iznos / TecajPrijelaza, 2);

                    }
                    else
                    {
                        //systemski datum
                        if (DateTime.Today.Year > 2022)
                        {
                            return "HRK: " + Math.Round(iznos * TecajPrijelaza, 2);

                        }

                        return "EUR: " + Math.Round(iznos / TecajPrijelaza, 2);
                    }

                }//if "" 


                //po unesenoj valuti
                if (oznakaValute.ToLower() != "hrk" && oznakaValute.ToLower() != "eur")
                {
                    // Any code other than hrk or eur, such as a foreign currency, uses the same
                    // date rule as an empty code, rather than returning the amount unchanged as
                    // Konverzija does.
                    if (datum != null)
                    {
                        if (datum.Value.Year > 2022)
                        {
                            return "HRK: " + Math.Round(iznos * TecajPrijelaza, 2);

                        }

                        return "EUR: " + Math.Round(iznos / TecajPrijelaza, 2);

                    }
                    else
                    {
                        //systemski datum
                        if (DateTime.Today.Year > 2022)
                        {
                            return "HRK: " + Math.Round(iznos * TecajPrijelaza, 2);

                        }

                        return "EUR: " + Math.Round(iznos / TecajPrijelaza, 2);
                    }



                }

                // Here "hrk" names the input currency, so the amount is divided and labelled EUR.
                // This is the opposite direction to the "hrk" branch of Konverzija.
                if (oznakaValute.ToLower() == "hrk")
                {
                    return "EUR: " + Math.Round(iznos / TecajPrijelaza, 2);

                }

                // "eur" names the input currency, so the amount is multiplied by the rate and
                // labelled HRK.
                if (oznakaValute.ToLower() == "eur")
                {
                    return "HRK: " + Math.Round(iznos * TecajPrijelaza, 2);


                }

                return "";


            }
            catch (Exception ex)
            {

                // A null code throws at the first ToLower call, and that exception lands here, so
                // the caller gets an empty string.
                return "";
            }


        }//KonverzijaString
	}//class

}//namespace
