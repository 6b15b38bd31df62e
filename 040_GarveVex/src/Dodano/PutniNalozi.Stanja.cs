using DataEvvarenMain;
using NXDeviznoPoslovanje;

namespace GarveVex
{
    /// <summary>
    /// Polja ekrana putnih naloga koja nisu kontrole. Nekad u GarveVex/PutniNalozi.xaml.cs, koji je ručno deklarirao
    /// i kontrole dok XAML nije postojao; kontrole sada deklarira obnovljeni GarveVex/PutniNalozi.xaml.
    /// </summary>
    public partial class PutniNalozi
    {
        InterniDokumenti interniDok;

        private NXDeviznoControlMethods devPutniTroskovi;
        private bool ActivateControlsPutniTrosak = true;

        private NXDeviznoControlMethods devDnevnice;
        private bool ActivateControlsDnevnice = true;

        private NXDeviznoControlMethods devAkontacije;
        private bool ActivateControlsAkontacije = true;

        private PutniNaloziZaglavlje _selected;
        public bool PregledSvihNaloga = false;

        public HelpManager.HelpEnums.DatabaseActions DbActions_PutniNaloziIzvjesce { get; set; }
        public HelpManager.HelpEnums.DatabaseActions DbActions_PutniNaloziDnevniceObracun { get; set; }
        public HelpManager.HelpEnums.DatabaseActions DbActions_PutniNaloziAkontacije { get; set; }
        public HelpManager.HelpEnums.DatabaseActions DbActions_PutniNaloziPutniTroskovi { get; set; }
        public HelpManager.HelpEnums.DatabaseActions DbActions_PutniNaloziZaglavlje { get; set; }
        public HelpManager.HelpEnums.DatabaseActions DbActions_PutniNaloziStavke { get; set; }
    }
}
