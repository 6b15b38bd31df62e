/*
 * NXNoticeItem shows one Notices record as a list entry, with its date, its title, an optional
 * Base64 image and a "new" marker while Readed is not true. Setting NoticeItem, which the
 * constructor also does, refills these controls. Clicking the title takes one of two paths. Either
 * it decodes the Base64 HTML body into a BrowserWebControl dialog and marks the notice read, or,
 * for protocol-status notices, it loads the ProtokolDokumentStatus and opens an approval or info
 * dialog. Removal clears Aktivan after a confirmation. Changes are saved through
 * DSNotices.UpdateNotice and reported to the host through NoticeItemEvent, whose arguments carry
 * Procitano, Izbrisano and Obradjeno flags.
 */
using DataEvvarenMain;
using DataServiceProtokolStatusi;
using Newtonsoft.Json;

using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data.Entity;


using NXNotices.LocalNotices;
using System.IO;
using NXControlLibrary.UserControls;

namespace NXNotices
{
    /// <summary>
    /// Interaction logic for NXNoticeItem.xaml
    /// </summary>
    public partial class NXNoticeItem : UserControl
    {
        private bool _showImage;



        /// <summary>
        /// Only toggles noticeImage visibility; SetUpValues sets visibility itself from the image
        /// data, so a later NoticeItem assignment can override this.
        /// </summary>
        public bool ShowImage
        {
            get
            {
                return _showImage;
            }
            set
            {
                _showImage = value;
                if(value)
                {
                    noticeImage.Visibility = Visibility.Visible;
                }
                else
                {
                    noticeImage.Visibility = Visibility.Collapsed;
                                    }
            }
        }

      
        
        /// <summary>
        /// Backing field of NoticeItem; assigning it directly skips SetUpValues, so the controls
        /// are not refreshed.
        /// </summary>
        public Notices notice = new Notices();
        /// <summary>
        /// Filled with the gradient colors each time the mouse-over state changes.
        /// </summary>
        Color col;
        Color col2;

        public event EventHandler<NoticeItemEventArgs> NoticeItemEvent;
        public event EventHandler<NoticeItemEventArgs> ProtokolStatusEvent;

        /// <summary>
        /// Nothing in this class assigns it, so it stays -1 unless the host sets it.
        /// </summary>
        public int IndexAtGrid = -1;

        public NXNoticeItem(Notices item)
        {
            InitializeComponent();
            // The image starts collapsed; SetUpValues shows it again if the notice carries image
            // data.
            this.ShowImage = false;
            this.NoticeItem = item;
        }

        /// <summary>
        /// Raises NoticeItemEvent only when a handler is attached; exceptions from handlers are
        /// swallowed here.
        /// </summary>
        private void RaiseNoticeEvent(bool procitano = false, bool izbrisano = false, bool obradjeno=false)
        {
            try
            {
                if (this.NoticeItemEvent != null)
                {
                    NoticeItemEventArgs e = new NoticeItemEventArgs();
                    e.Procitano = procitano;
                    e.Izbrisano = izbrisano;
                    e.Obradjeno = obradjeno;
                    NoticeItemEvent(this, e);
                }
            }
            catch (Exception)
            {

               
            }
        }


        public Notices NoticeItem
        {
            get { return notice; }
            set
            {
                notice = value;
                SetUpValues();

            }
        }

        private void SetUpValues()
        {

            // A null notice leaves all controls as they were.
            if (notice != null)
            {
                try
                {
                    // A null Date makes Value throw, and "-" is shown instead.
                    txtDate.Text = notice.Date.Value.ToString("dd.MM.yyyy");
                }
                catch
                {
                    txtDate.Text = "-";
                }

                txtTitle.Text = notice.Title;

                try
                {
                    // The image is shown only for a non-null, non-empty NoticeImage; invalid
                    // Base64 or image data falls to the outer catch, which collapses it.
                    if (notice.NoticeImage != null)
                    {
                        if (notice.NoticeImage != "")
                        {
                          noticeImage.Visibility = Visibility.Visible;
                            byte[] bytes = Convert.FromBase64String(notice.NoticeImage); 
                            MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
                            ms.Write(bytes, 0, bytes.Length);
                          System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true);
                            BitmapImage bmi = new BitmapImage();
                            bmi.BeginInit();
                            // The Write above left the position at the end, so the stream is
                            // rewound to 0 before BitmapImage reads it.
                            ms.Seek(0, System.IO.SeekOrigin.Begin);
                            bmi.StreamSource = ms;
                            bmi.EndInit();
                                noticeImage.Stretch = Stretch.Fill;
                            noticeImage.Source = bmi;
                        }
                        else
                        {
                            noticeImage.Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        noticeImage.Visibility = Visibility.Collapsed;
                    }


                    try
                    {

                        Color col1 = gradient1.Color;
                        Color col2 = gradient2.Color;

                      
                      
                            // The "new" border shows when Readed is null or false and hides only
                            // when it is true.
                            if (!notice.Readed.HasValue)
                            {
                                borderNew.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                if (!notice.Readed.Value)
                                {
                                    borderNew.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    borderNew.Visibility = Visibility.Collapsed;
                                }

                            }

                        
                    }
                    catch
                    {

                       
                    }
                   

                   

                }
                catch
                {
                    noticeImage.Visibility = Visibility.Collapsed;
                }



            }
        }

        /// <summary>
        /// Writes the number with a trailing dot, for example 3 shows "3.". The initial 1 is not
        /// displayed until the property is set.
        /// </summary>
        public int Broj
        {
            get { return __broj; }
            set
            {
              __broj = value;
                this.txtNum.Text = __broj.ToString()+".";
            }
        }
        private int __broj = 1;

        /// <summary>
        /// A null or false ProtokolStatus opens the HTML body, and true opens a protocol dialog;
        /// SetUpValues then refreshes the "new" marker.
        /// </summary>
        public void txtTitle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string htmlaOriginal = notice.Notice;
                if (!notice.ProtokolStatus.HasValue || (!notice.ProtokolStatus.Value))
                {
                  

                    // An empty body returns before Readed is set, so the notice stays marked new;
                    // a null body throws in decoding and ends in the outer catch with no change.
                    if (htmlaOriginal == "")
                    {
                        return;
                    }

                   
                    byte[] bytes = Convert.FromBase64String(htmlaOriginal);

                    var Original = System.Text.Encoding.UTF8.GetString(bytes);

                    // Readed is saved before the dialog opens, and the event reports only
                    // Procitano.
                    notice.Readed = true;
                    LocalNotices.DSNotices.UpdateNotice(notice);

                   

                    this.RaiseNoticeEvent(true);


                    BrowserWebControl fn = new BrowserWebControl(Original,notice);
                    fn.ShowDialog();


                }

                if (notice.ProtokolStatus.HasValue)
                {

                    if (notice.ProtokolStatus.HasValue && notice.ProtokolStatus.Value)
                    {



                        if (notice.ProtokolDokumentStatusId.HasValue)
                        {
                            var id = notice.ProtokolDokumentStatusId.Value;
                            ProtokolDokumentStatus PDS = null;
                            // A separate context loads the status with its ProtokolStatusStavke
                            // through Include; this path does not set Readed itself.
                            var cont = new EvvarenDataContext(true);

                           
                            PDS = cont.ProtokolDokumentStatus.Where(x => x.Id == id)
                            .Include(x => x.ProtokolStatusStavke).FirstOrDefault();


                            // True only when Obradjen is set and true, and it is passed to
                            // whichever dialog opens.
                            bool obrada = false;
                            if (notice.Obradjen.HasValue)
                            {
                                if(notice.Obradjen.Value)
                                {
                                    obrada = true;
                                }
                            }
                            // No matching status row means no dialog and no event.
                            if (PDS != null)
                            {

                                // Odobrenje true opens OdobravanjeStatusa, otherwise
                                // ProtokolStatusInfo opens; either way
                                // DSProtokolStatusi.ProtokolItem is set from PDS.Protokol first.
                                // DialogResult.OK reports Procitano and Obradjeno, and any other
                                // result only Procitano.
                                if (PDS.Odobrenje.HasValue && PDS.Odobrenje.Value)
                                {
                                    DSProtokolStatusi.ProtokolItem = PDS.Protokol;
                                    OdobravanjeStatusa frm = new OdobravanjeStatusa(PDS, notice, obrada, true, false);
                                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        RaiseNoticeEvent(true, false, true);
                                    }
                                    else
                                    {
                                        RaiseNoticeEvent(true, false, false);
                                    }
                                }
                                else
                                {
                                    DSProtokolStatusi.ProtokolItem = PDS.Protokol;
                                    ProtokolStatusInfo frmInfo = new ProtokolStatusInfo(PDS, notice, obrada);


                                    if (frmInfo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        RaiseNoticeEvent(true, false, true);
                                    }
                                    else
                                    {
                                        RaiseNoticeEvent(true, false, false);
                                    }
                                }

                            }

                        }
                    }
                }

                SetUpValues();
            }
            catch
            {

               
            }

           
        }



        /// <summary>
        /// Works like RaiseNoticeEvent but raises ProtokolStatusEvent and carries no Obradjeno
        /// flag.
        /// </summary>
        private void RaiseProtokolStatusEvent(bool procitano = false, bool izbrisano = false)
        {
            try
            {
                if (this.ProtokolStatusEvent != null)
                {
                    NoticeItemEventArgs e = new NoticeItemEventArgs();
                    e.Procitano = procitano;
                    e.Izbrisano = izbrisano;
                    ProtokolStatusEvent(this, e);
                }
            }
            catch (Exception)
            {


            }
        }



        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var msgresult = NXControlLibrary.UserControls.NXMsgBox.Show("Brisanje obavijesti?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if(msgresult != MessageBoxResult.Yes)
                {
                    return;
                }

                // Aktivan is cleared in memory before saving and stays false even when the update
                // fails. The Izbrisano event fires only when UpdateNotice reports success.
                notice.Aktivan =false;
                if (LocalNotices.DSNotices.UpdateNotice(notice))
                {

                    RaiseNoticeEvent(false, true);
                }



            }
            catch
            {

               
            }
        }

        /// <summary>
        /// Runs on every change of IsMouseDirectlyOver, on entering and on leaving. Each time it
        /// stores the current gradient colors in col and col2, then sets gradient1 to the fixed
        /// color below.
        /// </summary>
        private void notice_IsMouseDirectlyOverChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
          
                try
                {
                    col = gradient1.Color;
                    col2 = gradient2.Color;
                string fromstr = "#ffccba";
                

                gradient1.Color = (Color)ColorConverter.ConvertFromString(fromstr);
                       
                        
                      
                    
                   

                }
                catch
                {


                }
            
        }

       
    }
}
