/*
 * Defines four small nested lookup types, each pairing an Id with a Naziv, and a static method per
 * type that returns a fixed list of its entries. VrstaIzvjesca uses a string Id and the other
 * three use an int Id. In every list the Ids run in sequence from 1. Each method builds new
 * instances on every call, so callers may change the returned lists without affecting later calls.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace GarveVex
{
    public class PutniNaloziPrivremeneTablice
    {
 

        public class KategorijeVozila
        {
            public int Id { get; set; }
            public string Naziv { get; set; }

            public KategorijeVozila(int id, string naziv)
            {
                Id = id;
                Naziv = naziv;
            }
        }

     
        public class VrstaIzvjesca
        {

            public string Id { get; set; }
            public string Naziv { get; set; }

            /// <summary>
            /// The sifra argument is stored in Id, so lookups by code must compare against Id.
            /// </summary>
            public VrstaIzvjesca(string sifra, string naziv)
            {
                Id = sifra;
                Naziv = naziv;
            }
            /// <summary>
            /// The parameterless constructor allows an instance to be created first and filled
            /// through its setters.
            /// </summary>
            public VrstaIzvjesca()
            {

            }
        }

     
        public class PutniNaloziStatus
        {
            public int Id { get; set; }
            public string Naziv { get; set; }

            public PutniNaloziStatus(int id, string naziv)
            {
                Id = id;
                Naziv = naziv;
            }
        }

        public class VlasnistvoVozila
        {
            public int Id { get; set; }
            public string Naziv { get; set; }

            public VlasnistvoVozila(int id, string naziv)
            {
                Id = id;
                Naziv = naziv;
            }
        }

        /// <summary>
        /// Two entries, with Ids 1 and 2.
        /// </summary>
        public static List<KategorijeVozila> ListaKategorijaVozila()
        {
            return new List<KategorijeVozila>()
            {   new KategorijeVozila(1,"Automobil"),
                new KategorijeVozila(2,"Ostalo")
            };
        }


        /// <summary>
        /// The four statuses keep the order of their Ids 1 to 4, so a control bound to this list
        /// shows them in that order.
        /// </summary>
        public static List<PutniNaloziStatus> ListaPutniNaloziStatus()
        {
            return new List<PutniNaloziStatus>()
            {   new PutniNaloziStatus(1,"Otvoren - prije puta"),
                new PutniNaloziStatus(2,"Otvoren - nakon puta"),
                new PutniNaloziStatus(3,"Storniran"),
                new PutniNaloziStatus(4,"Zatvoren")
            };
        }


        /// <summary>
        /// Five entries with Ids 1 to 5, so the last entry has Id 5.
        /// </summary>
        public static List<VlasnistvoVozila> ListaVlasnistvaVozila()
        {
            return new List<VlasnistvoVozila>()
            {   new VlasnistvoVozila(1,"Privatno"),
                new VlasnistvoVozila(2,"Službeno"),
                new VlasnistvoVozila(3,"Iznajmljeno"),
                new VlasnistvoVozila(4,"Javno"),
                new VlasnistvoVozila(5,"Ostalo")
            };
        }

        /// <summary>
        /// The Ids here are the strings "1" to "3", so a comparison with a numeric value needs a
        /// conversion first.
        /// </summary>
        public static List<VrstaIzvjesca> ListaVrstaIzvjesca()
        {
            return new List<VrstaIzvjesca>()
            {   new VrstaIzvjesca("1","Izvorno izvješće"),
                new VrstaIzvjesca("2","Ispravak izvješća"),
                new VrstaIzvjesca("3","Dopuna izvornog izvješća")
            };
        }
    }
}
