/*
 * Records which machine a user of an application is logged in from, and checks later logins
 * against that record in the SystemTableLoggedIn table. A machine is identified by two values: the
 * processor ID read through WMI, and the domain part of the current Windows account SID.
 * AddRecordLoggedIn writes these values to the row for the application and user, adding the row if
 * none exists. IsSamePCLoggedIn compares the current machine against that row. Both methods open a
 * new database context first.
 */
using DataEvvarenMaster;
using System;
using System.Linq;
using System.Management;
using System.Security.Principal;

namespace DataServiceKPr
{
    public static class DSSystemTablesLoggedIn
    {
        private static EvvarenMasterContext db;

        public static string GetCpuID()
        {
            string cpuInfo = string.Empty;

            try
            {
                ManagementObjectSearcher mgmt = new ManagementObjectSearcher("Select ProcessorID From Win32_processor");

                // With several processors, the loop keeps the last ProcessorID returned. With
                // none, the result stays empty.
                foreach (ManagementObject mo in mgmt.Get())
                {
                    cpuInfo = mo["ProcessorID"].ToString();
                }
                Console.WriteLine("CPUID:" + cpuInfo);
                return cpuInfo;
            }
            catch (Exception)
            {
                // Any WMI failure, including a ProcessorID value that is null, yields an empty
                // string, which is then stored and compared like any other ID.
                return string.Empty;
            }

        }
        public static bool IsSamePCLoggedIn(string appId, string userID, string userMAil, ref string userLoggedIn)
        {

            try
            {
                HandleContext();
                var sid = WindowsIdentity.GetCurrent().User;
                var cons = sid.AccountDomainSid.ToString();
                var cpuId = GetCpuID();
                // All four fields must match the row written by AddRecordLoggedIn, so a different
                // processor or Windows account domain counts as another PC.
                var systemtable = db.SystemTableLoggedIn.Where(x => x.AppId == appId && x.UserId == userID && x.ProfileIdentificator == cons && x.CPUId ==cpuId).FirstOrDefault();
                if (systemtable == null)
                {
                    try
                    {
                        var wronguser = db.SystemTableLoggedIn.Where(x => x.AppId == appId && x.UserId == userID).FirstOrDefault();
                        if (wronguser != null)
                        {
                            userLoggedIn = wronguser.PCInfo;
                        }
                    }
                    catch
                    {

                    }
                  return false;
                }
                else
                    return true;
            }
            catch {
                // A database or identity failure also returns false, which is the same answer as a
                // login from another PC.
                return false;
            }
        }

        public static bool AddRecordLoggedIn(string appId, string userID, string userMAil, ref string error)
        {
            try
            {
                HandleContext();
                bool inNewRow = false;
                SystemTableLoggedIn item = null;
                // The first existing row for this application and user is reused, so a login from
                // another machine overwrites the earlier machine data instead of adding a row.
                item = db.SystemTableLoggedIn.Where(x => x.AppId == appId && x.UserId == userID).FirstOrDefault();
                if (item == null)
                {
                    item = new SystemTableLoggedIn();
                    inNewRow = true;
                }

                // Fetch the Current security identifier for current user
                var sid = WindowsIdentity.GetCurrent().User;
                var cons = sid.AccountDomainSid.ToString();
                item.AppId = appId;
                item.CPUId = GetCpuID();
                item.ProfileIdentificator = cons;
                item.DateLogged = DateTime.Now;
                item.UserId = userID;
                item.UserMail = userMAil;
                item.PCInfo = Environment.UserDomainName + "\\" + Environment.UserName;
                if (inNewRow)
                {
                    db.SystemTableLoggedIn.Add(item);
                }
                

                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                // On failure, the exception message goes to error and nothing is saved.
                error = ex.Message;
                return false;
            }

        }

        private static void HandleContext()
        {
            // Each call replaces the shared static context with a new one, so every public method
            // reads the current database state rather than entities tracked by an earlier call.
            db = new EvvarenMasterContext(custom: true);

        }
    }
}
