/*
 * Stores each user's per-grid column settings in the master database: which columns are hidden,
 * and the order and visibility of columns. The static facade builds a new service for each call,
 * and that service opens its own database contexts, so no tracked state is shared between calls.
 * Both Add methods replace a user's existing rows for a grid rather than merging with them: they
 * delete first and then insert. Failures are caught and written to the console. Methods that
 * return a list return null on failure, and methods that return bool return false.
 */
using System;  
using System.Collections.Generic;  
using System.Linq;

namespace DataEvvarenMain
{
    /// <summary>
    /// Every method here creates a fresh DSSystemTabService and passes its arguments straight
    /// through.
    /// </summary>
    public static class DataServiceSystemTables
    {
        public static List<string> GetAllHiddenColumnsByOIBAndDGSifra(string oib,string dgSifra)
        {
            DSSystemTabService ds = new DSSystemTabService();
            return ds.GetAllHiddenColumnsByOIBAndDGSifra(oib, dgSifra);
        }
        public static List<SortedColumnsClass> GetAllSortedColumnsByOIBAndGuid(string oib, string guid)
        {
            DSSystemTabService ds = new DSSystemTabService();
            return ds.GetAllSortedColumnsByOIBAndGuid(oib, guid);
        }
        public static bool RemoveAllByOIBAndDGSifra(string oib, string dgSifra)
        {
            DSSystemTabService ds = new DSSystemTabService();
            return ds.RemoveAllByOIBAndDGSifra(oib, dgSifra);
        }
        public static bool RemoveAllSortedColumns(string oib, string guid)
        {
            DSSystemTabService ds = new DSSystemTabService();
            return ds.RemoveAllSortedColumns(oib, guid);
        }
        public static bool AddHiddenColumns(List<string> columnIdentifiers, string oib, string dgSifra,string dgDescription="")
        {
            DSSystemTabService ds = new DSSystemTabService();
            return ds.AddHiddenColumns(columnIdentifiers, oib, dgSifra,dgDescription);
        }
        public static bool AddSortedColumns(List<SortedColumnsClass> list, string korisnikID, string dgIdentifier)
        {
            DSSystemTabService ds = new DSSystemTabService();
            return ds.AddSortedColumns(list, korisnikID, dgIdentifier);
        }

    }
    /// <summary>
    /// Each instance owns the two contexts it creates, and it lives for a single facade call. The
    /// shown methods read and write only dbMaster.
    /// </summary>
    class DSSystemTabService
    {
        EvvarenDataContext db;
        DataEvvarenMaster.EvvarenMasterContext dbMaster;
        public DSSystemTabService()
        {
            db = new EvvarenDataContext(true);
            dbMaster = new DataEvvarenMaster.EvvarenMasterContext(true);
        }
        public List<string> GetAllHiddenColumnsByOIBAndDGSifra(string oib, string dgSifra)
        {
            try
            {
                // Matches rows on both user and grid identifier and returns their column
                // identifiers. No match gives an empty list and an exception gives null, so
                // callers must handle both.
                return dbMaster.SystemTableGridColumns.Where(x => x.UserID == oib && x.SystemTableGridID==dgSifra).Select(x => x.ColumnIdentifier).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine("GREŠKA GetAllHiddenColumnsByOIBAndDGSifra: " + ex.Message);
                return null;
            }
        }
        public bool RemoveAllByOIBAndDGSifra(string oib, string dgSifra)
        {
            try
            {
                // The matching rows are loaded into a list first, and then each one is marked for
                // removal.
                foreach (var item in dbMaster.SystemTableGridColumns.Where(x => x.UserID == oib && x.SystemTableGridID == dgSifra).ToList())
                {
                    dbMaster.SystemTableGridColumns.Remove(item);
                }
                // One SaveChanges call commits every removal. It returns true even when no rows
                // matched.
                dbMaster.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("GREŠKA REMOVE ALL BY OIB AND DG SIFRA: " + ex.Message);
                return false;
            }
        }

        public bool RemoveAllSortedColumns(string oib,string guid)
        {
            try
            {
                // Removes every order row for this user and grid GUID in one batch, and the next
                // line commits it.
                dbMaster.SystemDataGridColumnsOrder.RemoveRange(dbMaster.SystemDataGridColumnsOrder.Where(x => x.UserId == oib && x.GUID == guid));
                dbMaster.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("GREŠKA REMOVE ALL BY OIB AND DG SIFRA: " + ex.Message);
                return false;
            }
        }
        public bool AddHiddenColumns(List<string> columnIdentifiers, string oib, string dgSifra,string dgDescription="")
        {
            try
            {
                // An empty list returns false without changing anything, so the existing hidden
                // columns stay. This method cannot clear them; RemoveAllByOIBAndDGSifra does that.
                if (columnIdentifiers.Count == 0)
                    return false;
                // Looks up the grid by identifier alone, with no user involved. If the grid is
                // missing, it is created with the description and saved before any column rows
                // refer to it.
                var postoji = dbMaster.SystemTableGrids.Where(x => x.DGIDentifier == dgSifra).FirstOrDefault();
                if(postoji ==null)
                {
                    var newSystemTableGrid = new DataEvvarenMaster.SystemTableGrids
                    {
                        DGIDentifier = dgSifra,
                        DGDescriptionName = dgDescription
                    };
                    dbMaster.SystemTableGrids.Add(newSystemTableGrid);
                    dbMaster.SaveChanges();
                }
                // Deletes and saves this user's current hidden columns for the grid, so the rows
                // added next become the whole new set.
                RemoveAllByOIBAndDGSifra(oib, dgSifra);

                foreach (var item in columnIdentifiers)
                {
                    var newHiddenColumn = new DataEvvarenMaster.SystemTableGridColumns
                    {
                        ColumnIdentifier = item,
                        SystemTableGridID = dgSifra,
                        UserID = oib
                    };
                    dbMaster.SystemTableGridColumns.Add(newHiddenColumn);
                }
                // One SaveChanges call commits all inserts. For example, ["A","B"] with oib X and
                // grid G leave exactly the rows (A,G,X) and (B,G,X).
                dbMaster.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("GREŠKA AddHiddenColumns: " + ex.Message);
                return false;
            }
        }

        internal bool AddSortedColumns(List<SortedColumnsClass> list, string korisnikID, string dgIdentifier)
        {
            try
            {
                // An empty list returns false and keeps the old column order.
                if (list.Count == 0)
                    return false;
                // Uses the same replace-all step as AddHiddenColumns: the old rows for this user
                // and GUID are deleted and saved before the new ones are added.
                RemoveAllSortedColumns(korisnikID, dgIdentifier);
                foreach (var item in list)
                {
                    // Each entry keeps its name, display index and visibility, stored under the
                    // grid GUID and user id.
                    var newHiddenColumn = new DataEvvarenMaster.SystemDataGridColumnsOrder
                    {
                        GUID=  dgIdentifier,
                        UserId=korisnikID,
                        ColumnName=item.ColumnName,
                        ColumnDisplayIndex=item.ColumnDisplayIndex,
                        Visible= item.Visible
                    };
                    dbMaster.SystemDataGridColumnsOrder.Add(newHiddenColumn);
                }
                dbMaster.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("GREŠKA AddSortedColumns: " + ex.Message);
                return false;
            }
        }

        internal List<SortedColumnsClass> GetAllSortedColumnsByOIBAndGuid(string oib, string guid)
        {
            try
            {
                var lista = dbMaster.SystemDataGridColumnsOrder.Where(x => x.UserId == oib && x.GUID == guid).ToList();
                var razredenaLista= new List<SortedColumnsClass>();
                foreach (var item in lista)
                {
                    // ColumnDisplayIndex.Value throws if a stored row has no index. The catch then
                    // returns null for the whole list, not a partial one.
                    var scClass = new SortedColumnsClass
                    {
                        ColumnName = item.ColumnName,
                        ColumnDisplayIndex =item.ColumnDisplayIndex.Value,
                        Visible = item.Visible
                    };
                    razredenaLista.Add(scClass);
                }
                // Rows come back in query order. No sorting by ColumnDisplayIndex is done here.
                return razredenaLista;
            }
            catch (Exception ex)
            {
                Console.WriteLine("GREŠKA GetAllHiddenColumnsByOIBAndDGSifra: " + ex.Message);
                return null;
            }
        }
    }
}
