/*
 * Splits the amount settled by one payment or storno across an invoice's tax lines and stores the
 * results as rows in the IRA and URA NaplacenaReal tables. Each Add method loads the invoice's tax
 * lines and feeds them to the nested NaplacenaRealizacijaAlgoritam. The algorithm separates the
 * settled amount into a non-taxable part and a taxable part, then scales every tax line by its
 * share of the invoice's taxable total. The results become new entities saved through the single
 * data context the service holds, and any non-taxable share goes into one extra row saved
 * afterwards. Non-EUR methods compute the base columns and fill the EUR columns through
 * PrijelazEuro.Konverzija, while the EUR methods compute in EUR and derive the base columns.
 * Removal by SaldaKontiVeze link and a date-based applicability check complete the service.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Data; 
using System.Data.Sql;
using System.Data.SqlClient; 
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
/// <summary>
/// Every method works through the one context field, so a caller can keep one instance for a
/// sequence of adds and removals.
/// </summary>
public class ServiceNaplacenaRealizacija
{
    /// <summary>
    /// The context shared by every method of this instance; each method commits its own changes
    /// with SaveChanges before returning.
    /// </summary>
    EvvarenDataContext db = null;

    /// <summary>
    /// The context is created once here and reused for the whole lifetime of the instance.
    /// </summary>
    public ServiceNaplacenaRealizacija()
    {
        db = new DataEvvarenMain.EvvarenDataContext(true);
    }

    /// <summary>
    /// Deletes at most one IRA row and at most one URA row linked to the given SaldaKontiVeze ID,
    /// because FirstOrDefault picks a single match in each table. It returns false only when a
    /// query or save throws, so true also covers the case where nothing matched.
    /// RemoveAllBySaldaKontiVezaID is the variant that removes every match.
    /// </summary>
    private bool DeleteNaplacenaRealizacijaBYSaldakontiVezaID(int saldakontiVezaID)
    {
        try
        {

            DataEvvarenMain.RazradaPorezaIRANaplacenaReal itemI = db.RazradaPorezaIRANaplacenaReal.Where(x => x.SaldaKontiVezeID == saldakontiVezaID).FirstOrDefault();
            if (itemI != null)
            {
                // The IRA removal is committed before the URA lookup runs, so a failure on the URA
                // side still leaves the IRA row deleted.
                db.RazradaPorezaIRANaplacenaReal.Remove(itemI);
                db.SaveChanges();
            }


            DataEvvarenMain.RazradaPorezaURANaplacenaReal itemU = db.RazradaPorezaURANaplacenaReal.Where(x => x.SaldaKontiVezeID == saldakontiVezaID).FirstOrDefault();
            if (itemU != null)
            {
                db.RazradaPorezaURANaplacenaReal.Remove(itemU);
                db.SaveChanges();
            }

            return true;
        }
        catch
        {
            return false;
        }
    }
    
    /// <summary>
    /// Writes the settled share of each IRA tax line for one payment. It returns true when rows
    /// were written. It returns false when the invoice has no tax lines and a zero non-taxable
    /// amount, or when anything throws. Throwing cases include a null KategorijaPoreza_Id or
    /// PoreznaStopaId (their .Value throws) and an iznosRacuna of 0, which makes the algorithm
    /// divide by zero.
    /// </summary>
    public bool AddNaplacenaRealizacijaKnjigaIRA(int iraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            // Loads the invoice's tax lines; the list is tested for both null and empty before
            // use.
            List<DataEvvarenMain.RazradaPorezaIRA> lista = DSKnjigaIRA.GetRazradaPorezaListByKnjigaIRAID(iraID, true);

            // With no tax lines, a non-zero non-taxable amount sends the whole settlement to a
            // single non-taxable row; otherwise nothing is written.
            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {
                    return AddNaplacenaRealizacijaKnjigaIRANeoporezivo(iraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    return false;
                }
            }

            decimal iznosIzZatvaranja = iznosZatvaranja;

            // Construction computes the split at once. For example, iznosRacuna 1250, neoporezivo
            // 250 and iznosZatvaranja 500 give a taxable total of 1000 and a settled taxable part
            // of 400, which every tax line added below is scaled against.
            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaIRA item in lista)
            {
                // A missing rate value is passed as 0, while missing category or rate IDs throw on
                // .Value and end in the catch, which returns false.
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value, item.PoreznaStopaId.Value, item.PozicijaPdvId, item.IznosOsnovica, item.IznosPorezMozeOdbiti, item.IznosPorezNeMozeOdbiti, item.VrijednostPorezneStope.HasValue ? item.VrijednostPorezneStope.Value : 0,item.OsnovicaMozeSeOdbiti,item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu

            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                // One new row per tax line, holding that line's settled share rounded to 2
                // decimals rather than the full line amounts.
                DataEvvarenMain.RazradaPorezaIRANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaIRANaplacenaReal();


                noviItem.Aktivan = true;
                noviItem.IznosOsnovica = item.IznosOsnovicaDjelomicna;
                noviItem.IznosPorezMozeOdbiti = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbiti = item.IznosNeMozeSeOdbitiDjelomicna;
                noviItem.OsnovicaMozeSeOdbiti = item.OsnovicaMozeSeOdbitiDjelomicna;

                // The EUR columns are derived from the base values just computed, using a fixed
                // conversion date; the EUR-first methods pass a different fixed date when
                // converting the other way.
                noviItem.IznosOsnovicaEUR=PrijelazEuro.Konverzija(noviItem.IznosOsnovica,new DateTime(2022,1,1));
                noviItem.IznosPorezMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.IznosPorezNeMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezNeMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.OsnovicaMozeSeOdbitiEUR=PrijelazEuro.Konverzija(noviItem.OsnovicaMozeSeOdbiti, new DateTime(2022, 1, 1));
                // Tax rows carry no non-taxable amount, so NeoporezivoEUR gets 0 whenever the new
                // entity has no value there.
                if (!noviItem.NeoporezivoEUR.HasValue)                
                    noviItem.NeoporezivoEUR = 0;
                 

                noviItem.UplataID = uplataID;
                noviItem.KnjigaIraId = iraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.SaldaKontiVezeID = saldakontiVezaID;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;

                // Add only queues the row; the whole batch of tax rows for this call is written by
                // the single SaveChanges after the loop.
                db.RazradaPorezaIRANaplacenaReal.Add(noviItem);
            }

            // The tax rows are committed before the non-taxable row is attempted. If that later
            // call fails, this method returns false, but the tax rows stay saved.
            db.SaveChanges();

            // An invoice with both taxable and non-taxable parts gets one extra non-taxable row,
            // computed from the same three amounts.
            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaKnjigaIRANeoporezivo(iraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// EUR counterpart of AddNaplacenaRealizacijaKnjigaIRA that reads the tax lines' EUR columns
    /// and computes in EUR. It returns null, not false, when there is nothing to write, so callers
    /// can tell "no breakdown" apart from an exception. The non-taxable call it delegates to still
    /// returns plain true or false.
    /// </summary>
    public bool? AddNaplacenaRealizacijaEURKnjigaIRA(int iraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            List<DataEvvarenMain.RazradaPorezaIRA> lista = DSKnjigaIRA.GetRazradaPorezaListByKnjigaIRAID(iraID, true);

            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {
                    return AddNaplacenaRealizacijaEURKnjigaIRANeoporezivo(iraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    // Null marks the case of no tax lines and a zero non-taxable amount.
                    return null;
                }
            }

            decimal iznosIzZatvaranja = iznosZatvaranja;

            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaIRA item in lista)
            {
                // GetValueOrDefault turns a missing EUR amount into 0, so such a line yields zero
                // partial amounts instead of an exception.
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value, item.PoreznaStopaId.Value, item.PozicijaPdvId, item.IznosOsnovicaEUR.GetValueOrDefault(), item.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault(), item.IznosPorezNeMozeSeOdbitiEUR.GetValueOrDefault(), item.VrijednostPorezneStope.HasValue ? item.VrijednostPorezneStope.Value : 0, item.OsnovicaMozeSeOdbitiEUR.GetValueOrDefault(),item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu

            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                DataEvvarenMain.RazradaPorezaIRANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaIRANaplacenaReal();


                noviItem.Aktivan = true;
                // The computed share goes into the EUR column first; the base column is then
                // derived from it by reading the just-assigned nullable back through the cast.
                noviItem.IznosOsnovicaEUR = item.IznosOsnovicaDjelomicna;
                noviItem.IznosOsnovica = PrijelazEuro.Konverzija((decimal)noviItem.IznosOsnovicaEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezMozeOdbitiEUR = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezNeMozeOdbitiEUR = item.IznosNeMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezNeMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.OsnovicaMozeSeOdbitiEUR = item.OsnovicaMozeSeOdbitiDjelomicna;
                noviItem.OsnovicaMozeSeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.OsnovicaMozeSeOdbitiEUR, new DateTime(2023, 1, 1));
                if (!noviItem.NeoporezivoEUR.HasValue)
                    noviItem.NeoporezivoEUR = 0;


                noviItem.UplataID = uplataID;
                noviItem.KnjigaIraId = iraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.SaldaKontiVezeID = saldakontiVezaID;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;

                db.RazradaPorezaIRANaplacenaReal.Add(noviItem);
            }

            // As in the non-EUR method, the tax rows are committed here before the non-taxable row
            // is written.
            db.SaveChanges();

            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaEURKnjigaIRANeoporezivo(iraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch
        {
            return false;
        }
    }

    
    /// <summary>
    /// URA version of the payment settlement, writing to RazradaPorezaURANaplacenaReal and linking
    /// rows through KnjigaUraId. Unlike the IRA methods, it passes PoreznaStopaId and
    /// VrijednostPorezneStope through without unwrapping. It prints the exception message to the
    /// console before returning false.
    /// </summary>
    public bool AddNaplacenaRealizacijaKnjigaURA(int uraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            List<DataEvvarenMain.RazradaPorezaUra> lista = DSKnjigaURA.GetRazradaPorezaListByKnjigaURAID(uraID, true);

            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {
                    return AddNaplacenaRealizacijaKnjigaURANeoporezivo(uraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    // No tax lines and no non-taxable amount: false, with nothing written.
                    return false;
                }
            }

            decimal iznosIzZatvaranja = iznosZatvaranja;

            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaUra item in lista)
            {
                // Only the category ID is unwrapped with .Value here, so a null category is the
                // one field of the line that makes this call throw.
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value, item.PoreznaStopaId, item.PozicijaPdvId, item.IznosOsnovica, item.IznosPorezMozeOdbiti, item.IznosPorezNeMozeOdbiti, item.VrijednostPorezneStope, item.OsnovicaMozeSeOdbiti,item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu
            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                DataEvvarenMain.RazradaPorezaURANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaURANaplacenaReal();

                noviItem.Aktivan = true;
                noviItem.IznosOsnovica = item.IznosOsnovicaDjelomicna;
                noviItem.IznosPorezMozeOdbiti = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbiti = item.IznosNeMozeSeOdbitiDjelomicna;
                noviItem.OsnovicaMozeSeOdbiti = item.OsnovicaMozeSeOdbitiDjelomicna;

                noviItem.IznosOsnovicaEUR=PrijelazEuro.Konverzija(noviItem.IznosOsnovica, new DateTime(2022, 1, 1));
                noviItem.IznosPorezMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.IznosPorezNeMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezNeMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.OsnovicaMozeSeOdbitiEUR=PrijelazEuro.Konverzija(noviItem.OsnovicaMozeSeOdbiti, new DateTime(2022, 1, 1));
                if (!noviItem.NeoporezivoEUR.HasValue)
                    noviItem.NeoporezivoEUR = 0;
                

                noviItem.UplataID = uplataID;
                noviItem.KnjigaUraId = uraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;
                // Every row carries the SaldaKontiVeze link, which is how
                // RemoveAllBySaldaKontiVezaID and the private delete find it later.
                noviItem.SaldaKontiVezeID = saldakontiVezaID;

                db.RazradaPorezaURANaplacenaReal.Add(noviItem);
            }

            // All queued URA tax rows are committed together, before the optional non-taxable row.
            db.SaveChanges();

            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaKnjigaURANeoporezivo(uraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch (Exception ex)
        {
            // Callers only see false; the message goes to the console.
            Console.WriteLine(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// EUR URA variant. It returns null when there are no tax lines and a zero non-taxable amount,
    /// false on an exception, and otherwise true or the result of the non-taxable call.
    /// </summary>
    public bool? AddNaplacenaRealizacijaKnjigaEurURA(int uraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            List<DataEvvarenMain.RazradaPorezaUra> lista = DSKnjigaURA.GetRazradaPorezaListByKnjigaURAID(uraID, true);

            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {
                    return AddNaplacenaRealizacijaKnjigaURANeoporezivoEUR(uraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    return null;
                }
            }

            decimal iznosIzZatvaranja = iznosZatvaranja;

            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaUra item in lista)
            {
                // EUR amounts missing on a URA line are read as 0 through GetValueOrDefault.
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value, item.PoreznaStopaId, item.PozicijaPdvId, item.IznosOsnovicaEUR.GetValueOrDefault(), item.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault(), item.IznosPorezNeMozeSeOdbitiEUR.GetValueOrDefault(), item.VrijednostPorezneStope, item.OsnovicaMozeSeOdbitiEUR.GetValueOrDefault(),item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu
            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                DataEvvarenMain.RazradaPorezaURANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaURANaplacenaReal();

                noviItem.Aktivan = true;
                noviItem.IznosOsnovicaEUR = item.IznosOsnovicaDjelomicna;
                noviItem.IznosPorezMozeOdbitiEUR = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbitiEUR = item.IznosNeMozeSeOdbitiDjelomicna;
                noviItem.OsnovicaMozeSeOdbitiEUR = item.OsnovicaMozeSeOdbitiDjelomicna;

                // The base columns are derived from the EUR values just stored, the reverse of the
                // non-EUR methods.
                noviItem.IznosOsnovica = PrijelazEuro.Konverzija((decimal)noviItem.IznosOsnovicaEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezNeMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezNeMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.OsnovicaMozeSeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.OsnovicaMozeSeOdbitiEUR, new DateTime(2023, 1, 1));
                if (!noviItem.NeoporezivoEUR.HasValue)
                    noviItem.NeoporezivoEUR = 0;
                

                noviItem.UplataID = uplataID;
                noviItem.KnjigaUraId = uraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;
                noviItem.SaldaKontiVezeID = saldakontiVezaID;

                db.RazradaPorezaURANaplacenaReal.Add(noviItem);
            }

            // Tax rows are saved here, so a later failure in the non-taxable call does not remove
            // them.
            db.SaveChanges();

            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaKnjigaURANeoporezivoEUR(uraID, uplataID, null, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
            return false;
        }
    }
   
    /// <summary>
    /// Storno variant for URA. The split is the same as in AddNaplacenaRealizacijaKnjigaURA, but
    /// rows carry KnjigaUraStornoID with a null UplataID. The non-taxable row is requested with
    /// uplataID null and the storno ID, so it is linked the same way.
    /// </summary>
    public bool AddNaplacenaRealizacijaKnjigaURASTORNO(int uraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            List<DataEvvarenMain.RazradaPorezaUra> lista = DSKnjigaURA.GetRazradaPorezaListByKnjigaURAID(uraID, true);

            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {
                    // The nulls and the storno ID pass straight into the non-taxable row's link
                    // fields.
                    return AddNaplacenaRealizacijaKnjigaURANeoporezivo(uraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    return false;
                }
            }
            // Prints an empty console line; it has no effect on the data written.
            Console.WriteLine();

            decimal iznosIzZatvaranja = iznosZatvaranja;

            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaUra item in lista)
            {
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value, item.PoreznaStopaId, item.PozicijaPdvId, item.IznosOsnovica, item.IznosPorezMozeOdbiti, item.IznosPorezNeMozeOdbiti, item.VrijednostPorezneStope, item.OsnovicaMozeSeOdbiti,item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu
            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                DataEvvarenMain.RazradaPorezaURANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaURANaplacenaReal();

                noviItem.Aktivan = true;
                noviItem.IznosOsnovica = item.IznosOsnovicaDjelomicna;
                noviItem.IznosPorezMozeOdbiti = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbiti = item.IznosNeMozeSeOdbitiDjelomicna;
                noviItem.OsnovicaMozeSeOdbiti = item.OsnovicaMozeSeOdbitiDjelomicna;

                // EUR columns come from the base values with the same fixed conversion date as the
                // payment variants.
                noviItem.IznosOsnovicaEUR=PrijelazEuro.Konverzija(noviItem.IznosOsnovica, new DateTime(2022, 1, 1));
                noviItem.IznosPorezMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.IznosPorezNeMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezNeMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.OsnovicaMozeSeOdbitiEUR=PrijelazEuro.Konverzija(noviItem.OsnovicaMozeSeOdbiti, new DateTime(2022, 1, 1));

                // A storno row is linked to the storno and never to a payment.
                noviItem.UplataID = null;
                noviItem.KnjigaUraStornoID = stornoID;
                noviItem.KnjigaUraId = uraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;
                noviItem.SaldaKontiVezeID = saldakontiVezaID;

                db.RazradaPorezaURANaplacenaReal.Add(noviItem);
            }

            // All storno tax rows are saved in this one call.
            db.SaveChanges();

            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaKnjigaURANeoporezivo(uraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch
        {
            return false;
        }
    }   
    
    /// <summary>
    /// EUR storno variant for URA. It returns null when there are no tax lines and no non-taxable
    /// amount, false when something throws, and otherwise true or the non-taxable call's result.
    /// </summary>
    public bool? AddNaplacenaRealizacijaKnjigaURASTORNOEur(int uraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            List<DataEvvarenMain.RazradaPorezaUra> lista = DSKnjigaURA.GetRazradaPorezaListByKnjigaURAID(uraID, true);

            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {
                    // Delegates with the storno link and no payment, computing the non-taxable
                    // share in EUR.
                    return AddNaplacenaRealizacijaKnjigaURANeoporezivoEUR(uraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    return null;
                }
            }
            Console.WriteLine();

            decimal iznosIzZatvaranja = iznosZatvaranja;

            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaUra item in lista)
            {
                // EUR amounts of the tax lines, each null read as 0.
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value, item.PoreznaStopaId, item.PozicijaPdvId, item.IznosOsnovicaEUR.GetValueOrDefault(), item.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault(), item.IznosPorezNeMozeSeOdbitiEUR.GetValueOrDefault(), item.VrijednostPorezneStope, item.OsnovicaMozeSeOdbitiEUR.GetValueOrDefault(),item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu
            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                DataEvvarenMain.RazradaPorezaURANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaURANaplacenaReal();

                noviItem.Aktivan = true;
                noviItem.IznosOsnovicaEUR = item.IznosOsnovicaDjelomicna;
                noviItem.IznosPorezMozeOdbitiEUR = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbitiEUR = item.IznosNeMozeSeOdbitiDjelomicna;
                noviItem.OsnovicaMozeSeOdbitiEUR = item.OsnovicaMozeSeOdbitiDjelomicna;

                // The base columns are derived from the EUR partials through the fixed conversion
                // date used by all EUR methods.
                noviItem.IznosOsnovica=PrijelazEuro.Konverzija((decimal)noviItem.IznosOsnovicaEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezNeMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezNeMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.OsnovicaMozeSeOdbiti=PrijelazEuro.Konverzija((decimal)noviItem.OsnovicaMozeSeOdbitiEUR, new DateTime(2023, 1, 1));

                // As in the non-EUR storno, the row links only to the storno.
                noviItem.UplataID = null;
                noviItem.KnjigaUraStornoID = stornoID;
                noviItem.KnjigaUraId = uraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;
                noviItem.SaldaKontiVezeID = saldakontiVezaID;

                db.RazradaPorezaURANaplacenaReal.Add(noviItem);
            }

            db.SaveChanges();

            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaKnjigaURANeoporezivoEUR(uraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch
        {
            return false;
        }
    }   

    /// <summary>
    /// Writes a single URA row for the non-taxable share of a settlement. The share is
    /// neoporezivIznosRacuna / iznosRacuna applied to iznosZatvaranja and rounded to 2 decimals;
    /// for example, 200 of 1000 with 500 settled gives 0.2 × 500 = 100.00. An iznosRacuna of 0
    /// throws DivideByZeroException, which is logged, and the method returns false. Callers in this
    /// class set exactly one of uplataID and stornoID.
    /// </summary>
    public bool AddNaplacenaRealizacijaKnjigaURANeoporezivo(int uraID, int? uplataID, int? stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            decimal iznosIzZatvaranja = iznosZatvaranja;

            decimal udioNeoporezivog = neoporezivIznosRacuna / iznosRacuna;

            // Math.Round with two digits uses banker's rounding, so 12.345 becomes 12.34 and
            // 12.355 becomes 12.36. The algorithm's own NeoporezivoDjelomicno is not rounded, so
            // the two can differ past the second decimal.
            decimal neoporezivoDjelomicno = Math.Round(iznosZatvaranja * udioNeoporezivog, 2);

            DataEvvarenMain.RazradaPorezaURANaplacenaReal noviItemNp = new DataEvvarenMain.RazradaPorezaURANaplacenaReal();

            noviItemNp.Aktivan = true;
            // The tax amounts are zeroed, and no category, rate or position is set; this row
            // carries only the non-taxable amount.
            noviItemNp.IznosOsnovica = 0;
            noviItemNp.IznosPorezMozeOdbiti = 0;
            noviItemNp.IznosPorezNeMozeOdbiti = 0;

            noviItemNp.UplataID = uplataID;
            noviItemNp.KnjigaUraStornoID = stornoID;
            noviItemNp.KnjigaUraId = uraID;
            noviItemNp.Neoporezivo = neoporezivoDjelomicno;
            // The EUR value is derived from the rounded base amount with the same fixed date the
            // non-EUR tax rows use.
            noviItemNp.NeoporezivoEUR = PrijelazEuro.Konverzija(noviItemNp.Neoporezivo,new DateTime( 2022,1,1));
            noviItemNp.SaldaKontiVezeID = saldakontiVezaID;

            db.RazradaPorezaURANaplacenaReal.Add(noviItemNp);

            // The row is committed on its own, separately from any tax rows the caller saved
            // earlier.
            db.SaveChanges();
            return true;

        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// EUR form of the URA non-taxable row. The rounded share is stored in NeoporezivoEUR and
    /// Neoporezivo is derived from it. The EUR tax columns, including OsnovicaMozeSeOdbitiEUR, are
    /// set to 0 along with the base ones.
    /// </summary>
    public bool AddNaplacenaRealizacijaKnjigaURANeoporezivoEUR(int uraID, int? uplataID, int? stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            decimal iznosIzZatvaranja = iznosZatvaranja;

            decimal udioNeoporezivog = neoporezivIznosRacuna / iznosRacuna;

            // Same proportional share and banker's rounding as the non-EUR method, but the inputs
            // are EUR amounts.
            decimal neoporezivoDjelomicno = Math.Round(iznosZatvaranja * udioNeoporezivog, 2);

            DataEvvarenMain.RazradaPorezaURANaplacenaReal noviItemNp = new DataEvvarenMain.RazradaPorezaURANaplacenaReal();

            noviItemNp.IznosOsnovicaEUR = 0;
            noviItemNp.IznosPorezMozeOdbitiEUR = 0;
            noviItemNp.IznosPorezNeMozeOdbitiEUR = 0;
            noviItemNp.OsnovicaMozeSeOdbitiEUR = 0;
            noviItemNp.Aktivan = true;
            noviItemNp.IznosOsnovica = 0;
            noviItemNp.IznosPorezMozeOdbiti = 0;
            noviItemNp.IznosPorezNeMozeOdbiti = 0;

            noviItemNp.UplataID = uplataID;
            noviItemNp.KnjigaUraStornoID = stornoID;
            noviItemNp.KnjigaUraId = uraID;
            noviItemNp.NeoporezivoEUR = neoporezivoDjelomicno;
            // The base amount is converted from the EUR value just assigned, using the fixed date
            // shared by the EUR methods.
            noviItemNp.Neoporezivo = PrijelazEuro.Konverzija((decimal)noviItemNp.NeoporezivoEUR,new DateTime( 2023,1,1));
            noviItemNp.SaldaKontiVezeID = saldakontiVezaID;

            db.RazradaPorezaURANaplacenaReal.Add(noviItemNp);

            db.SaveChanges();
            return true;

        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// IRA non-taxable row, using the same proportional formula and rounding as the URA version.
    /// reverseCharge is copied onto the row, and every call in this class leaves it at false.
    /// Exceptions, including division by a zero iznosRacuna, are swallowed and returned as false
    /// without logging.
    /// </summary>
    public bool  AddNaplacenaRealizacijaKnjigaIRANeoporezivo(int iraID, int? uplataID, int? stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna, bool reverseCharge=false)
    {
        try
        {
            decimal iznosIzZatvaranja = iznosZatvaranja;

            decimal udioNeoporezivog = neoporezivIznosRacuna / iznosRacuna;

            // For example, neoporezivo 250 on an invoice of 1250 with 500 settled gives 0.2 × 500
            // = 100.00.
            decimal neoporezivoDjelomicno = Math.Round(iznosZatvaranja * udioNeoporezivog, 2);

            DataEvvarenMain.RazradaPorezaIRANaplacenaReal noviItemNp = new DataEvvarenMain.RazradaPorezaIRANaplacenaReal();

            noviItemNp.Aktivan = true;
            noviItemNp.IznosOsnovica = 0;
            noviItemNp.IznosPorezMozeOdbiti =0;
            noviItemNp.IznosPorezNeMozeOdbiti =0;
            // The SaldaKontiVeze link lets RemoveAllBySaldaKontiVezaID find and delete this row
            // with the tax rows.
            noviItemNp.SaldaKontiVezeID = saldakontiVezaID;
            noviItemNp.UplataID = uplataID;
            noviItemNp.KnjigaIRAStornoID = stornoID;
            noviItemNp.KnjigaIraId = iraID;
            noviItemNp.Neoporezivo = neoporezivoDjelomicno;
            // The EUR column is derived from the rounded base amount.
            noviItemNp.NeoporezivoEUR = PrijelazEuro.Konverzija(noviItemNp.Neoporezivo, new DateTime(2022, 1, 1));
            noviItemNp.ReverseCharge = reverseCharge;

            db.RazradaPorezaIRANaplacenaReal.Add(noviItemNp);
            db.SaveChanges();
            return true;

        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// EUR IRA non-taxable row. The rounded share goes to NeoporezivoEUR and the base Neoporezivo
    /// is converted from it, with the EUR tax columns zeroed next to the base ones. Like the other
    /// IRA method, a failure returns false silently.
    /// </summary>
    public bool  AddNaplacenaRealizacijaEURKnjigaIRANeoporezivo(int iraID, int? uplataID, int? stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna, bool reverseCharge=false)
    {
        try
        {
            decimal iznosIzZatvaranja = iznosZatvaranja;

            decimal udioNeoporezivog = neoporezivIznosRacuna / iznosRacuna;

            decimal neoporezivoDjelomicno = Math.Round(iznosZatvaranja * udioNeoporezivog, 2);

            DataEvvarenMain.RazradaPorezaIRANaplacenaReal noviItemNp = new DataEvvarenMain.RazradaPorezaIRANaplacenaReal();

            noviItemNp.Aktivan = true;
            noviItemNp.IznosOsnovica = 0;
            noviItemNp.IznosPorezMozeOdbitiEUR =0;
            noviItemNp.IznosPorezMozeOdbiti =0;
            noviItemNp.IznosPorezNeMozeOdbiti =0;
            noviItemNp.IznosPorezNeMozeOdbitiEUR =0;
            noviItemNp.SaldaKontiVezeID = saldakontiVezaID;
            noviItemNp.UplataID = uplataID;
            noviItemNp.KnjigaIRAStornoID = stornoID;
            noviItemNp.KnjigaIraId = iraID;
            noviItemNp.NeoporezivoEUR = neoporezivoDjelomicno;
            // Converts the local value directly; it equals NeoporezivoEUR assigned just above.
            noviItemNp.Neoporezivo = PrijelazEuro.Konverzija(neoporezivoDjelomicno, new DateTime(2023, 1, 1));
            noviItemNp.ReverseCharge = reverseCharge;
            db.RazradaPorezaIRANaplacenaReal.Add(noviItemNp);
            db.SaveChanges();

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Decides whether this settlement handling applies on the given date. It returns true at once
    /// when the first PoslovniSubjekt row has JeObrt set. Otherwise it looks up the
    /// PoslSubjektGodinaNaplacReal row for the date's year and tests the month. It returns false
    /// when that year has no row, and null only when the year lookup or comparison throws.
    /// </summary>
    internal bool? CheckIfNaplacenaRealizacija(DateTime value)
    {
        try
        {
            DataEvvarenMain.PoslovniSubjekt posSubj=null;
            
            // Failures while reading PoslovniSubjekt are swallowed, so the year-based check still
            // runs.
            try
            {
                // Only the first subject row is consulted; with several rows, the result depends
                // on which one FirstOrDefault returns.
                posSubj = db.PoslovniSubjekt.FirstOrDefault();
                if (posSubj!=null)
                {
                    if (posSubj.JeObrt==true)
                        return true;
                }
            }
            catch (Exception)
            {
                
            }

                // The first row for the date's year decides; the day within the month plays no
                // part.
                DataEvvarenMain.PoslSubjektGodinaNaplacReal item = db.PoslSubjektGodinaNaplacReal.Where(x => x.Godina == value.Year).FirstOrDefault();
            if(item==null)
                return false;

            // With no end month, the period runs from OdMjeseca to the end of the year; OdMjeseca
            // 4 makes March false and April through December true.
            if(item.DoMjeseca ==null)
            {
                if(item.OdMjeseca <= value.Month)
                    return true;
                else
                    return false;
            }
            else
            {
                // Both bounds are inclusive; OdMjeseca 4 with DoMjeseca 9 makes April, July and
                // September true and October false.
                if(item.OdMjeseca <= value.Month && value.Month <= item.DoMjeseca)
                    return true;
                else
                    return false;
            }
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Removes all rows linked to the SaldaKontiVeze ID from the IRA table, or from the URA table
    /// when none match in the IRA table. Once IRA rows are found and deleted, it returns without
    /// looking at the URA table. It returns true also when nothing matched, and false with a
    /// console message on an exception.
    /// </summary>
    internal bool RemoveAllBySaldaKontiVezaID(int id)
    {
        try
        {

            // ToList does not return null, so the Count test is what decides whether IRA rows
            // exist.
            List<DataEvvarenMain.RazradaPorezaIRANaplacenaReal> listaI = db.RazradaPorezaIRANaplacenaReal.Where(x => x.SaldaKontiVezeID == id).ToList();
            if(listaI!=null && listaI.Count>0)
            {
                foreach(var item in listaI)
                {
                    db.RazradaPorezaIRANaplacenaReal.Remove(item);
                }
                // One SaveChanges commits every queued IRA removal together.
                db.SaveChanges();
                // Returning here means URA rows with the same ID are left untouched by this call.
                return true;
            }

            List<DataEvvarenMain.RazradaPorezaURANaplacenaReal> listaU = db.RazradaPorezaURANaplacenaReal.Where(x => x.SaldaKontiVezeID == id).ToList();
            if (listaU != null && listaU.Count > 0)
            {
                foreach (var item in listaU)
                {
                    db.RazradaPorezaURANaplacenaReal.Remove(item);
                }
                // All matching URA rows are removed in one save.
                db.SaveChanges();
                return true;
            }


            return true;
        }
        catch(Exception ex)
        {
            Console.WriteLine("Brisanjeee: "+ex.Message);
            return false;
        }
    }

    /// <summary>
    /// IRA storno. The split is the same as in AddNaplacenaRealizacijaKnjigaIRA, but rows link
    /// through KnjigaIRAStornoID with a null UplataID. It returns false when there is nothing to
    /// write or anything throws.
    /// </summary>
    internal bool AddNaplacenaRealizacijaKnjigaIRASTORNO(int iraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            List<DataEvvarenMain.RazradaPorezaIRA> lista = DSKnjigaIRA.GetRazradaPorezaListByKnjigaIRAID(iraID, true);

            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {                    
                    // The non-taxable row gets the storno link and no payment.
                    return AddNaplacenaRealizacijaKnjigaIRANeoporezivo(iraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    return false;
                }
            }

            decimal iznosIzZatvaranja = iznosZatvaranja;

            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaIRA item in lista)
            {
                // A null rate value is passed as 0; null category or rate IDs throw and end in
                // false.
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value , item.PoreznaStopaId.Value, item.PozicijaPdvId, item.IznosOsnovica, item.IznosPorezMozeOdbiti, item.IznosPorezNeMozeOdbiti, item.VrijednostPorezneStope.HasValue? item.VrijednostPorezneStope.Value:0, item.OsnovicaMozeSeOdbiti,item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu

            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                DataEvvarenMain.RazradaPorezaIRANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaIRANaplacenaReal();

                noviItem.Aktivan = true;
                noviItem.IznosOsnovica = item.IznosOsnovicaDjelomicna;
                noviItem.IznosPorezMozeOdbiti = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbiti = item.IznosNeMozeSeOdbitiDjelomicna ;
                noviItem.OsnovicaMozeSeOdbiti = item.OsnovicaMozeSeOdbitiDjelomicna;

                noviItem.IznosOsnovicaEUR=PrijelazEuro.Konverzija(noviItem.IznosOsnovica, new DateTime(2022, 1, 1));
                noviItem.IznosPorezMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.IznosPorezNeMozeOdbitiEUR = PrijelazEuro.Konverzija(noviItem.IznosPorezNeMozeOdbiti, new DateTime(2022, 1, 1));
                noviItem.OsnovicaMozeSeOdbitiEUR=PrijelazEuro.Konverzija(noviItem.OsnovicaMozeSeOdbiti, new DateTime(2022, 1, 1));

                // A storno row is never linked to a payment.
                noviItem.UplataID = null;
                noviItem.KnjigaIRAStornoID = stornoID;
                noviItem.KnjigaIraId = iraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.SaldaKontiVezeID = saldakontiVezaID;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;

                db.RazradaPorezaIRANaplacenaReal.Add(noviItem);
            }

            // Tax rows are committed before the optional non-taxable row.
            db.SaveChanges();

            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaKnjigaIRANeoporezivo(iraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// EUR IRA storno. It returns null for no tax lines with a zero non-taxable amount, false for
    /// an exception, and otherwise true or the non-taxable call's result.
    /// </summary>
    internal bool? AddNaplacenaRealizacijaKnjigaIRAEurSTORNO(int iraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
    {
        try
        {
            List<DataEvvarenMain.RazradaPorezaIRA> lista = DSKnjigaIRA.GetRazradaPorezaListByKnjigaIRAID(iraID, true);

            if (lista == null || lista.Count == 0)
            {
                if (neoporezivIznosRacuna != 0)
                {
                    return AddNaplacenaRealizacijaEURKnjigaIRANeoporezivo(iraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
                }
                else
                {
                    return null;
                }
            }

            decimal iznosIzZatvaranja = iznosZatvaranja;

            NaplacenaRealizacijaAlgoritam naplacenaReal = new NaplacenaRealizacijaAlgoritam(iznosRacuna, neoporezivIznosRacuna, iznosZatvaranja);


            //2. obradimo porezne stavke i dodamo ih
            foreach (DataEvvarenMain.RazradaPorezaIRA item in lista)
            {
                // The EUR amounts are read with GetValueOrDefault, so a missing value counts as 0.
                naplacenaReal.AddPoreznaStavkaInfo(item.KategorijaPoreza_Id.Value, item.PoreznaStopaId.Value, item.PozicijaPdvId, item.IznosOsnovicaEUR.GetValueOrDefault(), item.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault(), item.IznosPorezNeMozeSeOdbitiEUR.GetValueOrDefault(), item.VrijednostPorezneStope.HasValue ? item.VrijednostPorezneStope.Value : 0, item.OsnovicaMozeSeOdbitiEUR.GetValueOrDefault(),item.ReverseCharge);
            }

            //3. vrijednosti dodamo u tablicu

            foreach (var item in naplacenaReal.ListaPoreznihStavki)
            {
                DataEvvarenMain.RazradaPorezaIRANaplacenaReal noviItem = new DataEvvarenMain.RazradaPorezaIRANaplacenaReal();

                noviItem.Aktivan = true;
                noviItem.IznosOsnovicaEUR = item.IznosOsnovicaDjelomicna;
                // Each base column is converted from its EUR partial right after that partial is
                // assigned.
                noviItem.IznosOsnovica=PrijelazEuro.Konverzija((decimal)noviItem.IznosOsnovicaEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezMozeOdbitiEUR = item.IznosMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.IznosPorezNeMozeOdbitiEUR = item.IznosNeMozeSeOdbitiDjelomicna;
                noviItem.IznosPorezNeMozeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.IznosPorezNeMozeOdbitiEUR, new DateTime(2023, 1, 1));
                noviItem.OsnovicaMozeSeOdbitiEUR = item.OsnovicaMozeSeOdbitiDjelomicna;
                noviItem.OsnovicaMozeSeOdbiti = PrijelazEuro.Konverzija((decimal)noviItem.OsnovicaMozeSeOdbitiEUR, new DateTime(2023, 1, 1));

                noviItem.UplataID = null;
                noviItem.KnjigaIRAStornoID = stornoID;
                noviItem.KnjigaIraId = iraID;
                noviItem.PoreznaStopaId = item.PoreznaStopaId;
                noviItem.KategorijaPoreza_Id = item.KategorijaPoreza_Id;
                noviItem.SaldaKontiVezeID = saldakontiVezaID;
                noviItem.PozicijaPdvId = item.PozicijaPdvId;
                noviItem.VrijednostPorezneStope = item.VrijednostPorezneStope;
                noviItem.ReverseCharge = item.ReverseCharge;

                db.RazradaPorezaIRANaplacenaReal.Add(noviItem);
            }

            // All storno tax rows for this call are written together here.
            db.SaveChanges();

            if (neoporezivIznosRacuna != 0)
            {
                return AddNaplacenaRealizacijaEURKnjigaIRANeoporezivo(iraID, null, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
            }

            return true;

        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Splits a settled amount of an invoice into non-taxable and taxable parts and scales each tax
    /// line to the taxable part. The values are computed during construction. Changing the
    /// properties later needs a fresh CalculateAllNeeded call, and even then lines already in
    /// ListaPoreznihStavki keep the totals they were built with.
    /// </summary>
    public class NaplacenaRealizacijaAlgoritam
    {
        public decimal IznosRacuna { get; set; }
        public decimal Neoporezivo { get; set; }
        /// <summary>
        /// Fraction of the whole invoice that is non-taxable, for example 250 / 1250 = 0.2.
        /// </summary>
        public decimal UdioNeoporezivog { get; set; }
        public decimal IznosRacunaDjelomicno { get; set; }
        /// <summary>
        /// Not rounded, unlike the amount the Neoporezivo methods write to the database.
        /// </summary>
        public decimal NeoporezivoDjelomicno { get; set; }
        /// <summary>
        /// Taxable total of the whole invoice; every tax line divides its amounts by this value, so
        /// it must not be 0.
        /// </summary>
        public decimal IznosZaOporezivanje { get; set; }
        /// <summary>
        /// Taxable part of the settled amount; every tax line's share is multiplied by this value.
        /// </summary>
        public decimal IznosZaOporezivanjeDjelomicno { get; set; }

        /// <summary>
        /// Filled by AddPoreznaStavkaInfo in call order; the service turns each entry into one
        /// database row.
        /// </summary>
        public List<StavkePorezaUdjeliInfo> ListaPoreznihStavki { get; set; }

        /// <summary>
        /// Algoritam za izracunavanje vrijednosti scenarija
        /// </summary>
        /// <param name="iznosRacuna"> Iznos cijelog računa</param>
        /// <param name="neoporezivo"> Iznost neoporezivog dijela računa</param>
        /// <param name="iznosRacunaDjelomicno">Iznos naplaćene realizacije, za koju se radi zatvaranje </param>
        public NaplacenaRealizacijaAlgoritam(decimal iznosRacuna, decimal neoporezivo, decimal iznosRacunaDjelomicno)
        {
            IznosRacuna = iznosRacuna;
            Neoporezivo = neoporezivo;
            UdioNeoporezivog = 0;
            IznosRacunaDjelomicno = iznosRacunaDjelomicno;
            IznosZaOporezivanje = 0;
            NeoporezivoDjelomicno = 0;
            IznosZaOporezivanje = 0;


            ListaPoreznihStavki = new List<StavkePorezaUdjeliInfo>();

            // Computes the split right away, so an iznosRacuna of 0 throws DivideByZeroException
            // from the constructor.
            CalculateAllNeeded();
        }

        /// <summary>
        /// funkcija kojom se dodaju niz porenih stavki sa informacijama za napalcenju realizaciju. 
        /// </summary>
        /// <param name="katPorID"> ID kategorije poreza</param>
        /// <param name="porezStID">ID porezne stope</param>
        /// <param name="pozPDVId"> ID pozicije pdv</param>
        /// <param name="iznosOsnovica">Iznos osnovice</param>
        /// <param name="iznosMozeSeodbiti"> Iznos koji može da se odbije</param>
        /// <param name="iznosNeMozeSeOdbiti"> Iznos koji ne može da se odbije</param>
        /// <param name="vrijednostPorezneStope"> Vrijednost porezne stope</param>
        public void AddPoreznaStavkaInfo(int katPorID, int porezStID, int? pozPDVId, decimal iznosOsnovica, decimal iznosMozeSeodbiti, decimal iznosNeMozeSeOdbiti, decimal vrijednostPorezneStope, decimal osnovicaMozeSeOdbiti, bool reverseCharge=false)
        {
            // Wraps one tax line's full amounts; the reverse-charge flag is carried through
            // unchanged.
            StavkePorezaUdjeliInfo item = new StavkePorezaUdjeliInfo(katPorID, porezStID, pozPDVId, iznosOsnovica, iznosMozeSeodbiti, iznosNeMozeSeOdbiti, vrijednostPorezneStope, osnovicaMozeSeOdbiti, reverseCharge);

            // The invoice-level totals must be copied before item.CalculateAllNeeded, which
            // divides by IznosZaOporezivanje. When the non-taxable amount equals the invoice
            // amount, that total is 0 and the call throws.
            item.IznosZaOporezivanje = IznosZaOporezivanje;
            item.IznosZaOporezivanjeDjelomicno = IznosZaOporezivanjeDjelomicno;
            item.CalculateAllNeeded();

            ListaPoreznihStavki.Add(item);
        }

        /// <summary>
        /// For example, IznosRacuna 1250, Neoporezivo 250 and IznosRacunaDjelomicno 500 give
        /// UdioNeoporezivog 0.2, NeoporezivoDjelomicno 100, IznosZaOporezivanje 1000 and
        /// IznosZaOporezivanjeDjelomicno 400. The ratio 400 / 1000 equals 500 / 1250, so each tax
        /// line ends up scaled by the settled fraction of the whole invoice.
        /// </summary>
        public void CalculateAllNeeded()
        {
            UdioNeoporezivog = Neoporezivo / IznosRacuna;

            NeoporezivoDjelomicno = IznosRacunaDjelomicno * UdioNeoporezivog;

            IznosZaOporezivanje = IznosRacuna - Neoporezivo;

            IznosZaOporezivanjeDjelomicno = IznosRacunaDjelomicno - NeoporezivoDjelomicno;
        }



        /// <summary>
        /// Per-tax-line state: the line's full amounts, each as a share of the invoice's taxable
        /// total, and the rounded settled amounts derived from those shares.
        /// </summary>
        public class StavkePorezaUdjeliInfo
        {
            public decimal IznosZaOporezivanje { get; set; }
            public decimal IznosZaOporezivanjeDjelomicno { get; set; }
            public decimal VrijednostPorezneStope { get; set; }
            public int KategorijaPoreza_Id { get; set; }
            public int PoreznaStopaId { get; set; }
            public int? PozicijaPdvId { get; set; }

            public decimal IznosOsnovica { get; set; }
            public decimal OsnovicaMozeSeOdbiti { get; set; }

            public decimal IznosMozeSeOdbiti { get; set; }
            public decimal IznosNeMozeSeOdbiti { get; set; }
            /// <summary>
            /// Shares of the taxable total, filled by CalculateAllNeeded; they stay 0 until it
            /// runs.
            /// </summary>
            public decimal UdioOsnovica { get; set; }
            public decimal UdioMozeSeOdbiti { get; set; }
            public decimal UdioNeMozeSeODbiti { get; set; }
            public decimal UdioOsnovicaMozeSeOdbiti { get; set; }


            /// <summary>
            /// Rounded settled amounts that the service copies into the NaplacenaReal rows.
            /// </summary>
            public decimal IznosOsnovicaDjelomicna { get; set; }
            public decimal IznosMozeSeOdbitiDjelomicna { get; set; }
            public decimal IznosNeMozeSeOdbitiDjelomicna { get; set; }
            public decimal OsnovicaMozeSeOdbitiDjelomicna { get; set; }
            public bool ReverseCharge { get; set; }

            /// <summary>
            /// Stores the identifiers and full amounts. Shares and settled amounts stay 0 until the
            /// owner sets the two totals and calls CalculateAllNeeded.
            /// </summary>
            public StavkePorezaUdjeliInfo(int katPorID, int porezStID, int? pozPDVId, decimal iznosOsnovica, decimal iznosMozeSeodbiti, decimal iznosNeMozeSeOdbiti, decimal vrijednostPorezStope, decimal osnovicaMozeSeOdbiti, bool reverseCharge=false)
            {
                KategorijaPoreza_Id = katPorID;
                PoreznaStopaId = porezStID;
                PozicijaPdvId = pozPDVId;

                IznosZaOporezivanje = 0;
                IznosOsnovica = iznosOsnovica;
                IznosMozeSeOdbiti = iznosMozeSeodbiti;
                IznosNeMozeSeOdbiti = iznosNeMozeSeOdbiti;
                OsnovicaMozeSeOdbiti = osnovicaMozeSeOdbiti;

                UdioOsnovica = 0;
                UdioMozeSeOdbiti = 0;
                UdioNeMozeSeODbiti = 0;

                VrijednostPorezneStope = vrijednostPorezStope;

                IznosOsnovicaDjelomicna = 0;
                IznosMozeSeOdbitiDjelomicna = 0;
                IznosNeMozeSeOdbitiDjelomicna = 0;
                ReverseCharge = reverseCharge;
            }

            /// <summary>
            /// Divides each full amount by the invoice's taxable total and multiplies by the
            /// settled taxable part, rounding to 2 decimals. For example, IznosOsnovica 800 and
            /// IznosMozeSeOdbiti 200 against totals 1000 and 400 give shares 0.8 and 0.2 and
            /// settled amounts 320.00 and 80.00.
            /// </summary>
            public void CalculateAllNeeded()
            {
                UdioOsnovica = IznosOsnovica / IznosZaOporezivanje;
                UdioMozeSeOdbiti = IznosMozeSeOdbiti / IznosZaOporezivanje;
                UdioNeMozeSeODbiti = IznosNeMozeSeOdbiti / IznosZaOporezivanje;
                UdioOsnovicaMozeSeOdbiti = OsnovicaMozeSeOdbiti / IznosZaOporezivanje;

                // Each amount is rounded on its own with banker's rounding, so the settled amounts
                // of several lines can add up to a few cents above or below
                // IznosZaOporezivanjeDjelomicno.
                IznosOsnovicaDjelomicna = Math.Round(IznosZaOporezivanjeDjelomicno * UdioOsnovica, 2);
                IznosMozeSeOdbitiDjelomicna = Math.Round(IznosZaOporezivanjeDjelomicno * UdioMozeSeOdbiti, 2);
                IznosNeMozeSeOdbitiDjelomicna = Math.Round(IznosZaOporezivanjeDjelomicno * UdioNeMozeSeODbiti, 2);
                OsnovicaMozeSeOdbitiDjelomicna = Math.Round(IznosZaOporezivanjeDjelomicno * UdioOsnovicaMozeSeOdbiti, 2);
            }
        }
    }
}
}
