/*
 * Loads tables of the EvvarenRobno typed DataSet from SQL Server through its generated table
 * adapters, with the connection string supplied on every call. The static DSEvvarenRobno facade
 * forwards each request to a new EvvarenRobnoService, so each returned table belongs to a separate
 * DataSet instance and no state is shared between calls. Each service method points one adapter at
 * the given connection string, fills the matching table and returns it. On any exception it prints
 * the message to the console and returns null, so callers must check for null instead of catching
 * errors.
 */
using System;

namespace DataOutside {
    public static class DSEvvarenRobno {
        public static EvvarenRobno.AVESKLDataTable GetAvesklTable(string connString) {
            var adapter = new EvvarenRobnoService();
            return adapter.GetAvesklTable(connString);
        }

        public static EvvarenRobno.AVEPARDataTable GetAVEPARTable(string connString) {
            var adapter = new EvvarenRobnoService();
            return adapter.GetAVEPAR(connString);
        }

        public static EvvarenRobno.AVEPAR_JOINDataTable GetAVEPAR_join_Table(string connString) {
            var adapter = new EvvarenRobnoService();
            return adapter.GetAVEPARjoin(connString);
        }

        /// <summary>
        /// Unlike the other members, this gives the caller an adapter bound to a new SqlConnection
        /// that has not been opened. The caller owns that connection and its disposal, and no
        /// exception handling wraps its use.
        /// </summary>
        public static EvvarenRobnoTableAdapters.AVEPARTableAdapter GetAveparTA(string connString) {
            var conn = new System.Data.SqlClient.SqlConnection(connString);
            return new EvvarenRobnoTableAdapters.AVEPARTableAdapter() { Connection = conn };
        }
        public static EvvarenRobno.AVEVRKDataTable GetAvevrkByPPKSKL(string ppkskl, string connString) {
            var adapter = new EvvarenRobnoService();
            return adapter.GetAvevrkByPPKSKL(ppkskl, connString);

        }
        public static EvvarenRobno.KONTIRANJEDataTable GetKontiranjeByParametri(string ppkskl, string ppkvrk, string connString) {
            var adapter = new EvvarenRobnoService();
            return adapter.GetKontiranjeByParametri(ppkskl,ppkvrk,connString);
        }
    }

    /// <summary>
    /// All the tables it returns belong to the single DataSet held in ds.
    /// </summary>
    class EvvarenRobnoService {
        private EvvarenRobno ds = new EvvarenRobno();

        public EvvarenRobnoService() {
            ds = new EvvarenRobno();
        }

        public EvvarenRobno.AVESKLDataTable GetAvesklTable(string connString) {
            try {
                // The nested initializer sets ConnectionString on the connection the adapter
                // already exposes, rather than assigning a new connection object.
                var ta = new EvvarenRobnoTableAdapters.AVESKLTableAdapter() { Connection = { ConnectionString = connString } };
                ta.Fill(ds.AVESKL);
                return ds.AVESKL;
            } catch(Exception ex) {
                // The exception is not rethrown, so a bad connection string and a failed query
                // both reach the caller as the same null.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public EvvarenRobno.AVEPARDataTable GetAVEPAR(string connString) {
            try {
                var ta = new EvvarenRobnoTableAdapters.AVEPARTableAdapter() { Connection = { ConnectionString = connString } };
                ta.Fill(ds.AVEPAR);
                return ds.AVEPAR;
            } catch(Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public EvvarenRobno.AVEPAR_JOINDataTable GetAVEPARjoin(string connString) {
            try {
                var ta = new EvvarenRobnoTableAdapters.AVEPAR_JOINTableAdapter() { Connection = { ConnectionString = connString } };
                ta.Fill(ds.AVEPAR_JOIN);
                return ds.AVEPAR_JOIN;
            } catch(Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public EvvarenRobno.AVEVRKDataTable GetAvevrkByPPKSKL(string ppkskl, string connString) {
            try {
                var ta = new EvvarenRobnoTableAdapters.AVEVRKTableAdapter() { Connection = { ConnectionString = connString } };
                // The adapter's query is filtered by ppkskl, so only matching AVEVRK rows are
                // loaded into the table.
                ta.FillByPPKSKL(ds.AVEVRK, ppkskl);
                return ds.AVEVRK;
            } catch(Exception ex) {

                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal EvvarenRobno.KONTIRANJEDataTable GetKontiranjeByParametri(string ppkskl, string ppkvrk, string connString) {
            try {
                var ta = new EvvarenRobnoTableAdapters.KONTIRANJETableAdapter() { Connection = { ConnectionString = connString } };
                // Both filter values are passed in the order ppkskl, then ppkvrk, which is the
                // parameter order of FillByParameters.
                ta.FillByParameters(ds.KONTIRANJE, ppkskl, ppkvrk);
                return ds.KONTIRANJE;
            } catch( Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }

        }
    }
}
