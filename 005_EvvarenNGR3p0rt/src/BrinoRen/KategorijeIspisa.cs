/*
 * Holds one print category row for display: a code, a name with an optional replacement, and two
 * flags shown as yes/no images from the project resources. Both constructors set both flags to
 * true.
 */
namespace BrinoRen
{
    using BrinoRen.Properties;
    using System.Drawing;


    public class KategorijeIspisa
    {
        public string Naziv { get; set; }

        /// <summary>
        /// Returns NazivChanged when it is non-null and non-empty, otherwise Naziv. For example,
        /// Naziv "A" with NazivChanged "" gives "A".
        /// </summary>
        public string NazivExp
        {
            get {

                if (NazivChanged != null && NazivChanged != "")
                {
                    return NazivChanged;
                }
                return Naziv;


            }

        }
        public string NazivChanged { get; set; }
        public string Sifra { get; set; }
        public bool ImaPravo { get; set; }
        public bool PrikaziGa { get; set; }

        public Image PrikaziExp
        {
            get
            {

                if (PrikaziGa)
                {
                    return Resources.yes;
                }
                return Resources.no;
            }
        }

        public Image ImaPravoExp
        {
            get
            {

                if (ImaPravo)
                {
                    return Resources.yes;
                }
                return Resources.no;
            }
        }
        /// <summary>
        /// NazivChanged is left null here, which NazivExp treats the same as empty.
        /// </summary>
        public KategorijeIspisa(string sifra, string naziv)
        {
            this.Sifra = sifra;
            this.Naziv = naziv;
            this.ImaPravo = true;
            PrikaziGa = true;
        }

        public KategorijeIspisa()
        {

            Naziv = "";
            NazivChanged = "";
            Sifra = "";
            ImaPravo = true;
            PrikaziGa = true;
        }
    }
}
