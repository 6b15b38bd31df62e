/*
 * Data-access service over an Entity Framework context. It manages which status items are assigned
 * to which hierarchy users through ProtokolStatusKorisnik rows, records status entries on protocol
 * documents as ProtokolDokumentStatus rows, and answers questions about who may set or approve a
 * status and whether a protocol's final system status was approved. Every method works on the one
 * context created in the constructor, so entities loaded or added by one call stay tracked for
 * later calls on the same instance. Every method catches all exceptions, and all but the last
 * three also write the message to the console; each returns null or false instead of throwing, so
 * callers must check the result.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using VizitUserData;

namespace DataServiceProtokolStatusi
{
    internal class ProtokolStatusiService
    {
        /// <summary>
        /// Shared by every method for the lifetime of the service. Changes made to tracked entities
        /// here stay pending until some method calls SaveChanges.
        /// </summary>
        EvvarenDataContext db;
        public ProtokolStatusiService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Loads the active assignment rows for the given hierarchy user, takes each row's linked
        /// status item, and sorts those items by RedniBroj. The result is an empty list when the
        /// user has no active assignments and null on any error. An assignment with no linked item
        /// adds a null entry, the sort then throws, and the method returns null.
        /// </summary>
        public List<ProtokolStatusStavke> GetProtokolStatusStavkeByKorisnik(int? korisnikId)
        {
            try
            {
                List<ProtokolStatusKorisnik> temp = db.ProtokolStatusKorisnik.Where(x => x.Aktivan.HasValue && x.Aktivan == 1 && x.KorisnikHijerarhijaId == korisnikId).ToList();
                List<ProtokolStatusStavke> temp2 = new List<ProtokolStatusStavke>();
                foreach (ProtokolStatusKorisnik itemTemp in temp)
                {
                    temp2.Add(itemTemp.ProtokolStatusStavke);
                }
                return temp2.OrderBy(x => x.RedniBroj).ToList(); 
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

        public List<ProtokolStatusStavke> GetAllProtokolStatusi()
        {
            try
            {
                // Sorting by the header's RedniBroj first and then by the item's own RedniBroj
                // keeps the items of one header together, in header order. Inactive items are
                // excluded.
                return db.ProtokolStatusStavke.Where(x => x.Aktivan).OrderBy(x => x.ProtokolStatusHeader.RedniBroj).ThenBy(x => x.RedniBroj).ToList(); 
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// True when at least one active assignment links this user to this status item. A database
        /// error also yields false, so the caller cannot tell a failure from a missing assignment.
        /// </summary>
        public bool CheckIfKorisnikHasStatus(int statusId, int korisnikId)
        {
            try
            {
                if (db.ProtokolStatusKorisnik.Where(x => x.Aktivan.HasValue && x.Aktivan.Value == 1 && x.ProtokolStatusStavkaId.HasValue && x.ProtokolStatusStavkaId.Value == statusId && x.KorisnikHijerarhijaId == korisnikId).FirstOrDefault() == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Always inserts a new active row and never looks for an existing one, so calling it twice
        /// for the same pair stores two active assignments. Returns false if the save fails.
        /// </summary>
        public bool PridijeliKorisnikStatus(int statusId, int korisnikId)
        {
            try
            {
                ProtokolStatusKorisnik psk = new ProtokolStatusKorisnik();
                psk.Aktivan = 1;
                psk.KorisnikHijerarhijaId = korisnikId;
                psk.ProtokolStatusStavkaId = statusId;
                db.ProtokolStatusKorisnik.Add(psk);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Soft-deletes by setting Aktivan to 0 on the first matching active assignment. No
        /// matching row counts as success and returns true. If duplicate active rows exist, only
        /// one is cleared per call, so CheckIfKorisnikHasStatus can still return true afterwards.
        /// </summary>
        public bool UkloniKorisnikStatus(int statusId, int korisnikId)
        {
            try
            {
                ProtokolStatusKorisnik psk = db.ProtokolStatusKorisnik.Where(x => x.Aktivan.HasValue && x.Aktivan.Value == 1 && x.ProtokolStatusStavkaId.HasValue && x.ProtokolStatusStavkaId.Value == statusId && x.KorisnikHijerarhijaId == korisnikId).FirstOrDefault();
                if(psk == null)
                {
                    return true;
                }
                if(psk != null)
                {
                    psk.Aktivan = 0;
                    db.SaveChanges();
                    return true;
                }
                return false;
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Finds the tracked row with the same Id and copies every scalar value of the passed
        /// object onto it with SetValues, so the argument itself does not need to be attached to
        /// the context. Returns false when no row has that Id.
        /// </summary>
        internal bool UpdateProtokolStatusKorisnik(ProtokolStatusKorisnik item)
        {
            try
            {
                var o = db.ProtokolStatusKorisnik.Where(x => x.Id == item.Id).FirstOrDefault();
                if(o == null)
                {
                    return false;
                }
                else
                {
                    db.Entry(o).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same as GetProtokolStatusStavkeByKorisnik, but it picks the assignments by comparing the
        /// string with the KorisnikId of the linked hierarchy user instead of using the hierarchy
        /// row Id.
        /// </summary>
        internal List<ProtokolStatusStavke> GetProtokolStatusStavkeByKorisnikOib(string korisnikOib)
        {
            try
            {
                List<ProtokolStatusKorisnik> temp = db.ProtokolStatusKorisnik.Where(x => x.KorisniciHijerarhija.KorisnikId == korisnikOib && x.Aktivan.HasValue && x.Aktivan.Value == 1).ToList();
                List<ProtokolStatusStavke> temp2 = new List<ProtokolStatusStavke>();
                foreach (ProtokolStatusKorisnik itemTemp in temp)
                {
                    temp2.Add(itemTemp.ProtokolStatusStavke);
                }
                return temp2.OrderBy(x => x.RedniBroj).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a new active, unread status entry for the protocol and fills in the sender and
        /// recipient names. It saves the entry and passes the database-generated key back through
        /// savedId. On failure it returns false, and savedId keeps whatever value the caller passed
        /// in.
        /// </summary>
        internal bool AddDokumentStatusStavka(int protokolId, int statusStavkaId, int odKorisnikaId, int zaKorisnikaId,bool odobrenje, bool odobren,ref int? savedId,bool rezultatOdobrenja, string napomena = "", string statusNaziv = "",bool odbijen = false)
        {
            try
            {
                ProtokolDokumentStatus pds = new ProtokolDokumentStatus();
                pds.Aktivan = true;
                pds.DatumStatusa = DateTime.Now;
                pds.Napomena = napomena;
                pds.OdKorisnikaId = odKorisnikaId;
                pds.ZaKorisnikaId = zaKorisnikaId;
                pds.StatusPotvrdjen = odobren;
                pds.ProtokolStatusStavka_Id = statusStavkaId;
                pds.Procitan = false;
                pds.StatusNaziv = "";
                pds.ProtokolId = protokolId;
                pds.StatusNaziv = statusNaziv;
                pds.StatusOdbijen = odbijen;
                pds.Odobrenje = odobrenje;

                // The name lookup sits in its own try so that failing to resolve a name does not
                // stop the entry from being saved. If a user id is not found, its text field is
                // simply left unset.
                try
                {
                    var userOd = db.KorisniciHijerarhija.Where(x => x.Id == odKorisnikaId).FirstOrDefault();
                    if (userOd != null)
                    {
                        pds.OdKorisnikaText = userOd.ImePrezime;
                    }
                    var userZa = db.KorisniciHijerarhija.Where(x => x.Id == zaKorisnikaId).FirstOrDefault();
                    if (userZa != null)
                    {
                        pds.ZaKorisnikaText = userZa.ImePrezime;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }

                db.ProtokolDokumentStatus.Add(pds);
                db.SaveChanges();
                // Entity Framework writes the generated identity key into pds.Id during
                // SaveChanges, so the key is only available after the save.
                savedId = pds.Id;
               
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Variant that also stamps the entry with the current user's KorisnikID. It always stores
        /// StatusPotvrdjen as false and StatusOdbijen as null, whatever odobren and odbijen the
        /// caller passes.
        /// </summary>
        internal bool AddDokumentStatusStavkaPromjena(int protokolId, int statusStavkaId, int odKorisnikaId, int zaKorisnikaId, bool odobrenje, bool odobren, ref int? savedId, bool rezultatOdobrenja, string napomena = "", string statusNaziv = "", bool odbijen = false)
        {
            try
            {
                ProtokolDokumentStatus pds = new ProtokolDokumentStatus();
                pds.Aktivan = true;
                pds.DatumStatusa = DateTime.Now;
                pds.Napomena = napomena;
                pds.OdKorisnikaId = odKorisnikaId;
                pds.ZaKorisnikaId = zaKorisnikaId;
                // Needs ProtokolStatic.evvarenUser to be set before the call. If it is null, the
                // exception is caught by the outer handler, nothing is saved, and the method
                // returns false.
                pds.KorisnikId = ProtokolStatic.evvarenUser.KorisnikID;
                pds.StatusPotvrdjen = false;
                pds.ProtokolStatusStavka_Id = statusStavkaId;
                pds.Procitan = false;
                pds.StatusNaziv = statusNaziv;
                pds.ProtokolId = protokolId;
                pds.StatusOdbijen = null;
                pds.Odobrenje = odobrenje;

                try
                {
                    var userOd = db.KorisniciHijerarhija.Where(x => x.Id == odKorisnikaId).FirstOrDefault();
                    if (userOd != null)
                    {
                        pds.OdKorisnikaText = userOd.ImePrezime;
                    }
                    var userZa = db.KorisniciHijerarhija.Where(x => x.Id == zaKorisnikaId).FirstOrDefault();
                    if (userZa != null)
                    {
                        pds.ZaKorisnikaText = userZa.ImePrezime;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }

                db.ProtokolDokumentStatus.Add(pds);
                db.SaveChanges();
                savedId = pds.Id;

                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Overload without savedId: it stores the same fields as the first AddDokumentStatusStavka
        /// but does not return the new key.
        /// </summary>
        internal bool AddDokumentStatusStavka(int protokolId, int statusStavkaId, int odKorisnikaId, int zaKorisnikaId, bool odobrenje, bool odobren, bool rezultatOdobrenja, string napomena = "", string statusNaziv = "", bool odbijen = false)
        {
            try
            {
                ProtokolDokumentStatus pds = new ProtokolDokumentStatus();
                pds.Aktivan = true;
                pds.DatumStatusa = DateTime.Now;
                pds.Napomena = napomena;
                pds.OdKorisnikaId = odKorisnikaId;
                pds.ZaKorisnikaId = zaKorisnikaId;
                pds.StatusPotvrdjen = odobren;
                pds.ProtokolStatusStavka_Id = statusStavkaId;
                pds.Odobrenje = odobrenje;
                pds.Procitan = false;
                pds.StatusNaziv = statusNaziv;
                pds.ProtokolId = protokolId;
                pds.StatusOdbijen = odbijen;
                try
                {
                    var userOd = db.KorisniciHijerarhija.Where(x => x.Id == odKorisnikaId).FirstOrDefault();
                    if (userOd != null)
                    {
                        pds.OdKorisnikaText = userOd.ImePrezime;
                    }
                    var userZa = db.KorisniciHijerarhija.Where(x => x.Id == zaKorisnikaId).FirstOrDefault();
                    if (userZa != null)
                    {
                        pds.ZaKorisnikaText = userZa.ImePrezime;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }
                db.ProtokolDokumentStatus.Add(pds);
                db.SaveChanges();

                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Only updates entries that are still active; a deleted or unknown id returns false. Every
        /// update overwrites StatusNaziv with an empty string, which drops any name stored when the
        /// entry was created.
        /// </summary>
        internal bool UpdateDokumentStavka(int dokumentStavkaId, bool odobren,bool procitan, string napomena = "", bool odbijen = false)
        {
            try
            {
                var o = db.ProtokolDokumentStatus.Where(x => x.Aktivan && x.Id == dokumentStavkaId).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
                else
                {
                    o.Aktivan = true;
                    o.StatusPotvrdjen = odobren;
                    o.Procitan = procitan;
                    o.StatusNaziv = "";
                    o.Napomena = napomena;
                    o.StatusOdbijen = odbijen;
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Soft delete that sets Aktivan to false. The filter requires Aktivan, so a second call
        /// for the same id finds nothing and returns false.
        /// </summary>
        internal bool DeleteDokumentStavka(int dokumentStavkaId)
        {
            try
            {
                var o = db.ProtokolDokumentStatus.Where(x => x.Aktivan && x.Id == dokumentStavkaId ).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
                else
                {
                    o.Aktivan = false;
                   db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Marks an active entry as read. Returns false for an inactive or unknown id.
        /// </summary>
        internal bool SetDokumentStatusReaded(int dokumentStavkaId)
        {
            try
            {
                var o = db.ProtokolDokumentStatus.Where(x => x.Aktivan && x.Id == dokumentStavkaId).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
                else
                {
                    o.Procitan = true;
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the active hierarchy users who hold an active assignment for the status item,
        /// with no duplicates and ordered by RedniBroj. Returns null when id is null or unknown, or
        /// when any error occurs.
        /// </summary>
        internal List<KorisniciHijerarhija> GetAllKorisniciSPravomNaStatusId(int? id, bool dohvatiSamoKoMozeOdobrit = true)
        {
            try
            {
                // id.Value throws when id is null. The outer catch turns that into a null result.
                var status = db.ProtokolStatusStavke.Where(x => x.Id == id.Value).FirstOrDefault();
                if (status == null)
                {
                    return null;
                }
                // When the item needs approval and the caller asks only for approvers, which is
                // the default, the result is narrowed to assignments whose
                // KorisnikMozeOdobritiStatus is true.
                if(status.PotrebnoOdobrenje == true && dohvatiSamoKoMozeOdobrit )
                {
                    return db.ProtokolStatusKorisnik.Where(x => x.ProtokolStatusStavkaId == id && x.KorisnikMozeOdobritiStatus.HasValue && x.KorisnikMozeOdobritiStatus.Value && x.Aktivan.HasValue && x.Aktivan == 1 && x.KorisniciHijerarhija.Aktivan   ).Select(x => x.KorisniciHijerarhija).Distinct().OrderBy(x => x.RedniBroj).ToList();
                }
                // Otherwise the result holds every active user with an active assignment for the
                // item, whether or not that user may approve it.
                var svi = db.ProtokolStatusKorisnik.Where(x => x.ProtokolStatusStavkaId == id && x.Aktivan.HasValue && x.Aktivan == 1 && x.KorisniciHijerarhija.Aktivan).Select(x => x.KorisniciHijerarhija).Distinct().OrderBy(x => x.RedniBroj).ToList();
                if (status.PotrebnoOdobrenje == true && dohvatiSamoKoMozeOdobrit)
                {
                    List<KorisniciHijerarhija> temp = new List<KorisniciHijerarhija>();

                    using (var context = new EvvarenDataContext(true))
                    {

                        foreach (var item in svi)
                        {
                            var pr_r_k = context.Prava_Razina_Korisnik.Where(x => x.Korisnik_id == item.KorisnikId && x.Aplikacija_Id == 7).FirstOrDefault();
                            if(pr_r_k != null)
                            { 
                                if(pr_r_k.Prava_Razina.Naziv.ToLower() == "administrator")
                                {
                                    temp.Add(item);                                
                                }
                                else if(status.ProtokolStatusHeader.ZavrsniStatus)
                                {
                                    var pr_r_o = context.Prava_Razina_Objekt.Where(x => x.Razina_id == pr_r_k.Razina_Id && x.Objekt_id == "PRT003").FirstOrDefault();
                                    if(pr_r_o.Pristup)
                                    {
                                        temp.Add(item);
                                    }
                                }
                                else
                                {
                                    temp.Add(item);
                                }
                            
                            }

                        }
                    }
                    return temp;
                }
                else
                {
                    // Returned for items that need no approval, or when dohvatiSamoKoMozeOdobrit
                    // is false.
                    return svi; 
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null; ;
            }
        }

        /// <summary>
        /// Looks only at the newest active entry, by highest Id, for this protocol whose status
        /// item is a system status under a header marked ZavrsniStatus. For example, if an older
        /// such entry is confirmed but the newest is not, the result is false. Errors return false
        /// without logging anything.
        /// </summary>
        internal bool CheckIfProtokolOdobrenPlacanje(int id)
        {
            try
            {
                var status = db.ProtokolDokumentStatus.Where(x => x.Aktivan && x.ProtokolId == id
                  && x.ProtokolStatusStavke.SistemStatus.HasValue && x.ProtokolStatusStavke.SistemStatus.Value && x.ProtokolStatusStavke.ProtokolStatusHeader.ZavrsniStatus).OrderByDescending(x => x.Id).FirstOrDefault();
                if (status == null)
                {
                    return false;
                }
                if (status.StatusPotvrdjen)
                {
                    // A null StatusOdbijen counts as not rejected. So StatusPotvrdjen true with
                    // StatusOdbijen null or false gives true.
                    if (!status.StatusOdbijen.HasValue || !status.StatusOdbijen.Value)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Picks an active item whose SistemStatus has any value, true or false, and whose header
        /// is marked PocetniStatus. There is no ordering, so if several items match, which Id is
        /// returned is not fixed. If none match, reading Id on null throws and the method returns
        /// null.
        /// </summary>
        internal int? GetZaprimljenStatus()
        {
            try
            {
                return db.ProtokolStatusStavke.Where(x => x.Aktivan && x.SistemStatus.HasValue &&  x.ProtokolStatusHeader.PocetniStatus).FirstOrDefault().Id;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same query as GetZaprimljenStatus, but it returns the whole entity. The result is null
        /// when nothing matches or the query fails.
        /// </summary>
        internal ProtokolStatusStavke GetZaprimljenStatusStavka()
        {
            try
            {
                return db.ProtokolStatusStavke.Where(x => x.Aktivan && x.SistemStatus.HasValue && x.ProtokolStatusHeader.PocetniStatus).FirstOrDefault();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
