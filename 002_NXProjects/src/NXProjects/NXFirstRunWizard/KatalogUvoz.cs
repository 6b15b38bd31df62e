/*
 * Imports per-diem rates from a REST call into the company database, one record per fetched item.
 * Each item's country is matched by name, ignoring case, and a new country is created when none
 * matches; its currency is linked by code only when one matches. The import runs on the calling
 * thread through UveziDnevnice, or on a background worker started when the form loads. A failing
 * item is skipped, while a failure before the loop drops the whole import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DataEvvarenMain;

namespace NXFirstRunWizard
{
    public partial class KatalogUvoz : Form, UCBasic
    {
        public List<REST.PutniNaloziDnevniceClass> listaDnevnica = new List<REST.PutniNaloziDnevniceClass>();

        private BackgroundWorker bw = new BackgroundWorker();

        public KatalogUvoz()
        {
            InitializeComponent();

            // Only DoWork is wired, so nothing reports completion or errors back to the form.
            bw.DoWork += new DoWorkEventHandler(Bw_DoWork);
        }

        /// <summary>Dnevnice iz kataloga (i države koje im nedostaju) u bazu tvrtke; zove je i GarveVex pri pokretanju kad dnevnica nema.</summary>
        public void UveziDnevnice()
        {
            // Passing null args is fine because the worker body never reads them.
            Bw_DoWork(this, null);
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                listaDnevnica = RestExe.GetPutniNaloziDnevnice();

                List<Drzava>  lstDrzava = DataServiceMaticni.DSDrzava.GetAllDrzava(true);
                List<DataEvvarenMain.Valuta> lstValuta = DataServiceMaticni.DSValuta.GetAllValuta(true);

                DataServicePutniNalozi.DSPutniNaloziDnevnice.GetAllPutniNaloziDnevnice(true);

                foreach (REST.PutniNaloziDnevniceClass item in listaDnevnica)
                {
                    try
                    {
                        PutniNaloziDnevnice rec = new PutniNaloziDnevnice();
                        rec.Aktivan = (item.Aktivan == 1);

                        // A match ignores case, so "Austria" finds "AUSTRIA"; a null name throws
                        // and only that item is skipped.
                        Drzava d = lstDrzava.Where(x => x.Naziv.ToLower() == item.Drzava.ToLower()).FirstOrDefault();
                        if (d == null)
                        {
                            var newD = new Drzava();
                            newD.Aktivan = true;
                            // Created countries are stored upper-case and always flagged as EU.
                            newD.Naziv = item.Drzava.ToUpper();
                            newD.ISOnumber = item.ISO_3166_1_3;
                            newD.OSTALO = false;
                            newD.EU = true;
                            newD.Kod = "";
                            newD.PozivniBroj = null;

                            DataServiceMaticni.DSDrzava.AddDrzava(newD);
                            // The new country's Id is read after the add, so that call must have
                            // assigned it.
                            rec.Drzava_Id = newD.Id;
                        }
                        else
                        {
                            rec.Drzava_Id = d.Id;
                        }

                        rec.Iznos = item.Iznos;
                        // The non-taxable maximum is set equal to the rate.
                        rec.MaxNeporezivIznos = item.Iznos;

                        Valuta v = lstValuta.Where(x => x.Oznaka.ToLower() == item.Valuta.ToLower()).FirstOrDefault();
                        // Without a currency match, Valuta_Id keeps its default value.
                        if (v != null)
                        {
                            rec.Valuta_Id = v.Id;
                        }

                        DataServicePutniNalozi.DSPutniNaloziDnevnice.AddPutniNaloziDnevnice(rec);

                    }
                    catch
                    { }
                }
            }
            catch
            { }
        }

        public bool Validacija()
        {
            // Always returns false.
            return false;
        }

        private void eRacunPodaci_Load(object sender, EventArgs e)
        {
            try
            {
                // Starting the worker while it is still busy throws, and the catch swallows it.
                bw.RunWorkerAsync();
            }
            catch
            { }
        }
    }
}
