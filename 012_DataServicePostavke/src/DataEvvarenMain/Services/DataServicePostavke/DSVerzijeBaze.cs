/*
 * Seeds the SystemVerzija table with two rows, one with ID "Verzija" and DatabaseVersion 62 and
 * one with ID "eracun" and DatabaseVersion 2, each with an empty Dtup00X. AddRange adds both rows
 * and a single SaveChanges writes them. Any exception gives false and is not logged.
 */
using System;
using DataEvvarenMain;

namespace DataServicePostavke
{
    public static class DSVerzijeBaze
    {
        private static EvvarenDataContext db;
         public static bool AddDefaultVerzijaBaze()
        {
            try
            {
                HandleContext();
                var verzija = new SystemVerzija();
                verzija.ID = "Verzija";
                verzija.DatabaseVersion = 62;
                verzija.Dtup00X = "";


                var verzijaERacun = new SystemVerzija();
                verzijaERacun.ID = "eracun";
                verzijaERacun.DatabaseVersion = 2;
                verzijaERacun.Dtup00X = "";
                db.SystemVerzija.AddRange(new[] { verzijaERacun, verzija });

             
                
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private static void HandleContext()
        {
            // As in the other settings services, this gives each call a new context in the static
            // field.
            db = new EvvarenDataContext(true);
        }
    }
}
