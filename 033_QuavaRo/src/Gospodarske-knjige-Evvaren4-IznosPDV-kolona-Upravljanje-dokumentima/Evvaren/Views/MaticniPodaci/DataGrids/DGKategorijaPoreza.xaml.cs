/*
 * Code-behind for DGKategorijaPoreza that adds nothing to its NXDataGrid base beyond loading its
 * markup through InitializeComponent in the constructor, so its columns and bindings live in the
 * XAML.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DGKategorijaPoreza.xaml
    /// </summary>
    public partial class DGKategorijaPoreza : NXDataGrid
    {                        
        public DGKategorijaPoreza()
        {
            this.InitializeComponent();
        }
    }
}
