/*
 * Links a position to a sum position, with a flag that chooses whether it is added to or taken
 * from the sum. PredznakExp turns that flag into a label.
 */
using System;

namespace DataEvvarenMain
{
    public class ZavrsniRacunPozicijaGrupiranje
    {
        public string PredznakExp
        {
            get
            {
                // true gives "Zbroji (+)". false gives "Oduzmi (-)".
                if (Zbroji)
                {
                    return "Zbroji (+)";
                }
                return "Oduzmi (-)";
            }
        }
        public int Id { get; set; }
        public Nullable<int> ZavrsniRacunPozicijaGrupaId { get; set; }
        public Nullable<int> ZavrsniRacunPozicijaZaSumuId { get; set; }
        public bool Zbroji { get; set; }
        public Nullable<bool> Aktivan { get; set; }
        public string Naziv { get; set; }
        public string Grupa { get; set; }
        public string Pozicija { get; set; }
    }
}
