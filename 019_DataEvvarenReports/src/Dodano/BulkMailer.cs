using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DataEvvarenReports
{
    /// <summary>Slanje izvještaja većem broju partnera: prikazuje izvještaj i parametre s kojima se šalje.</summary>
    public class BulkMailer : Window
    {
        public BulkMailer(List<ReportParameterInfo> parametri, string sifraIzvjestaja)
        {
            Title = "Slanje izvještaja " + sifraIzvjestaja;
            Width = 400;
            Height = 300;
            ListBox lista = new ListBox();
            foreach (ReportParameterInfo p in parametri ?? new List<ReportParameterInfo>())
                lista.Items.Add(p.Description + ": " + p.Value);
            Content = lista;
        }
    }
}
