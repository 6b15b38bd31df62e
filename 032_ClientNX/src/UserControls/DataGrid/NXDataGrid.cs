/*
 * Grid base that themes column headers and border through resource keys, re-raises the inner
 * ScrollViewer's scrolling and ItemsSource changes as events, and supplies the keys under which
 * column settings are stored. Row marking goes through the first NXDataGridSelectChkBox column:
 * its binding path names a bool property on each item, which the marking methods read and write by
 * reflection and copy into the cell's CheckBox when the row has been generated.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NXControlLibrary.Extensions;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// DataGrid koji NXCustomDataGrid prikazuje ispod reda s filterima. Stupac NXDataGridSelectChkBox služi za označavanje redova.
    /// </summary>
    public class NXDataGrid : DataGrid
    {
        private string _dataGridIdentifier;
        private string _guidId;

        public event EventHandler ItemsSourceChanged;

        public event ScrollChangedEventHandler ScrollChanged;

        public ScrollViewer ScrollViewerIntern { get; private set; }

        /// <summary>
        /// Šifra grida pod kojom se u bazi spremaju skriveni stupci (podrazumijevano ime grida).
        /// </summary>
        public string DataGridIdentifier
        {
            // Fallback order is a set value, then Name when not empty, then the runtime type name,
            // so two unnamed grids of one subclass share a key.
            get { return _dataGridIdentifier ?? (string.IsNullOrEmpty(Name) ? GetType().Name : Name); }
            set { _dataGridIdentifier = value; }
        }

        /// <summary>
        /// Guid grida pod kojim se u bazi sprema poredak stupaca (podrazumijevano izveden iz punog imena klase, uvijek isti).
        /// </summary>
        public string GuidId
        {
            get
            {
                if (_guidId == null)
                {
                    // MD5 yields exactly the 16 bytes Guid's byte constructor needs; the result
                    // depends only on the runtime type's full name, so it is the same on every run
                    // and for every instance of that class, and it is computed once and cached.
                    using (MD5 md5 = MD5.Create())
                    {
                        _guidId = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(GetType().FullName))).ToString();
                    }
                }
                return _guidId;
            }
            set { _guidId = value; }
        }

        /// <summary>
        /// Grid ima vidljiv stupac za označavanje redova.
        /// </summary>
        public bool ShowSelectionOption
        {
            get { return Columns.OfType<NXDataGridSelectChkBox>().Any(x => x.Visibility == Visibility.Visible); }
        }

        public NXDataGrid()
        {
            //BOJE TEME (ColorSchema.Set*Theme): ZAGLAVLJA STUPACA I RUBOVI
            Style zaglavlje = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader));
            // DynamicResource setters re-resolve when a theme replaces these brushes, so headers
            // follow a theme switch without rebuilding the grid.
            zaglavlje.Setters.Add(new Setter(BackgroundProperty, new DynamicResourceExtension("ColMenuPanel3")));
            zaglavlje.Setters.Add(new Setter(BorderBrushProperty, new DynamicResourceExtension("ColBorderBrushMain")));
            zaglavlje.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(0, 0, 1, 1)));
            zaglavlje.Setters.Add(new Setter(PaddingProperty, new Thickness(4, 2, 4, 2)));
            ColumnHeaderStyle = zaglavlje;
            SetResourceReference(BorderBrushProperty, "ColBorderBrushMain");
            Loaded += (s, e) =>
            {
                // Loaded can fire again, for example when the grid is moved in the tree; the guard
                // keeps the relay handler from being attached twice, and a lookup that found
                // nothing is retried on the next Loaded.
                if (ScrollViewerIntern != null) return;
                ScrollViewerIntern = Helper.GetVisualChild<ScrollViewer>(this);
                if (ScrollViewerIntern != null)
                {
                    ScrollViewerIntern.ScrollChanged += (o, a) => ScrollChanged?.Invoke(this, a);
                }
            };
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            ItemsSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        private string SelectPath()
        {
            NXDataGridSelectChkBox col = Columns.OfType<NXDataGridSelectChkBox>().FirstOrDefault();
            // Null when there is no such column or its binding is not a plain Binding; callers
            // treat null as no row marking.
            return col == null ? null : (col.Binding as Binding)?.Path.Path;
        }

        public bool IsItemSelectedAtIndex(int index)
        {
            string path = SelectPath();
            if (path == null || index < 0 || index >= Items.Count) return false;
            // A null value or any non-bool counts as not marked.
            return Items[index].GetPropValue(path) as bool? == true;
        }

        public void SetCurrentItemSelected(int index, bool set)
        {
            string path = SelectPath();
            if (path == null || index < 0 || index >= Items.Count) return;
            // The path is used as one property name, so a dotted path finds no property and the
            // item is left unchanged.
            Items[index].GetType().GetProperty(path)?.SetValue(Items[index], set);
            NXDataGridSelectChkBox col = Columns.OfType<NXDataGridSelectChkBox>().First();
            // GetCellContent gives an element only for a generated row, so virtualized rows change
            // through the item alone.
            if (col.GetCellContent(Items[index]) is CheckBox chk)
            {
                chk.IsChecked = set;
            }
        }

        public void SetCurrentItemDeSelected(int index)
        {
            SetCurrentItemSelected(index, false);
        }

        public void SelectAllChk()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                SetCurrentItemSelected(i, true);
            }
        }

        public void DeselectAllChk()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                SetCurrentItemSelected(i, false);
            }
        }
    }
}
