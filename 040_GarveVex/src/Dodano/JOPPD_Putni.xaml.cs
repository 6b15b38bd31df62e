using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using GarveVex.Reporting.IzvozDatotekaPaneliArgs;
using NXControlLibrary.UserControls;

namespace PutniNalozi.Reporting.IzvozDatotekaPaneliArgs
{
    /// <summary>
    /// Parametri izvoza JOPPD-a putnih naloga i locco vožnji (panel nije sačuvan; sastavljen iz IspisMainWindow koji ga koristi).
    /// Putne naloge i locco vožnje razdoblja bira se u dijalogu JoppdPodaci.
    /// </summary>
    public partial class JOPPD_Putni : UserControl
    {
        public List<PutniNaloziZaglavlje> listaOdabranihPutnihNaloga = new List<PutniNaloziZaglavlje>();
        public List<PutniNaloziLokoVoznja> listaLokoVoznja = new List<PutniNaloziLokoVoznja>();

        public JOPPD_Putni()
        {
            InitializeComponent();
        }

        private void btnOdabirPodataka_Click(object sender, RoutedEventArgs e)
        {
            JoppdPodaci odabir = new JoppdPodaci(txtDatumOD.SelectedDate, txtDatumDO.SelectedDate, listaOdabranihPutnihNaloga, listaLokoVoznja,
                radLocco.IsChecked != true, radPutniNalozi.IsChecked != true);
            if (odabir.ShowDialog() == true)
            {
                listaOdabranihPutnihNaloga = odabir.listaPn;
                listaLokoVoznja = odabir.listaLoko;
                lblOdabrano.Text = "Putnih naloga: " + listaOdabranihPutnihNaloga.Count + ", locco vožnji: " + listaLokoVoznja.Count;
            }
        }

        internal bool Validacija()
        {
            StringBuilder msgErr = new StringBuilder();
            if (txtDatumOD.SelectedDate == null)
                msgErr.AppendLine("Potrebno je odabrati datum od!");
            if (txtDatumDO.SelectedDate == null)
                msgErr.AppendLine("Potrebno je odabrati datum do!");
            if (txtDatumIsplate.SelectedDate == null)
                msgErr.AppendLine("Potrebno je odabrati datum isplate!");
            if (txtVrstaIzvjesca.SelectedValue == null)
                msgErr.AppendLine("Potrebno je odabrati vrstu izvješća!");
            if (listaOdabranihPutnihNaloga.Count == 0 && listaLokoVoznja.Count == 0)
                msgErr.AppendLine("Potrebno je odabrati putne naloge ili locco vožnje!");

            if (msgErr.Length > 0)
            {
                NXMsgBox.Show("Neki od podataka nisu ispravni! " + msgErr.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }
    }
}
