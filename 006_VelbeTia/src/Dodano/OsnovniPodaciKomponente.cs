/*
 * WPF grids, edit panels and input checks for basic data: articles, units of measure and VAT
 * exemption statements. The grids only declare columns bound by property path. Each panel derives
 * from DPOsnovni, whose Polje stacks a label and a control per row, and exposes its controls as
 * public fields for callers to read and fill. OsnovniPodaciValidation tests article and unit
 * input, shows the first problem in NXMsgBox and returns false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DataServiceRobno;
using DataServiceMaticni;
using NXControlLibrary.UserControls;

// Gridovi i paneli za obradu osnovnih podataka (artikli, jedinice mjere, izjave oslobođenja PDV-a) koje otvara WOsnovni.
// Izvorne datoteke nisu sačuvane; napisano prema pozivateljima u WOsnovni.xaml.cs.
namespace LanraLin.OsnovniPodaci.DataGrids
{
    public class DGArtikal : NXDataGrid
    {
        public DGArtikal()
        {
            DataGridIdentifier = "DGArtikal";
            Columns.Add(new NXDataGridTextColumn { Header = "Šifra", Binding = new Binding("Sifra") });
            Columns.Add(new NXDataGridTextColumn { Header = "Naziv", Binding = new Binding("Naziv") });
            Columns.Add(new NXDataGridTextColumn { Header = "Opis", Binding = new Binding("Opis") });
            // N2 shows two decimals, for example 1234.5 as 1,234.50 under an en-US culture.
            Columns.Add(new NXDataGridTextColumn { Header = "Cijena", Binding = new Binding("Cijena") { StringFormat = "N2" } });
            // These are nested paths: if eRacunJedinicaMjere or PoreznaStopa is null, the cell
            // stays empty instead of failing.
            Columns.Add(new NXDataGridTextColumn { Header = "Jed. mjere", Binding = new Binding("eRacunJedinicaMjere.SkraceniNaziv") });
            Columns.Add(new NXDataGridTextColumn { Header = "Porezna stopa", Binding = new Binding("PoreznaStopa.Naziv") });
            Columns.Add(new DataGridCheckBoxColumn { Header = "Usluga", Binding = new Binding("Usluga") });
        }
    }

    public class DGJedMjere : NXDataGrid
    {
        public DGJedMjere()
        {
            DataGridIdentifier = "DGJedMjere";
            Columns.Add(new NXDataGridTextColumn { Header = "Naziv", Binding = new Binding("Naziv") });
            Columns.Add(new NXDataGridTextColumn { Header = "Skraćeni naziv", Binding = new Binding("SkraceniNaziv") });
            Columns.Add(new DataGridCheckBoxColumn { Header = "Osnovna", Binding = new Binding("OsnovnaJedinica") });
        }
    }

    public class DGOslbodjenjePDV : NXDataGrid
    {
        public DGOslbodjenjePDV()
        {
            DataGridIdentifier = "DGOslbodjenjePDV";
            Columns.Add(new NXDataGridTextColumn { Header = "Opis", Binding = new Binding("Opis") });
        }
    }
}

namespace LanraLin.OsnovniPodaci.DataPanels
{
    /// <summary>Panel s poljima i natpisima, jedan red po polju.</summary>
    public class DPOsnovni : UserControl
    {
        private readonly Grid grid = new Grid();

        public DPOsnovni()
        {
            // Column 0 sizes to the widest label, and column 1 takes the remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            Content = grid;
        }

        /// <summary>
        /// Each call appends an Auto-height row at the bottom, and red is its index, so the third
        /// call places its label and control in row 2. The control is returned so the caller can
        /// keep it in a field.
        /// </summary>
        protected T Polje<T>(string natpis, T kontrola) where T : FrameworkElement
        {
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            int red = grid.RowDefinitions.Count - 1;
            Label lbl = new Label { Content = natpis };
            Grid.SetRow(lbl, red);
            Grid.SetRow(kontrola, red);
            Grid.SetColumn(kontrola, 1);
            // Overwrites any Margin the caller set on the control.
            kontrola.Margin = new Thickness(2);
            grid.Children.Add(lbl);
            grid.Children.Add(kontrola);
            return kontrola;
        }
    }

    public class DPArtikal : DPOsnovni
    {
        public TextBox txtSifra, txtNaziv, txtOpis;
        public NXNumTxt txtCijena;
        public CheckBox txtUsluga;
        public ComboBox txtJedMjere, txtPoreznaStopa;

        public DPArtikal()
        {
            txtSifra = Polje("Šifra:", new TextBox());
            txtNaziv = Polje("Naziv:", new TextBox());
            txtOpis = Polje("Opis:", new TextBox());
            txtCijena = Polje("Cijena:", new NXNumTxt());
            // Shows SkraceniNaziv while SelectedValue yields the item's Id.
            txtJedMjere = Polje("Jedinica mjere:", new ComboBox { DisplayMemberPath = "SkraceniNaziv", SelectedValuePath = "Id" });
            txtPoreznaStopa = Polje("Porezna stopa:", new ComboBox { DisplayMemberPath = "Naziv", SelectedValuePath = "Id" });
            txtUsluga = Polje("Usluga:", new CheckBox());
            // The lists are filled on Loaded, not in the constructor. WPF can raise Loaded again
            // when the panel is added to a visual tree once more, which reloads both lists.
            Loaded += (s, e) =>
            {
                try
                {
                    txtJedMjere.ItemsSource = DSRobnoOsnovniPodaci.GetAllJedMjere(true).ToList();
                    txtPoreznaStopa.ItemsSource = DSPoreznaStopa.GetAllPoreznaStopa(true);
                }
                catch (Exception ex)
                {
                    // A failure is only written to the console and leaves the combos empty.
                    Console.WriteLine("Greška:" + ex.Message);
                }
            };
        }
    }

    public class DPJedMjere : DPOsnovni
    {
        public TextBox txtNaziv, txtSkraceniNaziv;
        public CheckBox txtOsnovnaJedinica;

        public DPJedMjere()
        {
            txtNaziv = Polje("Naziv:", new TextBox());
            txtSkraceniNaziv = Polje("Skraćeni naziv:", new TextBox());
            txtOsnovnaJedinica = Polje("Osnovna jedinica:", new CheckBox());
        }
    }

    public class DPOslobodjenjePDV : DPOsnovni
    {
        public TextBox txtOpis;

        public DPOslobodjenjePDV()
        {
            // Multi-line: Enter inserts a new line, text wraps and the box is at least 60 units
            // high.
            txtOpis = Polje("Opis:", new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 60 });
        }
    }
}

namespace LanraLin.OsnovniPodaci
{
    /// <summary>Provjera unosa osnovnih podataka prije spremanja.</summary>
    public static class OsnovniPodaciValidation
    {
        /// <summary>
        /// Checks stop at the first failure, in the order name, code, price. For example, a blank
        /// code together with a negative price shows only the code message. The name arrives as a
        /// string, so only code and price can receive focus.
        /// </summary>
        public static bool ArtikalValidation(string naziv, NXNumTxt cijena, TextBox sifra)
        {
            if (string.IsNullOrWhiteSpace(naziv))
            {
                NXMsgBox.Show("Potrebno je upisati naziv artikla!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(sifra.Text))
            {
                NXMsgBox.Show("Potrebno je upisati šifru artikla!");
                sifra.Focus();
                return false;
            }
            // Zero passes; only negative amounts are refused.
            if (cijena.ValueAsDcm < 0)
            {
                NXMsgBox.Show("Cijena ne može biti negativna!");
                cijena.Focus();
                return false;
            }
            return true;
        }

        public static bool JedinicaMjereValidation(string naziv, string skraceniNaziv)
        {
            // One message covers both fields, and no control receives focus.
            if (string.IsNullOrWhiteSpace(naziv) || string.IsNullOrWhiteSpace(skraceniNaziv))
            {
                NXMsgBox.Show("Potrebno je upisati naziv i skraćeni naziv jedinice mjere!");
                return false;
            }
            return true;
        }
    }
}
