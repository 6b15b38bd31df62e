/*
 * Entity row pairing a string ID with an integer DatabaseVersion.
 */
namespace DataEvvarenMaster
{
    public partial class SystemVerzija
    {
        public string ID { get; set; }
        public int DatabaseVersion { get; set; }
    }
}
