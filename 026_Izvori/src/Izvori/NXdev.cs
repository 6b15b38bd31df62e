/*
 * Imports daily central-bank exchange-rate lists into the database and reads single rates back,
 * all through one data context created in the constructor. GetHNBZaglavljeBanka finds or creates
 * the header row for the internal HNB bank code. The two update methods fetch a list, make sure a
 * master row exists for the date, add unknown currencies and insert one rate row per currency
 * under that master. The GetTecajByValutaID overloads look up the master and rate row for a date,
 * running the HNB import once when the master is missing, and pick the middle, buying or selling
 * rate. Changes are saved right after each master or currency insert so that its generated Id can
 * serve as a foreign key for later rows.
 */
using DataEvvarenMain;
using NXControlLibrary.UserControls;
using System;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Windows;

namespace NXDeviznoPoslovanje
{
    class NXdev
    {
        /// <summary>
        /// Shared by every method here, so entities added in one call stay tracked by the same
        /// context for later queries.
        /// </summary>
        private EvvarenDataContext db;
        public NXdev()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Returns the Id of the header row with the HNB internal code. When no such row exists,
        /// one is created with the middle rate as the default kind and saved at once so that its Id
        /// is generated. Any exception yields null.
        /// </summary>
        private int? GetHNBZaglavljeBanka()
        {
            try
            {
                var tezag = db.TecajnaListaZaglavljeBanka.Where(x => x.Sifra == HNBAPIRoutes.HNBInternaSifraBanke).FirstOrDefault();
                if (tezag == null)
                {
                    tezag = new TecajnaListaZaglavljeBanka();
                    tezag.Sifra = HNBAPIRoutes.HNBInternaSifraBanke;
                    tezag.Aktivan = true;

                    tezag.Banka_Id = null;
                    tezag.KupovniTecajDefault = false;
                    tezag.SrednjiTecajDefault = true;
                    tezag.ProdajniTecajDefault = false;

                    tezag.Naziv = HNBAPIRoutes.HNBInternaNazivBanke;

                    db.TecajnaListaZaglavljeBanka.Add(tezag);
                    db.SaveChanges();
                }
                return tezag.Id;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Imports the rate list for one date from the HNB source. The master row for the date is
        /// reused when present, unknown currencies are created without asking, and rate rows are
        /// added only for currencies that lack one under the master. It returns true on success and
        /// false when there is no header, no list or an exception.
        /// </summary>
        public bool AzurirajTecajnuListuZaDanHNB(DateTime date,object owner = null, bool async = false)
        {
            try
            {
                var tecListaID = GetHNBZaglavljeBanka();
                if (tecListaID == null)
                {
                    return false;
                }

                var tl = RefreshTecajnaLista.GetHnbListOnDate(date);

                if (tl == null)
                {
                    return false;
                }

                //add first TecLst: pretpostavljam da nije unesen danasnji tečaj
                var tlista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == date && x.TecajnaListaZaglavljeBanka.Sifra == HNBAPIRoutes.HNBInternaSifraBanke).FirstOrDefault();
                bool saveMaster = false;
                bool foruNot = false;

                // A master already stored for this date and code is reused, so running the import
                // again for the same day adds no second master.
                if (tlista == null)
                {
                    tlista = new TecajnaListaMaster();

                    HNBJsonFormat sampleFormat = null;
                    // With an empty list sampleFormat stays null. Reading its fields below then
                    // throws, and the catch returns false before any master is saved.
                    if (tl.Count > 0)
                    {
                        sampleFormat = tl[0];
                    }

                    if (!saveMaster)
                    {
                        tlista.Datum = date;
                        tlista.DatumUtvrde = date;
                        tlista.Napomena = "";
                        tlista.Aktivan = true;
                        // Overwrites the date set two lines above with the source's own
                        // application date.
                        tlista.DatumUtvrde = sampleFormat.DatumUtvrde;
                        tlista.BrojTecajneListe = sampleFormat.broj_tecajnice;
                        tlista.TecListaBanka_Id = tecListaID.Value;

                        db.TecajnaListaMaster.Add(tlista);
                        // Saved here so that tlista.Id exists before the rate rows reference it.
                        db.SaveChanges();

                        saveMaster = true;
                    }

                }

                foreach (var tecaj in tl)
                {
                    // Matches active currencies by legal code, ignoring case and surrounding
                    // spaces, so " usd" matches "USD".
                    var valuta = db.Valuta.Where(x => x.Aktivan && x.ZakonskaSifraValute.Trim().ToLower() == tecaj.sifra_valute.Trim().ToLower()).FirstOrDefault();

                    //ako nema valute - add as new
                    if (valuta == null)
                    {
                        foruNot = true;
                    }

                    // A missing currency reaches this branch with foruNot already true. It is
                    // created with both name and symbol set to the source's currency name and
                    // marked as not a posting currency.
                    if (valuta == null && foruNot == true)
                    {
                        var newValuta = new Valuta();
                        newValuta.Aktivan = true;
                        newValuta.Naziv = tecaj.valuta;
                        newValuta.Oznaka = tecaj.valuta;
                        newValuta.ZakonskaSifraValute = tecaj.sifra_valute;
                        newValuta.ValutaKnjizenja = false;

                        db.Valuta.Add(newValuta);
                        // Saved immediately so that valuta.Id is set for the rate row below.
                        db.SaveChanges();

                        valuta = newValuta;
                    }
                    else if (valuta == null && !foruNot)
                    {
                        continue;
                    }

                        //ovdje radim spremanje nakon svake kreirane nove valute
                        TecajnaLista tlnew = null;
                        // An existing rate row for this master and currency is left untouched. A
                        // repeated run for the same date therefore only fills in the currencies
                        // that are still missing.
                        tlnew = db.TecajnaLista.Where(x => x.Aktivan && x.TecajnaListaMaster_ID == tlista.Id && x.Valuta_Id == valuta.Id).FirstOrDefault();

                        if (tlnew == null)
                        {
                            tlnew = new TecajnaLista();
                            tlnew.Aktivan = true;

                            decimal jedinica = 1;
                            // TryParse overwrites the initial 1 with 0 when parsing fails. The
                            // divisions below then throw, and the catch ends the whole import with
                            // false.
                            decimal.TryParse(tecaj.jedinica.ToString(), out jedinica);
                            tlnew.Faktor = jedinica;


                            tlnew.IznosObracun = 1;

                            decimal prodajnitecaj = 1;
                            if (!decimal.TryParse(tecaj.prodajni_tecaj, out prodajnitecaj)) prodajnitecaj = 1;
                            // Rates are stored per single unit of currency. A source rate of 756.2
                            // with unit 100 becomes 7.562. Rate text is parsed with the current
                            // culture, and text that cannot be parsed becomes 1.
                            tlnew.ProdajniTecaj = prodajnitecaj / jedinica;

                            decimal kupovnitecaj = 1;
                            if (!decimal.TryParse(tecaj.kupovni_tecaj, out kupovnitecaj)) kupovnitecaj = 1;
                            tlnew.KupovniTecaj = kupovnitecaj / jedinica;

                            decimal srednjitecaj = 1;
                            if (!decimal.TryParse(tecaj.srednji_tecaj, out srednjitecaj)) srednjitecaj = 1;
                            tlnew.SrednjiTecaj = srednjitecaj / jedinica;

                            tlnew.TecajnaListaMaster_ID = tlista.Id;
                            tlnew.Napomena = "";
                            tlnew.Valuta_Id = valuta.Id;


                            db.TecajnaLista.Add(tlnew);
                            db.SaveChanges();
                        }


                }

                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {

                // The message goes only to the console; the caller learns nothing beyond the false
                // result.
                Console.WriteLine(e.Message);
                NXLoad.Hide();
                return false;
            }
        }

        /// <summary>
        /// Imports from the fixed HNB link rather than by date. The date only keys the master row,
        /// and nothing is imported when a master for that date already exists, though true is still
        /// returned. Rates are stored as given, without dividing by the unit factor.
        /// </summary>
        public bool AzurirajTecajnuListuZaDan(DateTime date)
        {
            try
            {

                var tl = RefreshTecajnaLista.GetContentFromLink(BankWebServiceLinks.HNBLink);

                if (tl == null)
                {
                    return false;
                }

                //add first TecLst: pretpostavljam da nije unesen danasnji tečaj
                var tlista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == date && x.TecajnaListaZaglavljeBanka.Sifra == HNBAPIRoutes.HNBInternaSifraBanke).FirstOrDefault();
                bool saveMaster = false;
                bool foruNot = false;
                bool addNewOnUnknown = false;

                if (tlista == null)
                {
                    tlista = new TecajnaListaMaster();

                    foreach (var tecaj in tl)
                    {
                        var valuta = db.Valuta.Where(x => x.Aktivan && x.ZakonskaSifraValute.Trim().ToLower() == tecaj.SifraValute.Trim().ToLower()).FirstOrDefault();

                        //ako nema valute - add as new
                        if (valuta == null)
                        {
                            // While the user has not yet answered Yes, every unknown currency asks
                            // again. After a Yes, all later unknown currencies are imported
                            // without asking.
                            if (!foruNot && NXMsgBox.Show("Program je prilikom osvježavanja tečajne liste naišao na nove valute, želite li automatski uvoz istih?", "Uvoz valuta?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                foruNot = true;
                                addNewOnUnknown = true;
                            }

                            if (!addNewOnUnknown)
                            {
                                continue;
                            }

                            var newValuta = new Valuta();
                            newValuta.Aktivan = true;
                            newValuta.Naziv = tecaj.NazivValute;
                            newValuta.Oznaka = tecaj.NazivValute;
                            newValuta.ZakonskaSifraValute = tecaj.SifraValute;
                            newValuta.ValutaKnjizenja = false;

                            db.Valuta.Add(newValuta);
                            db.SaveChanges();

                            valuta = newValuta;
                        }

                        // The master is created on the first currency that is not skipped. It
                        // takes that item's application date and list number, so no master is
                        // added when every currency is skipped.
                        if (!saveMaster)
                        {
                            tlista.Datum = date;
                            tlista.DatumUtvrde = date;
                            tlista.Napomena = "HNB";
                            tlista.Aktivan = true;
                            tlista.DatumUtvrde = tecaj.DatumUtvrde;
                            tlista.BrojTecajneListe = tecaj.BrojTecListe;
                            // If the header lookup returns null, .Value throws and the catch
                            // returns false.
                            tlista.TecListaBanka_Id = GetHNBZaglavljeBanka().Value;

                            db.TecajnaListaMaster.Add(tlista);
                            db.SaveChanges();

                            saveMaster = true;
                        }

                        //ovdje radim spremanje nakon svake kreirane nove valute
                        TecajnaLista tlnew = null;

                        // Rows are added without a duplicate check because this branch only runs
                        // when no master existed for the date.
                        tlnew = new TecajnaLista();
                        tlnew.Aktivan = true;

                        decimal jedinica = 1;
                        if (!decimal.TryParse(tecaj.FaktorValute, out jedinica)) jedinica = 1;
                        tlnew.Faktor = jedinica;


                        tlnew.IznosObracun = 1;

                        decimal prodajnitecaj = 1;
                        if (!decimal.TryParse(tecaj.ProdajniTecaj, out prodajnitecaj)) prodajnitecaj = 1;
                        tlnew.ProdajniTecaj = prodajnitecaj;

                        decimal kupovnitecaj = 1;
                        if (!decimal.TryParse(tecaj.KupovniTecaj, out kupovnitecaj)) kupovnitecaj = 1;
                        tlnew.KupovniTecaj = kupovnitecaj;

                        decimal srednjitecaj = 1;
                        if (!decimal.TryParse(tecaj.SrednjiTecaj, out srednjitecaj)) srednjitecaj = 1;
                        tlnew.SrednjiTecaj = srednjitecaj;

                        tlnew.TecajnaListaMaster_ID = tlista.Id;
                        tlnew.Napomena = "HNB";
                        tlnew.Valuta_Id = valuta.Id;


                        // Rate rows are only added to the context here and are written together by
                        // the SaveChanges below. The master and any new currencies were already
                        // saved one by one.
                        db.TecajnaLista.Add(tlnew);
                    }

                    db.SaveChanges();

                }

                return true;
            }
            catch (Exception e)
            {

                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Srednji tecaj se po propisima vraca kao default
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public double? GetTecajByValutaID(int valutaID, DateTime? datum, ref StringBuilder error, string BankaSifra)
        {
            // These flags come from the header of the master that is found. The middle rate is
            // checked first, then the buying rate, and the selling rate is used otherwise.
            bool tecaj_kupovni_default = false;
            bool tecaj_srednji_default = false;

            try
            {
                // Drops the time part so the comparison matches stored dates. For example,
                // 2023-03-15 14:30 becomes 2023-03-15 00:00.
                if (datum == null)
                {
                    datum = DateTime.Today;
                }
                else
                {
                    datum = datum.Value.Date;
                }

                var valuta = DataServiceMaticni.DSValute.GetById(valutaID);

                // A posting currency gets null, except EUR dated 2022 or earlier. EUR on
                // 2022-12-30 continues to the lookup, while EUR on 2023-01-02 or any other posting
                // currency returns null.
                if (valuta.ValutaKnjizenja && (datum.Value.Year > 2022 || valuta.Oznaka.ToLower() != "eur"))
                {
                    return null;
                }

                // Include loads the header together with the master so that its default flags can
                // be read without another query.
                var tecLista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == datum && x.TecajnaListaZaglavljeBanka.Sifra == BankaSifra).Include(x => x.TecajnaListaZaglavljeBanka).FirstOrDefault();

                if (tecLista == null)
                {
                    // The fallback always imports HNB data and ignores the result. The second
                    // query therefore finds a master only when BankaSifra is the HNB code.
                    AzurirajTecajnuListuZaDanHNB(datum.Value);
                    tecLista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == datum && x.TecajnaListaZaglavljeBanka.Sifra == BankaSifra).Include(x => x.TecajnaListaZaglavljeBanka).FirstOrDefault();
                    if (tecLista == null)
                    {
                        error.AppendLine("Nije pronađena tečajna lista na dan! Potrebno je upisati tečaj!");
                        // This overload reports a missing list, a missing rate row and any
                        // exception all as 0, with the reason appended to error.
                        return 0;
                    }
                }
                tecaj_kupovni_default = tecLista.TecajnaListaZaglavljeBanka.KupovniTecajDefault;
                tecaj_srednji_default = tecLista.TecajnaListaZaglavljeBanka.SrednjiTecajDefault;

                var tecajVrijednostStavka = db.TecajnaLista.Where(x => x.Aktivan && x.TecajnaListaMaster_ID == tecLista.Id && x.Valuta_Id == valutaID).FirstOrDefault();

                if (tecajVrijednostStavka == null)
                {
                    error.AppendLine("Nije pronađena tečajna vrijednost za odabranu valutu!");
                    return 0;
                }

                if (tecaj_srednji_default)
                {
                    return (double)tecajVrijednostStavka.SrednjiTecaj;
                }

                if (tecaj_kupovni_default)
                {
                    return (double)tecajVrijednostStavka.KupovniTecaj;
                }

                return (double)tecajVrijednostStavka.ProdajniTecaj;

            }
            catch (Exception)
            {
                error.AppendLine("Došlo je do pogreške prilikom dohvata tečaja...");
                return 0;
            }
        }


        /// <summary>
        /// Same lookup as the overload above, but it returns decimal. srednjiTecaj forces the
        /// middle rate regardless of the header flags. A missing master or an exception gives null,
        /// while a missing rate row for the currency gives 0.
        /// </summary>
        public decimal? GetTecajByValutaID(int valutaID, DateTime? datum, ref StringBuilder error, string BankaSifra, bool srednjiTecaj = false)
        {
            bool tecaj_kupovni_default = false;
            bool tecaj_srednji_default = false;

            try
            {
                if (datum == null)
                {
                    datum = DateTime.Today;
                }
                else
                {
                    datum = datum.Value.Date;
                }

                var valuta = DataServiceMaticni.DSValute.GetById(valutaID);

                if (valuta.ValutaKnjizenja && (datum.Value.Year > 2022 || valuta.Oznaka.ToLower() != "eur"))
                {
                    return null;
                }

                var tecLista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == datum && x.TecajnaListaZaglavljeBanka.Sifra == BankaSifra).Include(x => x.TecajnaListaZaglavljeBanka).FirstOrDefault();

                if (tecLista == null)
                {
                    AzurirajTecajnuListuZaDanHNB(datum.Value);
                    tecLista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == datum && x.TecajnaListaZaglavljeBanka.Sifra == BankaSifra).Include(x => x.TecajnaListaZaglavljeBanka).FirstOrDefault();
                    if (tecLista == null)
                    {
                        error.AppendLine("Nije pronađena tečajna lista na dan! Potrebno je upisati tečaj!");
                        return null;
                    }
                }
                tecaj_kupovni_default = tecLista.TecajnaListaZaglavljeBanka.KupovniTecajDefault;
                tecaj_srednji_default = tecLista.TecajnaListaZaglavljeBanka.SrednjiTecajDefault;

                var tecajVrijednostStavka = db.TecajnaLista.Where(x => x.Aktivan && x.TecajnaListaMaster_ID == tecLista.Id && x.Valuta_Id == valutaID).FirstOrDefault();

                if (tecajVrijednostStavka == null)
                {
                    error.AppendLine("Nije pronađena tečajna vrijednost za odabranu valutu!");
                    return 0;
                }

                // Checked before the header flags, so callers can ask for the middle rate even
                // when the header's default is buying or selling.
                if (srednjiTecaj)
                {
                    return tecajVrijednostStavka.SrednjiTecaj;
                }

                if (tecaj_srednji_default)
                {
                    return tecajVrijednostStavka.SrednjiTecaj;
                }

                if (tecaj_kupovni_default)
                {
                    return tecajVrijednostStavka.KupovniTecaj;
                }

                return tecajVrijednostStavka.ProdajniTecaj;

            }
            catch (Exception)
            {
                error.AppendLine("Došlo je do pogreške prilikom dohvata tečaja...");
                return null;
            }
        }

    }
}
