namespace DataServiceFinancijsko
{
    /// <summary>
    /// Postavke knjiženja za vrstu dokumenta (DSKnjigaURA.GetPostavkeKnjizenjaForVrstuDcoumentFromMasterFin).
    /// Gospodarski događaj se određuje prema pravilu knjiženja dokumenta: ako pravilo ima postavku kontiranja
    /// s prijenosom porezne obveze (ReverseCharge), događaj je PrijenosPorezneObveze (2), inače Redovni (1).
    /// </summary>
    public class PostavkeKnjizenjaVrsteDokumenta
    {
        public const int Redovni = 1;
        public const int PrijenosPorezneObveze = 2;

        public int DokumentId { get; set; }
        public int GospodarskiDogadjajId { get; set; }
    }
}
