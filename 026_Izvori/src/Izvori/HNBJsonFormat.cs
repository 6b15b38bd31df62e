/*
 * Holds one exchange-rate row as returned by the HNB service, with every rate kept as a string for
 * the caller to parse. NXdev copies these fields into its master and item records and divides the
 * rates by jedinica.
 */
using System;

namespace NXDeviznoPoslovanje
{
    class HNBJsonFormat
    {
        public string broj_tecajnice { get; set; }
        public string datum { get; set; }
        public DateTime? DatumUtvrde
        {
            get
            {
                if (datum != string.Empty)
                {
                    try
                    {
                        if (datum == null)
                        {
                            return null;
                        }
                        // Dashes are dropped and fixed positions are read as yyyyMMdd, e.g.
                        // "2023-01-15" becomes 15 January 2023; a null, empty or unparsable value
                        // yields null.
                        var dateformatted = datum.Replace("-", "");
                        int day = Convert.ToInt32(dateformatted.Substring(6, 2));
                        int month = Convert.ToInt32(dateformatted.Substring(4, 2));
                        int year = Convert.ToInt32(dateformatted.Substring(0, 4));
                        return new DateTime(year, month, day);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
        public string drzava { get; set; }
        public string sifra_valute { get; set; }
        public string valuta { get; set; }
        public int jedinica { get; set; }
        public string kupovni_tecaj { get; set; }
        public string srednji_tecaj { get; set; }
        public string prodajni_tecaj { get; set; }

        public HNBJsonFormat()
        {
            // jedinica starts at 1 until something assigns it.
            jedinica = 1;
        }

    }
}
