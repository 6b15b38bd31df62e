/*
 * Static facade for ProtokolStatusKorisnik rows: each method constructs a new
 * ProtokolStatusKorisnikService, forwards the arguments and returns the result as is, so every
 * call works on its own data context.
 */
using DataEvvarenMain;
using System.Collections.Generic;


namespace DataServiceProtokol
{
    public static class DSProtokolStatusKorisnik
    {
        public static List<ProtokolStatusKorisnik> GetAllProtokolStatusKorisnik(bool samoAktivni = true)
        {
            ProtokolStatusKorisnikService service = new ProtokolStatusKorisnikService();

            return service.GetAllProtokolStatusKorisnik(samoAktivni);
        }
        public static bool AddProtokolStatusKorisnik(ProtokolStatusKorisnik item)
        {
            ProtokolStatusKorisnikService service = new ProtokolStatusKorisnikService();

            return service.AddProtokolStatusKorisnik(item);
        }

        public static bool UpdateProtokolStatusKorisnik(ProtokolStatusKorisnik item)
        {
            ProtokolStatusKorisnikService service = new ProtokolStatusKorisnikService();

            return service.UpdateProtokolStatusKorisnik(item);

        }

        /// <summary>
        /// Takes the user id as a string and returns the active rows linked to that user through
        /// KorisniciHijerarhija, or null if the query throws.
        /// </summary>
        public static List<ProtokolStatusKorisnik> GetProtokolStatusKorisnikByKorisnikId(string id)
        {
            ProtokolStatusKorisnikService service = new ProtokolStatusKorisnikService();

            return service.GetProtokolStatusKorisnikByKorisnikId(id);

        }
    }
}
