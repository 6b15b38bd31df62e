/*
 * Each application has a holder whose rightsClass is created on first read from that application's
 * AplikacijaID as a string, and which can be replaced by assigning it. The putni nalozi and eRačun
 * holders also keep a RegistrationMain. Their CheckNadogradnjaExists passes it, with their own ID,
 * to KorisnikStatic.NadogradnjaPostoji.
 */
using BelveRen;
using LanroRix;

namespace VizitUserData
{
    /// <summary>
    /// Licenca (LanroRix) i prava (BelveRen) Vizit financijskog
    /// </summary>
    public static class EvvarenLicAndStuffStatic
    {
        private static URightsControlClass _rightsClass;
        public static URightsControlClass rightsClass
        {
            // The first read builds the object for ID "2". Assigning null makes the next read
            // build a fresh one.
            get { return _rightsClass ?? (_rightsClass = new URightsControlClass(EvvarenStatic.AplikacijaID.ToString())); }
            set { _rightsClass = value; }
        }
    }

    /// <summary>
    /// Licenca i prava Vizit protokola
    /// </summary>
    public static class ProtokolLicAndStuffStatic
    {
        private static URightsControlClass _rightsClass;
        public static URightsControlClass rightsClass
        {
            // Here the ID is "7".
            get { return _rightsClass ?? (_rightsClass = new URightsControlClass(ProtokolStatic.AplikacijaID.ToString())); }
            set { _rightsClass = value; }
        }
    }

    /// <summary>
    /// Licenca i prava putnih naloga
    /// </summary>
    public static class PutniNaloziLicAndStuffStatic
    {
        /// <summary>
        /// This must be set before CheckNadogradnjaExists is called, because a null value makes
        /// that method return false.
        /// </summary>
        public static RegistrationMain RegistrationInfo { get; set; }

        private static URightsControlClass _rightsClass;
        public static URightsControlClass rightsClass
        {
            get { return _rightsClass ?? (_rightsClass = new URightsControlClass(PutniNaloziStatic.AplikacijaID.ToString())); }
            set { _rightsClass = value; }
        }

        /// <summary>
        /// This is true only when the online version parses and is greater than the entry
        /// assembly's version. A parse failure or any exception gives false.
        /// </summary>
        public static bool CheckNadogradnjaExists()
        {
            return KorisnikStatic.NadogradnjaPostoji(RegistrationInfo, PutniNaloziStatic.AplikacijaID);
        }
    }

    /// <summary>
    /// Licenca i prava eRačuna
    /// </summary>
    public static class ERacunLicAndStuffStatic
    {
        public static RegistrationMain RegistrationInfo { get; set; }

        private static URightsControlClass _rightsClass;
        public static URightsControlClass rightsClass
        {
            // Here the ID is "10".
            get { return _rightsClass ?? (_rightsClass = new URightsControlClass(ERacunStatic.AplikacijaID.ToString())); }
            set { _rightsClass = value; }
        }

        public static bool CheckNadogradnjaExists()
        {
            return KorisnikStatic.NadogradnjaPostoji(RegistrationInfo, ERacunStatic.AplikacijaID);
        }
    }
}
