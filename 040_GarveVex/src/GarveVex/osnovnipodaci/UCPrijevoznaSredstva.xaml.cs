/*
 * Maintains PutniNaloziPrijevoznaSredstva records through a grid and an edit form with two lookup
 * combo boxes. The constructor loads the lookups and the rows, then locks and clears the form. The
 * Add and Edit buttons store a mode in DbActions_PutniNaloziPrijevoznaSredstva and unlock the
 * form. Save reads that mode and either builds a new record or changes the selected one through
 * the data service. It then locks, clears, reloads and reselects the saved row by Id. Delete does
 * not remove the row: it sets Aktivan to false and sends an update.
 */
using HelpManager;
using DataEvvarenMain;
using NXControlLibrary.UserControls;
using DataServicePutniNalozi;
using DataServiceMaticni;
using System.Windows.Controls;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;

namespace GarveVex
{
  public partial class UCPrijevoznaSredstva : UserControl
  {
    /// <summary>
    /// Mode read by the save handler. Dodaj sets it to Insert and Uredi sets it to Update. For any
    /// other value, save writes nothing but still locks, clears and reloads the form.
    /// </summary>
    public HelpEnums.DatabaseActions DbActions_PutniNaloziPrijevoznaSredstva { get; set; }


    /// <summary>
    /// These lists back the grid and the two combo boxes. LoadData replaces all three on every
    /// call.
    /// </summary>
    private List<PutniNaloziPrijevoznaSredstva> listaPrijevoznih = new List<PutniNaloziPrijevoznaSredstva>();
    private List<PutniNaloziKategorijaVozila> listaKategorija = new List<PutniNaloziKategorijaVozila>();
    private List<PutniNaloziVlasnistvoVozila> listaVlasnistva = new List<PutniNaloziVlasnistvoVozila>();


    public UCPrijevoznaSredstva()
    {
      InitializeComponent();

      DbActions_PutniNaloziPrijevoznaSredstva = HelpEnums.DatabaseActions.None;

      // The custom grid has to be assigned before SelectionChanged is hooked on it.
      dgPutniNaloziPrijevoznaSredstva.CustDataGrid = new DGPrijevoznaSredstva();
      this.dgPutniNaloziPrijevoznaSredstva.CustDataGrid.SelectionChanged += new SelectionChangedEventHandler(CustDataGrid_SelectionChanged);

      // LoadData fills the combo boxes first, so the reset and lock that follow act on populated
      // controls.
      this.LoadData();

      this.DataEnableDisable(false);

      this.ResetTextData();
    }


    /// <summary>
    /// Any selection change, in whichever mode, overwrites the form fields with the selected row.
    /// This includes selections made by the reselect step after a save.
    /// </summary>
    void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        PutniNaloziPrijevoznaSredstva itemSel = dgPutniNaloziPrijevoznaSredstva.CustDataGrid.SelectedItem as PutniNaloziPrijevoznaSredstva;
        if (itemSel != null)
        {
          this.FillDataInTxt(itemSel);
        }
        else
        {
          return;
        }
      }
      catch { }


    }




    /// <summary>
    /// The combo boxes are matched by Id through SelectedValuePath, and a missing Id clears them.
    /// If PocetnaKilometraza is null, Value throws. The empty catch then leaves the mileage field
    /// as it was, after the earlier fields are filled.
    /// </summary>
    private void FillDataInTxt(PutniNaloziPrijevoznaSredstva item)
    {
      try
      {

        if (item == null)
          return;

        txtNaziv.Text = item.Naziv;
        txtRegOznaka.Text = item.RegOznaka;

        if (item.Vlasnistvo_Id.HasValue)
        {
          txtVlasnistvo.SelectedValue = item.Vlasnistvo_Id.Value;
        }
        else
        {
          txtVlasnistvo.SelectedIndex = -1;
        }

        if (item.Kategorija_Id.HasValue)
        {
          txtKategorija.SelectedValue = item.Kategorija_Id.Value;
        }
        else
        {
          txtKategorija.SelectedIndex = -1;
        }

        txtPocetnoStanje.ValueAsI32 = item.PocetnaKilometraza.Value;

      }
      catch { }
    }

    /// <summary>
    /// Both SelectedIndex and SelectedItem are cleared, so the validation checks on SelectedItem
    /// fail until the user picks again.
    /// </summary>
    private void ResetTextData()
    {
      try
      {
        txtNaziv.Text = "";
        txtRegOznaka.Text = "";
        txtVlasnistvo.SelectedIndex = -1;
        txtVlasnistvo.SelectedItem = null;
        txtKategorija.SelectedIndex = -1;
        txtKategorija.SelectedItem = null;
        txtPocetnoStanje.ValueAsI32 = 0;
      }
      catch { }
    }

    /// <summary>
    /// Affects only the edit fields and the Save/Cancel buttons. The grid and the Add, Edit and
    /// Delete buttons stay usable.
    /// </summary>
    private void DataEnableDisable(bool value = true)
    {
      try
      {
        txtNaziv.IsEnabled = value;
        txtRegOznaka.IsEnabled = value;
        txtVlasnistvo.IsEnabled = value;
        txtKategorija.IsEnabled = value;
        txtPocetnoStanje.IsEnabled = value;

        btnSpremiPutniNaloziPrijevoznaSredstva.IsEnabled = value;
        btnPonistiPutniNaloziPrijevoznaSredstva.IsEnabled = value;
      }
      catch { }
    }


    /// <summary>
    /// Lookups load before the grid. If a call throws, the empty catch keeps the lists loaded
    /// earlier for every source not yet reassigned.
    /// </summary>
    private void LoadData()
    {
      try
      {

        listaKategorija = DSPutniNaloziKategorijaVozila.GetAllPutniNaloziKategorijaVozila(true).ToList();
        txtKategorija.ItemsSource = listaKategorija;
        txtKategorija.DisplayMemberPath = "Naziv";
        txtKategorija.SelectedValuePath = "Id";
        txtKategorija.SelectedIndex = -1;

        listaVlasnistva = DSPutniNaloziVlasnistvoVozila.GetAllPutniNaloziVlasnistvoVozila(true).ToList();
        txtVlasnistvo.ItemsSource = listaVlasnistva;
        txtVlasnistvo.DisplayMemberPath = "Naziv";
        txtVlasnistvo.SelectedValuePath = "Id";
        txtVlasnistvo.SelectedIndex = -1;

        listaPrijevoznih = new List<PutniNaloziPrijevoznaSredstva>();
        listaPrijevoznih = DSPutniNaloziPrijevoznaSredstva.GetAllPutniNaloziPrijevoznaSredstva(true);
        dgPutniNaloziPrijevoznaSredstva.CustDataGrid.ItemsSource = listaPrijevoznih;
      }
      catch { }
    }


    /// <summary>
    /// Cancel locks and clears the form but leaves the stored mode unchanged.
    /// </summary>
    private void btnPonistiPutniNaloziPrijevoznaSredstva_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.ResetTextData();
        this.DataEnableDisable(false);
      }
      catch { }
    }

    /// <summary>
    /// Input priority delays the focus call until queued work has run. In Dodaj, the fields are
    /// enabled after this call, and a disabled control cannot take focus.
    /// </summary>
    private void SetStartValues()
    {
      try
      {
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input
          , new ThreadStart(() =>
          {
            this.txtNaziv.Focus();
          }));
      }
      catch { }
    }

    /// <summary>
    /// Returns null when nothing is selected or when the selection is not a
    /// PutniNaloziPrijevoznaSredstva.
    /// </summary>
    private PutniNaloziPrijevoznaSredstva GetSelectedItem()
    {
      try
      {
        if (dgPutniNaloziPrijevoznaSredstva.CustDataGrid.SelectedItem != null)
        {
          PutniNaloziPrijevoznaSredstva item = dgPutniNaloziPrijevoznaSredstva.CustDataGrid.SelectedItem as PutniNaloziPrijevoznaSredstva;
          return item;
        }
        else
        {
          return null;
        }
      }
      catch
      {

        return null;
      }
    }

    /// <summary>
    /// With no selection, FillDataInTxt returns early, yet the mode still becomes Update and the
    /// form unlocks. Save then shows the update-failure message.
    /// </summary>
    private void Uredi()
    {
      PutniNaloziPrijevoznaSredstva item = this.GetSelectedItem();

      this.FillDataInTxt(item);

      this.DbActions_PutniNaloziPrijevoznaSredstva = HelpEnums.DatabaseActions.Update;

      this.DataEnableDisable(true);

      this.FocusMainTextBoxForData();

    }

    /// <summary>
    /// Deletion sets Aktivan to false and persists it with the update call. The list is reloaded
    /// only when the update succeeds.
    /// </summary>
    private void Izbrisi()
    {
      try
      {
        PutniNaloziPrijevoznaSredstva item = this.GetSelectedItem();

        if (item == null)
        {
          NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
          return;
        }
        if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == MessageBoxResult.Yes)
        {
          item.Aktivan = false;
          if (DSPutniNaloziPrijevoznaSredstva.UpdatePutniNaloziPrijevoznaSredstva(item))
          {
            NXMsgBox.ShowAutoHide("Odabrano vozilo uspješno izbrisano!", "", 1);
            this.LoadData();
          }
          else
          {
            NXMsgBox.Show("Odabrano vozilo nije uspješno izbrisano!", "Neuspjeh!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
          }
        }

      }
      catch (Exception ex)
      {

      }
    }

    /// <summary>
    /// Sets Insert mode and clears the fields before unlocking them, so no values from a selected
    /// row carry over.
    /// </summary>
    private void Dodaj()
    {
      try
      {
        this.DbActions_PutniNaloziPrijevoznaSredstva = HelpEnums.DatabaseActions.Insert;

        this.ResetTextData();
        this.SetStartValues();

        this.DataEnableDisable(true);

      }
      catch (Exception ex)
      {

      }
    }


    private void btnDodajPutniNaloziPrijevoznaSredstva_Click(object sender, RoutedEventArgs e)
    {
      this.Dodaj();
    }


    private void btnUrediPutniNaloziPrijevoznaSredstva_Click(object sender, RoutedEventArgs e)
    {
      this.Uredi();
    }


    private void btnRemovePutniNaloziPrijevoznaSredstva_Click(object sender, RoutedEventArgs e)
    {
      this.Izbrisi();
    }


    private void FocusMainTextBoxForData()
    {

    }


    /// <summary>
    /// Save validates first, then acts on the stored mode. Afterwards it always returns the form to
    /// its locked, empty state and reloads the rows.
    /// </summary>
    private void btnSpremiPutniNaloziPrijevoznaSredstva_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        if (!ValidacijaPutniNaloziPrijevoznaSredstva())
          return;

        PutniNaloziPrijevoznaSredstva itemsel = null;

        switch (this.DbActions_PutniNaloziPrijevoznaSredstva)
        {
          case HelpEnums.DatabaseActions.None:
            break;
          case HelpEnums.DatabaseActions.ReadSelect:
            break;
          case HelpEnums.DatabaseActions.Insert:
            PutniNaloziPrijevoznaSredstva prijevosredtvoAdd = new PutniNaloziPrijevoznaSredstva();
            prijevosredtvoAdd.Naziv = txtNaziv.Text;
            prijevosredtvoAdd.RegOznaka = txtRegOznaka.Text;

            // Validation has already rejected an empty selection, so on this path both Ids are
            // always set.
            if(txtVlasnistvo.SelectedItem != null)
              prijevosredtvoAdd.Vlasnistvo_Id = (int)txtVlasnistvo.SelectedValue;
            if(txtKategorija.SelectedItem != null)
              prijevosredtvoAdd.Kategorija_Id = (int)txtKategorija.SelectedValue;
            prijevosredtvoAdd.PocetnaKilometraza = txtPocetnoStanje.ValueAsI32;
            prijevosredtvoAdd.Aktivan = true;
            itemsel = prijevosredtvoAdd;
            if (DSPutniNaloziPrijevoznaSredstva.AddPutniNaloziPrijevoznaSredstva(prijevosredtvoAdd))
            {
              NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
            }
            else
            {
              NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            break;
          case HelpEnums.DatabaseActions.Update:

            // Update changes the grid's own selected object in place. It is then passed to the
            // service, and the reload that follows replaces it.
            PutniNaloziPrijevoznaSredstva itemSel = this.GetSelectedItem();
            if (itemSel == null)
            {
              NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
              break;
            }
            itemSel.Naziv = txtNaziv.Text;
            itemSel.RegOznaka = txtRegOznaka.Text;
            if (txtVlasnistvo.SelectedItem != null)
              itemSel.Vlasnistvo_Id = (int)txtVlasnistvo.SelectedValue;
            if (txtKategorija.SelectedItem != null)
              itemSel.Kategorija_Id = (int)txtKategorija.SelectedValue;
            itemSel.PocetnaKilometraza = txtPocetnoStanje.ValueAsI32;
            itemsel = itemSel;
            if (DSPutniNaloziPrijevoznaSredstva.UpdatePutniNaloziPrijevoznaSredstva(itemSel))
            {
              NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
            }
            else
            {
              NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }

            break;
          case HelpEnums.DatabaseActions.Delete:
            break;
          default:
            break;
        }

        // LoadData assigns a new ItemsSource, which drops the grid selection. That is why the
        // saved row is found again below.
        this.DataEnableDisable(false);
        this.ResetTextData();
        this.LoadData();

        try
        {
          // The saved row is matched by Id among the reloaded rows, and no match leaves nothing
          // selected. In None and ReadSelect modes itemsel stays null, so the lambda throws and
          // the inner catch ignores it.
          var item = dgPutniNaloziPrijevoznaSredstva.CustDataGrid.Items.Cast<PutniNaloziPrijevoznaSredstva>().ToList().Where(x => x.Id == itemsel.Id).FirstOrDefault();
          if (item != null)
          {
            dgPutniNaloziPrijevoznaSredstva.CustDataGrid.SelectedItem = item;
          }


        }
        catch { }

      }
      catch (Exception ex)
      {
        // Exceptions from validation, the data service or the switch arrive here, are shown to the
        // user, and leave the form locked and cleared.
        NXMsgBox.Show(ex.Message, "Greška!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        this.DataEnableDisable(false);
        this.ResetTextData();
      }
    }


    /// <summary>
    /// Collects every problem into a single message instead of stopping at the first. Any exception
    /// counts as invalid and shows no message.
    /// </summary>
    private bool ValidacijaPutniNaloziPrijevoznaSredstva()
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        // Only an exactly empty name is rejected, so whitespace passes. RegOznaka is not checked.
        if (txtNaziv.Text == "")
        {
          sb.AppendLine(" Potrebno je navesti naziv");
        }
        if (txtVlasnistvo.SelectedItem == null)
        {
          sb.AppendLine("Potrebno je odabrati vlasništvo.");
        }
        if (txtKategorija.SelectedItem == null)
        {
          sb.AppendLine("Potrebno je odabrati kategoriju.");
        }
        if (sb.Length > 0)
        {
          NXMsgBox.Show("Neki podaci nisu ispravni: " + sb.ToString(), "Podaci!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
          return false;
        }
        return true;
      }
      catch (Exception ex)
      {
        return false;
      }
    }

    private void dgPutniNaloziPrijevoznaSredstva_Loaded(object sender, RoutedEventArgs e)
    {

    }
  }
}
