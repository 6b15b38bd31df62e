/*
 * Template line entity linking a template header to a KontniPlan account, with two non-nullable
 * flags that are shown as text.
 */
namespace DataEvvarenMain
{
    public class BilancnePozicijePredlozakStavke
    {
        public int Id { get; set; }
        public int PredlozakZaglavlje_Id { get; set; }
        public short KontniPlan_Id { get; set; }
        public string Naziv { get; set; }
        public bool DugovnaStrana { get; set; }
        public bool Predznak { get; set; }
        public bool Aktivan { get; set; }

        public virtual BilancnePozicijePredlozakZaglavlje BilancnePozicijePredlozakZaglavlje { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }

        /// <summary>
        /// DugovnaStrana is non-nullable, so the result is always one of the two labels.
        /// </summary>
        public string StranaKnjizExp
        {
            get
            {
                if (DugovnaStrana)
                    return "DUGOVNA";
                else
                    return "POTRAŽNA";
            }
        }
        /// <summary>
        /// Same two-way mapping for Predznak: true gives "+" and false gives "-".
        /// </summary>
        public string PredznakExp
        {
            get
            {
                if (Predznak)
                    return "+";
                else
                    return "-";
            }
        }
    }
}
