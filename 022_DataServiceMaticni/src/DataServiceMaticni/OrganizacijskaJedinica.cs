/*
 * Manages OrganizacijskaJedinica rows with one EvvarenDataContext created per service instance,
 * and DSOrganizacijskaJedinica builds a new instance for each call. Lists honour the samoAktivni
 * flag, and updates copy new values onto the stored row. The default unit is an active one whose
 * nullable Osnovna is true. Add, update and lookups return false or null when an exception occurs.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    internal class OrganizacijskaJedinicaService
    {
        private EvvarenDataContext db;
        public OrganizacijskaJedinicaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<OrganizacijskaJedinica> GetAllOrganizacijskaJedinica(bool samoAktivni = true)
        {

            if (samoAktivni)
            {
                return db.OrganizacijskaJedinica.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.OrganizacijskaJedinica.ToList();
            }
        }

        public bool AddOrganizacijskaJedinica(OrganizacijskaJedinica item)
        {
            try
            {
                // Add stages item as a new row and SaveChanges inserts it. Any exception yields
                // false, and no message is written.
                db.OrganizacijskaJedinica.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {

                return false;
            }

        }

        public bool UpdateOrganizacijskaJedinica(OrganizacijskaJedinica item)
        {
            try
            {
                // Id locates the stored row, and SetValues then overwrites its values with item's.
                // A missing row returns false before any save.
                var current = db.OrganizacijskaJedinica.Where(x => x.Id == item.Id).FirstOrDefault();
                if (current == null) { return false; }
                db.Entry(current).CurrentValues.SetValues(item);

                db.SaveChanges();
                return true;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

        }

        public OrganizacijskaJedinica GetOrganizacijskaJedinicaById(int id)
        {
            try
            {
                return db.OrganizacijskaJedinica.Where(x => x.Id == id).FirstOrDefault();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }

        }

        internal OrganizacijskaJedinica GetDefaultOrgJed()
        {
            try
            {
                // Osnovna is nullable, so a unit counts as the default only when it holds a value
                // and that value is true. Both null and false fail the test.
                return db.OrganizacijskaJedinica.Where(x => x.Aktivan && x.Osnovna!=null && x.Osnovna.Value).FirstOrDefault();

            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return null;
            }
        }
    }
}
