/*
 * Holds a string ID, an integer DatabaseVersion and a Dtup00X string.
 */
namespace DataEvvarenMain
{
    public partial class SystemVerzija
    {
        public string ID { get; set; }
        public int DatabaseVersion { get; set; }
        public string Dtup00X { get; set; }
    }
}
