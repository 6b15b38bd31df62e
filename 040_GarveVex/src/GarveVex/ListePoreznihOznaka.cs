/*
 * Builds a fixed list of seven PoreznaOznakaPlacanja entries with Sifra "0" to "6", where each
 * Naziv starts with its own code followed by a hyphen. PoreznaOznakaPlacanja is a plain pair of
 * settable Sifra and Naziv properties. Every call creates new objects, so a caller that edits the
 * returned list does not change what later calls return.
 */
using System.Collections.Generic;

namespace GarveVex
{
    public class PoreznaOznakaPlacanja
    {
        public string Sifra { get; set; }
        public string Naziv { get; set; }

        public PoreznaOznakaPlacanja(string sifra, string naziv)
        {
            Sifra = sifra;
            Naziv = naziv;
        }
        /// <summary>
        /// The parameterless constructor lets GetPorezneOznake create an entry first and set Sifra
        /// and Naziv afterwards.
        /// </summary>
        public PoreznaOznakaPlacanja()
        {

        }
    }


    public class ListePoreznihOznaka
    {

       
        /// <summary>
        /// Entries are added in code order 0 to 6, so list index equals the numeric value of Sifra.
        /// If anything throws while the list is built, the method returns null instead of a list,
        /// so a caller that binds the result must allow for null.
        /// </summary>
        public static List<PoreznaOznakaPlacanja> GetPorezneOznake()
        {
            try
            {
                var lista = new List<PoreznaOznakaPlacanja>();
                var oznaka0 = new PoreznaOznakaPlacanja();
                oznaka0.Naziv = "0 - Nema isplate";
                oznaka0.Sifra = "0";
                lista.Add(oznaka0); 

                var oznaka1 = new PoreznaOznakaPlacanja();
                oznaka1.Naziv = "1 -  Isplata na tekući račun";
                oznaka1.Sifra = "1"; 
                lista.Add(oznaka1);

                var oznaka2 = new PoreznaOznakaPlacanja();
                oznaka2.Naziv = "2 -  Isplata na žiro račun";
                oznaka2.Sifra = "2";
                lista.Add(oznaka2);

                var oznaka3 = new PoreznaOznakaPlacanja();
                oznaka3.Naziv = "3 -  Ostale bezgotovinske isplate na račune sukladno posebnim propisima";
                oznaka3.Sifra = "3";
                lista.Add(oznaka3);

                var oznaka4 = new PoreznaOznakaPlacanja();
                oznaka4.Naziv = "4 - Isplata u gotovini";
                oznaka4.Sifra = "4";
                lista.Add(oznaka4);

                var oznaka5 = new PoreznaOznakaPlacanja();
                oznaka5.Naziv = "5 - Davanje u naravi";
                oznaka5.Sifra = "5";
                lista.Add(oznaka5);

                var oznaka6 = new PoreznaOznakaPlacanja();
                oznaka6.Naziv = "6 - Naplata primitka u ovršnom postupku";
                oznaka6.Sifra = "6";
                lista.Add(oznaka6);

                return lista;
            }
            catch
            {
                return null;
            }
        }
    }
}
