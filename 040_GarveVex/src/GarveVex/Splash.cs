/*
 * Splash window shown while the application starts up. The constructor sets the registry prefix
 * and application id in shared static state. It then reads two first-run values from the local
 * machine registry and may show a setup wizard. Once the window has loaded, it starts the
 * application's initialization delegate asynchronously and closes itself from that delegate's
 * callback. Cancelling a wizard closes the window, but the rest of the constructor still runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GarveVex
{
  public partial class Splash : Window
  {
    /// <summary>
    /// The setter writes straight into the statusText element, so it has to be called on the UI
    /// thread.
    /// </summary>
    public string StatusText
    {
      get { return _statusText; }
      set
      {
        _statusText = value;
        statusText.Text = _statusText;
      }
    }

    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
    string _statusText = "";
    
    public Splash()
    {
      InitializeComponent();

      #region CopyRight

      this.mainText.Text = "Copyright © Almenix Plus d.o.o.  " + DateTime.Now.Year.ToString();

      #endregion CopyRight

      // Static settings are assigned here, before any registry read in this constructor, so that
      // later shared code sees them.
      BriviTra.RegistryMethods.regKeyPrefix = "\\PutniNalozi";

      QuavaRo.MaticniStatic.VizitApp = VizitUserData.VizitApplications.GarveVex;


      bw.DoWork += new System.ComponentModel.DoWorkEventHandler(Bw_DoWork);

      #region FirstTime
      bool globalFirstRunSucccessed = false;
      bool currentFirstRunSucccessed = false;
      // Each value counts as pending only when it equals FirstRunSecurityCode. A missing value
      // arrives as the empty default and leaves its flag false.
      string globalFirstRunRegValue = BriviTra.RegistryMethods.GetKeyLocalMachine("GlobalFirstRun", "SOFTWARE\\", "Almenix\\", "Vizit", Microsoft.Win32.RegistryValueKind.String, "");
      string currentFirstRunRegValue = BriviTra.RegistryMethods.GetKeyLocalMachine("FirstRun", "SOFTWARE\\", "Almenix\\", "Vizit\\PutniNalozi", Microsoft.Win32.RegistryValueKind.String, "");

      if (globalFirstRunRegValue != string.Empty)
      {
        if (globalFirstRunRegValue.ToString() == VizitUserData.PutniNaloziStatic.FirstRunSecurityCode)
        {
          globalFirstRunSucccessed = true;
        }
        else
        {
          globalFirstRunSucccessed = false;
        }
      }
      else
      {
        globalFirstRunSucccessed = false;
      }

      if (currentFirstRunRegValue != string.Empty)
      {
        if (currentFirstRunRegValue.ToString() == VizitUserData.PutniNaloziStatic.FirstRunSecurityCode)
        {
          currentFirstRunSucccessed = true;
        }
        else
        {
          currentFirstRunSucccessed = false;
        }
      }
      else
      {
        currentFirstRunSucccessed = false;
      }

      //samo globalni fisrst run
      if (globalFirstRunSucccessed & currentFirstRunSucccessed)
      {
        // The global wizard runs only when both values match. After OK, both values are set to
        // "0", so the wizard is not shown on the next start. The global flag stays true, so the
        // local block below is skipped on this run.
        NXFirstRunWizard.Main mainFirstRunDialog = new NXFirstRunWizard.Main(NXFirstRunWizard.WizardType.Global, NXFirstRunWizard.ErpApplications.GarveVex, false);
        if (mainFirstRunDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
          this.Close();
        }
        else
        {
          BriviTra.RegistryMethods.SetKeyLocalMachine("GlobalFirstRun", "SOFTWARE\\", "Almenix\\", "Vizit", "0", Microsoft.Win32.RegistryValueKind.String);
          BriviTra.RegistryMethods.SetKeyLocalMachine("FirstRun", "SOFTWARE\\", "Almenix\\", "Vizit\\PutniNalozi", "0", Microsoft.Win32.RegistryValueKind.String);
        }
      }

      //samo lokalni first run
      if (!globalFirstRunSucccessed)
      {
        // The local wizard runs when only the per-application value matches. After OK, only that
        // value is reset to "0".
        if (currentFirstRunSucccessed)
        {
          NXFirstRunWizard.Main mainFirstRunDialogLocal = new NXFirstRunWizard.Main(NXFirstRunWizard.WizardType.Local, NXFirstRunWizard.ErpApplications.GarveVex, false);
          if (mainFirstRunDialogLocal.ShowDialog() != System.Windows.Forms.DialogResult.OK)
          {
            this.Close();
          }
          else
          {
            BriviTra.RegistryMethods.SetKeyLocalMachine("FirstRun", "SOFTWARE\\", "Almenix\\", "Vizit\\PutniNalozi", "0", Microsoft.Win32.RegistryValueKind.String);
          }
        }
      }

      #endregion

      bw.RunWorkerAsync();

      // Initialization is deferred to Loaded so that it begins only after the window is on screen.
      this.Loaded += new RoutedEventHandler(Splash_Loaded);
    }

    private void Bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
    
    }


    void Splash_Loaded(object sender, RoutedEventArgs e)
    {
      // The callback runs on the thread that completed the async call, not on the UI thread. Close
      // is therefore marshalled back through the Dispatcher.
      AsyncCallback cb = (ar) =>
      {
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
            delegate()
            {
              this.Close();
            }));
      };
      // BeginInvoke returns at once, so the splash stays visible until ApplicationInitialize
      // finishes and the callback fires.
      App.Current.ApplicationInitialize.BeginInvoke(this, cb, null);
    }

  }
}
