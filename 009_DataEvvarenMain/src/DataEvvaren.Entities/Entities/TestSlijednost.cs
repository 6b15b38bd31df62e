/*
 * Holds an ID, a number, a year as text and an active flag, all with lower-case names.
 */
namespace DataEvvarenMain
{
    public partial class TestSlijednost
    {
        public int ID { get; set; }
        public int broj { get; set; }
        public string godina { get; set; }
        public bool aktivan { get; set; }
    }
}
