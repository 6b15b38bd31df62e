/*
 * User entity with display-name helpers, a flattened list of the user's companies, and an admin
 * flag that also maintains a derived hash. The companies list walks each Tvrtka_Korisnik link and
 * reads its Tvrtka, so those links must be loaded or loadable when the list is read.
 */
using GarleNix;
using System;
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public class Korisnik
    {
        /// <summary>
        /// A null Ime or Prezime concatenates as empty, so only the separating space remains on
        /// that side.
        /// </summary>
        public string ImePrezime
        {
            get
            {
                return Ime + " " + Prezime;
            }
        }
        public string PrezimeIme
        {
            get
            {
                return Prezime + " " + Ime;
            }
        }
        /// <summary>
        /// Any failure while walking the links, such as a link whose Tvrtka is null, returns null
        /// rather than a partial list.
        /// </summary>
        public List<TvrtkeK> TvrtkeKorisnika
        {
            get
            {
                List<TvrtkeK> Lista = new List<TvrtkeK>();
                try
                {
                    foreach (Tvrtka_Korisnik item in Tvrtka_Korisnik)
                    {
                        TvrtkeK i = new TvrtkeK
                        {
                            Id = item.Tvrtka_id,
                            Naziv = item.Tvrtka.Naziv
                        };
                        Lista.Add(i);
                    }
                    return Lista;
                }
                catch
                {
                    return null;
                }
            }
        }
        public class TvrtkeK
        {
            public string Id { get; set; }
            public string Naziv { get; set; }
        }
        /// <summary>
        /// Setting true stores SecurityLogin.GetEncryptedValue(Id) in PasswordIDXSaltedHash and
        /// false clears it; MasterAdmin is assigned first, so if that call throws the flag changes
        /// while the hash keeps its old value, and the error only goes to the console.
        /// </summary>
        public bool MasterAdminExp
        {
            get
            {
                return MasterAdmin;
            }
            set
            {
                try
                {
                    MasterAdmin = value;
                    if (value)
                    {
                        PasswordIDXSaltedHash = SecurityLogin.GetEncryptedValue(Id);
                    }
                    else
                    {
                        PasswordIDXSaltedHash = null;
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    System.Console.WriteLine();
                }
            }
        }
        public Korisnik()
        {
            Tvrtka_Korisnik = new HashSet<Tvrtka_Korisnik>();
        }

        public string Id { get; set; }
        public string Ime { get; set; }
        public string Prezime { get; set; }
        public string Email { get; set; }
        public string PasswordHash { get; set; }
        public string PasswordSalt { get; set; }
        public byte PaswordFormat { get; set; }
        public bool Aktivan { get; set; }
        public int? Brojac { get; set; }
        public bool MasterAdmin { get; set; }
        public string PasswordIDXSaltedHash { get; set; }

        public virtual ICollection<Tvrtka_Korisnik> Tvrtka_Korisnik { get; set; }
    }
}
