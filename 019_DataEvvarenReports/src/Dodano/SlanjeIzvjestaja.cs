using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using DataEvvarenMain;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraReports.UI;

namespace DataEvvarenReports
{
    /// <summary>Partner kojem se šalje izvještaj: osnovni aktivni kontakt partnera s e-mail adresom.</summary>
    public class PartnerZaSlanje
    {
        public int PartnerId { get; set; }
        public string Naziv { get; set; }
        public string Email { get; set; }
        public bool Odabran { get; set; }
    }

    /// <summary>
    /// Slanje izvještaja većem broju partnera: za svakog partnera parametar partnera dobiva njegov Id, izvještaj se izvozi u PDF
    /// i šalje e-poštom na njegov osnovni kontakt preko poslužitelja iz postavki korisnika (Settings.Mail*).
    /// </summary>
    public static class SlanjeIzvjestaja
    {
        /// <summary>Osnovni aktivni kontakti partnera s e-mail adresom (isti kontakt kojem pregled izvještaja šalje e-poštu).</summary>
        public static IQueryable<PartnerZaSlanje> UpitPartnera(EvvarenDataContext db)
        {
            return db.PartnerKontakt.Where(x => x.Osnovni && x.Aktivan && x.Email != null && x.Email != "")
                .OrderBy(x => x.Partner.Naziv)
                .Select(x => new PartnerZaSlanje { PartnerId = x.Partner_Id, Naziv = x.Partner.Naziv, Email = x.Email });
        }

        public static List<PartnerZaSlanje> GetPartneri()
        {
            using (var db = new EvvarenDataContext(true))
            {
                return UpitPartnera(db).ToList();
            }
        }

        /// <summary>Šalje izvještaj svakom partneru; vraća po jedan redak ishoda za svakog.</summary>
        public static List<string> Posalji(byte[] izvjestaj, string sifraIzvjestaja, string connectionString, List<ReportParameterInfo> parametri, List<PartnerZaSlanje> partneri)
        {
            List<string> ishod = new List<string>();
            ReportParameterInfo parametarPartnera = parametri.FirstOrDefault(x => x.Name.ToLower().Contains("partner") || (x.Description ?? "").ToLower().Contains("partner"));
            if (parametarPartnera == null)
            {
                ishod.Add("Izvještaj " + sifraIzvjestaja + " nema parametar partnera.");
                return ishod;
            }
            foreach (PartnerZaSlanje partner in partneri)
            {
                try
                {
                    parametarPartnera.Value = partner.PartnerId;
                    string naziv;
                    byte[] pdf = IzvjestajUPdf(izvjestaj, connectionString, parametri, out naziv);
                    using (MailMessage poruka = new MailMessage(Settings.MailAdresa, partner.Email))
                    using (SmtpClient smtp = new SmtpClient(Settings.MailSmtp, Settings.MailPort ?? 25))
                    {
                        poruka.Subject = naziv;
                        poruka.Attachments.Add(new Attachment(new MemoryStream(pdf), naziv + ".pdf", "application/pdf"));
                        smtp.EnableSsl = true;
                        smtp.Credentials = new NetworkCredential(Settings.MailUsername, Settings.MailPassword);
                        smtp.Send(poruka);
                    }
                    ishod.Add(partner.Naziv + ": poslano na " + partner.Email);
                }
                catch (Exception ex)
                {
                    ishod.Add(partner.Naziv + ": " + ex.Message);
                }
            }
            return ishod;
        }

        /// <summary>Izvoz izvještaja u PDF s parametrima korisnika i vezom na bazu tvrtke (kao pregled izvještaja).</summary>
        public static byte[] IzvjestajUPdf(byte[] izvjestaj, string connectionString, List<ReportParameterInfo> parametri, out string naziv)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);
            MsSqlConnectionParameters connParams = new MsSqlConnectionParameters();
            connParams.ServerName = sb.DataSource;
            connParams.DatabaseName = sb.InitialCatalog;
            connParams.UserName = sb.UserID;
            connParams.Password = sb.Password;
            connParams.AuthorizationType = MsSqlAuthorizationType.SqlServer;

            XtraReport report = XtraReport.FromStream(new MemoryStream(izvjestaj), true);
            naziv = report.Name;
            if (report.ComponentStorage.Count == 0)
            {
                report.ComponentStorage.Add(new SqlDataSource(connParams));
            }
            else
            {
                for (int i = 0; i < report.ComponentStorage.Count; i++)
                {
                    (report.ComponentStorage[i] as SqlDataSource).Connection.ConnectionString = connectionString;
                }
            }
            foreach (ReportParameterInfo par in parametri)
            {
                if (par.Value != null)
                {
                    report.Parameters[par.Name].Value = Convert.ChangeType(par.Value, par.type);
                }
            }
            using (MemoryStream pdf = new MemoryStream())
            {
                report.ExportToPdf(pdf);
                return pdf.ToArray();
            }
        }
    }
}
