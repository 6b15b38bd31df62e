/*
 * Report line entity tied to a header by Zaglavlje_Id and optionally to a template and a second
 * header. Two read-only properties turn its nullable Predznak and Nivo values into display text.
 */
using System;

namespace DataEvvarenMain
{
    public class BilancnePozicijeIzvjestajStavke
    {
        public int Id { get; set; }
        public int Zaglavlje_Id { get; set; }
        public Nullable<int> BilPozPredlozak_Id { get; set; }
        public Nullable<bool> Predznak { get; set; }
        public Nullable<int> BilPozIzvjZaglavlje_Id { get; set; }
        public bool Aktivan { get; set; }
        public string AOPOznaka { get; set; }
        public Nullable<int> Nivo { get; set; }
        public bool ZbrojiPretUTek { get; set; }

        public virtual BilancnePozicijeIzvjestajZaglavlje BilancnePozicijeIzvjestajZaglavlje { get; set; }
        public virtual BilancnePozicijeIzvjestajZaglavlje BilancnePozicijeIzvjestajZaglavlje1 { get; set; }
        public virtual BilancnePozicijePredlozakZaglavlje BilancnePozicijePredlozakZaglavlje { get; set; }

        /// <summary>
        /// Only a stored true gives "+"; false and null both give "-", so a shown "-" cannot tell a
        /// missing sign from a negative one.
        /// </summary>
        public string PredznakExp
        {
            get 
            {
                if (Predznak.HasValue)
                {
                    if (Predznak.Value)
                        return "+";
                    else
                        return "-";
                }
                return "-";
            }
        }
        /// <summary>
        /// Maps Nivo 1, 2 and 3 to their labels. Null, or any other value such as 0 or 4, falls
        /// through the switch to "-".
        /// </summary>
        public string NivoExp
        {
            get 
            {
                if (Nivo.HasValue)
                {
                    switch (Nivo)
                    {
                        case 1:
                            return "SVEUKUPNO";
                        case 2:
                            return "UKUPNO GRUPA";
                        case 3:
                            return "STAVKA";
                    }
                }
                return "-";
            }
        }
    }
}
