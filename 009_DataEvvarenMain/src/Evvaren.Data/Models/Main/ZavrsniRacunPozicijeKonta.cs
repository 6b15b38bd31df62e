/*
 * Ties an account to a report position, with a sign and a debit-or-credit flag. OpisExp turns
 * these into a sentence about how the account's amount is used.
 */
using System;

namespace DataEvvarenMain
{
    public class ZavrsniRacunPozicijeKonta
    {
        public string OpisExp
        {
            get
            {
                try
                {
                    // Duguje chooses the debit wording ("duguje") and false chooses the credit
                    // wording ("potražuje").
                    if (Duguje)
                    {
                        // Only the exact string "+" means add. Any other Predznak, including "-",
                        // null or " +", gives the subtract wording.
                        if (Predznak == "+")
                            return "Zbroji duguje na kontu " + Konto;
                        else
                            return "Oduzmi duguje na kontu " + Konto;
                    }
                    else
                    {
                        if (Predznak == "+")
                            return "Zbroji potražuje na kontu " + Konto;
                        else
                            return "Oduzmi potražuje na kontu " + Konto;
                    }
                }
                catch (Exception)
                {
                    // If an exception occurs while building the description, it falls back to an
                    // empty string.
                    return "";
                }
                
            }
        }
        public int Id { get; set; }
        public Nullable<int> KontoId { get; set; }
        public string Predznak { get; set; }
        public string Konto { get; set; }
        public Nullable<bool> Aktivan { get; set; }
        public bool Duguje { get; set; }
        public Nullable<int> IzvjestajPozicijaId { get; set; }
    }
}
