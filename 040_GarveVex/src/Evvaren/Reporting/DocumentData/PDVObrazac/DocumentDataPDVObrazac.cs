using Evvaren.DataPersister;

namespace Evvaren.Reporting.DocumentData.PDVObrazac
{
  using DataEvvaren.Configuration;
  using DataEvvaren.Reports.Joppd;
  using DataEvvarenMain;
  using DevExpress.XtraPrinting;
  using FirstRunWizard.Registration.Common;
  using System;
  using QuavaRo;
  using VizitUserData;
  using static Evvaren.Reporting.DocumentData.PDVObrazac.ObrazacPDV;

  /// <reference group="PDVObrazac" isEditable="false">
  /// <description width="100%">
  /// <p>
  /// PDVObrazac kreira PDV obrazak, koji se koristi u Hrvatskoj.
  /// </p>
  /// </description>
  /// </reference>
  public class PDVObrazacCreate
  {
    /// <summary>
    /// The constructor sets nothing and the class declares no fields, so each CreateObrazac call
    /// depends only on its arguments and on the data read during that call.
    /// </summary>
    public PDVObrazacCreate()
    {
      
    }

    /// <summary>
    /// Every period query compares against datumOD and datumDO inclusively at both ends. kreatorIme
    /// and kreatorPrezime default to empty strings and fill Ime, Prezime and Autor. adresant
    /// replaces the configured recipient only when it is not exactly empty. path and filename are
    /// not used here except to be passed unchanged to CreateObrazacPDV at the end. The method
    /// returns nothing and reports failure only through a message box, so its caller cannot tell
    /// whether a file was written.
    /// </summary>
    internal void CreateObrazac(string path, DateTime datumOD, DateTime datumDO,string filename, string kreatorIme="", string kreatorPrezime="",string adresant="")
    {
      // One try block covers the header, every query and the final write. The first exception
      // skips all remaining steps and goes straight to the message box.
      try
      {
        // obgs collects every header and amount field as it is produced and is passed to
        // ObrazacPDV only after the last assignment. The order of the assignments below therefore
        // does not matter, except that Podatak811 to Podatak815 must be filled before Podatak810
        // is computed from them.
        ObrazacPDVArgs obgs = new ObrazacPDVArgs();

        // The company record is read once here and reused for the address, OIB, name and place
        // fields. Nothing below reads it again.
        DataEvvarenMain.PoslovniSubjekt pos =
          DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

        // Adresa and, a few lines below, Ulica both receive pos.Adresa. The house number goes
        // separately into BrojUlice.
        obgs.Adresa = pos.Adresa;
        obgs.BrojUlice = pos.AdresaBroj;
        // Uses the local clock at the moment of the call, formatted with the yyyy-MM-ddTHH:mm:ss
        // pattern, so the value carries no time zone offset.
        obgs.Datum = System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");


        obgs.Ulica = pos.Adresa;
        // Autor always contains the separating space. With both names left at their defaults it is
        // a single space, and with only a surname it starts with a space.
        obgs.Autor = kreatorIme + " " + kreatorPrezime;
        // The period bounds are formatted as yyyy-MM-dd only for the header. The queries receive
        // the original DateTime values, including any time part, so a time on datumDO decides
        // which rows on the last day match a DatumPDV or DatumDokumenta comparison.
        obgs.DatumOd = datumOD.ToString("yyyy-MM-dd");
        obgs.DatumDo = datumDO.ToString("yyyy-MM-dd");
        // A new GUID is generated on every call, so two runs for the same period and company
        // produce different identifiers.
        obgs.Identifikator = System.Guid.NewGuid().ToString();
        obgs.Prezime = kreatorPrezime;
        // Ime and Prezime carry the raw arguments, so with the defaults they stay empty strings.
        obgs.Ime = kreatorIme; ;



        obgs.OIB = pos.OIB;
        obgs.Naziv = pos.Naziv;
        // If pos.Mjesto is null, this line throws before any query has run and the outer catch
        // reports it.
        obgs.Mjesto = pos.Mjesto.Naziv;
        // Only an exact empty string selects the configured recipient. A null adresant is not
        // equal to string.Empty, so it is copied into Adresant as null. A whitespace-only value is
        // kept as given.
        if(adresant == string.Empty)
        {
          // The fallback recipient comes from the per-user settings held in EvvarenStatic, so
          // different users can get different Adresant values for the same data.
          obgs.Adresant = VizitUserData.EvvarenStatic.evvarenPostavke.PostavkeKorisnika.PDVObrazacAdresant;
        }
        else
        {
          obgs.Adresant = adresant;
        }
        

        // The tax-office code is fetched through a separate call rather than taken from the
        // company record read above.
        obgs.Ispostava = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjektSifraIspostave();
        #region Podatak000
        obgs.Podatak000 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak000>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I', 'II')
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
        --</Podatak000>
        ", datumOD, datumDO);
        #endregion Podatak000

        #region Podatak100
        obgs.Podatak100 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak100>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') 
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
        --</Podatak100>
        ", datumOD, datumDO);
        #endregion Podatak100

        #region Podatak101
        // Group I, position 1 only. The blocks up to Podatak110 repeat this query and change only
        // the PozicijaPdv constant. A change to the shared filters has to be made in each of them,
        // or the parts no longer add up to Podatak100.
        obgs.Podatak101 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak101>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =1
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
        --</Podatak101>
        ", datumOD, datumDO);
        #endregion Podatak101

        #region Podatak102
        obgs.Podatak102 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak102>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =2
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak102>
        ", datumOD, datumDO);
        #endregion Podatak102

        #region Podatak103
        // Position 3. A breakdown line contributes here only if its PozicijaPdvId points at a
        // PozicijaPdv record with GrupaPdv 'I' and PozicijaPdv 3.
        obgs.Podatak103 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak103>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =3
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak103>
        ", datumOD, datumDO);
        #endregion Podatak103

        #region Podatak104
        // Position 4 of group I. Podatak850 later reads the same position through IznosOsnovica
        // instead of OsnovicaMozeSeOdbiti, so the two fields can differ for the same lines.
        obgs.Podatak104 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak104>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =4
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak104>
        ", datumOD, datumDO);
        #endregion Podatak104

        #region Podatak105
        // Position 5, written as in (5) but matching exactly like = 5. Podatak850 also reads
        // position 5, using the book entry's IznosRacunUslugaKn there.
        obgs.Podatak105 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak105>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv in (5)
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak105>
        ", datumOD, datumDO);
        #endregion Podatak105

        #region Podatak106
        // Position 6 of group I, with the same active, ulaziuknjige and inclusive DatumPDV filters
        // as the group total.
        obgs.Podatak106 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak106>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =6
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	    --</Podatak106>
        ", datumOD, datumDO);
        #endregion Podatak106

        #region Podatak107
        // Position 7. The doubled spaces in the where clause have no effect on the SQL.
        obgs.Podatak107 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak107>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null  and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =7
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak107>
        ", datumOD, datumDO);
        #endregion Podatak107

        #region Podatak108
        // Position 8 of group I.
        obgs.Podatak108 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak108>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =8
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
	    --</Podatak108>
        ", datumOD, datumDO);
        #endregion Podatak108

        #region Podatak109
        // Position 9 of group I.
        obgs.Podatak109 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak109>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =9
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak109>
        ", datumOD, datumDO);
        #endregion Podatak109

        #region Podatak110
        obgs.Podatak110 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak110>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =10
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak110>
        ", datumOD, datumDO);
        #endregion Podatak110

        #region Podatak200
        #region Porez
        // Each group II field has two numbers over the same rows: Porez sums IznosPorezMozeOdbiti
        // and Vrijednost sums OsnovicaMozeSeOdbiti. Podatak200Porez covers all group II positions.
        // The same group II tax total is the first branch of Podatak400 and Podatak600, so those
        // fields agree with this one only while their filters stay the same. The text after the
        // select is only SQL comments.
        obgs.Podatak200Porez = PDVObrazacQuery.ExecuteScalar(@"
	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') 
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

	        --</Porez>

        --</Podatak200>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base total over all group II positions. It is the group II part of Podatak000.
        obgs.Podatak200Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak200>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') 
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
			    and A.ulaziuknjige=1
		        
	        --</Vrijednost>
            ", datumOD, datumDO);
        #endregion

        #endregion Podatak200

        #region Podatak201
        #region Porez
        // From here to Podatak215, each group II position from 1 to 15 gets a Porez query and a
        // Vrijednost query. They differ from the group totals only in the pozicijapdv condition.
        obgs.Podatak201Porez = PDVObrazacQuery.ExecuteScalar(@"
	        --<Porez>
		        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=1
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
		     		and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak201>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 1, paired with Podatak201Porez. A line with base 1 000 and
        // deductible tax 250 adds 1 000 here and 250 there.
        obgs.Podatak201Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak201>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=1
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>
", datumOD, datumDO);
        #endregion

        #endregion Podatak201

        #region  202
        #region Porez
        // Tax for group II position 2. The leading "-- < Porez>" has spaces inside it but is still
        // an ordinary SQL line comment.
        obgs.Podatak202Porez = PDVObrazacQuery.ExecuteScalar(@"

            -- < Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=2
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
     				and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak202>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // The marker starts with three dashes. SQL treats everything after "--" as a comment, so
        // the extra dash changes nothing.
        obgs.Podatak202Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak202>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=2
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>

", datumOD, datumDO);
        #endregion

        #endregion 202

        #region 203
        #region Porez
        // Tax for group II position 3.
        obgs.Podatak203Porez = PDVObrazacQuery.ExecuteScalar(@"

            -- < Porez>		
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak203>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 3. The literal ends right after a comment line, so the select
        // is the whole statement.
        obgs.Podatak203Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak203>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        

	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 203

        #region 204
        #region Porez
        // Tax for group II position 4.
        obgs.Podatak204Porez = PDVObrazacQuery.ExecuteScalar(@"

	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=4
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
	    			and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak204>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for position 4. Each Porez and Vrijednost pair runs as two separate queries, even
        // though both aggregate the same set of lines.
        obgs.Podatak204Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak204>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=4
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 204

        #region 205
        #region Porez
        // Tax for group II position 5.
        obgs.Podatak205Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=5
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
			    	and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak205>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 5.
        obgs.Podatak205Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak205>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=5
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 205

        #region 206
        #region Porez
        // Tax for group II position 6.
        obgs.Podatak206Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>		
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=6
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
		        --</Porez>

	        --</Podatak206>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 6.
        obgs.Podatak206Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak206>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=6
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>

", datumOD, datumDO);
        #endregion

        #endregion 206

        #region 207
        #region Porez
        // Tax for group II position 7. The blank lines before the comment are part of the string
        // and do not affect the statement.
        obgs.Podatak207Porez = PDVObrazacQuery.ExecuteScalar(@"



	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=7
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak207>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 7.
        obgs.Podatak207Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak207>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=7
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 207

        #region 208
        #region Porez
        // Tax for group II position 8. Positions 8 to 13 are also summed in Podatak840 from a
        // different base column.
        obgs.Podatak208Porez = PDVObrazacQuery.ExecuteScalar(@"



	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=8
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak208>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 8.
        obgs.Podatak208Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak208>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=8
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 208

        #region 209
        #region Porez
        // Tax for group II position 9.
        obgs.Podatak209Porez = PDVObrazacQuery.ExecuteScalar(@"



	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=9
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak209>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 9.
        obgs.Podatak209Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak209>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=9
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 209

        #region 210
        #region Porez
        // Tax for group II position 10. From here the group II positions go past the ten used in
        // group I, up to 15.
        obgs.Podatak210Porez = PDVObrazacQuery.ExecuteScalar(@"



	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=10
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak210>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 10.
        obgs.Podatak210Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak210>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=10
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 210

        #region 211
        #region Porez
        // Tax for group II position 11.
        obgs.Podatak211Porez = PDVObrazacQuery.ExecuteScalar(@"



	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=11
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak211>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 11.
        obgs.Podatak211Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak211>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=11
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 211

        #region 212
        #region Porez
        // Tax for group II position 12.
        obgs.Podatak212Porez = PDVObrazacQuery.ExecuteScalar(@"

	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=12
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak212>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 12.
        obgs.Podatak212Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak212>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=12
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

		        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 212

        #region 213
        #region Porez
        // Tax for group II position 13, the last position that Podatak840 also includes.
        obgs.Podatak213Porez = PDVObrazacQuery.ExecuteScalar(@"


            -- < Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=13
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak213>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 13.
        obgs.Podatak213Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak213>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=13
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 213

        #region 214
        #region Vrijednost
        // For position 14 the Vrijednost query runs before the Porez query, unlike the other
        // pairs. Both only read data, so the order has no effect on the values.
        obgs.Podatak214Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak214>

            --<Vrijednost>
	            select 
	            coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	            from PozicijaPdv P 
	            inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	            inner join KnjigaIra A on k.KnjigaIraId=A.Id
	            where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=14
	            and a.DatumPDV>=@datumOd
	            and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
	            
            --</Vrijednost>", datumOD, datumDO);
        #endregion

        #region Porez
        // Tax for group II position 14.
        obgs.Podatak214Porez = PDVObrazacQuery.ExecuteScalar(@"


	            --<Porez>
			            select 
			            coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			            from PozicijaPdv P 
			            inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			            inner join KnjigaIra A on k.KnjigaIraId=A.Id
			            where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=14
			            and a.DatumPDV>=@datumOd
			            and a.DatumPDV<=@datumDo
						and A.ulaziuknjige=1
			            
	            --</Porez>

        --</Podatak214>
        ", datumOD, datumDO);
        #endregion

        #endregion 214

        #region 215
        #region Porez
        // Tax for group II position 15, the last group II position queried individually.
        obgs.Podatak215Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=15
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
            --</Porez>

        --</Podatak215>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group II position 15.
        obgs.Podatak215Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak215>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=15
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 215

        #region Podatak300
        #region Porez
        // Group III switches to the purchase book: RazradaPorezaURA lines joined to KnjigaUra
        // entries, with the same active, ulaziuknjige and DatumPDV rules. The group total for tax
        // adds a second select through union all: the debit total of journal postings on accounts
        // linked to group III position 15, filtered by DatumDokumenta. The statement therefore
        // yields two rows, the first named PDV and the second Iznos. The second is the same value
        // that Podatak315 reads on its own.
        obgs.Podatak300Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III')
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
				union all
				select 
	            sum(d.Duguje) as Iznos
	            from PozicijaPdv P 
	            inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	            inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	            inner join Dnevnik D on d.Konto_Id=A.Id
	            where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
	            and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
		        
	        --</Porez>
        --</Podatak300>
        ", datumOD, datumDO);
        #endregion
        #region Vrijednost
        // The group III base total comes only from the purchase book. The journal position-15
        // debits included in Podatak300Porez have no base counterpart here.
        obgs.Podatak300Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak300>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III')
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
			
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 300

        #region 301
        #region Porez
        // Positions 1 to 14 of group III each get a Porez and Vrijednost pair from the purchase
        // book, mirroring the group II blocks. Position 15 is read separately from the journal in
        // Podatak315.
        obgs.Podatak301Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=1
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak301>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 1. A purchase line with base 800 and deductible tax 200 adds
        // 800 here and 200 to Podatak301Porez.
        obgs.Podatak301Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak301>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=1
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 301

        #region 302
        #region Porez
        // Tax for group III position 2. The column is aliased PDV, which has no effect on the
        // single value produced.
        obgs.Podatak302Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=2
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak302>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 2.
        obgs.Podatak302Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak302>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=2
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 302

        #region 303
        #region Porez
        // Tax for group III position 3.
        obgs.Podatak303Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak303>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 3.
        obgs.Podatak303Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak303>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 303

        #region 304
        #region Porez
        // Tax for group III position 4.
        obgs.Podatak304Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=4
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak304>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 4.
        obgs.Podatak304Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak304>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=4
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 304

        #region 305
        #region Porez
        // Tax for group III position 5.
        obgs.Podatak305Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=5
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak305>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 5. The trailing blank line inside the literal is harmless
        // whitespace.
        obgs.Podatak305Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak305>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=5
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>

", datumOD, datumDO);
        #endregion

        #endregion 305

        #region 306
        #region Porez
        // Tax for group III position 6.
        obgs.Podatak306Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=6
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak306>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 6.
        obgs.Podatak306Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak306>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=6
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 306

        #region 307
        #region Porez
        // Tax for group III position 7.
        obgs.Podatak307Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=7
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak307>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 7.
        obgs.Podatak307Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak307>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=7
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 307

        #region 308
        #region Porez
        // Tax for group III position 8.
        obgs.Podatak308Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=8
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak308>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 8.
        obgs.Podatak308Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak308>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=8
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 308

        #region 309
        #region Porez
        // Tax for group III position 9.
        obgs.Podatak309Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=9
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak309>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 9.
        obgs.Podatak309Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak309>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=9
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 309

        #region 310
        #region Porez
        // Tax for group III position 10.
        obgs.Podatak310Porez = PDVObrazacQuery.ExecuteScalar(@"


            -- < Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=10
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak310>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 10.
        obgs.Podatak310Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak310>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=10
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 310

        #region 311
        #region Porez
        // Tax for group III position 11.
        obgs.Podatak311Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=11
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak311>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 11.
        obgs.Podatak311Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak311>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=11
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 311

        #region 312
        #region Porez
        // Tax for group III position 12.
        obgs.Podatak312Porez = PDVObrazacQuery.ExecuteScalar(@"

	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=12
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

	        --</Porez>
        --</Podatak312>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 12.
        obgs.Podatak312Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak312>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=12
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>
", datumOD, datumDO);
        #endregion

        #endregion 312

        #region 313
        #region Porez
        // Tax for group III position 13.
        obgs.Podatak313Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=13
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak313>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 13.
        obgs.Podatak313Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak313>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=13
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 313

        #region 314
        #region Porez
        // Tax for group III position 14. Podatak400 and Podatak600 subtract position 14 in a
        // branch of its own, apart from the other group III positions.
        obgs.Podatak314Porez = PDVObrazacQuery.ExecuteScalar(@"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=14
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak314>
        ", datumOD, datumDO);
        #endregion

        #region Vrijednost
        // Base for group III position 14, the last purchase-book position read individually.
        obgs.Podatak314Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak314>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=14
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion 314

        #region 315
        #region Porez
        // Podatak315 takes the debit total of journal postings on accounts linked to group III
        // position 15 through KontoPozicijaPDV. Journal queries check only the active flags of the
        // account and the posting, and they filter by DatumDokumenta, so ulaziuknjige and DatumPDV
        // play no part. Because sum is not wrapped in coalesce, a period with no matching posting
        // yields NULL rather than 0.
        obgs.Podatak315 = PDVObrazacQuery.ExecuteScalar(@"
            ---<Podatak315>
	            select 
	            sum(d.Duguje) as Iznos
	            from PozicijaPdv P 
	            inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	            inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	            inner join Dnevnik D on d.Konto_Id=A.Id
	            where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
	            and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
            --</Podatak315>
        ", datumOD, datumDO);
        #endregion
        #endregion

        #region Podatak400
        // The SQL note says the branch results are to be added together. The four branches are:
        // group II sales tax, minus group III purchase tax on positions other than 14, minus group
        // III tax on position 14, minus journal debits for group III position 15. The two middle
        // branches together cover every group III purchase line that has a position set. Example:
        // 5 000 − 2 800 − 200 − 100 = 1 900. The statement returns four rows, so the stored value
        // depends on how ExecuteScalar handles several rows. The last branch is NULL when no
        // posting matches.
        obgs.Podatak400 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak400>
	        /*ove dvije vrijednosti koje se dobiju treba zbrojiti*/
			select 
			coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaIra A on k.KnjigaIraId=A.Id
			where p.GrupaPdv='II' and k.aktivan=1 and a.aktivan=1
			and a.ulaziuknjige=1

			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo


			union all

			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id
			where p.GrupaPdv='III' and k.aktivan=1 and a.aktivan=1 and p.pozicijaPdv<>'14'

			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1

			union all

			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id

			where p.GrupaPdv is not null and k.aktivan=1 and p.GrupaPdv in ('III') and p.pozicijaPDV  in (14)
			and a.aktivan=1 and 
			a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
					

			union all
			select
			(-1)*sum(d.duguje) as PDV
			from PozicijaPdv P 
			inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
			inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
			inner join Dnevnik D on (d.Konto_Id=A.Id) 
			where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
			and (d.DatumDokumenta>=@datumOd and  D.DatumDokumenta<=@datumDo)
  
        --</Podatak400>
        ", datumOD, datumDO);
        #endregion

        #region Podatak500
        // Podatak500 reads group V accounts from the journal and selects two columns: credit minus
        // debit (IznosPD) and debit minus credit (IznosDP), which are always negatives of each
        // other. The condition DatumDokumenta <= datumOd or DatumDokumenta <= datumDo matches
        // every posting up to datumDO whenever datumOD is not later. Credits of 1 000 and debits
        // of 1 400 give IznosPD −400 and IznosDP 400.
        obgs.Podatak500 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak500>
	        select 
	        sum(d.potrazuje-d.duguje) as IznosPD,
	        sum(d.duguje-d.potrazuje) as IznosDP
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='V' and A.aktivan=1 and d.Aktivan=1
	        and (d.DatumDokumenta<=@datumOd or  D.DatumDokumenta<=@datumDo)
        --</Podatak500>
        ", datumOD, datumDO);
        #endregion

        #region Podatak600
        // Podatak600 repeats the four Podatak400 branches and adds the IznosPD column of the
        // Podatak500 query as a fifth row. When the rows are added, it equals Podatak400 plus the
        // group V credit-minus-debit balance: with the 1 900 from the Podatak400 example and a
        // balance of −400, the result is 1 500. Changing a filter in Podatak400 or Podatak500
        // without the same change here makes the fields disagree. The extra a.aktivan = 1 in the
        // fifth branch's join repeats the where condition.
        obgs.Podatak600 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak600>
	        /*ove tri vrijednosti koje se dobiju treba zbrojiti*/
			select 
			coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaIra A on k.KnjigaIraId=A.Id
			where p.GrupaPdv='II' and k.aktivan=1 and a.aktivan=1
			and a.ulaziuknjige=1
			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo


			union all

			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id
			where p.GrupaPdv='III' and k.aktivan=1 and a.aktivan=1 and p.pozicijapdv<>'14'

			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
			union all
			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			--a.DatumPDV as DatumPDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id
			where p.GrupaPdv is not null and k.aktivan=1 and p.GrupaPdv in ('III') and p.pozicijaPDV  in (14)
			and a.aktivan=1 and  a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
		
			union all
			select
			(-1)*sum(d.duguje) as PDV
			from PozicijaPdv P 
			inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
			inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
			inner join Dnevnik D on (d.Konto_Id=A.Id) 
			where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
			and (d.DatumDokumenta>=@datumOd and  D.DatumDokumenta<=@datumDo)

			union all
			select 

			sum(d.potrazuje-d.duguje) as IznosPD
			from PozicijaPdv P 
			inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
			inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
			inner join Dnevnik D on d.Konto_Id=A.Id and a.aktivan=1

			where p.GrupaPdv='V' and A.aktivan=1 and d.Aktivan=1
			and (d.DatumDokumenta<=@datumOd or  D.DatumDokumenta<=@datumDo)

        --</Podatak600>
        ", datumOD, datumDO);
        #endregion

        #region Podatak700
        obgs.Podatak700 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak700>0.00--</Podatak700>
        ", datumOD, datumDO);
        #endregion

        #region Podatak811
        // Podatak811 to Podatak815 read journal postings on group VIII positions 11 to 15. Fields
        // 811, 812 and 814 sum debits, and 813 and 815 sum credits. Each returns NULL when no
        // posting matches, because sum is not wrapped in coalesce.
        obgs.Podatak811 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak811>
	        select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII'  and p.PozicijaPdv=11 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak811>
        ", datumOD, datumDO);
        #endregion

        #region Podatak812
        // Debits on group VIII position 12 accounts within the period, by DatumDokumenta.
        obgs.Podatak812 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak812>
	        select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=12 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak812>
        ", datumOD, datumDO);
        #endregion

        #region Podatak813
        // Position 13 sums credits (potrazuje), unlike 811 and 812.
        obgs.Podatak813 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak813>
	        select 
	        sum(d.potrazuje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=13 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak813>
        ", datumOD, datumDO);
        #endregion

        #region Podatak814
        // Debits for group VIII position 14.
        obgs.Podatak814 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak814>
            select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=14 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak814>
        ", datumOD, datumDO);
        #endregion

        #region Podatak815
        // Credits for group VIII position 15, the last part of Podatak810.
        obgs.Podatak815 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak815>
	        select 
	        sum(d.potrazuje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak815>
        ", datumOD, datumDO);
        #endregion

        #region Podatak810
        // Podatak810 is the one amount computed in C#: the strings from Podatak811 to Podatak815
        // are turned into numbers and added. The inner try with an empty catch stops a failure
        // here from ending the whole run. If anything in the block throws, Podatak810 keeps
        // whatever value it already had and the later queries still run.
        try
        {
          // Each part starts at 0, and double.TryParse also sets its output to 0 when the text
          // cannot be parsed. An unreadable part therefore drops out of the sum instead of causing
          // an error.
          double iznos811 = 0;
          double iznos812 = 0;
          double iznos813 = 0;
          double iznos814 = 0;
          double iznos815 = 0;

          // The rewrite expects ',' as the grouping mark and '.' as the decimal point, and turns
          // the text into a ','-decimal string parsed with the current culture. "1,234.56" becomes
          // "1234.56" and then "1234,56", which a culture using ',' for decimals reads as 1234.56.
          // A null Podatak811 makes Replace throw, and the empty catch then skips the rest of this
          // block.
          double.TryParse(obgs.Podatak811.Replace(",", "").Replace(".", ","), out iznos811);
          double.TryParse(obgs.Podatak812.Replace(",", "").Replace(".", ","), out iznos812);
          double.TryParse(obgs.Podatak813.Replace(",", "").Replace(".", ","), out iznos813);
          double.TryParse(obgs.Podatak814.Replace(",", "").Replace(".", ","), out iznos814);
          double.TryParse(obgs.Podatak815.Replace(",", "").Replace(".", ","), out iznos815);


          // Example: parts of 100, 200.5, 0, 50 and 49.5 add up to 400.
          double iznos810 = iznos811 + iznos812 + iznos813 + iznos814 + iznos815;
          // N2 rounds to two decimals and inserts group separators for the current culture. In a
          // culture with '.' grouping and ',' decimals, 1234.5 prints as "1.234,50". The first
          // Replace gives "1234,50" and the second gives "1234.50", so the field ends with a '.'
          // decimal point and no grouping.
          obgs.Podatak810 = iznos810.ToString("N2").Replace(".", "").Replace(",", ".");

        }
        catch { }


        #endregion

        #region Podatak820
        // Podatak820 is the net debit balance (debits minus credits) of group VIII position 2
        // postings in the period. Debits of 500 and credits of 200 give 300, and a larger credit
        // side gives a negative result.
        obgs.Podatak820 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak820>
	        select 
	        sum(d.duguje-d.potrazuje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=2 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak820>
        ", datumOD, datumDO);
        #endregion

        #region Podatak830
        // Podatak830 sums credits for positions 31, 32 and 33 together. It therefore equals
        // Podatak831Vrijednost plus Podatak832Vrijednost plus Podatak833Vrijednost when each of
        // the three finds postings.
        obgs.Podatak830 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak830>
	        select 
		    sum(d.potrazuje) as Iznos
		    from PozicijaPdv P 
		    inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		    inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		    inner join Dnevnik D on d.Konto_Id=A.Id
		    where p.GrupaPdv='VIII' and p.PozicijaPdv in (31,32,33) and A.aktivan=1 and d.Aktivan=1
		    and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak830>
        ", datumOD, datumDO);
        #endregion

        #region Podatak831
        #region Broj
        // The Broj queries count matching journal rows, so each posting line counts once: three
        // posting lines on accounts linked to position 31 give 3. Unlike sum, count(*) returns 0
        // when nothing matches.
        obgs.Podatak831Broj = PDVObrazacQuery.ExecuteScalar(@"


	        --<Broj>
		        select 
		        count(*) as BrNekretnina
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=31 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Broj>
        --</Podatak831>
        ", datumOD, datumDO);
        #endregion
        #region Vrijednost
        // Credit total for position 31, matching the rows counted in Podatak831Broj.
        obgs.Podatak831Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak831>
	        --<Vrijednost>
		        select 
		        sum(d.potrazuje) as Iznos
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=31 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion

        #region Podatak832
        #region Broj
        // Row count for position 32, built the same way as Podatak831Broj.
        obgs.Podatak832Broj = PDVObrazacQuery.ExecuteScalar(@"


	        --<Broj>
		        select 
		        count(*) as BrNekretnina
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=32 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Broj>
        --</Podatak832>
        ", datumOD, datumDO);
        #endregion
        #region Vrijednost
        // Credit total for position 32.
        obgs.Podatak832Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak832>
	        --<Vrijednost>
		        select 
		        sum(d.potrazuje) as Iznos
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=32 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion

        #region Podatak833
        #region Broj
        // Row count for position 33.
        obgs.Podatak833Broj = PDVObrazacQuery.ExecuteScalar(@"

	        --<Broj>
		        select 
		        count(*) as BrNekretnina
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=33 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Broj>
        --</Podatak833>
        ", datumOD, datumDO);
        #endregion
        #region Vrijednost
        // This query selects two columns: the credit sum and the same row count that
        // Podatak833Broj returns on its own. The field receives whatever ExecuteScalar makes of
        // that result.
        obgs.Podatak833Vrijednost = PDVObrazacQuery.ExecuteScalar(@"
        ---<Podatak833>
	        --<Vrijednost>
		        select 
		        sum(d.potrazuje) as Iznos, count(*) as BrNekretnina

		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=33 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Vrijednost>", datumOD, datumDO);
        #endregion

        #endregion

        #region Podatak840
        // Podatak840 sums IznosOsnovica instead of OsnovicaMozeSeOdbiti, for group II positions 8
        // to 13 of the sales book. It can differ from the sum of Podatak208Vrijednost to
        // Podatak213Vrijednost wherever the two columns differ on a line.
        obgs.Podatak840 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak840>
	        select 
	        coalesce(sum(k.IznosOsnovica),0) as Iznos
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv='II' and  A.aktivan = 1 and k.aktivan=1 and p.pozicijapdv in (8,9,10,11,12,13)
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
			and A.ulaziuknjige=1	        
        --</Podatak840>
        ", datumOD, datumDO);
        #endregion

        #region Podatak850
        obgs.Podatak850 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak850>
			select 
			sum(case when p.pozicijaPDV =4 then coalesce((k.IznosOsnovica),0) else 0 end+
			case when p.pozicijaPDV =5 then coalesce((A.IznosRacunUslugaKn),0) else 0 end) as Iznos
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaIra A on k.KnjigaIraId=A.Id
			where p.GrupaPdv='I' and k.aktivan=1 and p.pozicijaPDV in (4,5)
			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
			and k.aktivan=1 and a.aktivan=1
			   
        --</Podatak850>
        ", datumOD, datumDO);
        #endregion

        #region Podatak860
        // Podatak860 sums debits on accounts linked to group VIII position 6 in the period,
        // returning NULL when none match.
        obgs.Podatak860 = PDVObrazacQuery.ExecuteScalar(@"
        --<Podatak860>
	        select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=6 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak860>
        ", datumOD, datumDO);
        #endregion

        #region Podatak870
        // Podatak870 is not read from data; it is always the string "false".
        obgs.Podatak870 = "false";
        #endregion



        // ObrazacPDV receives the filled arguments and writes the form using path and filename.
        // This is the only step that produces output, and it runs only when every step above has
        // completed without an exception.
        ObrazacPDV obj = new ObrazacPDV(obgs);
        obj.CreateObrazacPDV(path, filename);



      }
      catch (Exception ex)
      {
        // Any exception ends here, whether it comes from the company record, a query or the final
        // write. The user sees its message after a fixed "4588 -" prefix, and the method then
        // returns normally, so the caller is not told that the run failed.
        NXControlLibrary.UserControls.NXMsgBox.Show("4588 -" + ex.Message);
      }
    }

  }
}
