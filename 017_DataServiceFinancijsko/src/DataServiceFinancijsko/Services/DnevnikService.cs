/*
 * Soft-deletes the Dnevnik rows that point to one KnjigaIra, then copies that KnjigaIra's computed
 * balance properties into its Virtual fields, using the db context of the partial class.
 */
using DataEvvarenMain;
using System;
using System.Linq;

namespace DataServiceFinancijsko
{
    partial class DnevnikService
    {
        /// <summary>
        /// Sets all Dnevnik items linked with the KnjigaIra with provided id to inactive and refreshes the virtual values of that KnjigaIra
        /// </summary>
        internal bool RemoveIraWithId(int id)
        {
            try
            {
                var dnevnikStavke = db.Dnevnik.Where(x => x.KnjigaIra_Id.HasValue && x.KnjigaIra_Id.Value == id).ToList();

                foreach (var ds in dnevnikStavke)
                {
                    ds.Aktivan = false;
                }

                // Saving before the copy step keeps the deactivation even if the copy step later
                // fails.
                db.SaveChanges();

                // Any failure in the copy is swallowed, including a null from FirstOrDefault when
                // no KnjigaIra has this id. The method therefore still returns true once the
                // deactivation is saved.
                try
                {
                    var ira = db.KnjigaIra.Where(x => x.Id == id).FirstOrDefault();
                    ira.VirtualTemeljnica = ira.TemeljnicaExp;
                    ira.VirtualDMinP = ira.SaldoPripremeKnjizenja;
                    ira.VirtualDMinPEUR = ira.SaldoPripremeKnjizenjaEUR;
                    ira.VirtualSaldo = ira.Saldo;
                    ira.VirtualSaldoEUR = ira.SaldoEUR;
                    ira.VirtualDevSaldo = ira.SaldoDEV;
                    db.SaveChanges();
                }
                catch (Exception) { }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }
    }
}
