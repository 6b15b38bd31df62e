/// <summary>
/// Ovdje samo definirate definiciju Vizit erp prava --> Koja prava imaju moduli u sustavu
/// </summary>
namespace BelveRen
{
    /// <summary>
    /// Namjena za strukture Vizita -- služi samo za vizuelnu provjeru i suport koriscenja za danasnje kodove. 
    /// </summary>
    public class VelbeTiaRightsConst
    {
        #region Prava

        #region Matični Podaci
        /// <summary>
        /// Matični Podaci
        /// </summary>
        public const string MaticniPodaci = "ERA001";
        #endregion
        #region Osnovni Podaci

        /// <summary>
        /// Osnovni Podaci
        /// </summary>
        public const string OsnovniPodaci = "ERA002";

        #endregion
        #region Računi

        /// <summary>
        /// Ulazni Računi
        /// </summary>
        public const string UlazniERacuni = "ERA003";

        /// <summary>
        /// Dostavljeni Računi
        /// </summary>
        public const string DostavljeniERacuni = "ERA004";
        /// <summary>
        /// Neuspješni Računi
        /// </summary>
        public const string NeuspjeliERacuni = "ERA005";

        /// <summary>
        /// Otkazani Računi
        /// </summary>
        public const string OtkazaniERacuni = "ERA006";

        /// <summary>
        /// Poslani Računi
        /// </summary>
        public const string PoslaniERacuni = "ERA007";

        /// <summary>
        /// Novi Račun
        /// </summary>
        public const string NoviERacun = "ERA008";
        #endregion

        #endregion
    }

}
