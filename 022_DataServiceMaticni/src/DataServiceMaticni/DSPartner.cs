/*
 * Static pass-through for partner data. Every method creates a new PartnerService and returns
 * whatever it returns, so nothing is kept between calls. Single partners are looked up by Id,
 * Sifra, Naziv, Iban, OIB or PorezniBroj. The list methods return Partner, PartnerCust or
 * PartnerLokacija records, and the Partner and PartnerCust lists take an active-only flag that
 * defaults to true.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceMaticni
{
    public static class DSPartner
    {
        /// <summary>
        /// userId goes to PartnerService unchanged, and how it narrows the list is decided there,
        /// not here.
        /// </summary>
        public static List<Partner> GetAllPartner(string userId, bool samoAktivni = true)
        {
            PartnerService ps = new PartnerService();
            return ps.GetAllPartner(userId, samoAktivni);
        }

        public static List<PartnerLokacija> GetAllPartnerLokacijeByPartnerId(int id)
        {
            PartnerService ps = new PartnerService();
            return ps.GetAllPartnerLokacijeByPartnerId(id);
        }

        public static List<PartnerCust> GetAllCustPartner(bool samoAktivni = true)
        {
            PartnerService ps = new PartnerService();
            return ps.GetAllCustPartner(samoAktivni);
        }

        public static Partner GetPartnerByIban(string iban)
        {
            PartnerService ps = new PartnerService();
            return ps.GetPartnerByIban(iban);
        }

        public static Partner GetPartnerByOIB(string oib)
        {
            PartnerService ps = new PartnerService();
            // oib is passed on as given, with no trimming or format check at this level.
            return ps.GetPartnerByOIB( oib);
        }

        public static bool AddPartner(Partner item)
        {
            PartnerService ps = new PartnerService();
            return ps.AddPartner(item);
        }

        public static bool UpdatePartner(Partner item)
        {
            PartnerService ps = new PartnerService();
            return ps.UpdatePartner( item);
        }

        public static Partner GetPartnerById(int id)
        {
            PartnerService ps = new PartnerService();
            return ps.GetPartnerById(id);
        }

        public static Partner GetPartnerBySifra(string sifra)
        {
            PartnerService ps = new PartnerService();
            return ps.GetPartnerBySifra(sifra);
        }

        public static Partner GetPartnerByPorezniBroj(string broj)
        {
            PartnerService ps = new PartnerService();
            return ps.GetPartnerByPorezniBroj(broj);
        }

        public static Partner GetPartnerByNaziv(string naziv)
        {
            PartnerService ps = new PartnerService();
            return ps.GetPartnerByNaziv(naziv);
        }

        /// <summary>
        /// The method has no return value and no try block, so success is not reported back and any
        /// exception from PartnerService reaches the caller.
        /// </summary>
        public static void SyncDataWithRobno(string userId)
        {
            PartnerService ps = new PartnerService();
            ps.SyncDataWithRobno(userId);
        }
    }
}
