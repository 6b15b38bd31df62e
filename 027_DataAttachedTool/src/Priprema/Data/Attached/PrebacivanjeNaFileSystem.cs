/*
 * Copies the XML of active e-invoice records from four database tables (incoming, sent, delivered
 * and failed) into files under one location, and registers each file as a new eRacunXMLs row. Each
 * table has its own BackgroundWorker. A public Prebaci method starts it, and its DoWork handler
 * walks the active rows on a worker thread. Its RunWorkerCompleted handler then hides the loading
 * indicator and reports either success or the error. The only shared state is the target location
 * set in the constructor. The four DoWork handlers differ only in the source table, the id column
 * they fill and the VrstaRacuna value passed to the save call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NXControlLibrary.UserControls;

namespace DataServiceAttached
{
    public class PrebacivanjeNaFileSystem
    {
        /// <summary>
        /// Root location on the file system, set once by the constructor and passed unchanged to
        /// every SaveDocumentOnFileSystemERacun call.
        /// </summary>
        string lokacijaFileSystem = "";
        /// <summary>
        /// There is one worker per source table, so different tables can be copied at the same
        /// time. Starting the same worker again while it is still busy makes RunWorkerAsync throw
        /// InvalidOperationException.
        /// </summary>
        System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
        System.ComponentModel.BackgroundWorker bwPosl = new System.ComponentModel.BackgroundWorker();
        System.ComponentModel.BackgroundWorker bwDost = new System.ComponentModel.BackgroundWorker();
        System.ComponentModel.BackgroundWorker bwNeusp = new System.ComponentModel.BackgroundWorker();


        /// <summary>
        /// Wires each worker to its own DoWork and RunWorkerCompleted pair, so the handlers are
        /// attached before any Prebaci method can call RunWorkerAsync.
        /// </summary>
        public PrebacivanjeNaFileSystem(string lokacijaFileSystem)
        {
            this.lokacijaFileSystem = lokacijaFileSystem;

            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;

            bwPosl.DoWork += BwPosl_DoWork;
            bwPosl.RunWorkerCompleted += BwPosl_RunWorkerCompleted;

            bwDost.DoWork += BwDost_DoWork;
            bwDost.RunWorkerCompleted += BwDost_RunWorkerCompleted;

            bwNeusp.DoWork += BwNeusp_DoWork;
            bwNeusp.RunWorkerCompleted += BwNeusp_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs after BwNeusp_DoWork ends, on the thread that started the worker when that thread
        /// has a synchronization context, so it can touch the UI. e.Error holds the exception
        /// rethrown by DoWork; without one, "Gotovo" is shown.
        /// </summary>
        private void BwNeusp_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            NXLoad.Hide();
            if (e.Error != null)
                NXMsgBox.ShowOK("Greška:" + e.Error.Message, "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            else
                NXMsgBox.ShowOK("Gotovo", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Copies every active eRacun_Neuspjeh row, links each new eRacunXMLs row to it through
        /// NeuspjehId and saves the file under VrstaRacuna.Neuspjeli.
        /// </summary>
        private void BwNeusp_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                using (DataEvvarenMain.EvvarenDataContext pc = new DataEvvarenMain.EvvarenDataContext(custom: true))
                {
                    // Only the ids are loaded up front. Each full row, including its Xml, is then
                    // fetched one at a time inside the loop instead of holding every document in
                    // memory at once.
                    List<int> allRecords = pc.eRacun_Neuspjeh.Where(x => x.Aktivan == true).Select(x => x.Id).ToList();

                    int rbr = 0;
                    // Source rows are not changed here, so running the same copy twice adds a
                    // second eRacunXMLs row and a second file for each active row.
                    foreach (int id in allRecords)
                    {
                        rbr++;
                        DataEvvarenMain.eRacun_Neuspjeh p = pc.eRacun_Neuspjeh.Where(x => x.Id == id).FirstOrDefault();
                        DataEvvarenMain.eRacunXMLs newRecord = new DataEvvarenMain.eRacunXMLs();
                        newRecord.NeuspjehId = id;
                        newRecord.Aktivan = true;
                        newRecord.Extension = "xml";
                        // The same GUID string serves as both GUID and FileNam, so the stored file
                        // name equals the record's identifier.
                        Guid gd = Guid.NewGuid();
                        // DocumentDateTime is taken from the source's DatumDokumenta, while
                        // DateSaved records the local time of this copy.
                        newRecord.GUID = gd.ToString();
                        newRecord.SevenZip = true;
                        newRecord.FileNam = gd.ToString();
                        newRecord.DocumentDateTime = p.DatumDokumenta;
                        newRecord.DateSaved = DateTime.Now;

                        // The short-circuit order matters: a row with null Xml gets no eRacunXMLs
                        // record at all, and bytes are written only after AddeRacunXMLs reports
                        // that the metadata row was added.
                        if (p.Xml != null && DSeRacunXMLs.AddeRacunXMLs(newRecord))
                        {
                            // Encoding.Default is the system ANSI code page on .NET Framework and
                            // UTF-8 on .NET Core, so the bytes written depend on the runtime.
                            byte[] contenta = System.Text.Encoding.Default.GetBytes(p.Xml);
                            if (contenta != null)
                            {
                                // If the file save fails, the metadata row that was already added
                                // is kept but set to Aktivan = false through UpdateeRacunXMLs. The
                                // result is an inactive record rather than no record.
                                if (!SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(newRecord, SaveAndFetchDocuments.VrstaRacuna.Neuspjeli, lokacijaFileSystem, contenta))
                                {
                                    newRecord.Aktivan = false;
                                    DSeRacunXMLs.UpdateeRacunXMLs(newRecord);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The first exception ends the whole run: rows handled before it stay saved and
                // the rest are skipped. The rethrow lets BackgroundWorker hand the exception to
                // the completed handler as e.Error.
                Console.WriteLine("Greška:" + exception.Message);
                throw;
            }



        }

        /// <summary>
        /// Reports the outcome of copying delivered invoices in the same way as the other completed
        /// handlers.
        /// </summary>
        private void BwDost_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            NXLoad.Hide();
            if (e.Error != null)
                NXMsgBox.ShowOK("Greška:" + e.Error.Message, "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            else
                NXMsgBox.ShowOK("Gotovo", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Same steps as BwNeusp_DoWork, but for eRacun_Dostavljen: it fills DostavljenId and saves
        /// under VrstaRacuna.Dostavljeni.
        /// </summary>
        private void BwDost_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                using (DataEvvarenMain.EvvarenDataContext pc = new DataEvvarenMain.EvvarenDataContext(custom: true))
                {
                    List<int> allRecords = pc.eRacun_Dostavljen.Where(x => x.Aktivan == true).Select(x => x.Id).ToList();

                    int rbr = 0;
                    foreach (int id in allRecords)
                    {
                        rbr++;
                        DataEvvarenMain.eRacun_Dostavljen p = pc.eRacun_Dostavljen.Where(x => x.Id == id).FirstOrDefault();
                        DataEvvarenMain.eRacunXMLs newRecord = new DataEvvarenMain.eRacunXMLs();
                        newRecord.DostavljenId = id;
                        newRecord.Aktivan = true;
                        newRecord.Extension = "xml";
                        Guid gd = Guid.NewGuid();
                        newRecord.GUID = gd.ToString();
                        newRecord.SevenZip = true;
                        newRecord.FileNam = gd.ToString();
                        newRecord.DocumentDateTime = p.DatumDokumenta;
                        newRecord.DateSaved = DateTime.Now;

                        if (p.Xml != null && DSeRacunXMLs.AddeRacunXMLs(newRecord))
                        {
                            byte[] contenta = System.Text.Encoding.Default.GetBytes(p.Xml);
                            if (contenta != null)
                            {
                                if (!SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(newRecord, SaveAndFetchDocuments.VrstaRacuna.Dostavljeni, lokacijaFileSystem, contenta))
                                {
                                    newRecord.Aktivan = false;
                                    DSeRacunXMLs.UpdateeRacunXMLs(newRecord);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Greška:" + exception.Message);
                throw;
            }



        }

        /// <summary>
        /// Reports the outcome of copying sent invoices, hiding the loader before showing either
        /// the error message or "Gotovo".
        /// </summary>
        private void BwPosl_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            NXLoad.Hide();
            if (e.Error != null)
                NXMsgBox.ShowOK("Greška:" + e.Error.Message, "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            else
                NXMsgBox.ShowOK("Gotovo", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Same steps as BwNeusp_DoWork, but for eRacun_Poslani: it fills PoslaniId and saves under
        /// VrstaRacuna.Poslani.
        /// </summary>
        private void BwPosl_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                using (DataEvvarenMain.EvvarenDataContext pc = new DataEvvarenMain.EvvarenDataContext(custom: true))
                {
                    List<int> allRecords = pc.eRacun_Poslani.Where(x => x.Aktivan == true).Select(x => x.Id).ToList();

                    int rbr = 0;
                    foreach (int id in allRecords)
                    {
                        rbr++;
                        DataEvvarenMain.eRacun_Poslani p = pc.eRacun_Poslani.Where(x => x.Id == id).FirstOrDefault();
                        DataEvvarenMain.eRacunXMLs newRecord = new DataEvvarenMain.eRacunXMLs();
                        newRecord.PoslaniId = id;
                        newRecord.Aktivan = true;
                        newRecord.Extension = "xml";
                        Guid gd = Guid.NewGuid();
                        newRecord.GUID = gd.ToString();
                        newRecord.SevenZip = true;
                        newRecord.FileNam = gd.ToString();
                        newRecord.DocumentDateTime = p.DatumDokumenta;
                        newRecord.DateSaved = DateTime.Now;

                        if (p.Xml != null && DSeRacunXMLs.AddeRacunXMLs(newRecord))
                        {
                            byte[] contenta = System.Text.Encoding.Default.GetBytes(p.Xml);
                            if (contenta != null)
                            {
                                if (!SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(newRecord, SaveAndFetchDocuments.VrstaRacuna.Poslani, lokacijaFileSystem, contenta))
                                {
                                    newRecord.Aktivan = false;
                                    DSeRacunXMLs.UpdateeRacunXMLs(newRecord);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Greška:" + exception.Message);
                throw;
            }

        }

        /// <summary>
        /// Reports the outcome of copying incoming invoices. Because the exception is rethrown in
        /// Bw_DoWork, any failure arrives here as e.Error.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            NXLoad.Hide();
            if (e.Error != null)
                NXMsgBox.ShowOK("Greška:" + e.Error.Message, "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            else
                NXMsgBox.ShowOK("Gotovo", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Starts copying incoming invoices and returns immediately; the result is reported later
        /// by Bw_RunWorkerCompleted. The value 0 reaches Bw_DoWork as e.Argument.
        /// </summary>
        public void PrebaciUlazneRacune()
        {

            bw.RunWorkerAsync(0);

        }

        /// <summary>
        /// Starts copying sent invoices on bwPosl and returns without waiting.
        /// </summary>
        public void PrebaciPoslaneRacune()
        {
            bwPosl.RunWorkerAsync();

        }

        /// <summary>
        /// Starts copying delivered invoices on bwDost and returns without waiting.
        /// </summary>
        public void PrebaciDostavljeneRacune()
        {
            bwDost.RunWorkerAsync();

        }

        /// <summary>
        /// Starts copying failed invoices on bwNeusp and returns without waiting.
        /// </summary>
        public void PrebaciNeuspjeleRacune()
        {
            bwNeusp.RunWorkerAsync();

        }

        /// <summary>
        /// Copies every active eRacun_Ulazni row, filling UlazniId and saving under
        /// VrstaRacuna.Ulazni. The per-row steps match BwNeusp_DoWork.
        /// </summary>
        private void Bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The data context is opened inside DoWork and disposed when the loop ends or
                // throws, so it is used only on the worker thread.
                using (DataEvvarenMain.EvvarenDataContext pc = new DataEvvarenMain.EvvarenDataContext(custom: true))
                {
                    List<int> allRecords = pc.eRacun_Ulazni.Where(x => x.Aktivan == true).Select(x => x.Id).ToList();

                    int rbr = 0;
                    foreach (int id in allRecords)
                    {
                        rbr++;
                        DataEvvarenMain.eRacun_Ulazni p = pc.eRacun_Ulazni.Where(x => x.Id == id).FirstOrDefault();
                        DataEvvarenMain.eRacunXMLs newRecord = new DataEvvarenMain.eRacunXMLs();
                        newRecord.UlazniId = id;
                        newRecord.Aktivan = true;
                        newRecord.Extension = "xml";
                        Guid gd = Guid.NewGuid();
                        newRecord.GUID = gd.ToString();
                        newRecord.SevenZip = true;
                        newRecord.FileNam = gd.ToString();
                        newRecord.DocumentDateTime = p.DatumDokumenta;
                        newRecord.DateSaved = DateTime.Now;

                        if (p.Xml != null && DSeRacunXMLs.AddeRacunXMLs(newRecord))
                        {
                            byte[] contenta = System.Text.Encoding.Default.GetBytes(p.Xml);
                            if (contenta != null)
                            {
                                // The VrstaRacuna value is the only thing telling the save call
                                // which of the four kinds the file belongs to, so it must match
                                // the id column filled above.
                                if (!SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(newRecord, SaveAndFetchDocuments.VrstaRacuna.Ulazni, lokacijaFileSystem, contenta))
                                {
                                    newRecord.Aktivan = false;
                                    DSeRacunXMLs.UpdateeRacunXMLs(newRecord);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Greška:" + exception.Message);
                throw;
            }

            
        }
    }
}
