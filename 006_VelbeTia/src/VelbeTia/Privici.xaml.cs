/*
 * Shows a grid of attachments and lets the user open, save or, in add mode, choose and remove
 * them. The constructor's flag decides the mode: the AddPrivici setter shows or hides the editing
 * buttons, and in add mode the list is guaranteed non-null. Chosen files are read into base64 and
 * appended to ListaPrivitaka. Removal also works on that list in place, so a caller that passed
 * its own list sees every change. After each change the grid's ItemsSource is reset so the new
 * contents appear. Opening and saving either use the attachment's file path or write its base64
 * content out to a file first.
 */
using HelpManager;
using NXControlLibrary.UserControls;
using eRacunAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Markup;
using LanraLin;

namespace LanraLin
{
    /// <summary>
    /// Interaction logic for Privici.xaml
    /// </summary>
    public partial class Privici : Window, IComponentConnector
    {
        private bool _addPrivici;
        /// <summary>
        /// The setter touches the buttons directly, so it can only be used after
        /// InitializeComponent has created them.
        /// </summary>
        public bool AddPrivici
        {
            get
            {
                return _addPrivici; 
            }
            set
            {
                _addPrivici = value;

                if (_addPrivici)
                {
                    btnBrisi.Visibility = Visibility.Visible;
                    btnChoose.Visibility = Visibility.Visible;
                    btnOK.Visibility = Visibility.Visible;
                }
                else
                {
                    btnBrisi.Visibility = Visibility.Hidden;
                    btnChoose.Visibility = Visibility.Hidden;
                    btnOK.Visibility = Visibility.Hidden;
                }
            }
        }
        public List<AttachmentIn> ListaPrivitaka { get; set; }
        /// <summary>
        /// In add mode a null list is replaced with an empty one so choose and remove can work on
        /// it. In view mode the argument is used as given, even if null, which leaves the grid
        /// empty.
        /// </summary>
        public Privici(bool addPrivitci = false, List<AttachmentIn> listaPrivitaka = null)
        {
            InitializeComponent();
            AddPrivici = addPrivitci;

            if(addPrivitci)
            {
                // The save button is hidden only in add mode. OK, close and the edit buttons cover
                // that case.
                btnSpremi.Visibility = Visibility.Hidden;
                if(listaPrivitaka == null)
                {
                    ListaPrivitaka = new List<AttachmentIn>();
                } else
                {
                    // The caller's list is kept by reference, not copied, so additions and
                    // removals made here change it too.
                    ListaPrivitaka = listaPrivitaka;
                }
            } else
            {
                ListaPrivitaka = listaPrivitaka;
            }
            
            dgMain.ItemsSource = ListaPrivitaka;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window when it was opened with ShowDialog; false
            // tells the caller to ignore the list.
            DialogResult = false;
        }

        private void btnOtvori_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AttachmentIn i = dgMain.SelectedItem as AttachmentIn;

                if (i != null)
                {
                    string error = "";
                    
                    // An attachment that came from disk opens by its path; one that has only
                    // base64 content is first written to a temporary file.
                    if(i.FilePath != "")
                    {
                        string sourcePath = i.FilePath;
                        if(sourcePath.Contains(".pdf.txt"))
                        {
                            // A path ending in ".pdf.txt" is opened as the ".pdf" file beside it,
                            // for example C:\a\r.pdf.txt becomes C:\a\r.pdf. Every "/" is then
                            // turned into "-" before the shell opens the path.
                            sourcePath = sourcePath.Replace(".pdf.txt", ".pdf");
                        }
                        sourcePath = sourcePath.Replace("/", "-");

                        System.Diagnostics.Process.Start(sourcePath);
                    } else
                    {
                        // The temp name is the current time in the format dd_MM_yyyy_HH_mm_ss with
                        // the attachment's file name appended. Two opens in the same second
                        // therefore map to the same file, which is deleted first.
                        string sourcePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + System.IO.Path.GetFileName(i.Filename));

                        try
                        {
                            if (File.Exists(sourcePath))
                                File.Delete(sourcePath);
                        }
                        catch { }

                        if (!HelpCreateDocsAndFiles.CreateDocumentFromBase64(sourcePath, i.Base64Value, true))
                        {
                            NXMsgBox.Show("Nije moguće otvoriti dokument!");
                        }
                    }

                    if (error != "")
                    {
                        NXMsgBox.Show("Došlo je do pogreške: " + error, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }                         
                }
                
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        private void btnBrisi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no selection nothing happens and no confirmation is asked.
                if (dgMain.SelectedItem == null)
                    return;

                if (NXMsgBox.Show("Ukloniti privitak?", "Privitak?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    AttachmentIn i = dgMain.SelectedItem as AttachmentIn;
                    ListaPrivitaka.Remove(i);
                    // List<T> raises no change notifications, so the source is cleared and set
                    // again to make the grid rebind.
                    dgMain.ItemsSource = null;
                    dgMain.ItemsSource = ListaPrivitaka;
                    NXMsgBox.ShowAutoHide("Privitak uspješno uklonjen!", "Privitak", 1);
                }
            }
            catch(Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        private void btnChoose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog o = new System.Windows.Forms.OpenFileDialog();
                if(o.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    AttachmentIn i = new AttachmentIn();
                    // Type receives the extension with its leading dot, for example ".pdf" for
                    // report.pdf.
                    i.FilePath = o.FileName;
                    i.Filename = System.IO.Path.GetFileName(o.FileName);
                    i.Type = System.IO.Path.GetExtension(i.Filename);

                    // The file is read into base64 at the moment it is chosen, so later changes to
                    // the file on disk are not reflected.
                    i.Base64Value = HelpCreateDocsAndFiles.GetFileBase64Code(i.FilePath);

                    ListaPrivitaka.Add(i);
                    dgMain.ItemsSource = null;
                    dgMain.ItemsSource = ListaPrivitaka;
                }
                
            }
            catch
            {
                
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The caller reads ListaPrivitaka after this true result; the list already holds every
            // addition and removal.
            this.DialogResult = true;
        }

        private void btnPrivitak_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AttachmentIn i = dgMain.SelectedItem as AttachmentIn;

                if (i == null)
                    return;


                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                // The dialog proposes the attachment's own file name; the content written comes
                // only from its base64 value.
                sfd.FileName = i.Filename;


                if(sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    HelpCreateDocsAndFiles.CreateDocumentFromBase64(sfd.FileName, i.Base64Value, false);
                    NXMsgBox.Show("Datoteka uspješno stvorena!", "Uspjeh!", MessageBoxButton.OK, MessageBoxImage.Information, "", "", "", sfd.FileName);
                }
            }
            catch(Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }
    }
}
