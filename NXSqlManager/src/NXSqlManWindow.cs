/*
 * This WPF window is built entirely in code. The constructor stacks a query box, a run button, a
 * message line and a read-only grid. Each click fills a new DataTable with the typed SQL over
 * ConnString and binds its view to the grid. Errors go to the message line instead of a row count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace NXSqlManager
{
    /// <summary>Jednostavan SQL upravitelj za održavanje: izvršava upisani upit na bazi ConnString i prikazuje rezultat.</summary>
    public class NXSqlManWindow : Window
    {
        /// <summary>
        /// This is read on every click, so it must be set before the first one.
        /// </summary>
        public string ConnString { get; set; }

        private readonly TextBox txtUpit = new TextBox { AcceptsReturn = true, Height = 120, TextWrapping = TextWrapping.Wrap };
        private readonly DataGrid dgRezultat = new DataGrid { IsReadOnly = true, Height = 300 };
        private readonly TextBlock lblPoruka = new TextBlock();

        public NXSqlManWindow()
        {
            Title = "SQL upravitelj";
            Width = 800;
            SizeToContent = SizeToContent.Height;
            Button btnIzvrsi = new Button { Content = "Izvrši", Width = 90, HorizontalAlignment = HorizontalAlignment.Left };
            btnIzvrsi.Click += btnIzvrsi_Click;
            StackPanel sp = new StackPanel { Margin = new Thickness(5) };
            sp.Children.Add(txtUpit);
            sp.Children.Add(btnIzvrsi);
            sp.Children.Add(lblPoruka);
            sp.Children.Add(dgRezultat);
            Content = sp;
        }

        private void btnIzvrsi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataTable tablica = new DataTable();
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again, so
                // there is no explicit Open. The using blocks then dispose the adapter and the
                // connection.
                using (SqlConnection conn = new SqlConnection(ConnString))
                using (SqlDataAdapter da = new SqlDataAdapter(txtUpit.Text, conn))
                    da.Fill(tablica);
                dgRezultat.ItemsSource = tablica.DefaultView;
                lblPoruka.Text = "Redaka: " + tablica.Rows.Count;
            }
            catch (Exception ex)
            {
                // On failure the grid keeps showing the last successful result.
                lblPoruka.Text = ex.Message;
            }
        }
    }
}
