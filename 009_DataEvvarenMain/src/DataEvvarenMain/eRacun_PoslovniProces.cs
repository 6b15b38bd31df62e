/*
 * Entity with an Oznaka code, Opis text and an active flag. OpisExtended, excluded from the schema
 * by NotMapped, combines the two for display.
 */
namespace DataEvvarenMain
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class eRacun_PoslovniProces
    {
        /// <summary>
        /// Only an empty Oznaka gives "---". A null Oznaka is not equal to "" and yields " - "
        /// followed by Opis.
        /// </summary>
        [NotMapped]
        public string OpisExtended
        {
            get
            {
                if (this.Oznaka == "")
                {
                    return "---";
                }
                else
                {
                    return Oznaka + " - " + Opis;
                }
            }
        }
        public int Id { get; set; }
        public string Oznaka { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    }
}
