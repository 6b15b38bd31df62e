/*
 * Hashes and checks user passwords and signs users in to the master database. A password is stored
 * as the Base64 SHA-256 of its UTF-8 bytes followed by a 32-byte random salt, and the salt is kept
 * separately in Base64. Verification recomputes the hash with the stored salt. PrijavaMaster first
 * tests that the master database opens, then looks the user up by e-mail and checks the password.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using DataEvvarenMaster;
using DataManager;

namespace NXFirstRunWizard
{
    /// <summary>Lozinke korisnika (Korisnik.PasswordHash / PasswordSalt): SHA-256 lozinke sa slučajnom soli, Base64.</summary>
    public class SaltedHash
    {
        /// <summary>
        /// 32 bytes give a 44-character Base64 salt; SHA-256 output is also 32 bytes, so the hash
        /// string is 44 characters too.
        /// </summary>
        private const int DuljinaSoli = 32;

        public void GetHashAndSaltString(string data, out string hash, out string salt)
        {
            byte[] sol = new byte[DuljinaSoli];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(sol);
            }
            salt = Convert.ToBase64String(sol);
            hash = IzracunajHash(data, sol);
        }

        public bool VerifyHashString(string data, string hash, string salt)
        {
            try
            {
                // A null hash or salt, or a salt that is not valid Base64, counts as a mismatch
                // instead of an error.
                return hash != null && salt != null && IzracunajHash(data, Convert.FromBase64String(salt)) == hash;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>Prijava korisnika master baze (e-mail, lozinka): null kad je uspjela (korisnik nađen), inače poruka za korisnika</summary>
        public static string PrijavaMaster(string email, string lozinka, out Korisnik korisnik)
        {
            korisnik = null;
            // Only an empty e-mail is rejected here; a null one goes on to the lookup.
            if (email == "")
                return "Upišite korisničko ime (e-mail)!";
            try
            {
                // The connection is opened and closed at once, so an unreachable database gets its
                // own message instead of the wrong-credentials one.
                using (SqlConnection conn = new SqlConnection(ConnectionStringData.ConnStrEvvarenMaster))
                    conn.Open();
            }
            catch (Exception ex)
            {
                return "Spajanje na master bazu nije uspjelo!\r\n" + ex.Message;
            }

            korisnik = KorisnikMaster(email, lozinka);
            return korisnik == null ? "Neispravno korisničko ime ili lozinka!" : null;
        }

        /// <summary>Aktivni korisnik master baze s tim e-mailom i lozinkom, inače null</summary>
        public static Korisnik KorisnikMaster(string email, string lozinka)
        {
            Korisnik k = MasterDataService.GetKorisnikByEmail(email);
            // An inactive user fails just like a wrong password.
            return k != null && k.Aktivan && new SaltedHash().VerifyHashString(lozinka, k.PasswordHash, k.PasswordSalt) ? k : null;
        }

        private static string IzracunajHash(string data, byte[] sol)
        {
            byte[] lozinka = Encoding.UTF8.GetBytes(data ?? "");
            byte[] ulaz = new byte[lozinka.Length + sol.Length];
            Buffer.BlockCopy(lozinka, 0, ulaz, 0, lozinka.Length);
            Buffer.BlockCopy(sol, 0, ulaz, lozinka.Length, sol.Length);
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(ulaz));
            }
        }
    }
}
