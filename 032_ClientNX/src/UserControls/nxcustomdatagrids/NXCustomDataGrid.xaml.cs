/*
 * Wraps an NXDataGrid with a per-column filter strip, a row of running totals for numeric columns,
 * column show/hide and reordering, and export of the shown rows to PDF, Excel or text. Setting
 * CustDataGrid inserts the grid, hooks its events and calls GenerateColumns, which lays out one
 * text block and one button per column in display order and seeds _filterData, keyed by the name
 * of the grid field that holds each column. A single shared editor (txtFilter, cboFilter, gridDate
 * or gridIznos) is moved over the clicked column, and its edits land in _filterData and in the
 * text block's Tag2. RaiseFilterChanged then raises _FilterChanged2, whose handler installs
 * DoFiltering as the collection view's filter, and restarts the totals. Totals are summed on a
 * BackgroundWorker that is recreated before each run and written to the green blocks on the
 * dispatcher when it completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NXControlLibrary.Extensions;
using OfficeOpenXml;

namespace NXControlLibrary.UserControls;

public partial class NXCustomDataGrid : UserControl, INotifyPropertyChanged
{
	/// <summary>
	/// Simple holder pairing an image Uri with a display label.
	/// </summary>
	public class BoolItem
	{
		public Uri Image { get; set; }

		public string Label { get; set; }

		public BoolItem(Uri image, string label)
		{
			Image = image;
			Label = label;
		}
	}

	/// <summary>
	/// Which of the four shared editors is shown in the filter strip: txtFilter for Text, gridIznos
	/// for Value, gridDate for Date and cboFilter for Bool. GetCurrentFilterIndex and the scroll
	/// helpers read the Grid column of the editor that matches this value.
	/// </summary>
	private enum ActiveFilterSet
	{
		Text,
		Value,
		Date,
		Bool
	}

	/// <summary>
	/// Date criterion for one date column, stored both in _filterData and in the column's
	/// NXTextBlock.Tag2. CboSelIndex mirrors the cboDatumOptions index: 0 means no filter, 1 is the
	/// range Date1..Date2, and 2 to 6 compare against Date1 alone (&gt;, &gt;=, =, &lt;, &lt;=).
	/// FilterCheckDateColumn reads it with exactly this meaning.
	/// </summary>
	private class DateFilter
	{
		public DateTime? Date1 { get; set; }

		public DateTime? Date2 { get; set; }

		public int CboSelIndex { get; set; }

		/// <summary>
		/// A blank filter: no dates and index 0, which FilterCheckDateColumn treats as "let every
		/// row pass" and DoFiltering drops as inactive.
		/// </summary>
		public DateFilter()
		{
			Date1 = null;
			Date2 = null;
			CboSelIndex = 0;
		}

		public DateFilter(DateTime? date1, DateTime? date2, int selIndex)
		{
			Date1 = date1;
			Date2 = date2;
			CboSelIndex = selIndex;
		}

		/// <summary>
		/// Builds the summary shown in the column's text block. The index follows the options list,
		/// and any other index, including 0, yields an empty string. For example, index 2 with no
		/// Date1 gives "&gt; -".
		/// </summary>
		public string GetText(int selectedIndex)
		{
			return selectedIndex switch
			{
				1 => ShowOdDo(), 
				2 => ShowVece(), 
				3 => ShowVeceJednako(), 
				4 => ShowJednako(), 
				5 => ShowManje(), 
				6 => ShowManjeJednako(), 
				_ => string.Empty, 
			};
		}

		/// <summary>
		/// Range form. Each missing end falls back to "-", so a filter with only an end date reads
		/// "OD: - DO: " followed by that date.
		/// </summary>
		private string ShowOdDo()
		{
			string text = "OD: ";
			string text2 = "-";
			string text3 = " DO: ";
			string text4 = "-";
			if (Date1.HasValue)
			{
				text2 = Date1.Value.ToString("dd.MM.yyyy.");
			}
			if (Date2.HasValue)
			{
				text4 = Date2.Value.ToString("dd.MM.yyyy.");
			}
			return text + text2 + text3 + text4;
		}

		/// <summary>
		/// This and the other single-bound forms below read only Date1; Date2 is ignored even when
		/// it is set.
		/// </summary>
		private string ShowVece()
		{
			string text = "> ";
			string text2 = "-";
			if (Date1.HasValue)
			{
				text2 = Date1.Value.ToString("dd.MM.yyyy.");
			}
			return text + text2;
		}

		private string ShowVeceJednako()
		{
			string text = ">= ";
			string text2 = "-";
			if (Date1.HasValue)
			{
				text2 = Date1.Value.ToString("dd.MM.yyyy.");
			}
			return text + text2;
		}

		private string ShowManje()
		{
			string text = "< ";
			string text2 = "-";
			if (Date1.HasValue)
			{
				text2 = Date1.Value.ToString("dd.MM.yyyy.");
			}
			return text + text2;
		}

		private string ShowManjeJednako()
		{
			string text = "<= ";
			string text2 = "-";
			if (Date1.HasValue)
			{
				text2 = Date1.Value.ToString("dd.MM.yyyy.");
			}
			return text + text2;
		}

		private string ShowJednako()
		{
			string text = "= ";
			string text2 = "-";
			if (Date1.HasValue)
			{
				text2 = Date1.Value.ToString("dd.MM.yyyy.");
			}
			return text + text2;
		}
	}

	/// <summary>
	/// Checkable option entry made of a flag, a display name and an option kind; instances are
	/// meant for the moreOptions collection.
	/// </summary>
	private class MoreOptions
	{
		public enum Options
		{
			VelikaMalaSlova,
			PoCijelojRijeci,
			None
		}

		public bool Checked { get; set; }

		public string OptionName { get; set; }

		public Options Option { get; set; }

		public MoreOptions()
		{
			Checked = false;
			OptionName = string.Empty;
			Option = Options.None;
		}

		public MoreOptions(bool _checked, string optionName, Options _option)
		{
			Checked = _checked;
			OptionName = optionName;
			Option = _option;
		}
	}

	/// <summary>
	/// Numeric criterion for a decimal column, using the same CboSelIndex scheme as DateFilter.
	/// Amounts are plain doubles, so "not set" is represented by both amounts being 0.0, and
	/// DoFiltering drops a filter in that state.
	/// </summary>
	private class IznosFilter
	{
		public double Iznos1 { get; set; }

		public double Iznos2 { get; set; }

		public int CboSelIndex { get; set; }

		/// <summary>
		/// CboSelIndex keeps its default of 0, which FilterCheckValueColumn treats as no
		/// restriction.
		/// </summary>
		public IznosFilter()
		{
			Iznos1 = 0.0;
			Iznos2 = 0.0;
		}

		public IznosFilter(double iznos1, double iznos2, int selIndex)
		{
			Iznos1 = iznos1;
			Iznos2 = iznos2;
			CboSelIndex = selIndex;
		}

		/// <summary>
		/// Same index-to-operator mapping as DateFilter.GetText. Index 0 or an unknown index yields
		/// an empty summary.
		/// </summary>
		public string GetText(int selectedIndex)
		{
			return selectedIndex switch
			{
				1 => ShowOdDo(), 
				2 => ShowVece(), 
				3 => ShowVeceJednako(), 
				4 => ShowJednako(), 
				5 => ShowManje(), 
				6 => ShowManjeJednako(), 
				_ => string.Empty, 
			};
		}

		/// <summary>
		/// Both amounts are always formatted with N2 in the current culture, so the "-"
		/// placeholders are replaced. For example, 10 and 25.5 read "OD: 10.00 DO: 25.50" where '.'
		/// is the decimal separator.
		/// </summary>
		private string ShowOdDo()
		{
			string text = "OD: ";
			string text2 = "-";
			string text3 = " DO: ";
			string text4 = "-";
			text2 = Iznos1.ToString("N2");
			text4 = Iznos2.ToString("N2");
			return text + text2 + text3 + text4;
		}

		/// <summary>
		/// Single-bound forms use Iznos1 only and print it even when it is 0.
		/// </summary>
		private string ShowVece()
		{
			string text = "> ";
			string text2 = "-";
			text2 = Iznos1.ToString("N2");
			return text + text2;
		}

		private string ShowVeceJednako()
		{
			string text = ">= ";
			string text2 = "-";
			text2 = Iznos1.ToString("N2");
			return text + text2;
		}

		private string ShowManje()
		{
			string text = "< ";
			string text2 = "-";
			text2 = Iznos1.ToString("N2");
			return text + text2;
		}

		private string ShowManjeJednako()
		{
			string text = "<= ";
			string text2 = "-";
			text2 = Iznos1.ToString("N2");
			return text + text2;
		}

		private string ShowJednako()
		{
			string text = "= ";
			string text2 = "-";
			text2 = Iznos1.ToString("N2");
			return text + text2;
		}
	}

	/// <summary>
	/// Links one green totals TextBlock to the display position of its column.
	/// BWorkerForTotalValues_RunWorkerCompleted finds the block through PozicijaColumn and assigns
	/// Iznos.
	/// </summary>
	private class BrojcaniTexBlock
	{
		private double _iznos;

		public bool UpisanaVrijednost { get; set; }

		public int Decimals { get; set; }

		public int PozicijaColumn { get; set; }

		/// <summary>
		/// Setting the value also rewrites the text with "N" plus Decimals. For example, 1234.5
		/// with the default Decimals of 2 shows "1,234.50" in a culture that uses ',' for grouping.
		/// </summary>
		public double Iznos
		{
			get
			{
				return _iznos;
			}
			set
			{
				_iznos = value;
				Txt.Text = value.ToString("N" + Decimals.ToString());
			}
		}

		public TextBlock Txt { get; set; }

		/// <summary>
		/// A new block shows "..." and is marked as not yet holding a computed value.
		/// </summary>
		public BrojcaniTexBlock(int pozicija, TextBlock txt)
		{
			Txt = txt;
			Decimals = 2;
			PozicijaColumn = pozicija;
			Txt.Text = "...";
			UpisanaVrijednost = false;
		}

		public void SetCountingMsg()
		{
			Txt.Text = "...";
		}
	}

	/// <summary>
	/// Per-column accumulator for totals. NameColumn is the binding path read from each row,
	/// ColumnIndex is the display position used to find the matching BrojcaniTexBlock, and Iznos is
	/// the running sum written by the worker thread.
	/// </summary>
	private class ColumnInfo
	{
		public string NameColumn { get; set; }

		public int ColumnIndex { get; set; }

		public double Iznos { get; set; }

		public ColumnInfo()
		{
			Iznos = 0.0;
		}
	}

	/// <summary>
	/// Maps a 1-based output column number to the column's index in Columns, which is declaration
	/// order, not display order. Used by ExcelCreatorEPP and TextCreator.
	/// </summary>
	private class ExcelPositions
	{
		public int ExcelPosition { get; set; }

		public int ColumnIndex { get; set; }

		public ExcelPositions(int excelPos, int columnIndex)
		{
			ExcelPosition = excelPos;
			ColumnIndex = columnIndex;
		}
	}

	/// <summary>
	/// Temporary element that lets GetBoundValue evaluate a column's binding against any row. A
	/// binding is set on Value, the value is read, and the binding is cleared again.
	/// </summary>
	private class BindingProxy : FrameworkElement
	{
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(BindingProxy), new PropertyMetadata((object)null));

		public object Value
		{
			get
			{
				return GetValue(ValueProperty);
			}
			set
			{
				SetValue(ValueProperty, value);
			}
		}
	}

	/// <summary>
	/// Cached description of one column for DoFiltering: the reflected field name (the key into
	/// FilterData), the concrete column type, the position in display order and the binding path.
	/// GenerateColumnTypes rebuilds it.
	/// </summary>
	private class ColumnTypesAndStuff
	{
		public string ColumnName { get; set; }

		public Type ColumnType { get; set; }

		public string ColumnBindingName { get; set; }

		public int Index { get; set; }

		public ColumnTypesAndStuff(string colName, Type colType, int index, string colBName)
		{
			ColumnName = colName;
			ColumnType = colType;
			Index = index;
			ColumnBindingName = colBName;
		}
	}

	/// <summary>
	/// When true, RaiseFilterChanged returns right after marking the criteria as changed, so no
	/// refilter happens.
	/// </summary>
	public bool NotFilter;

	/// <summary>
	/// The grid that all filtering, totals and export work on. The CustDataGrid setter swaps it and
	/// wires its events.
	/// </summary>
	private NXDataGrid custDataGrid = new NXDataGrid();

	/// <summary>
	/// Current criterion per column, keyed by the name of the grid field that holds the column (see
	/// FindObjectName). The value type depends on the column kind: string for text, bool or null
	/// for check boxes (null means any), DateFilter for dates, IznosFilter for decimals.
	/// GenerateColumns only adds keys that are missing, so criteria survive a rebuild of the strip.
	/// </summary>
	private Dictionary<string, object> _filterData = new Dictionary<string, object>();

	/// <summary>
	/// One summary block per column in display order. Tag holds the display index and Tag2 the last
	/// DateFilter or IznosFilter written. The list is indexed directly by an editor's Grid column,
	/// which works because GenerateColumns places block i in grid column i.
	/// </summary>
	private List<NXTextBlock> _listTextBlock = new List<NXTextBlock>();

	/// <summary>
	/// The Bool editor. It is created in code with the neutral, checked and unchecked texts as its
	/// three items and added to gridFilters by the constructor.
	/// </summary>
	private ComboBox cboFilter = new ComboBox();

	/// <summary>
	/// Texts shown in cboFilter and in a check-box column's block. btn_Click resets checkText and
	/// unCheckText to these literals before switching to a check-box column.
	/// </summary>
	private string neutralText = "...";

	private string checkText = "da";

	private string unCheckText = "ne";

	private const string preCheckText = "da";

	private const string preUnCheckText = "ne";

	private List<BoolItem> boolItems = new List<BoolItem>();

	/// <summary>
	/// The read lists come from outside, as a saved layout, and their setters apply them at once.
	/// The write lists are filled by btnHideColumns_Click and handed out through
	/// HiddenColumnsEventArgs.
	/// </summary>
	private List<string> _readListOFHiddenColumns = new List<string>();

	private List<SortedColumnsClass> _readListOFSortedColumns = new List<SortedColumnsClass>();

	private List<string> _writeListOFHiddenColumns = new List<string>();

	private List<SortedColumnsClass> _writeListOFSortedColumns = new List<SortedColumnsClass>();

	private bool _showFilterPanels = true;

	/// <summary>
	/// View the grid shows. Its Filter is set to DoFiltering on each filter change, and Items then
	/// counts only the rows that pass.
	/// </summary>
	private CollectionView cv;

	/// <summary>
	/// Raised while btn_Click or the Right Shift navigation moves the editors between columns.
	/// handleTypingTimerTimeout does not write txtFilter into _filterData while it is set, and the
	/// option handlers clear it.
	/// </summary>
	private bool prijelaz;

	/// <summary>
	/// Raised during the same moves so that CboFilter_SelectionChanged leaves the bool criterion
	/// alone while ChangeFilterSet restores cboFilter's index from the text block.
	/// </summary>
	private bool prijelazCbo;

	private bool cboActive;

	/// <summary>
	/// Readonly and not assigned in any constructor, so it is always 0, and every loop starting at
	/// it covers all columns.
	/// </summary>
	private readonly int _od;

	private bool contains;

	private bool invertFilter;

	/// <summary>
	/// Editor currently visible. ChangeFilterSet updates it, and WriteDataBeforeChangeFilterSet
	/// uses it to know what to commit.
	/// </summary>
	private ActiveFilterSet activeSet;

	/// <summary>
	/// True only inside ResetDateFilterSet and ResetIznosFilterSet, so the change handlers fired by
	/// clearing the editors skip storing criteria.
	/// </summary>
	private bool _filterResetActivated;

	private ObservableCollection<MoreOptions> moreOptions = new ObservableCollection<MoreOptions>();

	private bool showData;

	/// <summary>
	/// Debounce timer for txtFilter. Each keystroke restarts a 1000 ms countdown, so filtering runs
	/// once typing pauses for a second.
	/// </summary>
	private DispatcherTimer _typingTimer;

	/// <summary>
	/// Totals blocks created by GenerateColumns, one per numeric column with PrintSaldo.
	/// </summary>
	private List<BrojcaniTexBlock> listaIznosa = new List<BrojcaniTexBlock>();

	private int _marginCalc;

	/// <summary>
	/// Every totals worker created so far. RefreshBWTotalValues cancels all of them before creating
	/// the next one.
	/// </summary>
	private List<BackgroundWorker> bworks = new List<BackgroundWorker>();

	public BackgroundWorker bWorkerForTotalValues;

	public BackgroundWorker bwFilter;

	/// <summary>
	/// Read by code outside this class; nothing in this class reads it.
	/// </summary>
	public bool customFiltering = true;

	private int workerId = -1;

	private List<ColumnInfo> colInfo = new List<ColumnInfo>();

	/// <summary>
	/// Last user sort, captured by CustDataGrid_Sorting. RaiseColumnSort applies it again to the
	/// column at sortIndex in display order.
	/// </summary>
	private Nullable<ListSortDirection> sortDir = null;

	private string sortMemberPath = "";

	private int sortIndex = -1;

	private bool sortProgramskiOdradjen = false;

	private bool _reloadData = false;

	/// <summary>
	/// Column cache read by DoFiltering. If it is empty when a row is tested, DoFiltering builds it
	/// on demand.
	/// </summary>
	private List<ColumnTypesAndStuff> columnsTypeAndNames = new List<ColumnTypesAndStuff>();

	/// <summary>
	/// When true, several editor handlers store the criterion but do not call RaiseFilterChanged.
	/// </summary>
	private bool pricekajklik = false;

	/// <summary>
	/// RaiseFilterChanged does nothing until this is true. The Loaded handlers set it, and the
	/// CustDataGrid setter clears it while it wires a new grid.
	/// </summary>
	private bool loaded = false;

	/// <summary>
	/// True only while RaiseFilterChanged runs. The totals triggers elsewhere check it so they do
	/// not start a worker during a filter pass.
	/// </summary>
	public bool filteringData = false;

	/// <summary>
	/// Snapshot of the active criteria used by DoFiltering. It is rebuilt from FilterData only when
	/// trackFilter is set, so the per-row calls reuse it.
	/// </summary>
	private List<KeyValuePair<string, object>> bList = new List<KeyValuePair<string, object>>();

	/// <summary>
	/// Set by RaiseFilterChanged and cleared by DoFiltering after it rebuilds bList.
	/// </summary>
	private bool trackFilter = false;

	/// <summary>
	/// Debounce timer for the upper amount box, working like _typingTimer.
	/// </summary>
	private DispatcherTimer _typingTimer2;

	private object sender;

	private DataGridSortingEventArgs _sort;

	public Button BtnSaldo
	{
		get
		{
			return btnOsvjeziSaldo;
		}
		set
		{
			btnOsvjeziSaldo = value;
		}
	}

	public bool IsExpressionField { get; set; }

	/// <summary>
	/// True exactly when the record-count area is visible; setting false collapses it.
	/// </summary>
	public bool ShowCustomBrojZapisa
	{
		get
		{
			return gridBrojZapisa.Visibility == Visibility.Visible;
		}
		set
		{
			if (value)
			{
				gridBrojZapisa.Visibility = Visibility.Visible;
			}
			else
			{
				gridBrojZapisa.Visibility = Visibility.Collapsed;
			}
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	public event EventHandler CustomGridSelectionChanged;

	public event EventHandler<HiddenColumnsEventArgs> WriteHiddenColumnsInDatabase;

	public event EventHandler<HiddenColumnsEventArgs> WriteSortedColumnsInDatabase;

	/// <summary>
	/// A non-empty list collapses the matching columns and rebuilds the filter strip. A null or
	/// empty list is stored but changes nothing, so it cannot unhide columns.
	/// </summary>
	public List<string> ReadListOfHiddenColumns
	{
		get
		{
			return _readListOFHiddenColumns;
		}
		set
		{
			_readListOFHiddenColumns = value;
			if (value == null || value.Count == 0)
			{
				return;
			}
			HideColumns();
			GenerateColumns();
		}
	}

	/// <summary>
	/// Applies saved display indexes, rebuilds the strip, then recomputes totals unless a filter
	/// pass is running. A fresh worker is created first so RunWorkerAsync does not throw for a
	/// worker that is still busy; any exception here is swallowed.
	/// </summary>
	public List<SortedColumnsClass> ReadListSortedColumns
	{
		get
		{
			return _readListOFSortedColumns;
		}
		set
		{
			_readListOFSortedColumns = value;
			if (value == null || value.Count == 0)
			{
				return;
			}
			SortColumns();
			GenerateColumns();
			try
			{
				if (!filteringData)
				{
					RefreshBWTotalValues();
					bWorkerForTotalValues.RunWorkerAsync();
				}
			}
			catch (Exception)
			{
			}
		}
	}

	public List<string> WriteListOfHiddenColumns
	{
		get
		{
			return _writeListOFHiddenColumns;
		}
		set
		{
			_writeListOFHiddenColumns = value;
		}
	}

	public List<SortedColumnsClass> WriteListOfSortedColumns
	{
		get
		{
			return _writeListOFSortedColumns;
		}
		set
		{
			_writeListOFSortedColumns = value;
		}
	}

	public Button BtnOsvjeziZapise
	{
		get
		{
			return btnOsvjezi;
		}
		set
		{
			btnOsvjezi = value;
		}
	}

	/// <summary>
	/// Matches each saved name against the reflected field name of each column, not its header.
	/// Only visible columns are collapsed, and any failure stops the rest silently.
	/// </summary>
	private void HideColumns()
	{
		try
		{
			if (_readListOFHiddenColumns == null || _readListOFHiddenColumns.Count <= 0)
			{
				return;
			}
			foreach (string readListOFHiddenColumn in _readListOFHiddenColumns)
			{
				foreach (DataGridColumn column in CustDataGrid.Columns)
				{
					if (column.Visibility == Visibility.Visible && FindObjectName(column) == readListOFHiddenColumn)
					{
						column.Visibility = Visibility.Collapsed;
					}
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Gives each saved entry's DisplayIndex to the first column whose field name matches.
	/// Assigning DisplayIndex shifts the other columns, so the result depends on the order of the
	/// list.
	/// </summary>
	private void SortColumns()
	{
		try
		{
			if (_readListOFSortedColumns == null || _readListOFSortedColumns.Count <= 0)
			{
				return;
			}
			foreach (SortedColumnsClass readListOFSortedColumn in _readListOFSortedColumns)
			{
				foreach (DataGridColumn column in CustDataGrid.Columns)
				{
					if (FindObjectName(column) == readListOFSortedColumn.ColumnName)
					{
						// An index outside 0..Count-1 throws here, and the catch ends the
						// remaining assignments.
						column.DisplayIndex = readListOFSortedColumn.ColumnDisplayIndex;
						break;
					}
				}
			}
		}
		catch
		{
		}
	}

	public Grid GridBrojZapisa
	{
		get
		{
			return gridBrojZapisa;
		}
		set
		{
			gridBrojZapisa = value;
		}
	}

	public NXNumTxt TxtBrojZadnjihZapisa
	{
		get
		{
			return txtBrojZadnjihZapisa;
		}
		set
		{
			txtBrojZadnjihZapisa = value;
		}
	}

	public RadioButton RadioSviZapisi
	{
		get
		{
			return radPrikaziSve;
		}
		set
		{
			radPrikaziSve = value;
		}
	}

	public RadioButton RadioPrikaziKolicinu
	{
		get
		{
			return radPrikaziKolicinu;
		}
		set
		{
			radPrikaziKolicinu = value;
		}
	}

	/// <summary>
	/// Switches between the full filter strip and a compact header. In compact mode the record
	/// count, its label and the reset button appear in the header, with a button to show the panels
	/// again.
	/// </summary>
	[Browsable(true)]
	public bool ShowFilterPanels
	{
		get
		{
			return _showFilterPanels;
		}
		set
		{
			_showFilterPanels = value;
			if (_showFilterPanels)
			{
				gridFilters.Visibility = Visibility.Visible;
				gridControls.Visibility = Visibility.Visible;
				btnFilterShow.Visibility = Visibility.Collapsed;
				lblBrojZapisaHeader.Visibility = Visibility.Collapsed;
				lblBrojZapisaHeaderLabel.Visibility = Visibility.Collapsed;
				btnResetFilterHeader.Visibility = Visibility.Collapsed;
			}
			else
			{
				gridFilters.Visibility = Visibility.Collapsed;
				gridControls.Visibility = Visibility.Collapsed;
				btnFilterShow.Visibility = Visibility.Visible;
				lblBrojZapisaHeader.Visibility = Visibility.Visible;
				lblBrojZapisaHeaderLabel.Visibility = Visibility.Visible;
				btnResetFilterHeader.Visibility = Visibility.Visible;
			}
		}
	}

	public event EventHandler _FilterChanged;

	public event EventHandler _FilterChanged2;

	/// <summary>
	/// The order matters. InitializeComponent must run before any named element is used, and both
	/// workers must exist before the Read list setters, which can start the totals worker.
	/// </summary>
	public NXCustomDataGrid()
	{
		InitializeComponent();
		base.Loaded += NXCustomDataGrid_Loaded;
		// The bool combo copies the text box background so the editors look alike when they swap
		// places.
		cboFilter.Background = txtFilter.Background;
		cboFilter.Items.Add(neutralText);
		cboFilter.Items.Add(checkText);
		cboFilter.Items.Add(unCheckText);
		cboFilter.KeyDown += txtFilter_KeyDown;
		Panel.SetZIndex(cboFilter, 300);
		// Set before the SelectionChanged handler is attached, so choosing the neutral item here
		// stores no criterion.
		cboFilter.SelectedIndex = 0;
		cboFilter.Visibility = Visibility.Collapsed;
		cboFilter.IsEnabled = true;
		gridFilters.Children.Add(cboFilter);
		System.Windows.Controls.Grid.SetColumn(cboFilter, 0);
		cboFilter.SelectionChanged += CboFilter_SelectionChanged;
		txtFilter.GotFocus += TxtFilter_GotFocus;
		// The position in this list is the CboSelIndex that DateFilter and IznosFilter interpret:
		// 0 none, 1 range, 2 '>', 3 '>=', 4 '=', 5 '<', 6 '<='.
		string[] array = new string[7] { "...", "odDo", ">", ">=", "=", "<", "<=" };
		List<string> list = new List<string>();
		list.AddRange(array);
		cboDatumOptions.ItemsSource = list;
		cboDatumOptions.SelectionChanged += CboDatumOptions_SelectionChanged;
		// Raises CboDatumOptions_SelectionChanged, which only collapses the date pickers because
		// _filterData is still empty.
		cboDatumOptions.SelectedIndex = 0;
		List<string> list2 = new List<string>();
		list2.AddRange(array);
		// The amount combo gets the same labels, so an index means the same comparison for dates
		// and amounts.
		cboIznosOptions.ItemsSource = list;
		cboIznosOptions.SelectionChanged += CboIznosOptions_SelectionChanged;
		cboIznosOptions.SelectedIndex = 0;
		txtdate1.SelectedDateChanged += Txtdate1_SelectedDateChanged;
		txtdate2.SelectedDateChanged += Txtdate2_SelectedDateChanged;
		txtIznos1.KeyDown += txtFilter_KeyDown;
		txtIznos2.KeyDown += txtFilter_KeyDown;
		txtdate1.KeyDown += txtFilter_KeyDown;
		txtdate2.KeyDown += txtFilter_KeyDown;
		// Both workers are created here so event handlers can call CancelAsync and IsBusy on them
		// from the start.
		RefreshBWTotalValues();
		RefreshBWFilter();
		// Empty lists take the early return in the setters, so no column is hidden or reordered
		// here.
		ReadListOfHiddenColumns = new List<string>();
		ReadListSortedColumns = new List<SortedColumnsClass>();
		WriteListOfHiddenColumns = new List<string>();
		WriteListOfSortedColumns = new List<SortedColumnsClass>();
		// _FilterChanged2 is the event RaiseFilterChanged raises. Subscribing here makes every
		// filter change apply DoFiltering to cv again.
		_FilterChanged2 += NXCustomDataGrid__FilterChanged;
		ShowFilterPanels = true;
	}

	/// <summary>
	/// Replaces the totals worker instead of reusing it. Every worker in bworks is asked to cancel,
	/// the current one is disposed, and a fresh one is wired to the DoWork and completion handlers.
	/// A cancelled run sees CancellationPending on its own worker and marks itself cancelled, so
	/// its completion handler does not publish partial sums.
	/// </summary>
	private void RefreshBWTotalValues()
	{
		try
		{
			if (bWorkerForTotalValues == null)
			{
				bWorkerForTotalValues = new BackgroundWorker();
				if (!bworks.Contains(bWorkerForTotalValues))
				{
					bworks.Add(bWorkerForTotalValues);
				}
			}
			else
			{
				foreach (BackgroundWorker bwork in bworks)
				{
					bwork.CancelAsync();
				}
				bWorkerForTotalValues.Dispose();
				bWorkerForTotalValues = new BackgroundWorker();
				if (!bworks.Contains(bWorkerForTotalValues))
				{
					bworks.Add(bWorkerForTotalValues);
				}
			}
			// Cancellation support is required; without it, the CancelAsync calls made before each
			// restart would throw InvalidOperationException.
			bWorkerForTotalValues.WorkerSupportsCancellation = true;
			bWorkerForTotalValues.DoWork += BWorkerForTotalValues_DoWork;
			bWorkerForTotalValues.RunWorkerCompleted += BWorkerForTotalValues_RunWorkerCompleted;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Creates the worker whose DoWork only passes the public _FilterChanged event back to the UI
	/// thread and whose completion refreshes the record count.
	/// </summary>
	private void RefreshBWFilter()
	{
		try
		{
			bwFilter = new BackgroundWorker();
			bwFilter.DoWork += BwFilter_DoWork;
			bwFilter.RunWorkerCompleted += BwFilter_RunWorkerCompleted;
			bwFilter.WorkerSupportsCancellation = true;
		}
		catch
		{
		}
	}

	private void BwFilter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		RefreshBrojZapisa();
	}

	/// <summary>
	/// Dispatcher.Invoke blocks this background thread until the _FilterChanged subscribers have
	/// run on the UI thread, so the count refresh in RunWorkerCompleted happens after they finish.
	/// </summary>
	private void BwFilter_DoWork(object sender, DoWorkEventArgs e)
	{
		try
		{
			base.Dispatcher.Invoke(delegate
			{
				this._FilterChanged?.Invoke(this, null);
			});
		}
		catch (Exception)
		{
		}
	}

	private bool CheckColumnValue(DataGridColumn col, string columnName)
	{
		return true;
	}

	/// <summary>
	/// Handler for _FilterChanged2. Assigning Filter makes cv re-evaluate DoFiltering for every
	/// row, and the view is handed back as ItemsSource with ReloadData set, so that the
	/// items-source handler, when raised, reads the filtered rows again for the totals. If cv is
	/// null the first assignment throws and the outer catch ends the call.
	/// </summary>
	public void NXCustomDataGrid__FilterChanged(object sender, EventArgs e)
	{
		try
		{
			cv.Filter = DoFiltering;
			ReloadData = true;
			CustDataGrid.ItemsSource = cv;
			if (cv == null)
			{
				try
				{
					cv = (ListCollectionView)CollectionViewSource.GetDefaultView(CustDataGrid.ItemsSource);
					CustDataGrid.ItemsSource = cv;
				}
				catch
				{
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Dragging a column changes the display order, and the filter strip is laid out by display
	/// index, so the strip is rebuilt.
	/// </summary>
	private void CustDataGrid_ColumnReordered(object sender, DataGridColumnEventArgs e)
	{
		try
		{
			GenerateColumns();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Applies the last captured sort again: sets SortDirection on the column at sortIndex in
	/// display order and calls DataGrid's non-public PerformSort through reflection. If the method
	/// is not found, only the direction arrow changes.
	/// </summary>
	public void RaiseColumnSort()
	{
		try
		{
			if (sortIndex == -1 || custDataGrid == null || custDataGrid.Columns.Count < sortIndex)
			{
				return;
			}
			// sortIndex was captured as a DisplayIndex, so the columns must be ordered the same
			// way before indexing.
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			list[sortIndex].SortDirection = sortDir;
			MethodInfo method = typeof(DataGrid).GetMethod("PerformSort", BindingFlags.Instance | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(custDataGrid, new DataGridColumn[1] { list[sortIndex] });
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	/// <summary>
	/// Takes a snapshot of the rows the grid now shows into CalculatedObjectList and restarts the
	/// totals. It then makes cv the default view of the new source. The work is skipped when the
	/// source is only being reassigned to an already captured view, that is when ReloadData is
	/// false and cv exists.
	/// </summary>
	private void CustDataGrid_ItemsSourceChanged(object sender, EventArgs e)
	{
		try
		{
			if (!ReloadData && cv != null)
			{
				return;
			}
			try
			{
				// Enumerating the CollectionView yields only rows that pass its filter. A plain
				// IEnumerable source is copied directly instead, and if both attempts fail the
				// list is null, which makes the worker zero every total.
				CalculatedObjectList = (CustDataGrid.ItemsSource as CollectionView).Cast<object>().ToList();
			}
			catch (Exception)
			{
				try
				{
					CalculatedObjectList = CustDataGrid.ItemsSource.Cast<object>().ToList();
				}
				catch (Exception)
				{
					CalculatedObjectList = null;
				}
			}
			if (CalculatedObjectList != null && CalculatedObjectList.Count > 0)
			{
				if (!filteringData)
				{
					bWorkerForTotalValues.CancelAsync();
					RefreshBWTotalValues();
					bWorkerForTotalValues.RunWorkerAsync();
				}
			}
			else if (!filteringData)
			{
				bWorkerForTotalValues.CancelAsync();
				RefreshBWTotalValues();
				bWorkerForTotalValues.RunWorkerAsync();
			}
			// If the default view is not a ListCollectionView, the cast throws and cv stays as it
			// was. On success ReloadData is cleared so that later plain reassignments take the
			// early return.
			if (cv == null || ReloadData)
			{
				try
				{
					cv = (ListCollectionView)CollectionViewSource.GetDefaultView(CustDataGrid.ItemsSource);
					CustDataGrid.ItemsSource = cv;
					ReloadData = false;
				}
				catch
				{
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Tells CustDataGrid_ItemsSourceChanged to capture the rows and view again even though cv
	/// already exists.
	/// </summary>
	public bool ReloadData
	{
		get
		{
			return _reloadData;
		}
		set
		{
			_reloadData = value;
		}
	}

	private void CustDataGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
	}

	/// <summary>
	/// A cancelled run returns at once, so stale or partial sums never reach the UI.
	/// </summary>
	private void BWorkerForTotalValues_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		try
		{
			if (e.Cancelled)
			{
				return;
			}
		}
		catch (Exception)
		{
		}
		// The UI thread copies each ColumnInfo sum into the totals block whose PozicijaColumn
		// equals the column's display index. Columns without a block (PrintSaldo off) are skipped,
		// and any exception replaces every total with "--".
		Dispatcher.BeginInvoke(new Action(delegate
		{
			try
			{
				foreach (ColumnInfo item in colInfo)
				{
					BrojcaniTexBlock brojcaniTexBlock = listaIznosa.Where((BrojcaniTexBlock x) => x.PozicijaColumn == item.ColumnIndex).FirstOrDefault();
					if (brojcaniTexBlock != null)
					{
						brojcaniTexBlock.Iznos = item.Iznos;
						brojcaniTexBlock.UpisanaVrijednost = true;
					}
				}
			}
			catch
			{
				foreach (BrojcaniTexBlock listaIznosa2 in listaIznosa)
				{
					listaIznosa2.Txt.Text = "--";
				}
			}
		}));
	}

	/// <summary>
	/// Rows the totals are summed over. It is captured on the UI thread and read by the worker
	/// thread.
	/// </summary>
	public List<object> CalculatedObjectList { get; set; }

	/// <summary>
	/// Synchronous form of the totals computation, using one LINQ Sum per column. A row whose value
	/// cannot be converted makes that column's Sum throw, so the column keeps 0 rather than a
	/// partial sum; the worker version instead skips only the bad cell.
	/// </summary>
	private void CalculateIznose()
	{
		try
		{
			Dispatcher.BeginInvoke(new Action(delegate
			{
				foreach (BrojcaniTexBlock listaIznosa2 in listaIznosa)
				{
					listaIznosa2.Txt.Text = "računam..";
				}
			}));
			try
			{
				foreach (ColumnInfo item in colInfo)
				{
					item.Iznos = 0.0;
				}
			}
			catch (Exception)
			{
			}
		}
		catch
		{
		}
		if (CalculatedObjectList == null)
		{
			foreach (ColumnInfo item2 in colInfo)
			{
				item2.Iznos = 0.0;
			}
			return;
		}
		try
		{
			if (colInfo == null)
			{
				Console.WriteLine();
				return;
			}
			foreach (ColumnInfo columnInfo in colInfo)
			{
				try
				{
					if (columnInfo == null)
					{
						continue;
					}
					double iznos = CalculatedObjectList.Sum((object x) => Convert.ToDouble(NXExtensionMethods.GetPropValue(x, columnInfo.NameColumn)));
					columnInfo.Iznos = iznos;
				}
				catch (Exception)
				{
				}
			}
		}
		catch (Exception exception)
		{
			Console.WriteLine("greška kod računanja posebno: " + exception.Message);
		}
	}

	/// <summary>
	/// Layout is forced first so item containers exist before ScrollIntoView. A position outside
	/// Items throws and is ignored.
	/// </summary>
	private void ScrollIntoLastPosition(int position)
	{
		try
		{
			CustDataGrid.UpdateLayout();
			CustDataGrid.ScrollIntoView(CustDataGrid.Items[position]);
		}
		catch
		{
		}
	}

	private void BWorkerForTotalValues_DoWork(object sender, DoWorkEventArgs e)
	{
		try
		{
			Dispatcher.BeginInvoke(new Action(delegate
			{
				foreach (BrojcaniTexBlock listaIznosa2 in listaIznosa)
				{
					listaIznosa2.Txt.Text = "računam..";
				}
			}));
			try
			{
				foreach (ColumnInfo item in colInfo)
				{
					item.Iznos = 0.0;
				}
			}
			catch (Exception)
			{
			}
		}
		catch
		{
		}
		if (CalculatedObjectList == null)
		{
			foreach (ColumnInfo item2 in colInfo)
			{
				item2.Iznos = 0.0;
			}
			return;
		}
		try
		{
			if (colInfo == null || colInfo.Count <= 0)
			{
				Console.WriteLine();
				return;
			}
			// Rows form the outer loop so a cancellation is noticed within one row rather than
			// after a whole column.
			foreach (object CalculatedObject in CalculatedObjectList)
			{
				foreach (ColumnInfo colI in colInfo)
				{
					try
					{
						// Checks the flag of the worker running this call, not the current field,
						// so a superseded run stops even after bWorkerForTotalValues points at a
						// newer worker.
						if ((sender as BackgroundWorker).CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						if (colI == null)
						{
							continue;
						}
					}
					catch (Exception)
					{
					}
					double num = 0.0;
					try
					{
						if (CalculatedObject == null)
						{
							continue;
						}
						num = Convert.ToDouble(NXExtensionMethods.GetPropValue(CalculatedObject, colI.NameColumn));
						colI.Iznos += num;
					}
					catch (Exception)
					{
					}
				}
			}
		}
		catch (Exception exception)
		{
			Console.WriteLine("greška kod računanja posebno: " + exception.Message);
		}
	}

	/// <summary>
	/// Registers each visible NXDataGridTextColumn of decimal, double or integer kind in colInfo,
	/// with its binding path and position in display order. It then builds the column-type cache,
	/// shows the record count and starts the first totals run. Columns hidden at this point are not
	/// registered here.
	/// </summary>
	private void NXCustomDataGrid_Loaded(object sender, RoutedEventArgs e)
	{
		try
		{
			int selectedIndex = CustDataGrid.SelectedIndex;
			List<DataGridColumn> list = CustDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			foreach (DataGridColumn item2 in list)
			{
				if (item2.Visibility != Visibility.Visible)
				{
					continue;
				}
				int ExcelPosition = -1;
				if (!(item2.GetType() == typeof(NXDataGridTextColumn)))
				{
					continue;
				}
				NXDataGridTextColumn nXDataGridTextColumn = item2 as NXDataGridTextColumn;
				if (nXDataGridTextColumn.ColumnType != NXDataGridTextColumn.NXDataGridColumnType.DecimalColumn && nXDataGridTextColumn.ColumnType != NXDataGridTextColumn.NXDataGridColumnType.DoubleColumn && nXDataGridTextColumn.ColumnType != NXDataGridTextColumn.NXDataGridColumnType.IntegerColumn)
				{
					continue;
				}
				// The position in the display-ordered list equals the Grid column GenerateColumns
				// gives the totals block, which is how the completion handler pairs them.
				ExcelPosition = list.IndexOf(nXDataGridTextColumn);
				string path = (nXDataGridTextColumn.Binding as Binding).Path.Path;
				ColumnInfo item = new ColumnInfo
				{
					NameColumn = path,
					ColumnIndex = ExcelPosition
				};
				colInfo.Add(item);
			}
			// A failing Binding cast above skips the remaining registrations and this call, but
			// the count and the totals below still run.
			GenerateColumnTypes();
		}
		catch (Exception)
		{
		}
		RefreshBrojZapisa();
		try
		{
			bWorkerForTotalValues.CancelAsync();
			RefreshBWTotalValues();
			bWorkerForTotalValues.RunWorkerAsync();
		}
		catch
		{
		}
		loaded = true;
	}

	private void CustDataGridItemsSourceChanged(object sender, EventArgs e)
	{
		RefreshBrojZapisa();
	}

	/// <summary>
	/// Reacts only to user edits (keyboard focus inside the picker), so resets made from code by
	/// ChangeFilterSet or ResetDateFilterSet do not refilter. It keeps the range ordered and
	/// updates the DateFilter kept for the column under the editor.
	/// </summary>
	private void Txtdate1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
	{
		try
		{
			if (!txtdate1.IsKeyboardFocusWithin)
			{
				return;
			}
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			bool flag = false;
			if (txtdate2.Visibility == Visibility.Visible)
			{
				flag = true;
			}
			// Pulls the start back to the end when it is later; assigning the date raises this
			// handler again with an ordered pair.
			if (txtdate2.SelectedDate.HasValue && txtdate1.SelectedDate.HasValue && txtdate1.SelectedDate > txtdate2.SelectedDate)
			{
				txtdate1.SelectedDate = txtdate2.SelectedDate;
			}
			if (_filterResetActivated)
			{
				return;
			}
			if (_filterData.Count == 0)
			{
				return;
			}
			// The editor's Grid column equals the column's display index, which selects both the
			// DataGridColumn and its text block.
			int num = System.Windows.Controls.Grid.GetColumn(gridDate);
			if (_filterData[FindObjectName(list[num])] is DateFilter dateFilter)
			{
				dateFilter.Date1 = txtdate1.SelectedDate;
			}
			else
			{
				DateTime? date = txtdate1.SelectedDate;
				DateTime? date2 = null;
				dateFilter = new DateFilter(date, date2, cboDatumOptions.SelectedIndex);
			}
			_listTextBlock[num].Tag2 = dateFilter;
			// In range mode, when the second picker is visible, filtering waits for the end date
			// instead.
			if (!flag)
			{
				RaiseFilterChanged(null);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Mirrors the start-date handler: it keeps the end date no earlier than the start and
	/// refilters right away unless pricekajklik is set.
	/// </summary>
	private void Txtdate2_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
	{
		try
		{
			if (!txtdate2.IsKeyboardFocusWithin)
			{
				return;
			}
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			if (txtdate2.SelectedDate.HasValue && txtdate1.SelectedDate.HasValue && txtdate2.SelectedDate < txtdate1.SelectedDate)
			{
				txtdate2.SelectedDate = txtdate1.SelectedDate;
			}
			if (_filterResetActivated)
			{
				return;
			}
			if (_filterData.Count == 0)
			{
				return;
			}
			int num = System.Windows.Controls.Grid.GetColumn(gridDate);
			if (_filterData[FindObjectName(list[num])] is DateFilter dateFilter)
			{
				dateFilter.Date2 = txtdate2.SelectedDate;
			}
			else
			{
				DateTime? date = null;
				dateFilter = new DateFilter(date, txtdate2.SelectedDate, cboDatumOptions.SelectedIndex);
			}
			_listTextBlock[num].Tag2 = dateFilter;
			if (!pricekajklik)
			{
				RaiseFilterChanged(null);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Display index of the column the active editor currently sits over; 0 for an unexpected
	/// value.
	/// </summary>
	private int GetCurrentFilterIndex()
	{
		return activeSet switch
		{
			ActiveFilterSet.Text => System.Windows.Controls.Grid.GetColumn(txtFilter), 
			ActiveFilterSet.Bool => System.Windows.Controls.Grid.GetColumn(cboFilter), 
			ActiveFilterSet.Date => System.Windows.Controls.Grid.GetColumn(gridDate), 
			ActiveFilterSet.Value => System.Windows.Controls.Grid.GetColumn(gridIznos), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Commits what the active editor shows to the text block of the column it is leaving, before
	/// the editor moves. Text and bool only update the visible text, since their own handlers
	/// already stored the criterion. Date and amount build a new filter object, store it in Tag2
	/// and _filterData, and clear the editor so the next column starts blank.
	/// </summary>
	private void WriteDataBeforeChangeFilterSet(int currentIndex)
	{
		NXTextBlock nXTextBlock = GetTextBlockAt(currentIndex);
		if (nXTextBlock == null)
		{
			return;
		}
		List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
		switch (activeSet)
		{
		case ActiveFilterSet.Text:
			nXTextBlock.Text = txtFilter.Text;
			break;
		case ActiveFilterSet.Bool:
			// Index 0 shows the neutral "..." text, while CboFilter_SelectionChanged blanks the
			// block for the same choice.
			if (cboFilter.SelectedIndex == 1)
			{
				nXTextBlock.Text = checkText;
			}
			else if (cboFilter.SelectedIndex == 2)
			{
				nXTextBlock.Text = unCheckText;
			}
			else
			{
				nXTextBlock.Text = neutralText;
			}
			break;
		case ActiveFilterSet.Date:
			if (nXTextBlock != null)
			{
				// The summary is built from what the pickers show now, so a date typed but not yet
				// committed is still kept.
				DateFilter dateFilter = new DateFilter(txtdate1.SelectedDate, txtdate2.SelectedDate, cboDatumOptions.SelectedIndex);
				nXTextBlock.Tag2 = dateFilter;
				nXTextBlock.Text = dateFilter.GetText(cboDatumOptions.SelectedIndex);
				_filterData[FindObjectName(list[currentIndex])] = dateFilter;
				ResetDateFilterSet();
			}
			break;
		case ActiveFilterSet.Value:
		{
			IznosFilter iznosFilter = new IznosFilter(txtIznos1.ValueAsDbl, txtIznos2.ValueAsDbl, cboIznosOptions.SelectedIndex);
			nXTextBlock.Tag2 = iznosFilter;
			nXTextBlock.Text = iznosFilter.GetText(cboIznosOptions.SelectedIndex);
			_filterData[FindObjectName(list[currentIndex])] = iznosFilter;
			ResetIznosFilterSet();
			break;
		}
		}
		// The tooltip repeats the summary so a long criterion stays readable in a narrow column.
		nXTextBlock.ToolTip = nXTextBlock.Text;
	}

	/// <summary>
	/// Shows exactly one editor, moves it into the given grid column and loads it from that
	/// column's stored state. Loading values raises the editors' change handlers, which is why
	/// callers set prijelaz and prijelazCbo first. With columnIndex -1 the editor is only shown and
	/// activeSet switched.
	/// </summary>
	private void ChangeFilterSet(ActiveFilterSet acSet, int columnIndex = -1)
	{
		try
		{
			NXTextBlock nXTextBlock = null;
			switch (acSet)
			{
			case ActiveFilterSet.Text:
				txtFilter.Visibility = Visibility.Visible;
				gridDate.Visibility = Visibility.Collapsed;
				gridIznos.Visibility = Visibility.Collapsed;
				cboFilter.Visibility = Visibility.Collapsed;
				if (columnIndex > -1)
				{
					System.Windows.Controls.Grid.SetColumn(txtFilter, columnIndex);
					nXTextBlock = GetTextBlockAt(columnIndex);
					txtFilter.Text = nXTextBlock.Text;
					txtFilter.Focus();
					// Puts the caret at the end so typing adds to the existing criterion.
					txtFilter.SelectionStart = txtFilter.Text.Length;
				}
				activeSet = ActiveFilterSet.Text;
				break;
			case ActiveFilterSet.Bool:
				txtFilter.Visibility = Visibility.Collapsed;
				gridDate.Visibility = Visibility.Collapsed;
				gridIznos.Visibility = Visibility.Collapsed;
				cboFilter.Visibility = Visibility.Visible;
				if (columnIndex > -1)
				{
					System.Windows.Controls.Grid.SetColumn(cboFilter, columnIndex);
					nXTextBlock = GetTextBlockAt(columnIndex);
					// The check state is recovered from the block's text, so a block showing "..."
					// or nothing maps to the neutral item.
					if (nXTextBlock.Text == checkText)
					{
						cboFilter.SelectedIndex = 1;
					}
					else if (nXTextBlock.Text == unCheckText)
					{
						cboFilter.SelectedIndex = 2;
					}
					else
					{
						cboFilter.SelectedIndex = 0;
					}
				}
				cboFilter.Focus();
				activeSet = ActiveFilterSet.Bool;
				break;
			case ActiveFilterSet.Date:
				txtFilter.Visibility = Visibility.Collapsed;
				gridDate.Visibility = Visibility.Visible;
				gridIznos.Visibility = Visibility.Collapsed;
				cboFilter.Visibility = Visibility.Collapsed;
				if (columnIndex > -1)
				{
					NXTextBlock textBlockAt = GetTextBlockAt(columnIndex);
					// The pickers and options are loaded only when Tag2 holds a DateFilter;
					// otherwise they keep whatever they showed last.
					if (textBlockAt.Tag2 != null && textBlockAt.Tag2 is DateFilter dateFilter)
					{
						txtdate1.SelectedDate = dateFilter.Date1;
						txtdate2.SelectedDate = dateFilter.Date2;
						cboDatumOptions.SelectedIndex = dateFilter.CboSelIndex;
					}
					System.Windows.Controls.Grid.SetColumn(gridDate, columnIndex);
				}
				cboDatumOptions.Focus();
				activeSet = ActiveFilterSet.Date;
				break;
			case ActiveFilterSet.Value:
				txtFilter.Visibility = Visibility.Collapsed;
				gridDate.Visibility = Visibility.Collapsed;
				gridIznos.Visibility = Visibility.Visible;
				cboFilter.Visibility = Visibility.Collapsed;
				if (columnIndex > -1)
				{
					System.Windows.Controls.Grid.SetColumn(gridIznos, columnIndex);
					nXTextBlock = GetTextBlockAt(columnIndex);
					// Amount values are loaded only when the block shows a summary and Tag2 holds
					// an IznosFilter.
					if (nXTextBlock.Text != string.Empty && nXTextBlock.Tag2 is IznosFilter iznosFilter)
					{
						txtIznos1.ValueAsDbl = iznosFilter.Iznos1;
						txtIznos2.ValueAsDbl = iznosFilter.Iznos2;
						cboIznosOptions.SelectedIndex = iznosFilter.CboSelIndex;
					}
				}
				cboIznosOptions.Focus();
				activeSet = ActiveFilterSet.Value;
				break;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Places the editor over the column at the given display position, choosing the editor by
	/// column type. Text, date-time and decimal text columns and NXDataGridCheckBoxColumn are
	/// handled. Nothing changes when there are fewer than index + 1 columns.
	/// </summary>
	private void FindAndSetActiveSetAt(int index)
	{
		if (custDataGrid.Columns.Count >= index + 1)
		{
			DataGridColumn dataGridColumn = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList()[index];
			if (dataGridColumn.GetType() == typeof(NXDataGridTextColumn))
			{
				switch ((dataGridColumn as NXDataGridTextColumn).ColumnType)
				{
				case NXDataGridTextColumn.NXDataGridColumnType.TextColumn:
					ChangeFilterSet(ActiveFilterSet.Text, index);
					break;
				case NXDataGridTextColumn.NXDataGridColumnType.DateTimeColumn:
					ChangeFilterSet(ActiveFilterSet.Date, index);
					break;
				case NXDataGridTextColumn.NXDataGridColumnType.DecimalColumn:
					ChangeFilterSet(ActiveFilterSet.Value, index);
					break;
				}
			}
			else if (dataGridColumn.GetType() == typeof(NXDataGridCheckBoxColumn))
			{
				ChangeFilterSet(ActiveFilterSet.Bool, index);
			}
		}
	}

	/// <summary>
	/// Clearing the pickers and the options combo raises their handlers; the flag makes those
	/// handlers skip storing criteria. The flag is cleared again at the end.
	/// </summary>
	private void ResetDateFilterSet()
	{
		try
		{
			_filterResetActivated = true;
			txtdate1.SelectedDate = null;
			txtdate2.SelectedDate = null;
			cboDatumOptions.SelectedIndex = 0;
			_filterResetActivated = false;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Same bracketing for the amount editor; the boxes are emptied through Text so both read as
	/// blank.
	/// </summary>
	private void ResetIznosFilterSet()
	{
		try
		{
			_filterResetActivated = true;
			txtIznos1.Text = "";
			txtIznos2.Text = "";
			cboIznosOptions.SelectedIndex = 0;
			_filterResetActivated = false;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Brings the next column's text block into view. Its bounds are mapped into this control's
	/// coordinates and intersected with the control's area, and if it is outside or clipped, both
	/// the header viewer and the totals viewer scroll right by its width plus 10.
	/// </summary>
	private void ScrollViewerHandleRight()
	{
		int num;
		switch (activeSet)
		{
		default:
			num = System.Windows.Controls.Grid.GetColumn(txtFilter);
			break;
		case ActiveFilterSet.Bool:
			num = System.Windows.Controls.Grid.GetColumn(cboFilter);
			break;
		case ActiveFilterSet.Date:
			num = System.Windows.Controls.Grid.GetColumn(gridDate);
			break;
		case ActiveFilterSet.Value:
			num = System.Windows.Controls.Grid.GetColumn(gridIznos);
			break;
		}
		NXTextBlock textBlockAt = GetTextBlockAt(num + 1);
		if (textBlockAt == null)
		{
			return;
		}
		Rect rect = textBlockAt.TransformToAncestor(this).TransformBounds(new Rect(new System.Windows.Point(0.0, 0.0), textBlockAt.RenderSize));
		Rect rect2 = Rect.Intersect(new Rect(new System.Windows.Point(0.0, 0.0), RenderSize), rect);
		if (rect2 == Rect.Empty || rect2.Width <= textBlockAt.ActualWidth)
		{
			mainScrollView.ScrollToHorizontalOffset(mainScrollView.HorizontalOffset + textBlockAt.ActualWidth + 10.0);
			// ScrollToHorizontalOffset takes effect on the next layout pass, so HorizontalOffset
			// still reads the old value here and both viewers get the same target.
			infoCalcsScrollViewer.ScrollToHorizontalOffset(mainScrollView.HorizontalOffset + textBlockAt.ActualWidth + 10.0);
		}
	}

	/// <summary>
	/// Mirror of ScrollViewerHandleRight for the previous column. Right Shift navigation calls it
	/// after moving the editor left.
	/// </summary>
	private void ScrollViewerHandleLeft()
	{
		int num;
		switch (activeSet)
		{
		default:
			num = System.Windows.Controls.Grid.GetColumn(txtFilter);
			break;
		case ActiveFilterSet.Bool:
			num = System.Windows.Controls.Grid.GetColumn(cboFilter);
			break;
		case ActiveFilterSet.Date:
			num = System.Windows.Controls.Grid.GetColumn(gridDate);
			break;
		case ActiveFilterSet.Value:
			num = System.Windows.Controls.Grid.GetColumn(gridIznos);
			break;
		}
		NXTextBlock textBlockAt = GetTextBlockAt(num - 1);
		if (textBlockAt == null)
		{
			return;
		}
		Rect rect = textBlockAt.TransformToAncestor(this).TransformBounds(new Rect(new System.Windows.Point(0.0, 0.0), textBlockAt.RenderSize));
		Rect rect2 = Rect.Intersect(new Rect(new System.Windows.Point(0.0, 0.0), RenderSize), rect);
		if (rect2 == Rect.Empty || rect2.Width < textBlockAt.ActualWidth)
		{
			mainScrollView.ScrollToHorizontalOffset(mainScrollView.HorizontalOffset - textBlockAt.ActualWidth - 10.0);
			infoCalcsScrollViewer.ScrollToHorizontalOffset(mainScrollView.HorizontalOffset - textBlockAt.ActualWidth - 10.0);
		}
	}

	/// <summary>
	/// Counts Items, which for a filtered view includes only rows that pass DoFiltering. The count
	/// goes to both the panel label and the header label used when the panels are hidden.
	/// </summary>
	private void RefreshBrojZapisa()
	{
		try
		{
			if (custDataGrid != null)
			{
				lblBrojZapisa.Text = custDataGrid.Items.Count.ToString();
				lblBrojZapisaHeader.Text = lblBrojZapisa.Text;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Lays out the amount editor for the chosen comparison. Index 0 shows only the combo across
	/// three columns, 1 (range) shows both boxes, and any other index shows one box spanning two
	/// columns. It then stores the index in the column's IznosFilter and refilters.
	/// </summary>
	private void CboIznosOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (cboIznosOptions.SelectedIndex == 0)
		{
			System.Windows.Controls.Grid.SetColumnSpan(cboIznosOptions, 3);
			txtIznos1.Visibility = Visibility.Collapsed;
			txtIznos2.Visibility = Visibility.Collapsed;
		}
		else if (cboIznosOptions.SelectedIndex == 1)
		{
			System.Windows.Controls.Grid.SetColumnSpan(cboIznosOptions, 1);
			System.Windows.Controls.Grid.SetColumnSpan(txtIznos1, 1);
			txtIznos1.Visibility = Visibility.Visible;
			txtIznos2.Visibility = Visibility.Visible;
		}
		else
		{
			System.Windows.Controls.Grid.SetColumnSpan(cboIznosOptions, 1);
			System.Windows.Controls.Grid.SetColumnSpan(txtIznos1, 2);
			txtIznos1.Visibility = Visibility.Visible;
			txtIznos2.Visibility = Visibility.Collapsed;
		}
		// Skipped only when a reset and an editor move are both in progress.
		if (!_filterResetActivated || !prijelaz)
		{
			if (_filterData.Count == 0)
			{
				return;
			}
			int num = System.Windows.Controls.Grid.GetColumn(gridIznos);
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			_filterData.TryGetValue(FindObjectName(list[num]), out var value);
			IznosFilter iznosFilter = value as IznosFilter;
			if (cboIznosOptions.SelectedIndex == 0)
			{
				txtIznos1.Text = "";
				txtIznos2.Text = "";
			}
			else
			{
				// For a single-bound comparison the upper amount is set to 0, so a value left from
				// a range does not linger.
				txtIznos2.ValueAsDbl = 0.0;
			}
			if (iznosFilter != null)
			{
				iznosFilter.CboSelIndex = cboIznosOptions.SelectedIndex;
			}
			else
			{
				iznosFilter = new IznosFilter(0.0, 0.0, cboIznosOptions.SelectedIndex);
				txtIznos1.Text = "";
				txtIznos2.Text = "";
			}
			_listTextBlock[num].Tag2 = iznosFilter;
			if (!pricekajklik)
			{
				RaiseFilterChanged(null);
			}
		}
		prijelaz = false;
	}

	/// <summary>
	/// Same layout rules as the amount combo, applied to the two date pickers. The chosen index is
	/// then stored in the column's DateFilter and the grid refiltered unless pricekajklik is set.
	/// </summary>
	private void CboDatumOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (cboDatumOptions.SelectedIndex == 0)
		{
			System.Windows.Controls.Grid.SetColumnSpan(cboDatumOptions, 3);
			txtdate1.Visibility = Visibility.Collapsed;
			txtdate2.Visibility = Visibility.Collapsed;
		}
		else if (cboDatumOptions.SelectedIndex == 1)
		{
			System.Windows.Controls.Grid.SetColumnSpan(cboDatumOptions, 1);
			System.Windows.Controls.Grid.SetColumnSpan(txtdate1, 1);
			txtdate1.Visibility = Visibility.Visible;
			txtdate2.Visibility = Visibility.Visible;
		}
		else
		{
			System.Windows.Controls.Grid.SetColumnSpan(cboDatumOptions, 1);
			System.Windows.Controls.Grid.SetColumnSpan(txtdate1, 2);
			txtdate1.Visibility = Visibility.Visible;
			txtdate2.Visibility = Visibility.Collapsed;
		}
		List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
		if (!_filterResetActivated || !prijelaz)
		{
			if (_filterData.Count == 0)
			{
				return;
			}
			int num = System.Windows.Controls.Grid.GetColumn(gridDate);
			if (!(_filterData[FindObjectName(list[num])] is DateFilter dateFilter))
			{
				dateFilter = new DateFilter(null, null, cboDatumOptions.SelectedIndex);
			}
			else
			{
				dateFilter.CboSelIndex = cboDatumOptions.SelectedIndex;
			}
			_listTextBlock[num].Tag2 = dateFilter;
			if (!pricekajklik)
			{
				RaiseFilterChanged(null);
			}
		}
		prijelaz = false;
	}

	private void TxtFilter_GotFocus(object sender, RoutedEventArgs e)
	{
	}

	/// <summary>
	/// Central refilter entry point. Setting trackFilter before the early return makes the next
	/// DoFiltering call rebuild its snapshot even when filtering is blocked now.
	/// </summary>
	public virtual void RaiseFilterChanged(EventArgs e)
	{
		try
		{
			trackFilter = true;
			if (NotFilter || !loaded)
			{
				return;
			}
			// filteringData stays true only while this runs, so the totals triggers elsewhere do
			// not start a worker during the update.
			filteringData = true;
			bWorkerForTotalValues.CancelAsync();
			EventHandler filterChanged = this._FilterChanged2;
			if (filterChanged != null)
			{
				filterChanged(this, e);
				bWorkerForTotalValues.CancelAsync();
				RefreshBrojZapisa();
				if (!bwFilter.IsBusy)
				{
					bwFilter.RunWorkerAsync();
				}
				// _FilterChanged2 runs synchronously, so the view is already filtered when totals
				// restart on a fresh worker.
				RefreshBWTotalValues();
				bWorkerForTotalValues.RunWorkerAsync();
			}
			filteringData = false;
			NXLoad.Hide();
		}
		catch
		{
			filteringData = false;
			NXLoad.Hide();
		}
	}

	/// <summary>
	/// Raised from btnHideColumns_Click when the dialog asks to save; the sorted-columns event
	/// below receives the same args.
	/// </summary>
	protected virtual void RaiseWriteHiddenColumnsInDatabase(HiddenColumnsEventArgs e)
	{
		this.WriteHiddenColumnsInDatabase?.Invoke(this, e);
	}

	protected virtual void RaiseWriteSortedColumnsInDatabase(HiddenColumnsEventArgs e)
	{
		this.WriteSortedColumnsInDatabase?.Invoke(this, e);
	}

	/// <summary>
	/// Turns the bool editor's choice into the column criterion: index 1 stores true, 2 stores
	/// false, and 0 stores null (no restriction) and blanks the text block. While prijelazCbo is
	/// set the criterion is left alone, but the flag is cleared and a refilter still runs unless
	/// pricekajklik is set.
	/// </summary>
	private void CboFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (!prijelazCbo)
		{
			int column = System.Windows.Controls.Grid.GetColumn(cboFilter);
			NXTextBlock textBlockAt = GetTextBlockAt(column);
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			if (cboFilter.SelectedIndex == 1)
			{
				_filterData[FindObjectName(list[column])] = true;
				textBlockAt.Text = checkText;
			}
			else if (cboFilter.SelectedIndex == 2)
			{
				_filterData[FindObjectName(list[column])] = false;
				textBlockAt.Text = unCheckText;
			}
			else
			{
				_filterData[FindObjectName(list[column])] = null;
				textBlockAt.Text = string.Empty;
			}
		}
		// Cleared here so that only the first selection change during a move is ignored.
		prijelazCbo = false;
		if (!pricekajklik)
		{
			RaiseFilterChanged(null);
		}
	}

	/// <summary>
	/// Acts only on the first row. Up returns focus to the text filter, and Space toggles the row's
	/// selection mark when the grid shows selection check boxes.
	/// </summary>
	private void CustDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		if (custDataGrid.SelectedIndex != 0)
		{
			return;
		}
		if (e.Key == Key.Up)
		{
			txtFilter.Focus();
		}
		try
		{
			if (custDataGrid.ShowSelectionOption && e.Key == Key.Space)
			{
				int selectedIndex = custDataGrid.SelectedIndex;
				if (!custDataGrid.IsItemSelectedAtIndex(selectedIndex))
				{
					custDataGrid.SetCurrentItemSelected(selectedIndex, set: true);
				}
				else
				{
					custDataGrid.SetCurrentItemDeSelected(selectedIndex);
				}
			}
		}
		catch (Exception)
		{
		}
	}

	private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
	{
		if (this.PropertyChanged != null)
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>
	/// Returns the live dictionary, not a copy. Outside edits take effect after the next
	/// RaiseFilterChanged, which is what rebuilds the snapshot.
	/// </summary>
	public Dictionary<string, object> FilterData => _filterData;

	public object SelectedRow
	{
		get
		{
			if (custDataGrid.SelectedIndex > -1)
			{
				return custDataGrid.Items[custDataGrid.SelectedIndex];
			}
			return null;
		}
	}

	public string BrojZapisa => custDataGrid.Items.Count.ToString();

	public object DataGridItems => custDataGrid.Items;

	/// <summary>
	/// Both options read IsChecked.Value, which throws if the check box is in the indeterminate
	/// state.
	/// </summary>
	public bool FilterContains => chkContains.IsChecked.Value;

	public bool FilterInvert => chkInvertFilter.IsChecked.Value;

	public NXFilterTextBox TxtFilter
	{
		get
		{
			return txtFilter;
		}
		set
		{
			txtFilter = value;
		}
	}

	/// <summary>
	/// Setting the view also notifies BrojZapisa, since the visible count follows the view.
	/// </summary>
	public CollectionView CV
	{
		get
		{
			return cv;
		}
		set
		{
			cv = value;
			NotifyPropertyChanged("BrojZapisa");
		}
	}

	/// <summary>
	/// The getter refreshes the record-count labels on every read, including reads made inside this
	/// class.
	/// </summary>
	public NXDataGrid CustDataGrid
	{
		get
		{
			RefreshBrojZapisa();
			return custDataGrid;
		}
		// Adopts a new grid: adds it to gridData, hooks the key, mouse, scroll, reorder, sort and
		// items-source events, builds the filter strip and links horizontal scrolling. loaded is
		// false meanwhile, so no refilter runs before the wiring is done.
		set
		{
			try
			{
				loaded = false;
				custDataGrid = value;
				CustomizeCustomDataGrid(custDataGrid);
				custDataGrid.PreviewKeyDown += CustDataGrid_PreviewKeyDown;
				custDataGrid.ItemsSourceChanged += CustDataGrid_ItemsSourceChanged;
				custDataGrid.MouseDoubleClick += CustDataGrid_MouseDoubleClick;
				custDataGrid.KeyDown += CustDataGrid_KeyDown;
				custDataGrid.ColumnReordered += CustDataGrid_ColumnReordered;
				custDataGrid.ScrollChanged += CustDataGrid_ScrollChanged;
				custDataGrid.Sorting += CustDataGrid_Sorting;
				GenerateColumns();
				mainScrollView.ScrollChanged += MainScrollView_ScrollChanged;
				loaded = true;
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Captures the clicked column's sort state for RaiseColumnSort. The Sorting event is raised
	/// before the default sort changes the direction, so SortDirection here is the previous one.
	/// </summary>
	private void CustDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
	{
		sortMemberPath = e.Column.SortMemberPath;
		sortIndex = e.Column.DisplayIndex;
		sortDir = e.Column.SortDirection;
		sortProgramskiOdradjen = false;
	}

	private void CustDataGrid_PreviewKeyDown1(object sender, KeyEventArgs e)
	{
		Console.WriteLine();
	}

	/// <summary>
	/// Space toggles the selection mark of the current row when the grid shows selection check
	/// boxes.
	/// </summary>
	private void CustDataGrid_KeyDown(object sender, KeyEventArgs e)
	{
		try
		{
			if (custDataGrid.ShowSelectionOption && e.Key == Key.Space)
			{
				int selectedIndex = custDataGrid.SelectedIndex;
				if (!custDataGrid.IsItemSelectedAtIndex(selectedIndex))
				{
					custDataGrid.SetCurrentItemSelected(selectedIndex, set: true);
				}
				else
				{
					custDataGrid.SetCurrentItemDeSelected(selectedIndex);
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Keeps the grid's own horizontal scroll in step with the filter header's viewer;
	/// CustDataGrid_ScrollChanged handles the other direction.
	/// </summary>
	private void MainScrollView_ScrollChanged(object sender, ScrollChangedEventArgs e)
	{
		try
		{
			if (CustDataGrid.ScrollViewerIntern != null)
			{
				CustDataGrid.ScrollViewerIntern.ScrollToHorizontalOffset(mainScrollView.HorizontalOffset);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine("2052 ex:" + ex.Message);
		}
	}

	/// <summary>
	/// Grid scrolling drives both the filter strip viewer and the totals viewer, so the filter
	/// blocks and totals stay above and below their columns.
	/// </summary>
	private void CustDataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
	{
		try
		{
			mainScrollView.ScrollToHorizontalOffset(e.HorizontalOffset);
			infoCalcsScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
		}
		catch
		{
		}
	}

	/// <summary>
	/// A double click toggles the selection mark of the current row, like Space.
	/// </summary>
	private void CustDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		try
		{
			if (custDataGrid.ShowSelectionOption)
			{
				int selectedIndex = custDataGrid.SelectedIndex;
				if (!custDataGrid.IsItemSelectedAtIndex(selectedIndex))
				{
					custDataGrid.SetCurrentItemSelected(selectedIndex, set: true);
				}
				else
				{
					custDataGrid.SetCurrentItemDeSelected(selectedIndex);
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Deferred to Input priority so it runs after pending layout and focus work, then focuses
	/// whichever editor is visible.
	/// </summary>
	public void FocusFilter()
	{
		base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, (ThreadStart)delegate
		{
			if (txtFilter.Visibility == Visibility.Visible)
			{
				txtFilter.Focus();
			}
			if (gridIznos.Visibility == Visibility.Visible)
			{
				cboIznosOptions.Focus();
			}
			if (gridDate.Visibility == Visibility.Visible)
			{
				cboDatumOptions.Focus();
			}
			if (cboFilter.Visibility == Visibility.Visible)
			{
				cboFilter.Focus();
			}
		});
	}

	/// <summary>
	/// Moves the filter editor to the clicked column. The button's Grid column is the display
	/// index, since GenerateColumns puts button i in column i. Only text, date-time, decimal and
	/// check-box kinds of NXDataGridTextColumn, and NXDataGridCheckBoxColumn, select an editor.
	/// </summary>
	private void btn_Click(object sender, RoutedEventArgs e)
	{
		int column = System.Windows.Controls.Grid.GetColumn(sender as System.Windows.Controls.Button);
		List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
		// Raised for the whole switch so the handlers fired while loading the new editor do not
		// write into the wrong column.
		prijelaz = true;
		prijelazCbo = true;
		int currentIndex = GetCurrentFilterIndex();
		GetTextBlockAt(column);
		list[column].GetType();
		DataGridColumn dataGridColumn = list[column];
		// The texts are reset to the literals before the old editor is committed, so a bool block
		// gets the standard texts.
		if (dataGridColumn.GetType() == typeof(NXDataGridCheckBoxColumn))
		{
			checkText = "da";
			unCheckText = "ne";
			cboFilter.Items[1] = checkText;
			cboFilter.Items[2] = unCheckText;
		}
		// Commits the editor's content to the column it is leaving before it moves.
		WriteDataBeforeChangeFilterSet(currentIndex);
		if (dataGridColumn.GetType() == typeof(NXDataGridTextColumn))
		{
			NXDataGridTextColumn nXDataGridTextColumn = dataGridColumn as NXDataGridTextColumn;
			if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.TextColumn)
			{
				cboActive = false;
				ChangeFilterSet(ActiveFilterSet.Text, column);
			}
			else if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DateTimeColumn)
			{
				ChangeFilterSet(ActiveFilterSet.Date, column);
			}
			else if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DecimalColumn)
			{
				ChangeFilterSet(ActiveFilterSet.Value, column);
			}
			else if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.CheckBoxColumn)
			{
				ChangeFilterSet(ActiveFilterSet.Bool, column);
			}
		}
		else if (dataGridColumn.GetType() == typeof(NXDataGridCheckBoxColumn))
		{
			cboActive = false;
			ChangeFilterSet(ActiveFilterSet.Bool, column);
		}
		prijelazCbo = false;
		prijelaz = false;
	}

	/// <summary>
	/// Shared KeyDown for the text, bool, amount and date editors. Enter refilters, Escape resets
	/// all filters, and Right Shift moves the editor to the nearest visible column on the left,
	/// committing the current one first and scrolling left.
	/// </summary>
	private void txtFilter_KeyDown(object sender, KeyEventArgs e)
	{
		try
		{
			if (e.Key == Key.Return)
			{
				_ = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
				RaiseFilterChanged(null);
			}
			else if (e.Key == Key.RightShift)
			{
				// Right Shift navigation leaves the current column.
				List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
				prijelaz = true;
				prijelazCbo = true;
				int num = activeSet switch
				{
					ActiveFilterSet.Text => System.Windows.Controls.Grid.GetColumn(txtFilter), 
					ActiveFilterSet.Bool => System.Windows.Controls.Grid.GetColumn(cboFilter), 
					ActiveFilterSet.Date => System.Windows.Controls.Grid.GetColumn(gridDate), 
					_ => System.Windows.Controls.Grid.GetColumn(gridIznos), 
				};
				// Walks left from the editor's column, skipping hidden columns, until a visible
				// one is found. For example, with the editor at 5 and column 4 hidden, it lands on
				// 3.
				int num2 = 1;
				bool flag = false;
				while (!flag)
				{
					DataGridColumn dataGridColumn = list[num - num2];
					if (dataGridColumn != null)
					{
						if (dataGridColumn.Visibility != Visibility.Visible)
						{
							num2++;
						}
						else
						{
							flag = true;
						}
					}
				}
				// Nothing moves when the target is display index 0, the select-all column. A walk
				// past the start throws, and the outer catch ends the key handling.
				if (num - num2 > 0)
				{
					GetTextBlockAt(num - num2);
					DataGridColumn dataGridColumn2 = list[num - num2];
					if (dataGridColumn2.GetType() == typeof(NXDataGridTextColumn))
					{
						NXDataGridTextColumn nXDataGridTextColumn = dataGridColumn2 as NXDataGridTextColumn;
						if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.TextColumn)
						{
							cboActive = false;
							WriteDataBeforeChangeFilterSet(num);
							ChangeFilterSet(ActiveFilterSet.Text, num - num2);
						}
						else if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DateTimeColumn)
						{
							WriteDataBeforeChangeFilterSet(num);
							ChangeFilterSet(ActiveFilterSet.Date, num - num2);
						}
						else if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DecimalColumn)
						{
							WriteDataBeforeChangeFilterSet(num);
							ChangeFilterSet(ActiveFilterSet.Value, num - num2);
						}
						else if (nXDataGridTextColumn.ColumnType == NXDataGridTextColumn.NXDataGridColumnType.CheckBoxColumn)
						{
							WriteDataBeforeChangeFilterSet(num);
							ChangeFilterSet(ActiveFilterSet.Bool, num - num2);
						}
					}
					else
					{
						WriteDataBeforeChangeFilterSet(num);
						ChangeFilterSet(ActiveFilterSet.Bool, num - num2);
					}
				}
				prijelaz = false;
				prijelazCbo = false;
				ScrollViewerHandleLeft();
			}
			else if (e.Key == Key.Escape)
			{
				btnResetFilter_Click(null, null);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Finds the text block whose Tag equals the display index by scanning every child of
	/// gridFilters. It returns the last match, or null when there is none.
	/// </summary>
	private NXTextBlock GetTextBlockAt(int index)
	{
		NXTextBlock nXTextBlock = null;
		foreach (object child in gridFilters.Children)
		{
			if (child is NXTextBlock && (int)(child as NXTextBlock).Tag == index)
			{
				nXTextBlock = child as NXTextBlock;
			}
		}
		return nXTextBlock;
	}

	/// <summary>
	/// Copies each block's text into _filterData under that column's field name, replacing whatever
	/// criterion object was there.
	/// </summary>
	private void SetFilterData()
	{
		List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
		for (int i = _od; i < list.Count && i < _listTextBlock.Count; i++)
		{
			_filterData[FindObjectName(list[i])] = _listTextBlock[i].Text;
		}
	}

	/// <summary>
	/// Debounces typing. Only user edits (keyboard focus inside) count, and each one stops and
	/// restarts a 1000 ms timer that carries the latest text in Tag. For example, typing "abc"
	/// quickly fires handleTypingTimerTimeout once with "abc", one second after the last key.
	/// </summary>
	public void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
	{
		if (!txtFilter.IsKeyboardFocusWithin)
		{
			return;
		}
		if (_typingTimer == null)
		{
			_typingTimer = new DispatcherTimer();
			_typingTimer.Interval = TimeSpan.FromMilliseconds(1000.0);
			_typingTimer.Tick += handleTypingTimerTimeout;
		}
		_typingTimer.Stop();
		_typingTimer.Tag = (sender as System.Windows.Controls.TextBox).Text;
		_typingTimer.Start();
	}

	/// <summary>
	/// Writes the debounced text into _filterData and into the block of the column the editor sits
	/// over, then forces a view reload and refilters. The timer is stopped so it fires once per
	/// pause.
	/// </summary>
	private void handleTypingTimerTimeout(object sender, EventArgs e)
	{
		try
		{
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			if (sender is not DispatcherTimer dispatcherTimer)
			{
				return;
			}
			string text = dispatcherTimer.Tag.ToString();
			txtFilter.Text = text;
			dispatcherTimer.Stop();
			// During an editor move the text belongs to the column being left, so it is not stored
			// under the new column.
			if (!prijelaz)
			{
				int num = System.Windows.Controls.Grid.GetColumn(txtFilter);
				_filterData[FindObjectName(list[num])] = txtFilter.Text;
				_listTextBlock[num].Text = txtFilter.Text;
			}
			prijelaz = false;
			ReloadData = true;
			RaiseFilterChanged(null);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Debounced commit of the upper range amount into the column's IznosFilter, keeping
	/// CboSelIndex in step, then a refilter unless pricekajklik is set.
	/// </summary>
	private void handleTypingTimerTimeout2(object sender, EventArgs e)
	{
		try
		{
			if (sender is not DispatcherTimer dispatcherTimer)
			{
				return;
			}
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			string text = dispatcherTimer.Tag.ToString();
			txtIznos2.Text = text;
			dispatcherTimer.Stop();
			if (!_filterResetActivated)
			{
				if (_filterData.Count == 0)
				{
					return;
				}
				int num = System.Windows.Controls.Grid.GetColumn(gridIznos);
				if (!(_filterData[FindObjectName(list[num])] is IznosFilter iznosFilter))
				{
					iznosFilter = new IznosFilter(0.0, txtIznos2.ValueAsDbl, cboIznosOptions.SelectedIndex);
				}
				else
				{
					iznosFilter.Iznos2 = txtIznos2.ValueAsDbl;
					iznosFilter.CboSelIndex = cboIznosOptions.SelectedIndex;
				}
				_listTextBlock[num].Tag2 = iznosFilter;
				if (!pricekajklik)
				{
					RaiseFilterChanged(null);
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Clears every criterion. The editors return to neutral, the view filter is removed so all
	/// rows show, each _filterData entry is replaced by an empty value of its own kind, all blocks
	/// are blanked, and the editor goes back to display position 1.
	/// </summary>
	public void btnResetFilter_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			TxtFilter.Text = string.Empty;
			cboFilter.SelectedIndex = 0;
			cboDatumOptions.SelectedIndex = 0;
			cboIznosOptions.SelectedIndex = 0;
			List<DataGridColumn> list = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			if (custDataGrid.ItemsSource != null)
			{
				try
				{
					// Removing the filter makes cv show every row at once, without waiting for a
					// refilter.
					cv.Filter = null;
				}
				catch
				{
				}
			}
			// Walks display positions 0 to _filterData.Count - 1 and maps each to a key through
			// the column list. An index beyond the columns throws inside the per-item catch and is
			// skipped.
			for (int i = _od; i < _filterData.Count; i++)
			{
				try
				{
					string key = FindObjectName(list[i]);
					if (_filterData[key] != null)
					{
						Type type = _filterData[key].GetType();
						object obj = _filterData[key];
						if (type == typeof(string))
						{
							obj = string.Empty;
						}
						else if (type == typeof(DateFilter))
						{
							obj = new DateFilter(null, null, 0);
							_listTextBlock[i].Tag2 = null;
						}
						else if (type == typeof(IznosFilter))
						{
							obj = new IznosFilter(0.0, 0.0, 0);
							_listTextBlock[i].Tag2 = null;
						}
						else
						{
							obj = null;
						}
						_filterData[key] = obj;
					}
				}
				catch
				{
				}
			}
			foreach (NXTextBlock item in _listTextBlock)
			{
				item.Text = string.Empty;
			}
			cboFilter.SelectedIndex = 0;
			ResetDateFilterSet();
			ResetIznosFilterSet();
			// With no index, ChangeFilterSet only shows the current editor again;
			// FindAndSetActiveSetAt then places it over column 1.
			ChangeFilterSet(activeSet);
			FindAndSetActiveSetAt(1);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Down moves focus into the grid on its first row and then sends a synthetic Tab so focus
	/// lands in a cell. Delete is sent again as a KeyDown and marked handled. Enter refilters, and
	/// Escape resets.
	/// </summary>
	private void txtFilter_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Down && custDataGrid.Items.Count > 0)
		{
			Keyboard.Focus(custDataGrid);
			custDataGrid.SelectedIndex = 0;
			if (Keyboard.PrimaryDevice != null && Keyboard.PrimaryDevice.ActiveSource != null)
			{
				// InputManager.ProcessInput sends the Tab through normal keyboard routing, as if
				// the user had pressed it.
				KeyEventArgs keyEventArgs = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab);
				keyEventArgs.RoutedEvent = Keyboard.KeyDownEvent;
				InputManager.Current.ProcessInput(keyEventArgs);
			}
		}
		if (e.Key == Key.Delete)
		{
			// Unlike the Down branch, this one does not check that a keyboard device and active
			// source exist.
			KeyEventArgs keyEventArgs2 = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Delete);
			keyEventArgs2.RoutedEvent = Keyboard.KeyDownEvent;
			InputManager.Current.ProcessInput(keyEventArgs2);
			e.Handled = true;
		}
		if (e.Key == Key.Return)
		{
			RaiseFilterChanged(null);
		}
		if (e.Key == Key.Escape)
		{
			btnResetFilter_Click(null, null);
		}
	}

	/// <summary>
	/// Maps the bool editor index to a three-state criterion: 1 is true, 2 is false, and anything
	/// else is null.
	/// </summary>
	private bool? SetCboFilterValue()
	{
		switch (cboFilter.SelectedIndex)
		{
		default:
			return null;
		case 1:
			return true;
		case 2:
			return false;
		}
	}

	/// <summary>
	/// Rebuilds the filter strip and totals row from the grid's columns in display order. Old
	/// blocks, totals and buttons are removed first. Then for each column it adds a text block, a
	/// button, a column definition in both gridFilters and gridInfo, and, for numeric columns with
	/// PrintSaldo, a green totals block. Finally it seeds the missing _filterData keys.
	/// </summary>
	public void GenerateColumns()
	{
		if (custDataGrid == null)
		{
			return;
		}
		// Totals blocks are removed from gridInfo before the list is replaced, or old blocks would
		// remain on screen.
		foreach (BrojcaniTexBlock oldIznos in listaIznosa)
		{
			gridInfo.Children.Remove(oldIznos.Txt);
		}
		listaIznosa.Clear();
		listaIznosa = new List<BrojcaniTexBlock>();
		gridFilters.ColumnDefinitions.Clear();
		foreach (NXTextBlock oldTextBlock in _listTextBlock)
		{
			gridFilters.Children.Remove(oldTextBlock);
		}
		_listTextBlock = new List<NXTextBlock>();
		gridInfo.ColumnDefinitions.Clear();
		List<System.Windows.Controls.Button> list = new List<System.Windows.Controls.Button>();
		// Buttons are collected first and removed afterwards, because Children cannot change while
		// it is being enumerated.
		foreach (object child in gridFilters.Children)
		{
			if (child.GetType() == typeof(System.Windows.Controls.Button))
			{
				list.Add(child as System.Windows.Controls.Button);
			}
		}
		foreach (System.Windows.Controls.Button item in list)
		{
			gridFilters.Children.Remove(item);
		}
		// The select-all check box is shown only when the grid supports row selection marks.
		if (!custDataGrid.ShowSelectionOption)
		{
			chCkeck.Visibility = Visibility.Collapsed;
		}
		else
		{
			chCkeck.Visibility = Visibility.Visible;
		}
		// Half opacity keeps the clickable button faint over the text block it covers.
		double opacity = 0.5;
		List<DataGridColumn> list2 = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
		for (int i = _od; i < list2.Count; i++)
		{
			int num = i;
			DataGridColumn dataGridColumn = list2[num];
			System.Windows.Controls.Button button = new System.Windows.Controls.Button();
			button.Height = 25.0;
			button.Background = Brushes.Transparent;
			button.Opacity = opacity;
			button.ToolTip = "Klikom premještate filter na poziciju za pretraživanje polja iznad kojeg se filter nalazi.";
			button.BorderBrush = Brushes.Gray;
			button.Cursor = Cursors.Hand;
			button.VerticalAlignment = VerticalAlignment.Center;
			button.HorizontalAlignment = HorizontalAlignment.Center;
			button.Click += btn_Click;
			NXTextBlock nXTextBlock = new NXTextBlock();
			nXTextBlock.Foreground = Brushes.Gray;
			nXTextBlock.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
			nXTextBlock.Tag = num;
			gridFilters.Children.Add(nXTextBlock);
			_listTextBlock.Add(nXTextBlock);
			ColumnDefinition columnDefinition = new ColumnDefinition();
			ColumnDefinition columnDefinition2 = new ColumnDefinition();
			// Binding the widths to the column's ActualWidth makes the strip and the totals row
			// follow column resizing without extra code.
			Binding binding = new Binding("ActualWidth");
			binding.Source = dataGridColumn;
			Binding binding2 = new Binding("Visibility");
			binding2.Source = dataGridColumn;
			// Hidden columns get zero-width definitions and no button, so the Grid column numbers
			// still equal display indexes. Their blocks keep Grid column 0.
			if (dataGridColumn.Visibility != Visibility.Visible)
			{
				columnDefinition.Width = new GridLength(0.0);
				columnDefinition2.Width = new GridLength(0.0);
				gridFilters.ColumnDefinitions.Add(columnDefinition);
				gridInfo.ColumnDefinitions.Add(columnDefinition2);
			}
			else
			{
				columnDefinition.SetBinding(ColumnDefinition.WidthProperty, binding);
				columnDefinition2.SetBinding(ColumnDefinition.WidthProperty, binding);
				button.SetBinding(WidthProperty, binding);
				button.SetBinding(VisibilityProperty, binding2);
				gridFilters.ColumnDefinitions.Add(columnDefinition);
				gridInfo.ColumnDefinitions.Add(columnDefinition2);
				System.Windows.Controls.Grid.SetColumn(nXTextBlock, gridFilters.ColumnDefinitions.IndexOf(columnDefinition));
				System.Windows.Controls.Grid.SetColumn(button, gridFilters.ColumnDefinitions.IndexOf(columnDefinition));
				// The Grid column is the display index. Because exactly one definition is added
				// per column in order, IndexOf above gives the same value.
				System.Windows.Controls.Grid.SetColumn(nXTextBlock, num);
				System.Windows.Controls.Grid.SetColumn(button, num);
				// Display index 0 holds the select-all check box instead of a filter button.
				if (num == 0)
				{
					System.Windows.Controls.Grid.SetColumn(chCkeck, 0);
				}
				else
				{
					gridFilters.Children.Add(button);
				}
			}
			// Only numeric text columns with PrintSaldo get a totals block, placed in the same
			// grid column as the data column.
			if (dataGridColumn.GetType() == typeof(NXDataGridTextColumn))
			{
				if ((dataGridColumn as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DecimalColumn || (dataGridColumn as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DoubleColumn || (dataGridColumn as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.IntegerColumn)
				{
					// continue also skips the _filterData seeding below, so such a column gets no
					// key here.
					if (!(dataGridColumn as NXDataGridTextColumn).PrintSaldo)
					{
						continue;
					}
					TextBlock textBlock = new TextBlock();
					textBlock.SetBinding(VisibilityProperty, binding2);
					textBlock.Background = (new BrushConverter().ConvertFromString("#99f39e") as SolidColorBrush);
					textBlock.Text = "...";
					textBlock.Foreground = Brushes.Black;
					textBlock.VerticalAlignment = VerticalAlignment.Top;
					textBlock.Margin = new Thickness(3.0, 3.0, 3.0, 0.0);
					textBlock.TextAlignment = TextAlignment.Right;
					listaIznosa.Add(new BrojcaniTexBlock(num, textBlock));
					gridInfo.Children.Add(textBlock);
					System.Windows.Controls.Grid.SetColumn(textBlock, num);
				}
			}
			// Check-box columns start with a null criterion, which means no restriction.
			if (dataGridColumn is NXDataGridCheckBoxColumn)
			{
				if (!_filterData.Keys.Contains(FindObjectName(dataGridColumn)))
				{
					_filterData.Add(FindObjectName(dataGridColumn), null);
				}
				continue;
			}
			// Text columns start with an empty string, date columns with a blank DateFilter, and
			// decimal columns with a zero IznosFilter. All of these are dropped from bList as
			// inactive.
			if (dataGridColumn is NXDataGridTextColumn)
			{
				if ((dataGridColumn as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.TextColumn)
				{
					if (!_filterData.Keys.Contains(FindObjectName(dataGridColumn)))
					{
						_filterData.Add(FindObjectName(dataGridColumn), "");
					}
				}
				else if ((dataGridColumn as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DateTimeColumn)
				{
					if (!_filterData.Keys.Contains(FindObjectName(dataGridColumn)))
					{
						_filterData.Add(FindObjectName(dataGridColumn), new DateFilter());
					}
				}
				else if ((dataGridColumn as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DecimalColumn && !_filterData.Keys.Contains(FindObjectName(dataGridColumn)))
				{
					_filterData.Add(FindObjectName(dataGridColumn), new IznosFilter());
				}
				continue;
			}
			// Other column types get an empty-string criterion when a field name is found.
			string text = FindObjectName(dataGridColumn);
			if (text != null && !_filterData.Keys.Contains(text))
			{
				_filterData.Add(FindObjectName(dataGridColumn), "");
			}
		}
		NotifyPropertyChanged("BrojZapisa");
		// Puts the editor over display position 1, the first column after the select-all column.
		FindAndSetActiveSetAt(1);
	}

	/// <summary>
	/// Reads the element's x:Name through the dependency property.
	/// </summary>
	public string GetName(DependencyObject obj)
	{
		return (string)obj.GetValue(FrameworkElement.NameProperty);
	}

	/// <summary>
	/// Identifies a column by the name of the field in the grid's class that holds the same
	/// instance, compared by reference. For example, a column held in a field named colA yields
	/// "colA". When no field holds the column, Find returns null and .Name throws, so every such
	/// column maps to the same empty key.
	/// </summary>
	private string FindObjectName(object obj)
	{
		try
		{
			return new List<FieldInfo>(custDataGrid.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)).Find((FieldInfo info) => obj == info.GetValue(custDataGrid)).Name;
		}
		catch (Exception)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Deferred to Input priority. It focuses the grid, sends a Tab, sets the saved selected index
	/// again, and moves focus into the selected row when its container exists.
	/// </summary>
	public void FocusDataGrid()
	{
		try
		{
			base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, (ThreadStart)delegate
			{
				int selectedIndex = custDataGrid.SelectedIndex;
				custDataGrid.Focus();
				if (Keyboard.PrimaryDevice != null && Keyboard.PrimaryDevice.ActiveSource != null)
				{
					KeyEventArgs keyEventArgs = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab);
					keyEventArgs.RoutedEvent = Keyboard.KeyDownEvent;
					InputManager.Current.ProcessInput(keyEventArgs);
				}
				// The Tab sent above can move the selection, so the saved index is applied again.
				custDataGrid.SelectedIndex = selectedIndex;
				if (custDataGrid != null && selectedIndex != -1 && custDataGrid.Items.Count > 0)
				{
					custDataGrid.SelectedIndex = selectedIndex;
					DataGridRow dataGridRow = (DataGridRow)custDataGrid.ItemContainerGenerator.ContainerFromIndex(selectedIndex);
					if (dataGridRow != null)
					{
						DataGridRow dataGridRow2 = dataGridRow;
						TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
						dataGridRow2.MoveFocus(request);
					}
				}
			});
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Top margin for the totals viewer so it sits just below the grid's rows.
	/// CustDataGrid_SizeChanged sets it on every resize.
	/// </summary>
	public int MarginCalc
	{
		get
		{
			return _marginCalc;
		}
		set
		{
			_marginCalc = value;
			infoCalcsScrollViewer.Margin = new Thickness(infoCalcsScrollViewer.Margin.Left, _marginCalc, infoCalcsScrollViewer.Margin.Right, infoCalcsScrollViewer.Margin.Bottom);
		}
	}

	/// <summary>
	/// Adds the grid to gridData and keeps 40 units free at its bottom for the totals row.
	/// </summary>
	private void CustomizeCustomDataGrid(System.Windows.Controls.DataGrid dg)
	{
		gridData.Children.Add(custDataGrid);
		custDataGrid.SizeChanged += CustDataGrid_SizeChanged;
		custDataGrid.Margin = new Thickness(custDataGrid.Margin.Left, custDataGrid.Margin.Top, custDataGrid.Margin.Right, 40.0);
	}

	private void CustDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
	{
		try
		{
			// The cast truncates before 5 is added; for example, a height of 300.7 gives 305.
			MarginCalc = (int)custDataGrid.ActualHeight + 5;
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Tests one text cell against the column's string criterion, ignoring case. It is a prefix
	/// match, or a substring match when chkContains is checked, and chkInvertFilter flips the
	/// outcome. For example, with criterion "ab" and value "xAbc", prefix mode fails, contains mode
	/// passes, and inverted contains fails.
	/// </summary>
	public bool FilterCheckStringColumn(string value, string dataColumnName)
	{
		try
		{
			// An empty or whitespace-only criterion returns false. DoFiltering only calls this for
			// criteria whose text is not empty, so a criterion of spaces hides every row. A
			// missing key throws, and the catch also returns false.
			if (FilterData[dataColumnName].ToString().Trim() == string.Empty)
			{
				return false;
			}
			if (dataColumnName == string.Empty)
			{
				return true;
			}
			if (string.IsNullOrEmpty(value))
			{
				value = "";
			}
			if (FilterData[dataColumnName] == null)
			{
				FilterData[dataColumnName] = "";
			}
			if (FilterData[dataColumnName].ToString() == string.Empty && FilterInvert)
			{
				return true;
			}
			// ToLower uses the current culture for both sides.
			if (FilterContains)
			{
				if (value.ToLower().Contains(FilterData[dataColumnName].ToString().ToLower()))
				{
					if (FilterInvert)
					{
						return false;
					}
					return true;
				}
				if (FilterInvert)
				{
					return true;
				}
				return false;
			}
			if (value.ToLower().StartsWith(FilterData[dataColumnName].ToString().ToLower()))
			{
				if (FilterInvert)
				{
					return false;
				}
				return true;
			}
			if (FilterInvert)
			{
				return true;
			}
			return false;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// A row passes when the column has no bool criterion; otherwise it passes only when its value
	/// equals the stored bool. A null value makes value.Value throw, and the catch passes the row,
	/// as it does for a missing key.
	/// </summary>
	public bool FilterCheckBoolColumn(bool? value, string dataColumnName)
	{
		try
		{
			if (FilterData[dataColumnName] == null)
			{
				return true;
			}
			if (dataColumnName == string.Empty)
			{
				return true;
			}
			if (FilterData[dataColumnName] == null)
			{
				return true;
			}
			if (!(FilterData[dataColumnName] as bool?).HasValue)
			{
				return true;
			}
			// The as-cast yields null for a non-bool criterion, which the check above treats as no
			// restriction.
			return (FilterData[dataColumnName] as bool?).Value == value.Value;
		}
		catch
		{
			return true;
		}
	}

	/// <summary>
	/// Compares dates only, dropping the time of day, according to CboSelIndex. Rows with no date
	/// always pass, as do all rows when the index is 0 or the range lacks either end. For example,
	/// a value at 23:59 on the range's end day passes, because only .Date is compared.
	/// </summary>
	public bool FilterCheckDateColumn(DateTime? value, string dataColumnName)
	{
		try
		{
			if (FilterData[dataColumnName] == null)
			{
				return true;
			}
			if (dataColumnName == string.Empty)
			{
				return true;
			}
			if (!value.HasValue)
			{
				return true;
			}
			if (FilterData[dataColumnName] is DateFilter dateFilter)
			{
				switch (dateFilter.CboSelIndex)
				{
				case 0:
					return true;
				case 1:
					if (!dateFilter.Date1.HasValue || !dateFilter.Date2.HasValue)
					{
						return true;
					}
					if (value.Value.Date >= dateFilter.Date1.Value.Date)
					{
						return value.Value.Date <= dateFilter.Date2.Value.Date;
					}
					return false;
				case 2:
					// For modes 2 to 5 a missing Date1 throws on .Value, and the catch passes the
					// row.
					return value.Value.Date > dateFilter.Date1.Value.Date;
				case 3:
					return value.Value.Date >= dateFilter.Date1.Value.Date;
				case 4:
					return value.Value.Date == dateFilter.Date1.Value.Date;
				case 5:
					return value.Value.Date < dateFilter.Date1.Value.Date;
				case 6:
					// Unlike the other single-bound modes, this one checks Date1 first and rejects
					// the row when it is missing.
					return dateFilter.Date1.HasValue && value.Value.Date <= dateFilter.Date1.Value.Date;
				}
			}
			return true;
		}
		catch
		{
			return true;
		}
	}

	/// <summary>
	/// Applies the same index scheme as the date check to doubles. A missing key or a
	/// non-IznosFilter criterion lets the row pass.
	/// </summary>
	public bool FilterCheckValueColumn(double value, string dataColumnName)
	{
		try
		{
			if (FilterData[dataColumnName] == null)
			{
				return true;
			}
			if (dataColumnName == string.Empty)
			{
				return true;
			}
			if (FilterData[dataColumnName] is IznosFilter iznosFilter)
			{
				switch (iznosFilter.CboSelIndex)
				{
				case 0:
					return true;
				case 1:
					// Both ends are inclusive; for example, 10..20 accepts 10 and 20.
					return (value >= iznosFilter.Iznos1) & (value <= iznosFilter.Iznos2);
				case 2:
					return value > iznosFilter.Iznos1;
				case 3:
					return value >= iznosFilter.Iznos1;
				case 4:
					// An exact double comparison, so a computed value such as 0.1 + 0.2 does not
					// equal an entered 0.3.
					return value == iznosFilter.Iznos1;
				case 5:
					return value < iznosFilter.Iznos1;
				case 6:
					return value <= iznosFilter.Iznos1;
				}
			}
			return true;
		}
		catch
		{
			return true;
		}
	}

	/// <summary>
	/// Unlike the upper bound, the first amount is stored on every keystroke, with no debounce.
	/// </summary>
	private void txtIznos1_TextChanged(object sender, TextChangedEventArgs e)
	{
		try
		{
			if (!txtIznos1.IsKeyboardFocusWithin)
			{
				return;
			}
			bool flag = false;
			if (txtIznos2.Visibility == Visibility.Visible)
			{
				flag = true;
			}
			List<DataGridColumn> list2 = custDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			if (_filterResetActivated)
			{
				return;
			}
			if (_filterData.Count == 0)
			{
				return;
			}
			int num = System.Windows.Controls.Grid.GetColumn(gridIznos);
			if (_filterData[FindObjectName(list2[num])] is IznosFilter iznosFilter)
			{
				iznosFilter.Iznos1 = txtIznos1.ValueAsDbl;
				iznosFilter.CboSelIndex = cboIznosOptions.SelectedIndex;
			}
			else
			{
				iznosFilter = new IznosFilter(txtIznos1.ValueAsDbl, 0.0, cboIznosOptions.SelectedIndex);
			}
			_listTextBlock[num].Tag2 = iznosFilter;
			// In range mode, the debounced txtIznos2 handler triggers the filtering instead.
			if (!flag)
			{
				RaiseFilterChanged(null);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Forces layout so the first row's container exists; an empty grid throws and is ignored.
	/// </summary>
	public void ScrollIntoFirstPosition()
	{
		try
		{
			CustDataGrid.UpdateLayout();
			CustDataGrid.ScrollIntoView(CustDataGrid.Items[0]);
		}
		catch
		{
		}
	}

	/// <summary>
	/// Debounces the upper amount in the same way as txtFilter, restarting a 1000 ms timer that
	/// carries the latest text.
	/// </summary>
	private void txtIznos2_TextChanged(object sender, TextChangedEventArgs e)
	{
		try
		{
			if (txtIznos2.IsKeyboardFocusWithin)
			{
				if (_typingTimer2 == null)
				{
					_typingTimer2 = new DispatcherTimer();
					_typingTimer2.Interval = TimeSpan.FromMilliseconds(1000.0);
					_typingTimer2.Tick += handleTypingTimerTimeout2;
				}
				_typingTimer2.Stop();
				_typingTimer2.Tag = (sender as System.Windows.Controls.TextBox).Text;
				_typingTimer2.Start();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Shows or hides the export panel together with its separator.
	/// </summary>
	private void btnToPdf_Click(object sender, RoutedEventArgs e)
	{
		if (BottomRightPanel.Visibility == Visibility.Collapsed)
		{
			BottomRightPanel.Visibility = Visibility.Visible;
			bSeparator.Visibility = Visibility.Visible;
		}
		else
		{
			BottomRightPanel.Visibility = Visibility.Collapsed;
			bSeparator.Visibility = Visibility.Collapsed;
		}
	}

	/// <summary>
	/// Reads the text shown in a cell that has been rendered. It finds the row container, then the
	/// cell through the row's cells presenter, and scrolls it into view if virtualisation has not
	/// created it yet. Returns null when the row container is not found, and "" when the content is
	/// not a TextBlock, as with check-box or template columns.
	/// </summary>
	private string GetCell(System.Windows.Controls.DataGrid dataGrid, int row, int column)
	{
		DataGridRow row2 = Helper.GetRow(dataGrid, row);
		if (row2 != null)
		{
			DataGridCellsPresenter visualChild = Helper.GetVisualChild<DataGridCellsPresenter>(row2);
			DataGridCell obj = (DataGridCell)visualChild.ItemContainerGenerator.ContainerFromIndex(column);
			if (obj == null)
			{
				// Scrolling to the cell lets the presenter create it, so the second lookup can
				// succeed.
				dataGrid.ScrollIntoView(row2, dataGrid.Columns[column]);
				obj = (DataGridCell)visualChild.ItemContainerGenerator.ContainerFromIndex(column);
			}
			try
			{
				return ((TextBlock)obj.Content).Text;
			}
			catch
			{
				return "";
			}
		}
		return null;
	}

	/// <summary>
	/// Lazily yields the row containers that exist now for items of ItemsSource, skipping
	/// virtualised rows. A null ItemsSource yields a single null.
	/// </summary>
	public IEnumerable<DataGridRow> GetDataGridRows(System.Windows.Controls.DataGrid grid)
	{
		IEnumerable itemsSource = grid.ItemsSource;
		if (itemsSource == null)
		{
			yield return null;
			yield break;
		}
		foreach (object item in itemsSource)
		{
			if (grid.ItemContainerGenerator.ContainerFromItem(item) is DataGridRow dataGridRow)
			{
				yield return dataGridRow;
			}
		}
	}

	/// <summary>
	/// The header check box selects or clears the selection marks of every row through the grid.
	/// </summary>
	private void CheckBox_Checked(object sender, RoutedEventArgs e)
	{
		try
		{
			custDataGrid.SelectAllChk();
		}
		catch
		{
		}
	}

	private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
	{
		try
		{
			custDataGrid.DeselectAllChk();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Changing the contains or invert option refilters at once.
	/// </summary>
	private void chkContains_Checked(object sender, RoutedEventArgs e)
	{
		RaiseFilterChanged(null);
	}

	private void chkInvertFilter_Unchecked(object sender, RoutedEventArgs e)
	{
		RaiseFilterChanged(null);
	}

	private void chkInvertFilter_Checked(object sender, RoutedEventArgs e)
	{
		RaiseFilterChanged(null);
	}

	/// <summary>
	/// Runs the export whose radio button is checked. Exceptions that escape an exporter are shown
	/// in a message box.
	/// </summary>
	private void Button_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			if (radPDF.IsChecked.Value)
			{
				PDFCreator();
			}
			if (radExcel.IsChecked.Value)
			{
				ExcelCreatorEPPv2();
			}
			if (radText.IsChecked.Value)
			{
				TextCreator();
			}
		}
		catch (Exception ex)
		{
			NXMsgBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
		}
	}

	/// <summary>
	/// Asks for a folder, then writes a landscape A4 PDF. It holds a title with the report name and
	/// today's date, the record count, a table of the current filter texts of visible columns, and
	/// a table with a row-number column, the headers and every row's displayed cell text. Both
	/// tables have one extra column for the row number.
	/// </summary>
	private void PDFCreator()
	{
		try
		{
			base.Cursor = Cursors.Wait;
			string selectedPath = "";
			System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				selectedPath = folderBrowserDialog.SelectedPath;
			}
			else
			{
				base.Cursor = Cursors.Arrow;
				return;
			}
			iTextSharp.text.Font font = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN, 9f);
			string strReportName = txtNazivIspisa.Text + " - " + DateTime.Today.ToString("dd.MM.yyyy.");
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(strReportName);
			stringBuilder.AppendLine("Broj zapisa: " + custDataGrid.Items.Count.ToString());
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
			// Column count is the number of visible columns plus one for the number column.
			iTextSharp.text.pdf.PdfPTable pdfPTable = new iTextSharp.text.pdf.PdfPTable(1 + custDataGrid.Columns.Where((DataGridColumn x) => x.Visibility == Visibility.Visible).Count());
			pdfPTable.DefaultCell.Padding = 3f;
			pdfPTable.WidthPercentage = 90f;
			pdfPTable.HorizontalAlignment = 1;
			pdfPTable.DefaultCell.BorderWidth = 1f;
			// Empty first cell keeps the filter texts aligned under the data columns.
			pdfPTable.AddCell(new iTextSharp.text.Phrase("", font));
			foreach (DataGridColumn column in custDataGrid.Columns)
			{
				if (column.Visibility == Visibility.Visible)
				{
					int index = custDataGrid.Columns.IndexOf(column);
					// The column's position in Columns is used to index _listTextBlock, which is
					// ordered by display index.
					iTextSharp.text.pdf.PdfPCell pdfPCell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(_listTextBlock[index].Text, font));
					pdfPCell.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);
					pdfPTable.AddCell(pdfPCell);
				}
			}
			iTextSharp.text.pdf.PdfPTable pdfPTable2 = new iTextSharp.text.pdf.PdfPTable(1 + custDataGrid.Columns.Where((DataGridColumn x) => x.Visibility == Visibility.Visible).Count());
			pdfPTable2.DefaultCell.Padding = 3f;
			pdfPTable2.WidthPercentage = 90f;
			pdfPTable2.HorizontalAlignment = 1;
			pdfPTable2.DefaultCell.BorderWidth = 0.3f;
			iTextSharp.text.pdf.PdfPCell pdfPCell2 = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("RBr.", font));
			pdfPCell2.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);
			pdfPTable2.AddCell(pdfPCell2);
			foreach (DataGridColumn column2 in custDataGrid.Columns)
			{
				if (column2.Visibility == Visibility.Visible)
				{
					iTextSharp.text.pdf.PdfPCell pdfPCell3 = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase((column2.Header == null) ? "" : column2.Header.ToString(), font));
					pdfPCell3.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);
					pdfPTable2.AddCell(pdfPCell3);
				}
			}
			if (custDataGrid.ItemsSource != null)
			{
				foreach (object item in custDataGrid.Items)
				{
					// IndexOf gives a 1-based number that follows the current view order, after
					// sorting and filtering.
					pdfPTable2.AddCell(new iTextSharp.text.Phrase((custDataGrid.Items.IndexOf(item) + 1).ToString() + ".", font));
					for (int i = _od; i < custDataGrid.Columns.Count; i++)
					{
						if (CustDataGrid.Columns[i].Visibility == Visibility.Visible)
						{
							string cell = GetCell(custDataGrid, custDataGrid.Items.IndexOf(item), i);
							if (cell != null)
							{
								pdfPTable2.AddCell(new iTextSharp.text.Phrase(cell, font));
							}
						}
					}
				}
			}
			// Timestamped file name in the chosen folder.
			string text = selectedPath + "\\Zalnotec_FilterIzvj_" + DateTime.Now.ToString("dd_MM_yyyy__hh_mm_ss") + ".pdf";
			using (System.IO.FileStream os = new System.IO.FileStream(text, System.IO.FileMode.Create))
			{
				// A bottom margin of 0 lets the table run to the page edge.
				iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate(), 10f, 10f, 10f, 0f);
				iTextSharp.text.pdf.PdfWriter.GetInstance(document, os);
				document.Open();
				document.Add(new iTextSharp.text.Paragraph(stringBuilder.ToString()));
				document.Add(pdfPTable);
				document.Add(pdfPTable2);
				document.Close();
				os.Close();
			}
			base.Cursor = Cursors.Arrow;
			NXMsgBox.Show("Izvještaj uspješno generiran!", "PDF izvještaj", MessageBoxButton.OK, MessageBoxImage.Asterisk, "", "", "", text);
		}
		catch (Exception ex)
		{
			NXMsgBox.Show("Izvještaj nije uspješno generiran! \r\n" + ex.Message, "PDF izvještaj", MessageBoxButton.OK, MessageBoxImage.Hand);
		}
	}

	/// <summary>
	/// Excel export based on rendered cell text from GetCell, with headers in row 1.
	/// </summary>
	private void ExcelCreatorEPP()
	{
		base.Cursor = Cursors.Wait;
		string selectedPath = "";
		System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
		if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			selectedPath = folderBrowserDialog.SelectedPath;
		}
		else
		{
			base.Cursor = Cursors.Arrow;
			return;
		}
		List<ExcelPositions> list = new List<ExcelPositions>();
		using ExcelPackage excelPackage = new ExcelPackage();
		ExcelWorksheet excelWorksheet = excelPackage.Workbook.Worksheets.Add("Sheet1");
		int PositionIndex = 1;
		excelWorksheet.Row(1).Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
		excelWorksheet.Row(1).Style.Font.Bold = true;
		foreach (DataGridColumn column in custDataGrid.Columns)
		{
			if (column.Visibility == Visibility.Visible)
			{
				int columnIndex = CustDataGrid.Columns.IndexOf(column);
				list.Add(new ExcelPositions(PositionIndex, columnIndex));
				excelWorksheet.Cells[1, PositionIndex].Value = column.Header.ToString();
				PositionIndex++;
			}
		}
		if (custDataGrid.ItemsSource != null)
		{
			for (int i = 0; i < custDataGrid.Items.Count; i++)
			{
				foreach (ExcelPositions item in list)
				{
					string cell = GetCell(custDataGrid, i, item.ColumnIndex);
					// Maps row i to sheet row i + 2: i = 0 gives 0 and then 2, i = 1 gives 2 and
					// then 3, and i = 2 gives 3 and then 4.
					int num = ((i == 0) ? i : (i + 1));
					if (num == 0)
					{
						num += 2;
					}
					else
					{
						num++;
					}
					if (cell != null)
					{
						excelWorksheet.Cells[num, item.ExcelPosition].Value = cell;
					}
					else
					{
						excelWorksheet.Cells[num, item.ExcelPosition].Value = "";
					}
				}
			}
		}
		excelWorksheet.Cells.AutoFitColumns();
		string text = selectedPath + "\\Zalnotec_FilterIzvj_" + DateTime.Now.ToString("dd_MM_yyyy__hh_mm_ss") + ".xlsx";
		// The file is created and closed first, and WriteAllBytes then replaces its content with
		// the package bytes.
		System.IO.File.Create(text).Close();
		System.IO.File.WriteAllBytes(text, excelPackage.GetAsByteArray());
		excelPackage.Dispose();
		base.Cursor = Cursors.Arrow;
		NXMsgBox.Show("Izvještaj uspješno generiran!", "EXCEL izvještaj", MessageBoxButton.OK, MessageBoxImage.Asterisk, "", "", "", text);
	}

	/// <summary>
	/// Exports the visible columns in display order to a sheet. It uses the bound data values
	/// obtained through GetBoundValue rather than rendered text, so numbers stay numeric in the
	/// sheet. Rows are written from sheet row 2 under bold headers.
	/// </summary>
	private void ExcelCreatorEPPv2()
	{
		base.Cursor = Cursors.Wait;
		string selectedPath = "";
		System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
		if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			selectedPath = folderBrowserDialog.SelectedPath;
		}
		else
		{
			base.Cursor = Cursors.Arrow;
			return;
		}
		using (ExcelPackage pckg = new ExcelPackage())
		{
			ExcelWorksheet excelWorksheet = pckg.Workbook.Worksheets.Add("Podaci");
			// Ordering by DisplayIndex makes the sheet match what the user sees, unlike the
			// position-based exports.
			List<DataGridColumn> list = (from c in custDataGrid.Columns
				where c.Visibility == Visibility.Visible
				orderby c.DisplayIndex
				select c).ToList();
			for (int i = 0; i < list.Count; i++)
			{
				excelWorksheet.Cells[1, 1 + i].Value = ((list[i].Header != null) ? list[i].Header.ToString() : string.Empty);
				excelWorksheet.Cells[1, 1 + i].Style.Font.Bold = true;
			}
			int num = 2;
			foreach (object item in custDataGrid.Items)
			{
				// The grid's blank new-row entry is not data and is skipped.
				if (item == CollectionView.NewItemPlaceholder)
				{
					continue;
				}
				for (int j = 0; j < list.Count; j++)
				{
					object boundValue = GetBoundValue(item, list[j]);
					if (boundValue == null)
					{
						continue;
					}
					ExcelRange excelRange = excelWorksheet.Cells[num, 1 + j];
					if (boundValue is DateTime dateTime)
					{
						// Dates at midnight are written without a time; for example, a date with
						// time 14:05 keeps " 14:05".
						excelRange.Value = ((dateTime.TimeOfDay == TimeSpan.Zero) ? dateTime.ToString("dd.MM.yyyy") : dateTime.ToString("dd.MM.yyyy HH:mm"));
					}
					else
					{
						excelRange.Value = boundValue;
					}
				}
				num++;
			}
			// Dimension covers the used cells, so autofit only touches columns that were written.
			excelWorksheet.Cells[excelWorksheet.Dimension.Address].AutoFitColumns();
			string text = selectedPath + "\\Zalnotec_FilterIzvj_" + DateTime.Now.ToString("dd_MM_yyyy__hh_mm_ss") + ".xlsx";
			System.IO.File.Create(text).Close();
			System.IO.File.WriteAllBytes(text, pckg.GetAsByteArray());
			pckg.Dispose();
			base.Cursor = Cursors.Arrow;
			NXMsgBox.Show("Izvještaj uspješno generiran!", "EXCEL izvještaj", MessageBoxButton.OK, MessageBoxImage.Asterisk, "", "", "", text);
		}
	}

	/// <summary>
	/// Evaluates a column's binding for one item outside the visual tree. The path, converter and
	/// formatting are copied onto a new one-way binding whose source is the item, and the value is
	/// read through a BindingProxy. Returns null for columns that are not bound and for bindings
	/// that are not a Binding, such as a MultiBinding.
	/// </summary>
	private static object GetBoundValue(object dataItem, DataGridColumn column)
	{
		DataGridBoundColumn dataGridBoundColumn = column as DataGridBoundColumn;
		if (dataGridBoundColumn == null)
		{
			return null;
		}
		Binding binding = dataGridBoundColumn.Binding as Binding;
		if (binding == null)
		{
			return null;
		}
		Binding binding2 = new Binding
		{
			Path = binding.Path,
			Source = dataItem,
			Mode = BindingMode.OneWay,
			Converter = binding.Converter,
			ConverterParameter = binding.ConverterParameter,
			StringFormat = binding.StringFormat,
			TargetNullValue = binding.TargetNullValue,
			FallbackValue = binding.FallbackValue
		};
		// A binding with an explicit Source is evaluated when it is set, so Value can be read
		// immediately afterwards.
		BindingProxy bindingProxy = new BindingProxy();
		BindingOperations.SetBinding(bindingProxy, BindingProxy.ValueProperty, binding2);
		object value = bindingProxy.Value;
		BindingOperations.ClearBinding(bindingProxy, BindingProxy.ValueProperty);
		return value;
	}

	/// <summary>
	/// Writes one line per row without a header: the 1-based number, then each visible column's
	/// rendered text in declaration order, each followed by ';'. For example, a row reads
	/// "1;Foo;12.50;".
	/// </summary>
	private void TextCreator()
	{
		base.Cursor = Cursors.Wait;
		string selectedPath = "";
		System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
		if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			selectedPath = folderBrowserDialog.SelectedPath;
		}
		else
		{
			base.Cursor = Cursors.Arrow;
			return;
		}
		List<ExcelPositions> list = new List<ExcelPositions>();
		StringBuilder stringBuilder = new StringBuilder();
		int num = 1;
		foreach (DataGridColumn column in custDataGrid.Columns)
		{
			if (column.Visibility == Visibility.Visible)
			{
				int columnIndex = CustDataGrid.Columns.IndexOf(column);
				list.Add(new ExcelPositions(num, columnIndex));
				num++;
			}
		}
		if (custDataGrid.ItemsSource != null)
		{
			for (int i = 0; i < custDataGrid.Items.Count; i++)
			{
				bool flag = false;
				foreach (ExcelPositions item in list)
				{
					if (!flag)
					{
						// The number is written once, before the first column of each row.
						stringBuilder.Append(i + 1 + ";");
						flag = true;
					}
					string cell = GetCell(custDataGrid, i, item.ColumnIndex);
					// A null cell adds nothing before the separator, so the column count per line
					// stays the same.
					stringBuilder.Append(cell + ";");
				}
				stringBuilder.AppendLine();
			}
		}
		string text = selectedPath + "\\Zalnotec_FilterIzvj_" + DateTime.Now.ToString("dd_MM_yyyy__hh_mm_ss") + ".txt";
		System.IO.File.WriteAllText(text, stringBuilder.ToString());
		base.Cursor = Cursors.Arrow;
		NXMsgBox.Show("Izvještaj uspješno generiran!", "TXT izvještaj", MessageBoxButton.OK, MessageBoxImage.Asterisk, "", "", "", text);
	}

	private void btnOdustani_Click(object sender, RoutedEventArgs e)
	{
	}

	/// <summary>
	/// Opens SelectColumns with every column's header, field name, display index and visible flag,
	/// ordered by display index. On OK, columns are matched by header text: chosen ones become
	/// visible, the rest are collapsed, and each takes the display index from the dialog. The strip
	/// and the column-type cache are rebuilt at the end either way.
	/// </summary>
	private void btnHideColumns_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			List<ShowHideColumnsClass> list = new List<ShowHideColumnsClass>();
			for (int i = 0; i < CustDataGrid.Columns.Count; i++)
			{
				DataGridColumn dataGridColumn = custDataGrid.Columns[i];
				if (dataGridColumn != null)
				{
					string columnName = string.Empty;
					if (dataGridColumn.Header != null)
					{
						columnName = dataGridColumn.Header.ToString();
					}
					string columnIdentifier = FindObjectName(dataGridColumn);
					int displayIndex = dataGridColumn.DisplayIndex;
					bool isSelected = dataGridColumn.Visibility != Visibility.Collapsed;
					list.Add(new ShowHideColumnsClass(columnName, columnIdentifier, displayIndex, isSelected));
				}
			}
			// The dialog is given the columns in display order so it can show and return the
			// current arrangement.
			SelectColumns selectColumns = new SelectColumns(list.OrderBy((ShowHideColumnsClass x) => x.DisplayIndex).ToList(), null, false);
			bool? flag = selectColumns.ShowDialog();
			if (flag.HasValue && flag.Value)
			{
				List<ShowHideColumnsClass> selectedColumnsList = selectColumns.SelectedColumnsList;
				foreach (ShowHideColumnsClass item in selectedColumnsList)
				{
					foreach (DataGridColumn column in CustDataGrid.Columns)
					{
						try
						{
							// Matching is by header text, so two columns with the same header are
							// handled together.
							if (column.Header.ToString() == item.ColumnName)
							{
								column.Visibility = Visibility.Visible;
							}
						}
						catch (Exception)
						{
						}
					}
				}
				List<ShowHideColumnsClass> notSelectedColumns = selectColumns.NotSelectedColumns;
				WriteListOfHiddenColumns = new List<string>();
				WriteListOfSortedColumns = new List<SortedColumnsClass>();
				foreach (ShowHideColumnsClass item2 in notSelectedColumns)
				{
					foreach (DataGridColumn column2 in CustDataGrid.Columns)
					{
						if (column2.Header == null || !(column2.Header.ToString() == item2.ColumnName))
						{
							continue;
						}
						column2.Visibility = Visibility.Collapsed;
						column2.DisplayIndex = item2.DisplayIndex;
						// Hidden columns are recorded by field name, and their display index is
						// added to the sorted list as well.
						WriteListOfHiddenColumns.Add(item2.ColumnIdentifier);
						SortedColumnsClass sortedColumn = new SortedColumnsClass
						{
							ColumnName = item2.ColumnIdentifier,
							ColumnDisplayIndex = item2.DisplayIndex
						};
						WriteListOfSortedColumns.Add(sortedColumn);
						break;
					}
				}
				foreach (ShowHideColumnsClass item3 in selectedColumnsList)
				{
					foreach (DataGridColumn column3 in CustDataGrid.Columns)
					{
						if (column3.Header != null && column3.Header.ToString() == item3.ColumnName)
						{
							column3.DisplayIndex = item3.DisplayIndex;
							SortedColumnsClass item4 = new SortedColumnsClass
							{
								ColumnName = item3.ColumnIdentifier,
								ColumnDisplayIndex = item3.DisplayIndex
							};
							WriteListOfSortedColumns.Add(item4);
							break;
						}
					}
				}
				// Visibility changed, so the totals are recounted.
				btnOsvjeziSaldo_Click(null, null);
			}
			// Both persistence events receive the same args, carrying the grid's identifier, its
			// Guid and both write lists.
			if (selectColumns.SaveInDatabase)
			{
				HiddenColumnsEventArgs e2 = new HiddenColumnsEventArgs
				{
					DataGridIdentifier = CustDataGrid.DataGridIdentifier,
					ListOfIdentifiers = WriteListOfHiddenColumns,
					ListOfSortedIdentifiers = WriteListOfSortedColumns,
					DataGridGuid = CustDataGrid.GuidId
				};
				RaiseWriteHiddenColumnsInDatabase(e2);
				RaiseWriteSortedColumnsInDatabase(e2);
			}
			// The strip must be rebuilt because visibility and order both decide its layout.
			GenerateColumns();
			GenerateColumnTypes();
		}
		catch (Exception ex)
		{
			NXMsgBox.Show(ex.Message);
		}
	}

	/// <summary>
	/// Marks the control as loaded, so RaiseFilterChanged can work.
	/// </summary>
	private void UserControl_Loaded(object sender, RoutedEventArgs e)
	{
		try
		{
			loaded = true;
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Restores the full filter panels from the compact header.
	/// </summary>
	private void btnFilterShow_Click(object sender, RoutedEventArgs e)
	{
		ShowFilterPanels = true;
	}

	private void btnSakrij_Click(object sender, RoutedEventArgs e)
	{
		ShowFilterPanels = false;
	}

	/// <summary>
	/// Editing the record count shows the refresh button. Its click handler here only hides it
	/// again; the button is exposed through BtnOsvjeziZapise.
	/// </summary>
	private void txtBrojZadnjihZapisa_TextChanged(object sender, TextChangedEventArgs e)
	{
		try
		{
			if (txtBrojZadnjihZapisa.IsKeyboardFocusWithin)
			{
				btnOsvjezi.Visibility = Visibility.Visible;
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	/// <summary>
	/// Hides the refresh button after it is clicked.
	/// </summary>
	private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			btnOsvjezi.Visibility = Visibility.Collapsed;
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	/// <summary>
	/// An empty grid makes Items[0] throw, and the catch logs it.
	/// </summary>
	private void btnFirst_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			custDataGrid.SelectedIndex = 0;
			object o = custDataGrid.Items[0];
			custDataGrid.ScrollIntoView(o);
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	/// <summary>
	/// Selects and scrolls to the last row; an empty grid gives -1, and the exception is logged.
	/// </summary>
	private void btnlast_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			int num = custDataGrid.Items.Count - 1;
			custDataGrid.SelectedIndex = num;
			object o = custDataGrid.Items[num];
			custDataGrid.ScrollIntoView(o);
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	private void btnTrazi_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			RaiseFilterChanged(null);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Recounts totals on a fresh worker unless a filter pass is in progress. It is public so other
	/// code can ask for a recount.
	/// </summary>
	public void btnOsvjeziSaldo_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			if (!filteringData)
			{
				RefreshBWTotalValues();
				bWorkerForTotalValues.RunWorkerAsync();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Rebuilds the per-column cache DoFiltering uses, in display order. The binding path is found
	/// by trying each known bound column type in turn: a non-matching as-cast yields null, the
	/// member access throws, and the next type is tried. Columns matching none keep an empty path
	/// and are ignored by DoFiltering.
	/// </summary>
	private void GenerateColumnTypes()
	{
		try
		{
			columnsTypeAndNames = new List<ColumnTypesAndStuff>();
			List<DataGridColumn> list = CustDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
			foreach (DataGridColumn DGColumn in list)
			{
				string colBName = "";
				try
				{
					colBName = ((DGColumn as DataGridTextColumn).Binding as Binding).Path.Path;
				}
				catch
				{
					try
					{
						colBName = ((DGColumn as NXDataGridCheckBoxColumn).Binding as Binding).Path.Path;
					}
					catch
					{
						try
						{
							colBName = ((DGColumn as NXDataGridSelectChkBox).Binding as Binding).Path.Path;
						}
						catch
						{
							try
							{
								colBName = ((DGColumn as NXDataGridTemplateCheckBox).Binding as Binding).Path.Path;
							}
							catch
							{
							}
						}
					}
				}
				// Index is the position in display order, which DoFiltering uses to find the live
				// column again.
				columnsTypeAndNames.Add(new ColumnTypesAndStuff(FindObjectName(DGColumn), DGColumn.GetType(), list.IndexOf(DGColumn), colBName));
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Predicate set as cv.Filter, called once per row. A row is rejected by the first criterion it
	/// fails or by a null cell value in a filtered column. For example, with text criterion "ab"
	/// and a decimal range 10..20, a row passes only if its text starts with "ab" and its amount
	/// lies within 10..20.
	/// </summary>
	public bool DoFiltering(object item)
	{
		try
		{
			if (columnsTypeAndNames.Count == 0)
			{
				GenerateColumnTypes();
			}
			bool result = true;
			// With no dictionary, no pending change and no snapshot, every row passes.
			if (FilterData == null && !trackFilter && bList.Count == 0)
			{
				return true;
			}
			// After a criteria change the snapshot is rebuilt. Entries with a null value or empty
			// text are left out, and so are IznosFilters with both amounts 0 and DateFilters with
			// no dates. A criterion such as "> 0" with both amounts zero is therefore dropped.
			if (trackFilter)
			{
				bList = FilterData.Where((KeyValuePair<string, object> x) => x.Value != null && x.Value.ToString() != string.Empty).ToList();
				List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
				list.AddRange(bList);
				foreach (KeyValuePair<string, object> item2 in bList)
				{
					if (item2.Value.GetType() == typeof(IznosFilter) && (item2.Value as IznosFilter).Iznos1 == 0.0 && (item2.Value as IznosFilter).Iznos2 == 0.0)
					{
						list.RemoveAt(list.IndexOf(item2));
					}
					if (item2.Value.GetType() == typeof(DateFilter) && !(item2.Value as DateFilter).Date1.HasValue && !(item2.Value as DateFilter).Date2.HasValue)
					{
						list.RemoveAt(list.IndexOf(item2));
					}
				}
				bList = list;
				trackFilter = false;
			}
			// Every criterion in the snapshot must pass, so the loop returns false on the first
			// failure.
			foreach (KeyValuePair<string, object> b in bList)
			{
				// A criterion whose column is missing from the cache, or has no field name or no
				// binding path, is skipped rather than failed.
				ColumnTypesAndStuff obj = columnsTypeAndNames.Where((ColumnTypesAndStuff x) => x.ColumnName == b.Key).FirstOrDefault();
				if (obj == null || obj.ColumnName == string.Empty || obj.ColumnBindingName == string.Empty)
				{
					continue;
				}
				// Plain DataGridTextColumn entries are checked as text.
				if (obj.ColumnType == typeof(DataGridTextColumn))
				{
					try
					{
						if (item.GetPropValue(obj.ColumnBindingName) == null)
						{
							return false;
						}
						if (!FilterCheckStringColumn(item.GetPropValue(obj.ColumnBindingName).ToString(), obj.ColumnName))
						{
							return false;
						}
						continue;
					}
					catch
					{
						result = true;
						continue;
					}
				}
				if (obj.ColumnType == typeof(NXDataGridTextColumn))
				{
					List<DataGridColumn> list2 = CustDataGrid.Columns.OrderBy((DataGridColumn x) => x.DisplayIndex).ToList();
					// obj.Index is the display position recorded when the cache was built, so the
					// columns are read in the same order to find the live column and its kind.
					if ((list2[obj.Index] as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.TextColumn)
					{
						try
						{
							object propValue = item.GetPropValue(obj.ColumnBindingName);
							if (propValue == null)
							{
								return false;
							}
							if (!FilterCheckStringColumn(propValue.ToString(), obj.ColumnName))
							{
								return false;
							}
							continue;
						}
						catch
						{
							result = true;
							continue;
						}
					}
					if ((list2[obj.Index] as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DecimalColumn || (list2[obj.Index] as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DoubleColumn || (list2[obj.Index] as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.IntegerColumn)
					{
						try
						{
							object propValue2 = item.GetPropValue(obj.ColumnBindingName);
							if (propValue2 == null)
							{
								return false;
							}
							// The value is converted through its string form, so it follows the
							// current culture's number parsing.
							if (!FilterCheckValueColumn(Convert.ToDouble(propValue2.ToString()), obj.ColumnName))
							{
								return false;
							}
							continue;
						}
						catch
						{
							result = true;
							continue;
						}
					}
					if ((list2[obj.Index] as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.DateTimeColumn)
					{
						try
						{
							object propValue3 = item.GetPropValue(obj.ColumnBindingName);
							if (propValue3 == null)
							{
								return false;
							}
							// Convert.ToDateTime takes DateTime values directly; anything it
							// cannot convert throws, and the row passes this criterion.
							if (!FilterCheckDateColumn(Convert.ToDateTime(propValue3), obj.ColumnName))
							{
								return false;
							}
							continue;
						}
						catch
						{
							result = true;
							continue;
						}
					}
					if ((list2[obj.Index] as NXDataGridTextColumn).ColumnType == NXDataGridTextColumn.NXDataGridColumnType.CheckBoxColumn)
					{
						try
						{
							if (item.GetPropValue(obj.ColumnBindingName) == null)
							{
								return false;
							}
							// The unboxing cast throws for a value that is not a bool, and the
							// catch lets the row pass this criterion.
							if (!FilterCheckBoolColumn((bool)item.GetPropValue(obj.ColumnBindingName), obj.ColumnName))
							{
								return false;
							}
						}
						catch
						{
							result = true;
						}
					}
					continue;
				}
				if (obj.ColumnType == typeof(DataGridTextColumn))
				{
					try
					{
						if (item.GetPropValue(obj.ColumnBindingName) == null)
						{
							return false;
						}
						if (!FilterCheckStringColumn(item.GetPropValue(obj.ColumnBindingName).ToString(), obj.ColumnName))
						{
							return false;
						}
						continue;
					}
					catch
					{
						result = true;
						continue;
					}
				}
				if (obj.ColumnType == typeof(DataGridCheckBoxColumn))
				{
					try
					{
						if (item.GetPropValue(obj.ColumnBindingName) == null)
						{
							return false;
						}
						bool result2 = false;
						// The value's text is parsed, so only "True" or "False" in any case count;
						// anything else rejects the row.
						if (!bool.TryParse(item.GetPropValue(obj.ColumnBindingName).ToString(), out result2))
						{
							return false;
						}
						if (!FilterCheckBoolColumn(result2, obj.ColumnName))
						{
							return false;
						}
					}
					catch
					{
						result = true;
					}
					continue;
				}
				if (obj.ColumnType == typeof(NXDataGridCheckBoxColumn))
				{
					try
					{
						if (item.GetPropValue(obj.ColumnBindingName) == null)
						{
							return false;
						}
						bool result3 = false;
						if (!bool.TryParse(item.GetPropValue(obj.ColumnBindingName).ToString(), out result3))
						{
							return false;
						}
						if (!FilterCheckBoolColumn(result3, obj.ColumnName))
						{
							return false;
						}
					}
					catch
					{
						result = true;
					}
					continue;
				}
				if (obj.ColumnType != typeof(NXDataGridSelectChkBox))
				{
					continue;
				}
				try
				{
					if (item.GetPropValue(obj.ColumnBindingName) == null)
					{
						return false;
					}
					bool result4 = false;
					Console.WriteLine(item.GetPropValue(obj.ColumnBindingName).ToString());
					Console.WriteLine();
					if (!bool.TryParse(item.GetPropValue(obj.ColumnBindingName).ToString(), out result4))
					{
						return false;
					}
					if (!FilterCheckBoolColumn(result4, obj.ColumnName))
					{
						return false;
					}
					result = true;
				}
				catch
				{
					result = true;
				}
			}
			// result starts true and is only ever assigned true, so reaching this point means
			// every applicable criterion passed.
			return result;
		}
		catch (Exception ex)
		{
			Console.WriteLine("FILTER PORUKA GREŠKE:" + ex.Message);
			// An unexpected error lets the row through.
			return true;
		}
	}
}
