/*
 * Record holding only a byte ID, so the value ranges from 0 to 255.
 */
namespace DataEvvarenMain
{
    public partial class Podesavanje
    {
        public byte ID { get; set; }
    }
}
