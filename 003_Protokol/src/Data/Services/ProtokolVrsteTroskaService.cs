/*
 * Stores ProtokolVrsteTroska rows and clears Osnovni on the other rows whenever a row is added or
 * updated with Osnovni set. GetOsnovna returns the Id of the first row that is both active and
 * Osnovni. The facade creates a new service and context per call, so the clearing and the insert
 * or update are saved together in that call's single SaveChanges.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokol
{
	public static class DSProtokolVrsteTroska
	{
		public static List<ProtokolVrsteTroska> GetAllProtokolVrsteTroska(bool samoAktivni=true)
		{
			ProtokolVrsteTroskaService service = new ProtokolVrsteTroskaService();
			return service.GetAllProtokolVrsteTroska(samoAktivni);
		}
		public static bool AddProtokolVrsteTroska(ProtokolVrsteTroska item)
		{
			ProtokolVrsteTroskaService service = new ProtokolVrsteTroskaService();
			return service.AddProtokolVrsteTroska(item);
		}
        public static int? GetOsnovna()
        {
            ProtokolVrsteTroskaService service = new ProtokolVrsteTroskaService();
            return service.GetOsnovna();
        }
        public static bool UpdateProtokolVrsteTroska(ProtokolVrsteTroska item)
		{
			ProtokolVrsteTroskaService service = new ProtokolVrsteTroskaService();
			return service.UpdateProtokolVrsteTroska(item);
		}
		public static ProtokolVrsteTroska GetProtokolVrsteTroskaById(int id)
		{
			ProtokolVrsteTroskaService service = new ProtokolVrsteTroskaService();
			return service.GetProtokolVrsteTroskaById(id);
		}
	}
	class ProtokolVrsteTroskaService
	{
		private EvvarenDataContext db;
		public ProtokolVrsteTroskaService()
		{
			db = new EvvarenDataContext(true);
		}

		public List<ProtokolVrsteTroska> GetAllProtokolVrsteTroska(bool samoAktivni=true)
		{
			
			if (samoAktivni)
			{
				return db.ProtokolVrsteTroska.Where(x => x.Aktivan).ToList();
			}
			else
			{
				return db.ProtokolVrsteTroska.ToList();
			}
		}
		public bool AddProtokolVrsteTroska(ProtokolVrsteTroska item)
		{
			try
			{
                // When the new item is marked Osnovni, every stored row, active or not, is loaded
                // and has Osnovni cleared. The inner catch lets the add go ahead even if this pass
                // fails.
                try
                {
                    if(item.Osnovni)
                    {
                        foreach(var element in db.ProtokolVrsteTroska)
                        {
                            element.Osnovni = false;
                        }
                    }
                }
                catch { }
				db.ProtokolVrsteTroska.Add(item);
				db.SaveChanges();
				return true;
			}
			catch(Exception ex)
			{
				return false;
			}
		}
		public bool UpdateProtokolVrsteTroska(ProtokolVrsteTroska item)
		{

			try
			{
				ProtokolVrsteTroska current = db.ProtokolVrsteTroska.Where(x => x.Id == item.Id).FirstOrDefault();
				if (current == null)
				{
					return false;
				}
				db.Entry(current).CurrentValues.SetValues(item);
                
                try
                {
                    if (item.Osnovni)
                    {
                        foreach (var element in db.ProtokolVrsteTroska)
                        {
                            // The current row is skipped by Id so it keeps the flag it just
                            // received. For example, updating Id 3 with Osnovni true clears Ids 1,
                            // 2 and 4, leaves 3 set, and saves all of it in one SaveChanges.
                            if (element.Id != current.Id) element.Osnovni = false;
                        }
                    }
                }
                catch { }
                db.SaveChanges();
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}
		public ProtokolVrsteTroska GetProtokolVrsteTroskaById(int id)
		{
			try
			{
				return db.ProtokolVrsteTroska.Where(x => x.Id == id).FirstOrDefault();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}

        internal int? GetOsnovna()
        {
            try
            {
                // If no row is both active and Osnovni, FirstOrDefault returns null and reading Id
                // throws. The catch prints the message and returns null, which callers receive as
                // the no-match result.
                return db.ProtokolVrsteTroska.Where(x => x.Aktivan && x.Osnovni).FirstOrDefault().Id;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
