/*
 * A WPF user control for composing a contact message. The constructor fills its text boxes from a
 * ContactArgs. The attachment buttons assign _Path, whose setter reads the chosen file into a
 * Base64 string. The send button copies the boxes and the attachment back into that same
 * ContactArgs, validates it, and passes it to DataLogCommunicator.InsertInAppMessage. The file
 * path and its Base64 content stay in step only through the _Path setter, so writing the backing
 * field directly would leave a stale attachment.
 */
using DataEvvarenMain;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Net.Mail;

using AldaLix;
using DataServiceEventLog.EventLogData;
namespace DataServiceEventLog
{
    /// <summary>
    /// Interaction logic for KontaktWindow.xaml
    /// </summary>
    public partial class KontaktWindow : UserControl
    {
        /// <summary>
        /// Setting this also shows the path in the file-name box and refreshes base64File. An empty
        /// string, a missing file or any read error all leave base64File empty, so a send never
        /// carries content from an earlier file.
        /// </summary>
        public string _Path
        {
            get { return path; }
            set
            {
                path = value;
                txtNaslovDatoteke.Text = value;
                try
                {
                    if (path == "")
                    {
                        base64File = "";
                        return;
                    }
                    if (File.Exists(path))
                    {
                        byte[] imageArray = File.ReadAllBytes(path);
                        base64File = Convert.ToBase64String(imageArray);
                    }
                    else
                    {
                        base64File = "";
                    }
                }
                catch { base64File = ""; };
            }
        }
        private string path = "";
        /// <summary>
        /// Base64 text of the whole attached file, about 4/3 of its size: a 2 MB file becomes
        /// roughly 2.67 MB of text.
        /// </summary>
        private string base64File = "";
        /// <summary>
        /// When the caller passes args, this is the caller's own object, so the values copied in on
        /// send are visible through the caller's reference too.
        /// </summary>
        private ContactArgs _args = new ContactArgs();
        private ContactArgs _argsCopy = new ContactArgs();

        public KontaktWindow(ContactArgs args)
        {
            InitializeComponent();
            // A null argument keeps the fresh ContactArgs created by the field initializer.
            if (args != null)
            {
                _args = args;
            }
            FillData(_args);
        }

        /// <summary>
        /// The parameter shadows the field of the same name. Assigning _Path here also clears any
        /// attachment.
        /// </summary>
        private void FillData(ContactArgs _args)
        {
            txtIme.Text = _args.UserName;
            txtMail.Text = _args.ContactMail;
            txtTelefon.Text = _args.ContactTel;
            txtOpis.Text = _args.Message;
            txtNaslovPoruke.Text = _args.Title;
            _Path = "";
        }

        /// <summary>
        /// Divides twice by 1024 in float arithmetic; for example, 3,145,728 bytes gives 3.0.
        /// </summary>
        private static double ConvertBytesToMegabytes(long bytes)
        {
            return (bytes / 1024f) / 1024f;
        }

        private void btnOdaberiPrivitak_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == true)
                {
                    FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
                    // Anything over 2,097,152 bytes is refused with a warning, and the previously
                    // chosen attachment stays as it was.
                    if (ConvertBytesToMegabytes(fileInfo.Length) > 2)
                    {
                        MessageBox.Show(
                            "Veličina privitka mora biti do 2 MB!",
                            "",
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                        return;
                    }
                    
                    _Path = openFileDialog.FileName;

                }
            }
            catch
            {

            }
        }

        private void btnUkloniPrivitak_Click(object sender, RoutedEventArgs e)
        {
            _Path = "";
        }

        /// <summary>
        /// Checks _args rather than the text boxes, so it gives a current answer only after
        /// btnPosalji_Click has copied the boxes in. Every missing field is collected into one
        /// message. The name and the attachment are not required. Any exception counts as invalid.
        /// </summary>
        public bool Validacija()
        {
            try
            {

                StringBuilder sb = new StringBuilder();

                if (_args.ContactMail.Trim() == "")
                {
                    sb.AppendLine("Potrebno je navesti email adresu!");
                }

                if (_args.Title.Trim() == "")
                {
                    sb.AppendLine("Potrebno je navesti naziv poruke!");
                }

                if (_args.Message.Trim() == "")
                {
                    sb.AppendLine("Potrebno je napisati poruku!");
                }


                if (_args.ContactTel.Trim() == "")
                {
                    sb.AppendLine("Potrebno je navesti kontakt telefon!");
                }

                if (sb.Length > 0)
                {
                    MessageBox.Show("Neki od podataka nisu ispravni ili nedostaju!\r\n" + sb, "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }


                return true;
            }
            catch
            {
                return false;
            }
        }
        private void btnPosalji_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _args.UserName = txtIme.Text;
                _args.ContactMail = txtMail.Text;
                _args.ContactTel = txtTelefon.Text;
                _args.Message = txtOpis.Text;
                _args.Title = txtNaslovPoruke.Text;
                // With no attachment, GetFileName("") returns "", so both the name and the content
                // are sent empty.
                _args.AttachmentName = System.IO.Path.GetFileName(_Path);
                _args.Attachments = base64File;
                if (!Validacija())
                {
                    return;
                }
                // The call below runs synchronously on the UI thread. The button is disabled and a
                // wait cursor shown until it returns, so a second click cannot send twice.
                btnPosalji.IsEnabled = false;
                this.Cursor = Cursors.Wait;
                if(DataLogCommunicator.InsertInAppMessage(_args))
                {
                    MessageBox.Show("Poruka uspješno poslana, odgovorit ćemo Vam u najkraćem mogućem roku!", "Poruka!", MessageBoxButton.OK, MessageBoxImage.Information);
                    ResetData();
                }
                else
                {
                    MessageBox.Show("Poruka nije uspješno poslana! Provjerite internet vezu!", "Poruka!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                
                this.Cursor = Cursors.Arrow;
                btnPosalji.IsEnabled = true;
            }
            catch
            {
                // Restores the button and cursor if anything above throws, so the form does not
                // stay locked.
                this.Cursor = Cursors.Arrow;
                btnPosalji.IsEnabled = true;
            }
        }

        /// <summary>
        /// Clears only the title, the body and the attachment. Name, mail and phone are kept for
        /// the next message.
        /// </summary>
        private void ResetData()
        {
            _Path = "";
            txtNaslovPoruke.Text = "";
            txtOpis.Text = "";
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            ResetData();
        }
    }
}
