/*
 * Reads, adds and updates VizitEvvarenVeza rows through a static facade that creates a new
 * VizitEvvarenVezaService for each call. Each service instance opens its own EvvarenDataContext in
 * its constructor. As a result, every facade call works on a fresh context and sees no entities
 * tracked by earlier calls. Add, update and lookup by id turn failures into false or null instead
 * of throwing.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
 

namespace DataServiceFinancijsko
{
    public static class DSVizitEvvarenVeza
    {
        public static List<VizitEvvarenVeza> GetAllVizitEvvarenVeza(bool samoAktivni = true)
        {
            VizitEvvarenVezaService db = new VizitEvvarenVezaService();
            return db.GetAllVizitEvvarenVeza(samoAktivni);
        }

        public static bool AddVizitEvvarenVeza(VizitEvvarenVeza item)
        {
            VizitEvvarenVezaService db = new VizitEvvarenVezaService();
            return db.AddVizitEvvarenVeza(item);
        }

        public static bool UpdateVizitEvvarenVeza(VizitEvvarenVeza item)
        {
            VizitEvvarenVezaService db = new VizitEvvarenVezaService();
            return db.UpdateVizitEvvarenVeza(item);
        }

        public static VizitEvvarenVeza GetVizitEvvarenVezaById(int id)
        {
            VizitEvvarenVezaService db = new VizitEvvarenVezaService();
            return db.GetVizitEvvarenVezaById(id);
        }
    }


    class VizitEvvarenVezaService
    {
        /// <summary>
        /// Set once in the constructor and used by every method of this instance.
        /// </summary>
        private EvvarenDataContext db;
        public VizitEvvarenVezaService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// ToList loads the rows before the method returns. There is no try here, so database
        /// errors reach the caller.
        /// </summary>
        public List<VizitEvvarenVeza> GetAllVizitEvvarenVeza(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.VizitEvvarenVeza.Where(x => x.Aktivan == true).ToList();
            else
                return db.VizitEvvarenVeza.ToList();
        }

        /// <summary>
        /// Any exception from Add or SaveChanges yields false, with no message printed.
        /// </summary>
        public bool AddVizitEvvarenVeza(VizitEvvarenVeza item)
        {
            try
            {

                db.VizitEvvarenVeza.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateVizitEvvarenVeza(VizitEvvarenVeza item)
        {
            try
            {
                // Loads the tracked row with the same Id; an unknown Id returns false without
                // saving.
                var tmp = db.VizitEvvarenVeza.Where(x => x.Id == item.Id).FirstOrDefault();
                if (tmp == null)
                    return false;

                // SetValues copies item's scalar property values onto the tracked row, so
                // SaveChanges writes only the columns that differ.
                db.Entry(tmp).CurrentValues.SetValues(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public VizitEvvarenVeza GetVizitEvvarenVezaById(int id)
        {
            try
            {
                // FirstOrDefault gives null when no row has this id. A query failure also yields
                // null after printing the message, so callers can't tell the two cases apart.
                var item = db.VizitEvvarenVeza.Where(x => x.Id == id).FirstOrDefault();
                return item;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
