/*
 * Builds and saves an invoice header from the window's controls for the regrouped-items save, then
 * queues the electronic-invoice send on the dispatcher, in the same order as the WRacuni save
 * methods. In both methods here the VAT date is required and a successful send on the isEracun
 * route marks the saved header with SetDocumentSynchSent. SaveDocumentPregrupiranjeStavki catches
 * everything up to the queuing, guards the advance read, and treats send results as error text.
 * SaveDocumentBlockUIPregrupiranjeStavki throws to its caller, sets Odobrenja, and treats send
 * results as ResponseError objects. It marks synch on the isEracun, 24 and 25 routes and shows no
 * success message. The fiscal route marks the record of the field dokas instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

using DataEvvarenMain;
using DataServiceRobno;
using ZalnotecUserData;
using ZalnotecModulNames;

using NXControlLibrary.Print;
using BrinoRen.Evvaren.Report.Definition.Objects;
using System.Windows.Controls.Primitives;
using EvvarenReport;
using LanraLin.EvvarenEnums;
using eRacunCenter;
using NXControlLibrary.UserControls;
using NXControlLibrary.Buttons;
using NXControlLibrary.Events;
using DataServiceMaticni;
using EntityFramework;
using System.Diagnostics.Eventing.Reader;
using Image = System.Windows.Controls.Image;
using TextBox = System.Windows.Controls.TextBox;
using ComboBox = System.Windows.Controls.ComboBox;
using EvvarenReport.Definition.UserControls.Objects;
using EvvarenReport.Render.Output;
using EvvarenReport.Render;
using BrinoRen.Evvaren.Report.Definition;
using NXControlLibrary.Model;
using eRacunAPI;
using ZalnotecBusinessLogic;
using BrinoRen.Evvaren.Report.Render.AliasDefinition;
using BrinoRen.Evvaren.Report.Render.Output;
using LanraLin.VeleprodajniRacun;
using LanraLin.DodComp;
using DataServiceAttached;
using DataServicePostavke;
using DataServiceKPr;
using System.Net.Sockets;
using static LanraLin.EvvarenEnums.EvvarenEnum;
using DataEvvarenReports;
using DataServiceERacun;
using GBarcode;
using QuavaRo;
using EvvarenReport.Render.AliasDefinition;
using NXControlLibrary.Dialogs;
using DevExpress.XtraReports.UI;
using ZalnotecSharedBusinessLogic.Services;
using MojERacun;
using ZalnotecSharedBusinessLogic.Service;
using VelbeTia.Shared.Factories;
using VelbeTia.VleprodajaNaCekanju.Refactored;
using System.Data.Common;

namespace LanraLin.VeleprodajniRacun
{
  /// <summary>
  /// Interaction logic for WRacuni.xaml
  /// </summary>
  public partial class WRacuni
  {
    /// <summary>
    /// Only failures up to the queuing of the send reach the catch at the end, because the queued
    /// delegate runs after this method returns.
    /// </summary>
    private void SaveDocumentPregrupiranjeStavki()
    {
      try
      {
        #region XML setup

        DataEvvarenMain.eRacunDokumentZaglavlje dokZ = new DataEvvarenMain.eRacunDokumentZaglavlje();
        dokZ.Aktivan = true;
        dokZ.BrojDokumenta = txtRacunBroj.Text;
        dokZ.DatumDokument = txtDatumRacuna.SelectedDate.Value;
        dokZ.DatumDospijeca = txtDatumDospijeca.SelectedDate.Value;
        dokZ.DatumIsporuke = txtDatumisporuke.SelectedDate.Value;
        // The VAT date is required here: .Value throws InvalidOperationException when the picker
        // is empty, and the outer catch reports it.
        dokZ.DatumPDV = new DateTime?(txtDatumPDV.SelectedDate.Value);
        // When poslSub is null, the place of issue keeps its default value.
        if (this.poslSub != null)
        {
          dokZ.DokumentMjestoIzdavanja_Id = this.poslSub.Mjesto_Id;
        }
        dokZ.DatumIVrijemeIzdavanja = DateTime.Now;
        dokZ.DokumentRobno_Id = dokRobno.Id;
        dokZ.Fakturirao = ERacunStatic.evvarenUser.KorisnikImePrezime;
        // Year and month come from the invoice date, not from the issue timestamp set above.
        dokZ.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
        dokZ.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
        // Unboxing throws when no partner is selected or when the value is not a boxed int.
        dokZ.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
        dokZ.PozivNabroj = txtPozivNaBroj.Text;
        dokZ.DokumentOznaka = "";
        // An empty note becomes "-" both in the header and in every send route.
        dokZ.Napomena = txtNapomena.Text == string.Empty ? "-" : txtNapomena.Text;
        dokZ.OznakaNarudzbe = txtOznakaNarudzbe.Text;
        dokZ.IBANPlacanja = txtPoslSubjektRacun.Text;
        dokZ.BrojUgovora = txtBrojUgovora.Text;
        // Model and ModelPlacanja both become "HR" plus the typed model, or "HR99" when the box is
        // empty. For example, "05" becomes "HR05".
        dokZ.ModelPlacanja = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
        dokZ.Model = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
        dokZ.SifraPoslovneJedinice = txtSifraPoslovneJedinice.Text;
        dokZ.RbrDokumenta = GetBrojDokumentaFiltriran();

        // A failure reading the advance is written to the console and leaves IznosPredujma at its
        // default, so the header is still saved. The later read into iznosPredujma is outside this
        // guard.
        try
        {
          dokZ.IznosPredujma = txtPredujam.ValueAsDcm;
        }
        catch (Exception ex)
        {
          Console.WriteLine("Greška:" + ex.Message);
        }
        #endregion XML setup

        // Copied into locals so the queued send uses the values from save time, even if the
        // controls change before the delegate runs.
        var napomena = dokZ.Napomena;
        var oznakaNarudzbe = dokZ.OznakaNarudzbe;
        var brojUgovora = dokZ.BrojUgovora;

        var oznakaValute = txtValuta.Text;
        var posSubRacun = txtPoslSubjektRacun.SelectedItem as PoslovniSubjektRacun;
        // A null IsChecked counts as false.
        var customRacun = (txtImamPrivitakRacun.IsChecked.HasValue && txtImamPrivitakRacun.IsChecked.Value);
        var iznosPredujma = txtPredujam.ValueAsDcm;

        eRacunAPI.AttachmentIn att = new eRacunAPI.AttachmentIn();
        att.Filename = txtRacunBroj.Text + ".pdf";

        int result;

        // Stores the header together with the item lists and total held in instance fields.
        result = dsER.SaveDocument(dokZ, stavkePreSave, dokAttach, att.Filename, vrDokumenta, users, stavkePreSaveSumTotal);

        // Runs after the save, using dokZ.Id as it stands after dsER.SaveDocument. Both flags must
        // be set.
        if (this.poslSub.UcestvujeUMPPDV && txtVrDokumenta.IzlazFirmaUMPIzlazni)
        {
          EvvarenMainData.UpdateMPPDVbyDokId(dokZ.Id, false);
        }

        // Runs before the send is queued, so it runs whether or not an eRacun is sent.
        SetParametersAfterSave();

          // BeginInvoke queues the delegate at Render priority and returns at once, so
          // BrisanjeDefaultDatoteka below runs before the send.
          this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(delegate
          {
            string error = string.Empty;
            // A null selection makes every ?. comparison below false, so only the isEracun branch
            // can send.
            var poslovniprocesEracun = txtEracunPoslovniProces.SelectedItem as DataEvvarenMain.eRacun_PoslovniProces;


            // Every branch needs txtEracunStatus not Visible, shows it during the send and
            // collapses it in finally. If it is already Visible, nothing is sent.
            if (isEracun && txtEracunStatus.Visibility != Visibility.Visible)
            {
              txtEracunStatus.Visibility = Visibility.Visible;
              try
              {
                //Racun

                if (txtEracunPoslovniProces.Visibility == Visibility.Visible && txtEracunPoslovniProces.Text == "urn:windtre.eracun:hr:bis:b2b:fiscal:process:v1.0")
                {
                  // Used when the process selector is visible and shows the fiscal process
                  // identifier literal. Otherwise SendToEracun is used.
                  error = this.SendToEracunFISKAL(dokZ, poslSub, dokRobno, oznakaValute, iznosPredujma, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
                }
                else
                {
                  error = this.SendToEracun(dokZ, poslSub, dokRobno, oznakaValute, iznosPredujma, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
                }
              }
              catch (Exception ex)
              {
                // The exception text becomes the error and is reported like a returned error.
                error = ex.Message;
              }
              finally
              {
                if (txtEracunStatus.Visibility != Visibility.Collapsed)
                  txtEracunStatus.Visibility = Visibility.Collapsed;
              }
              // An empty string counts as success.
              if (!string.IsNullOrEmpty(error))
              {
                NXMsgBox.Show("eRačun nije uspješno poslan!\r\nPoruka greške: " + error, "", MessageBoxButton.OK, MessageBoxImage.Error);
              }
              else
              {
                // Marks the saved header with synch value 1. In this method, only this route marks
                // dokZ on success.
                dsER.SetDocumentSynchSent(dokZ.Id, 1);
              }
            }
            else if (poslovniprocesEracun?.EracunPoslovniProcesOdabir == Convert.ToInt32(eRacunOdabirEnum.FiskalOdabir) && txtEracunStatus.Visibility != Visibility.Visible)
            {
              //Račun ZKI/JIR
              txtEracunStatus.Visibility = Visibility.Visible;

              try
              {
                // Reached when isEracun is false and the process code equals FiskalOdabir.
                error = this.SendToEracunFISKAL(dokZ, poslSub, dokRobno, oznakaValute, iznosPredujma, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
              }
              catch (Exception ex)
              {
                error = ex.Message;
              }
              finally
              {
                if (txtEracunStatus.Visibility != Visibility.Collapsed)
                  txtEracunStatus.Visibility = Visibility.Collapsed;
              }
              if (!string.IsNullOrEmpty(error))
              {
                // A failed fiscal send is shown as a warning rather than an error.
                NXMsgBox.Show("Račun se zakasnjeno šalje porezu!\r\nPoruka greške: " + error, "", MessageBoxButton.OK, MessageBoxImage.Warning);
              }
              else
              {
                // Sets the sent flag on the record of the field dokas, not on the header saved
                // above.
                dsER.SetEracunSent(dokas.Id, true);
              }
            }
            else if (poslovniprocesEracun?.EracunPoslovniProcesOdabir == Convert.ToInt32(eRacunOdabirEnum.B2BFISKALOdabir) && txtEracunStatus.Visibility != Visibility.Visible)
            {
              // F2B
              txtEracunStatus.Visibility = Visibility.Visible;

              try
              {
                // The B2B routes pass no advance amount. In this method, nothing is recorded on
                // success.
                error = this.SendToEracunFISKALB2B(dokZ, poslSub, dokRobno, oznakaValute, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
              }
              catch (Exception ex)
              {
                error = ex.Message;
              }
              finally
              {
                if (txtEracunStatus.Visibility != Visibility.Collapsed)
                  txtEracunStatus.Visibility = Visibility.Collapsed;
              }
              if (!string.IsNullOrEmpty(error))
              {
                NXMsgBox.Show("eRačun nije uspješno poslan!\r\nPoruka greške: " + error, "", MessageBoxButton.OK, MessageBoxImage.Error);
              }
            }
            else if (poslovniprocesEracun?.EracunPoslovniProcesOdabir == Convert.ToInt32(eRacunOdabirEnum.B2BOdabirFINA) && txtEracunStatus.Visibility != Visibility.Visible)
            {
              // F2B
              txtEracunStatus.Visibility = Visibility.Visible;

              try
              {
                // Reached for B2BOdabirFINA. Any other code, or no selected process, sends
                // nothing.
                error = this.SendToEracunFINAB2B(dokZ, poslSub, dokRobno, oznakaValute, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
              }
              catch (Exception ex)
              {
                error = ex.Message;
              }
              finally
              {
                if (txtEracunStatus.Visibility != Visibility.Collapsed)
                  txtEracunStatus.Visibility = Visibility.Collapsed;
              }
              if (!string.IsNullOrEmpty(error))
              {
                NXMsgBox.Show("eRačun nije uspješno poslan!\r\nPoruka greške: " + error, "", MessageBoxButton.OK, MessageBoxImage.Error);
              }
            }

          }));

        // Runs while the send is still queued.
        OpcenitoFunkcije.BrisanjeDefaultDatoteka();
      }

      catch (Exception ex)
      {
        // Covers failures from building the header to queuing, such as a missing date or partner.
        // NXLoad is hidden only on this path.
        NXMsgBox.Show("(X7855)Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
        NXLoad.Hide();
        return;
      }
    }

    /// <summary>
    /// There is no try/catch, so missing dates, a missing partner, a failing advance read or a
    /// failing save throw to the caller.
    /// </summary>
    private void SaveDocumentBlockUIPregrupiranjeStavki()
    {
      DataEvvarenMain.eRacunDokumentZaglavlje dokZ = new DataEvvarenMain.eRacunDokumentZaglavlje();
      dokZ.Aktivan = true;
      dokZ.BrojDokumenta = txtRacunBroj.Text;
      dokZ.DatumDokument = txtDatumRacuna.SelectedDate.Value;
      dokZ.DatumDospijeca = txtDatumDospijeca.SelectedDate.Value;
        dokZ.DatumIsporuke = txtDatumisporuke.SelectedDate.Value;
        // Requires a VAT date, like the other method in this file.
        dokZ.DatumPDV = new DateTime?(txtDatumPDV.SelectedDate.Value);
        if (this.poslSub != null)
      {
        dokZ.DokumentMjestoIzdavanja_Id = this.poslSub.Mjesto_Id;
      }
      dokZ.DatumIVrijemeIzdavanja = DateTime.Now;
      // Odobrenja is set only in this variant.
      dokZ.Odobrenja = new bool?(true);
      dokZ.DokumentRobno_Id = dokRobno.Id;
      dokZ.Fakturirao = ERacunStatic.evvarenUser.KorisnikImePrezime;
      dokZ.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
      dokZ.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
      dokZ.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
      dokZ.PozivNabroj = txtPozivNaBroj.Text;
      dokZ.DokumentOznaka = "";
      dokZ.Napomena = txtNapomena.Text == string.Empty ? "-" : txtNapomena.Text;
      dokZ.OznakaNarudzbe = txtOznakaNarudzbe.Text;
      dokZ.IBANPlacanja = txtPoslSubjektRacun.Text;
      dokZ.BrojUgovora = txtBrojUgovora.Text;
      dokZ.ModelPlacanja = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
      dokZ.Model = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
      dokZ.SifraPoslovneJedinice = txtSifraPoslovneJedinice.Text;
      dokZ.RbrDokumenta = GetBrojDokumentaFiltriran();
      // The advance is read without a guard here, so a failing read throws to the caller.
      dokZ.IznosPredujma = new decimal?(txtPredujam.ValueAsDcm);

      var napomena = dokZ.Napomena;
      var oznakaNarudzbe = dokZ.OznakaNarudzbe;
      var brojUgovora = dokZ.BrojUgovora;

      var oznakaValute = txtValuta.Text;
      var posSubRacun = txtPoslSubjektRacun.SelectedItem as PoslovniSubjektRacun;
      var customRacun = (txtImamPrivitakRacun.IsChecked.HasValue && txtImamPrivitakRacun.IsChecked.Value);
      var iznosPredujma = txtPredujam.ValueAsDcm;

      eRacunAPI.AttachmentIn att = new eRacunAPI.AttachmentIn();
      att.Filename = txtRacunBroj.Text + ".pdf";

      int result;

      // Stores the header with the instance item lists, the attachment name and the document type.
      result = dsER.SaveDocument(dokZ, stavkePreSave, dokAttach, att.Filename, vrDokumenta, users, stavkePreSaveSumTotal);

      if (this.poslSub.UcestvujeUMPPDV && txtVrDokumenta.IzlazFirmaUMPIzlazni)
      {
        EvvarenMainData.UpdateMPPDVbyDokId(dokZ.Id, false);
      }

      // Queued at the default Normal priority. SetParametersAfterSave runs inside the delegate,
      // after BrisanjeDefaultDatoteka at the end.
      Dispatcher.BeginInvoke((Action)(() =>
      {
        SetParametersAfterSave();
        var poslovniprocesEracun = txtEracunPoslovniProces.SelectedItem as DataEvvarenMain.eRacun_PoslovniProces;

        // Null means success. Exceptions are wrapped into a ResponseError, so one check covers
        // both failure kinds.
        MojERacun.ResponseError erro = null;
        
        if (isEracun && txtEracunStatus.Visibility != Visibility.Visible)
        {
          txtEracunStatus.Visibility = Visibility.Visible;
          try
          {
            //Racun
            if (txtEracunPoslovniProces.Visibility == Visibility.Visible && txtEracunPoslovniProces.Text == "urn:windtre.eracun:hr:bis:b2b:fiscal:process:v1.0")
            {
              // Used when the process selector is visible and shows the fiscal process identifier
              // literal.
              erro = this.SendToEracunFISKAL(dokZ, poslSub, dokRobno, oznakaValute, iznosPredujma, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
            }
            else
            {
              erro = this.SendToEracun(dokZ, poslSub, dokRobno, oznakaValute, iznosPredujma, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
            }
          }
          catch (Exception ex)
          {
            // Gives the exception EXCEPTION_RESPONSE_CODE so that GetErrorMessageFromResponse
            // formats it like a service error.
            erro = new ResponseError { };
            erro.Message = ex.Message;
            erro.Code = GlobalConstants.EXCEPTION_RESPONSE_CODE.ToString();
          }
          finally
          {
            if (txtEracunStatus.Visibility != Visibility.Collapsed)
              txtEracunStatus.Visibility = Visibility.Collapsed;
          }
          if (erro != null)
          {

            NXMsgBox.Show("eRacun nije uspješno poslan! \r\n" + APICommunicator.GetErrorMessageFromResponse(erro), "", MessageBoxButton.OK, MessageBoxImage.Error);
          }
          else
          {
            // On success, marks the saved header with synch value 1. This variant shows no success
            // message.
            dsER.SetDocumentSynchSent(dokZ.Id, 1);
          }
        }
        else if (poslovniprocesEracun?.EracunPoslovniProcesOdabir == 23 && txtEracunStatus.Visibility != Visibility.Visible)
        {
          txtEracunStatus.Visibility = Visibility.Visible;
          try
          {
            // Process code 23 selects the fiscal route when isEracun is false.
            erro = this.SendToEracunFISKAL(dokZ, poslSub, dokRobno, oznakaValute, iznosPredujma, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
          }
          catch (Exception ex)
          {
            erro = new ResponseError { };
            erro.Message = ex.Message;
            erro.Code = GlobalConstants.EXCEPTION_RESPONSE_CODE.ToString();
          }
          finally
          {
            if (txtEracunStatus.Visibility != Visibility.Collapsed)
              txtEracunStatus.Visibility = Visibility.Collapsed;
          }
          if (erro != null)
          {
            // A failed send is shown as a warning. On success, the sent flag is set for dokas.Id
            // rather than for dokZ.
            NXMsgBox.Show("Račun se zakasnjeno šalje porezu! " + APICommunicator.GetErrorMessageFromResponse(erro), "", MessageBoxButton.OK, MessageBoxImage.Warning);
          }
          else
            dsER.SetEracunSent(dokas.Id, true);
        }
        else if (poslovniprocesEracun?.EracunPoslovniProcesOdabir == 24 && txtEracunStatus.Visibility != Visibility.Visible)
        {
          txtEracunStatus.Visibility = Visibility.Visible;
          try
          {
            // Process code 24 selects SendToEracunFISKALB2B.
            erro = this.SendToEracunFISKALB2B(dokZ, poslSub, dokRobno, oznakaValute, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
          }
          catch (Exception ex)
          {
            erro = new ResponseError { };
            erro.Message = ex.Message;
            erro.Code = GlobalConstants.EXCEPTION_RESPONSE_CODE.ToString();
          }
          finally
          {
            if (txtEracunStatus.Visibility != Visibility.Collapsed)
              txtEracunStatus.Visibility = Visibility.Collapsed;
          }
          if (erro != null)
          {

            NXMsgBox.Show("eRacun nije uspješno poslan! \r\n" + APICommunicator.GetErrorMessageFromResponse(erro), "", MessageBoxButton.OK, MessageBoxImage.Error);
          }
          else
          {
            // On success, the B2B route also marks dokZ with synch value 1.
            dsER.SetDocumentSynchSent(dokZ.Id, 1);
          }
        }
        else if (poslovniprocesEracun?.EracunPoslovniProcesOdabir == 25 && txtEracunStatus.Visibility != Visibility.Visible)
        {
          txtEracunStatus.Visibility = Visibility.Visible;
          try
          {
            // Process code 25 selects SendToEracunFINAB2B. Any other code sends nothing.
            erro = this.SendToEracunFINAB2B(dokZ, poslSub, dokRobno, oznakaValute, users, posSubRacun, customRacun, att, fileName, stavkePreSave, stavkePreSave2, stavkePreSaveSumTotal, napomena, oznakaNarudzbe, brojUgovora);
          }
          catch (Exception ex)
          {
            erro = new ResponseError { };
            erro.Message = ex.Message;
            erro.Code = GlobalConstants.EXCEPTION_RESPONSE_CODE.ToString();
          }
          finally
          {
            if (txtEracunStatus.Visibility != Visibility.Collapsed)
              txtEracunStatus.Visibility = Visibility.Collapsed;
          }
          if (erro != null)
          {

            NXMsgBox.Show("eRacun nije uspješno poslan! \r\n" + APICommunicator.GetErrorMessageFromResponse(erro), "", MessageBoxButton.OK, MessageBoxImage.Error);
          }
          else
          {
            // On success, marks dokZ with synch value 1, as the other non-fiscal routes do.
            dsER.SetDocumentSynchSent(dokZ.Id, 1);
          }
        }

      }));

      // Runs right after queuing, before the delegate's send.
      OpcenitoFunkcije.BrisanjeDefaultDatoteka();
    }

  }
}
