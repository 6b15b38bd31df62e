using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Tekstualni stupac; ColumnType određuje vrstu filtera iznad stupca, PrintSaldo prikaz zbroja ispod brojčanih stupaca.
    /// </summary>
    public class NXDataGridTextColumn : DataGridTextColumn
    {
        public enum NXDataGridColumnType
        {
            TextColumn,
            DateTimeColumn,
            DecimalColumn,
            DoubleColumn,
            IntegerColumn,
            CheckBoxColumn
        }

        public NXDataGridColumnType ColumnType { get; set; } = NXDataGridColumnType.TextColumn;

        public bool PrintSaldo { get; set; } = true;
    }

    public class NXDataGridCheckBoxColumn : DataGridCheckBoxColumn
    {
    }

    /// <summary>
    /// Stupac za označavanje redova; bez zadanog Bindinga veže se na svojstvo Oznacen. Skriven je dok ga ekran ne prikaže.
    /// </summary>
    public class NXDataGridSelectChkBox : NXDgSelectCheckBox
    {
        public NXDataGridSelectChkBox()
        {
            Visibility = Visibility.Collapsed;
            Binding = new Binding("Oznacen") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
        }
    }

    /// <summary>
    /// Stupac s CheckBoxom u predlošku, klikom se mijenja bez ulaska u uređivanje reda.
    /// </summary>
    public class NXDataGridTemplateCheckBox : DataGridTemplateColumn
    {
        public BindingBase Binding { get; set; }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            CheckBox chk = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center };
            if (Binding != null)
            {
                chk.SetBinding(CheckBox.IsCheckedProperty, Binding);
            }
            return chk;
        }
    }
}
