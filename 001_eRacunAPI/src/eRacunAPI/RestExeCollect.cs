/*
 * Posted as indented JSON by RestExeService's collect worker.
 */
namespace eRacunAPI
{
    class eRacunCollect
    {
        public string eRacunID { get; set; }
        public byte RacunPoslan { get; set; }
        public byte RacunOtkazan { get; set; }
        public byte Opomena { get; set; }
    }
}
