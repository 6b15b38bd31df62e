/*
 * Reads and writes ProtokolTransakcijePlacanja records through an Entity Framework context. The
 * static facade builds a new service, and with it a new EvvarenDataContext, on every call. As a
 * result, no tracked entities or pending changes carry over from one call to the next. Most
 * queries filter on the Aktivan flag. Writes report success as a bool, and the single-row and
 * lookup queries turn a thrown exception into null after printing its message.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokol
{
    public static class DSProtokolTransakcijePlacanja
    {
        /// <summary>
        /// samoAktivni is passed through unchanged; with the default true only rows whose Aktivan
        /// flag is set come back.
        /// </summary>
        public static List<ProtokolTransakcijePlacanja> GetAllProtokolTransakcijePlacanja(bool samoAktivni = true)
        {
            ProtokolTransakcijePlacanjaService service = new ProtokolTransakcijePlacanjaService();
            return service.GetAllProtokolTransakcijePlacanja(samoAktivni);
        }
        public static List<ProtokolTransakcijePlacanja> GetAllProtokolTransakcijePlacanjaBySepaDatumAndNaziv(DateTime datum, string naziv, bool samoAktivni=true)
        {
            ProtokolTransakcijePlacanjaService service = new ProtokolTransakcijePlacanjaService();
            return service.GetAllProtokolTransakcijePlacanjaBySepaDatumAndNaziv(datum,naziv,samoAktivni);
        }
        public static bool AddProtokolTransakcijePlacanja(ProtokolTransakcijePlacanja item)
        {
            ProtokolTransakcijePlacanjaService service = new ProtokolTransakcijePlacanjaService();
            return service.AddProtokolTransakcijePlacanja(item);
        }
        public static bool UpdateProtokolTransakcijePlacanja(ProtokolTransakcijePlacanja item)
        {
            ProtokolTransakcijePlacanjaService service = new ProtokolTransakcijePlacanjaService();
            return service.UpdateProtokolTransakcijePlacanja(item);
        }
        public static List<ProtokolTransakcijePlacanja> GetProtokolTransakcijePlacanjaById(int id)
        {
            ProtokolTransakcijePlacanjaService service = new ProtokolTransakcijePlacanjaService();
            return service.GetProtokolTransakcijePlacanjaById(id);
        }
        public static ProtokolTransakcijePlacanja GetProtokolTransakcijePlacanjaByTransakcijaId(int id)
        {
            ProtokolTransakcijePlacanjaService service = new ProtokolTransakcijePlacanjaService();
            return service.GetProtokolTransakcijePlacanjaByTransakcijaId(id);
        }
    }
    class ProtokolTransakcijePlacanjaService
    {
        private EvvarenDataContext db;
        /// <summary>
        /// The context lives as long as the service; because the facade creates one service per
        /// call, each facade call works against its own context.
        /// </summary>
        public ProtokolTransakcijePlacanjaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolTransakcijePlacanja> GetAllProtokolTransakcijePlacanja(bool samoAktivni = true)
        {

            if (samoAktivni)
            {
                return db.ProtokolTransakcijePlacanja.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.ProtokolTransakcijePlacanja.ToList();
            }
        }
        /// <summary>
        /// Any exception from Add or SaveChanges is swallowed and reported only as false. Unlike
        /// the update and query methods, no message is printed.
        /// </summary>
        public bool AddProtokolTransakcijePlacanja(ProtokolTransakcijePlacanja item)
        {
            try
            {
                db.ProtokolTransakcijePlacanja.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool UpdateProtokolTransakcijePlacanja(ProtokolTransakcijePlacanja item)
        {

            try
            {
                // The stored row is found by the incoming item's Id, so item itself does not have
                // to be attached to this context.
                ProtokolTransakcijePlacanja current = db.ProtokolTransakcijePlacanja.Where(x => x.Id == item.Id).FirstOrDefault();
                if (current == null)
                {
                    return false;
                }
                // SetValues copies every scalar property of item onto the tracked row by matching
                // names, and SaveChanges then writes the columns that changed. A property left at
                // its default on item therefore overwrites the stored value too.
                db.Entry(current).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public List<ProtokolTransakcijePlacanja> GetProtokolTransakcijePlacanjaById(int id)
        {
            try
            {
                // Matches id against Protokol_Id rather than Id and keeps only active rows. An
                // empty list means no active match; null means the query threw.
                return db.ProtokolTransakcijePlacanja.Where(x => x.Protokol_Id == id && x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        public ProtokolTransakcijePlacanja GetProtokolTransakcijePlacanjaByTransakcijaId(int id)
        {
            try
            {
                // FirstOrDefault yields null both when the Id does not exist and when that row is
                // inactive, so a caller cannot tell the two cases apart.
                return db.ProtokolTransakcijePlacanja.Where(x => x.Id == id && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }       
        }
        internal List<ProtokolTransakcijePlacanja> GetAllProtokolTransakcijePlacanjaBySepaDatumAndNaziv(DateTime datum,string naziv, bool samoAktivni)
        {
            try
            {
                // The date test is exact equality on the full date and time: a row stamped
                // 10:15:00 does not match a datum of 10:15:01. Rows with no stored timestamp never
                // match.
                return db.ProtokolTransakcijePlacanja.Where(x => x.SepaDatotekaNaziv == naziv && (x.DatumVrijemeSepaDatoteke.HasValue && x.DatumVrijemeSepaDatoteke == datum)).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

    }
}
