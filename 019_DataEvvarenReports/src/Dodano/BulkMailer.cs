using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;

namespace DataEvvarenReports
{
    /// <summary>
    /// Slanje izvještaja većem broju partnera: korisnik odabire partnere (osnovni kontakt s e-mail adresom), a svakom se izvještaj
    /// s ostalim parametrima s ekrana izvozi u PDF i šalje e-poštom (SlanjeIzvjestaja).
    /// </summary>
    public class BulkMailer : Window
    {
        private readonly List<ReportParameterInfo> parametri;
        private readonly string sifraIzvjestaja;
        private readonly DataGrid dgPartneri = new DataGrid();
        private readonly TextBox txtIshod = new TextBox();
        private List<PartnerZaSlanje> partneri = new List<PartnerZaSlanje>();

        public BulkMailer(List<ReportParameterInfo> parametri, string sifraIzvjestaja)
        {
            this.parametri = parametri ?? new List<ReportParameterInfo>();
            this.sifraIzvjestaja = sifraIzvjestaja;
            Title = "Slanje izvještaja " + sifraIzvjestaja + " partnerima";
            Width = 600;
            Height = 500;

            dgPartneri.AutoGenerateColumns = false;
            dgPartneri.CanUserAddRows = false;
            dgPartneri.Columns.Add(new DataGridCheckBoxColumn() { Header = "Pošalji", Binding = new System.Windows.Data.Binding("Odabran") });
            dgPartneri.Columns.Add(new DataGridTextColumn() { Header = "Partner", Binding = new System.Windows.Data.Binding("Naziv"), IsReadOnly = true });
            dgPartneri.Columns.Add(new DataGridTextColumn() { Header = "E-mail", Binding = new System.Windows.Data.Binding("Email"), IsReadOnly = true });
            Button btnPosalji = new Button() { Content = "Pošalji odabranima", Margin = new Thickness(5) };
            btnPosalji.Click += btnPosalji_Click;
            txtIshod.IsReadOnly = true;
            txtIshod.Height = 120;
            txtIshod.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(txtIshod, Dock.Bottom);
            DockPanel.SetDock(btnPosalji, Dock.Bottom);
            panel.Children.Add(txtIshod);
            panel.Children.Add(btnPosalji);
            panel.Children.Add(dgPartneri);
            Content = panel;

            try
            {
                partneri = SlanjeIzvjestaja.GetPartneri();
                dgPartneri.ItemsSource = partneri;
            }
            catch (Exception ex)
            {
                txtIshod.Text = "Partneri nisu učitani: " + ex.Message;
            }
        }

        private void btnPosalji_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dgPartneri.CommitEdit();
                List<PartnerZaSlanje> odabrani = partneri.Where(x => x.Odabran).ToList();
                Reports izvjestaj = DSReports.GetAllReports()?.FirstOrDefault(x => x.CodeExp == sifraIzvjestaja);
                if (izvjestaj == null)
                {
                    NXMsgBox.Show("Izvještaj " + sifraIzvjestaja + " nije u lokalnoj bazi izvještaja!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                NXLoad.Show("Šaljem izvještaje..Pričekajte molim..");
                List<string> ishod = SlanjeIzvjestaja.Posalji(Convert.FromBase64String(izvjestaj.Base64), sifraIzvjestaja, DataManager.ConnectionStringData.ConnStrEvvarenData, parametri, odabrani);
                NXLoad.Hide();
                txtIshod.Text = string.Join(Environment.NewLine, ishod);
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }
    }
}
