/*
 * Builds a WPF form for a report's parameters from a list of ReportParameterInfo, with one grid
 * row per parameter. DateTime parameters get date pickers, lookup parameters get combo boxes
 * filled from SQL Server or a static LookUpValueCollection, plain strings get text boxes and bools
 * get check boxes. Each editor's Tag holds the same ReportParameterInfo object as listParams, so
 * writing Tag.Value fills the list that is later passed on. After the rows are built, defaults are
 * applied by report code, then by global Settings, then overwritten by the user's saved values
 * from DSReportParametersView. On accept, control values are copied into the tags, saved per user
 * and report, and validated, and then PrintReport is raised with the list.
 */
using DataEvvarenMain;
using DataEvvarenReports;
using DataEvvarenMaster;
using DataManager;
using DevExpress.Utils;
using DevExpress.XtraReports.Parameters;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NXControlLibrary.UserControls;
using System.ComponentModel;

namespace DataEvvarenReports
{
/// <summary>
/// Interaction logic for RepParametersUC.xaml
/// </summary>
public partial class RepParametersUC : UserControl
{
	/// <summary>
	/// Raised by RaisePrintReport with the filled parameter list as sender and the print options in
	/// an EventHandlerReport; nothing is raised when there are no subscribers.
	/// </summary>
	public event EventHandler<EventHandlerReport> PrintReport;

	/// <summary>
	/// When true, single-select combos switch off WPF's built-in prefix text search and get
	/// ComboBoxContainsFilter attached on the display member instead; the constructor sets it
	/// before GenerateParams reads it.
	/// </summary>
	private bool isContainsComboBoxSearchModeEnabled = false;

	/// <summary>
	/// The caller's list instance; GenerateParams puts its items into control Tags and
	/// btnAccept_Click writes their Value, so the caller's own objects end up carrying the chosen
	/// values.
	/// </summary>
	public List<ReportParameterInfo> listParams = new List<ReportParameterInfo>();
	/// <summary>
	/// Used only to fill lookup combos from the database in GenerateParams.
	/// </summary>
	private string connString = "";
	/// <summary>
	/// Together with Settings.KorisnikId, this is the key for the saved parameter rows; it also
	/// selects the per-report default dates in SetStartValuesByReportCode.
	/// </summary>
	private string reportCode = "";
	private bool _isReady;

	/// <summary>
	/// Backed by _isReady with no extra logic in either accessor.
	/// </summary>
	public bool IsReady
	{
		get
		{
			return _isReady;
		}
		set
		{
			_isReady = value;
		}
	}

	/// <summary>
	/// The field assignments must come before GenerateParams, because building the rows reads
	/// listParams, connString, reportCode and the search-mode flag, and the default and saved
	/// values are applied inside that call. reportName goes straight into the title text block.
	/// </summary>
	public RepParametersUC(string connString, List<ReportParameterInfo> listParams, string reportName = "-", string reportCode = "", bool containsComboBoxSearchModeEnabled = false)
	{
		InitializeComponent();
		this.listParams = listParams;
		this.connString = connString;
		this.txtNazivIspisa.Text = reportName;
		this.reportCode = reportCode;
		isContainsComboBoxSearchModeEnabled = containsComboBoxSearchModeEnabled;
		GenerateParams();
	}

	/// <summary>
	/// Collects the two print options from the toggles and passes them with the list to the
	/// subscribers; any exception thrown by a handler is swallowed here.
	/// </summary>
	private void RaisePrintReport(List<ReportParameterInfo> listaParametara)
	{
		try
		{
			if (PrintReport != null)
			{
				EventHandlerReport eh = new EventHandlerReport();
				// An unset direct-print radio counts as not direct.
				eh.DirektanIspis = this.radDirektanIspis.IsChecked.HasValue ? this.radDirektanIspis.IsChecked.Value : false;
				// KoristiZadaniPisac is the inverse of the toggle's checked state, and an unset
				// toggle gives true.
				eh.KoristiZadaniPisac = this.btnKoristiZadaniPisac.IsChecked.HasValue ? !this.btnKoristiZadaniPisac.IsChecked.Value : true;
				PrintReport(listaParametara, eh);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Creates one grid row per parameter, using the list index i as the row number, with the label
	/// in column 0 and the editor in column 1. The per-type checks are separate ifs rather than an
	/// else chain, but their conditions still give each supported parameter at most one editor. A
	/// type that none of them matches, such as an int without lookup settings, gets no control and
	/// therefore no value on accept. Because of the inner catch, one bad parameter skips only its
	/// own row.
	/// </summary>
	void GenerateParams()
	{
		try
		{
			// A null or empty list builds nothing and also skips the three default-value passes at
			// the end.
			if (listParams != null && listParams.Count > 0)
			{
				for (int i = 0; i < listParams.Count; i++)
				{
					try
					{
						ReportParameterInfo _tag = listParams[i];

						if (_tag.type == typeof(DateTime))
						{
							NXTextBlock txtBlockLabel = new NXTextBlock();
							// Labels show the description in upper case followed by a colon.
							txtBlockLabel.Text = _tag.Description.ToUpper() + ": ";
							txtBlockLabel.HorizontalAlignment = HorizontalAlignment.Right;
							txtBlockLabel.Margin = new Thickness(15, 5, 5, 5);
							gridParameters.Children.Add(txtBlockLabel);
							Grid.SetRow(txtBlockLabel, i);
							Grid.SetColumn(txtBlockLabel, 0);

							NXdatePickerMask dateT = new NXdatePickerMask();
							// The control name is "txt" plus the parameter name;
							// SetStartValuesOfReport and SetStartValuesByReportCode find controls
							// by substrings of this name.
							dateT.Name = "txt" + _tag.Name;
							dateT.CheckGodina = false;
							_tag.type = typeof(DateTime);
							dateT.Width = 250;
							dateT.HorizontalAlignment = HorizontalAlignment.Left;
							// Date parameters start at today; the report-code pass and the
							// saved-value pass may replace this later.
							dateT.SelectedDate = DateTime.Today;
							gridParameters.Children.Add(dateT);
							Grid.SetRow(dateT, i);
							Grid.SetColumn(dateT, 1);

							// The Tag is how btnAccept_Click and SetValuesFromReportSettings get
							// from a control back to its parameter.
							dateT.Tag = _tag;
							dateT.Margin = new Thickness(5, 5, 5, 5);
						}

						// Lookup parameters of the listed scalar types become combo boxes;
						// Multiselect only chooses between the two differently configured combo
						// branches below.
						if (_tag.HasLookupSettings)
						{
							if (_tag.type == typeof(int) || _tag.type == typeof(string) || _tag.type == typeof(short) || _tag.type == typeof(byte) || _tag.type == typeof(long) || _tag.type == typeof(double) || _tag.type == typeof(decimal))
							{
								NXTextBlock txtBlockLabel = new NXTextBlock();
								txtBlockLabel.Text = _tag.Description.ToUpper();
								txtBlockLabel.HorizontalAlignment = HorizontalAlignment.Right;
								gridParameters.Children.Add(txtBlockLabel);
								Grid.SetRow(txtBlockLabel, i);
								Grid.SetColumn(txtBlockLabel, 0);
								txtBlockLabel.Margin = new Thickness(15, 5, 5, 5);
								// Single-select combo: editable, given a value type so that an
								// empty choice can be stored as "" or -1 on accept, and paired
								// with a reset button.
								if (_tag.Multiselect == false)
								{
									NXComboBox combo = new NXComboBox();
									combo.DropDownClosed += Combo_DropDownClosed;
									combo.LostFocus += new RoutedEventHandler(Combo_LostFocus);
									// btnAccept_Click reads this: string-typed combos store ""
									// when nothing is selected, and all other types store -1.
									combo.ComboSelectedValutePathType = _tag.type;
									combo.Name = "txt" + _tag.Name;

									if (isContainsComboBoxSearchModeEnabled)
									{
										combo.IsTextSearchEnabled = false;
										combo.IsTextSearchCaseSensitive = false;
									}

									// A non-empty SourceName means a database lookup. Otherwise a
									// StaticDataSource is used if one is present, and with neither
									// the combo has no items.
									if (_tag.SourceName != null && _tag.SourceName != "")
									{
										DataTable dat = new DataTable();

										SqlConnection daclient = new SqlConnection(connString);
										// SqlDataAdapter.Fill opens the closed connection for the
										// query and closes it again afterwards, so no explicit
										// Open is needed.
										using (SqlDataAdapter daAdapter = new SqlDataAdapter("", daclient))
										{
											// Custom SQL text takes priority; otherwise the query
											// is built from the member and source names, e.g.
											// DisplayMember A, ValueMember B and SourceName T give
											// "Select A , B FROM T".
											if (_tag.SQL != string.Empty)
											{
												daAdapter.SelectCommand.CommandText = _tag.SQL;
												daAdapter.Fill(dat);
											}
											else
											{
												daAdapter.SelectCommand.CommandText = "Select " + _tag.DisplayMember + " , " + _tag.ValueMember + " FROM " + _tag.SourceName;
												daAdapter.Fill(dat);
											}
										}

										// Binding the DataView lets DisplayMemberPath and
										// SelectedValuePath resolve to the table's column names.
										combo.ItemsSource = dat.DefaultView;
									}
									else if (_tag.StaticDataSource != null)
									{
										// The as cast yields null for any other collection type,
										// which leaves the combo without items.
										combo.ItemsSource = _tag.StaticDataSource as LookUpValueCollection;
									}

									_tag.type = _tag.type;
									combo.DisplayMemberPath = _tag.DisplayMember;
									combo.SelectedValuePath = _tag.ValueMember;
									combo.HorizontalAlignment = HorizontalAlignment.Left;
									// Starts with no selection so that the saved or default values
									// decide the initial choice.
									combo.SelectedIndex = -1;
									combo.Tag = _tag;
									combo.Width = 250;
									combo.IsEditable = true;
									if (isContainsComboBoxSearchModeEnabled == true)
									{
										// Attached after DisplayMemberPath is set, and given the
										// same display member name to filter on.
										ComboBoxContainsFilter.Attach(combo, _tag.DisplayMember);
									}
									gridParameters.Children.Add(combo);
									combo.Margin = new Thickness(5, 5, 5, 5);
									Grid.SetRow(combo, i);
									Grid.SetColumn(combo, 1);
									// The reset button shares the combo's cell. The combo is 250
									// wide with a left margin of 5, so it ends at 255, and the
									// button's left margin of 265 places the 30-wide button 10
									// units to its right.
									Button btnReset = new Button();
									btnReset.Name = "btnReset" + _tag.Name;

									Grid.SetRow(btnReset, i);
									Grid.SetColumn(btnReset, 1);
									btnReset.Width = 30;
									btnReset.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
									btnReset.Height = 25;
									btnReset.Content = "-";
									btnReset.Margin = new Thickness(265, 0, 0, 0);
									btnReset.Click += Btn_Click;
									btnReset.IsTabStop = false;
									// The button's Tag holds its combo, so Btn_Click can clear it
									// without looking it up by name.
									btnReset.Tag = combo;
									// If the style key cannot be found, FindResource throws and
									// the inner catch ends this row; the combo has already been
									// added at that point, but the button is not.
									btnReset.Style = FindResource("ButtonWorkStyle") as Style;
									gridParameters.Children.Add(btnReset);
								}
								// multiselect
								else
								{
									// Multiselect combo: it is loaded the same way, but is not
									// made editable here, gets no contains filter and gets no
									// ComboSelectedValutePathType, so btnAccept_Click stores -1
									// for an empty selection.
									NXComboBox combo = new NXComboBox();
									combo.DropDownClosed += Combo_DropDownClosed;
									combo.LostFocus += new RoutedEventHandler(Combo_LostFocus);

									if (_tag.SourceName != null && _tag.SourceName != "")
									{
										DataTable dat = new DataTable();

										SqlConnection daclient = new SqlConnection(connString);
										using (SqlDataAdapter daAdapter = new SqlDataAdapter("", daclient))
										{
											if (_tag.SQL != string.Empty)
											{
												daAdapter.SelectCommand.CommandText = _tag.SQL;
												daAdapter.Fill(dat);
											}
											else
											{
												daAdapter.SelectCommand.CommandText = "Select " + _tag.DisplayMember + " , " + _tag.ValueMember + " FROM " + _tag.SourceName;
												daAdapter.Fill(dat);
											}
										}
										combo.ItemsSource = dat.DefaultView;
									}
									else if (_tag.StaticDataSource != null)
									{
										combo.ItemsSource = _tag.StaticDataSource as LookUpValueCollection;
									}

									_tag.type = _tag.type;
									// Failures while setting the member paths are caught
									// separately, so the combo and its reset button are still
									// added.
									try
									{
										combo.DisplayMemberPath = _tag.DisplayMember;
									}
									catch (Exception ex)
									{
										Console.WriteLine(ex.Message);

									}
									try
									{
										combo.SelectedValuePath = _tag.ValueMember;
									}
									catch
									{
									}
									combo.HorizontalAlignment = HorizontalAlignment.Left;
									combo.Tag = _tag;
									combo.Width = 250;

									gridParameters.Children.Add(combo);
									combo.Margin = new Thickness(5, 5, 5, 5);
									Grid.SetRow(combo, i);
									Grid.SetColumn(combo, 1);
									Button btnReset = new Button();
									btnReset.Name = "btnReset" + _tag.Name;

									Grid.SetRow(btnReset, i);
									Grid.SetColumn(btnReset, 1);
									btnReset.Width = 30;
									btnReset.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
									btnReset.Height = 25;
									btnReset.Content = "-";
									btnReset.Margin = new Thickness(265, 0, 0, 0);
									btnReset.Click += Btn_Click;
									btnReset.IsTabStop = false;
									btnReset.Tag = combo;
									btnReset.Style = FindResource("ButtonWorkStyle") as Style;
									gridParameters.Children.Add(btnReset);
								}
							}
						}

						// Strings without lookup settings get a 75-wide free-text box whose Text
						// is taken as typed on accept.
						if (_tag.HasLookupSettings == false && _tag.type == typeof(string))
						{
							NXTextBlock txtBlockLabel = new NXTextBlock();
							txtBlockLabel.Text = _tag.Description.ToUpper() + ": ";
							txtBlockLabel.HorizontalAlignment = HorizontalAlignment.Right;
							txtBlockLabel.Margin = new Thickness(15, 5, 5, 5);
							gridParameters.Children.Add(txtBlockLabel);
							Grid.SetRow(txtBlockLabel, i);
							Grid.SetColumn(txtBlockLabel, 0);

							NXTextBox txtBox = new NXTextBox();
							txtBox.Name = "txt" + _tag.Name;
							txtBox.Width = 75;
							txtBox.HorizontalAlignment = HorizontalAlignment.Left;

							_tag.type = typeof(string);

							gridParameters.Children.Add(txtBox);
							Grid.SetRow(txtBox, i);
							Grid.SetColumn(txtBox, 1);
							txtBox.Tag = _tag;
							txtBox.Margin = new Thickness(5, 5, 5, 5);


						}

						// Bool parameters get a check box; an indeterminate state is saved as
						// false on accept.
						if (_tag.type == typeof(bool))
						{
							NXTextBlock txtBlockLabel = new NXTextBlock();
							txtBlockLabel.Text = _tag.Description.ToUpper() + ": ";
							txtBlockLabel.HorizontalAlignment = HorizontalAlignment.Right;
							txtBlockLabel.Margin = new Thickness(15, 5, 5, 5);
							gridParameters.Children.Add(txtBlockLabel);
							Grid.SetRow(txtBlockLabel, i);
							Grid.SetColumn(txtBlockLabel, 0);

							NXCheckBox cb = new NXCheckBox();
							cb.Name = "txt" + _tag.Name;
							cb.HorizontalAlignment = HorizontalAlignment.Left;
							_tag.type = typeof(bool);

							gridParameters.Children.Add(cb);
							Grid.SetRow(cb, i);
							Grid.SetColumn(cb, 1);
							cb.Tag = _tag;
							cb.Margin = new Thickness(5, 5, 5, 5);
						}

					}
					catch (Exception ex)
					{
						// The error is written to the console and the loop carries on with the
						// next parameter.
						Console.WriteLine(ex.Message);
					}

				}
				// Order matters here: report-code defaults come first, then defaults from global
				// Settings, then the user's saved values, so each later pass overrides the earlier
				// ones for the controls it touches.
				SetStartValuesByReportCode();
				SetStartValuesOfReport();
				SetValuesFromReportSettings();
			}
		}
		catch (Exception ex)
		{
		}

	}

	private void DateT_SelectedDateChanged(object sender, EventArgs e)
	{
		try
		{
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	/// <summary>
	/// Scrolls the combo's editable text part back to its start when focus leaves, so a long value
	/// shows its beginning; a combo without that template part ends in the swallowed exception.
	/// </summary>
	void Combo_LostFocus(object sender, RoutedEventArgs e)
	{
		try
		{
			ComboBox mf = (sender as ComboBox);
			TextBox editableTextBox = mf.Template.FindName("PART_EditableTextBox", mf) as TextBox;
			editableTextBox.ScrollToHome();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Applies the same scroll-to-start when the drop-down closes after a pick.
	/// </summary>
	private void Combo_DropDownClosed(object sender, EventArgs e)
	{
		try
		{
			ComboBox mf = (sender as ComboBox);
			TextBox editableTextBox = mf.Template.FindName("PART_EditableTextBox", mf) as TextBox;
			editableTextBox.ScrollToHome();
		}
		catch
		{
		}
	}

	private void ThisTextBox_TextChanged(object sender, TextChangedEventArgs e)
	{
	}

	private void Combo_TargetUpdated(object sender, DataTransferEventArgs e)
	{
	}

	private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
	}

	/// <summary>
	/// Sets combos from global Settings by matching substrings of the lower-cased control name,
	/// then choosing an item whose LookUpValue.Description contains the wanted text. Items of any
	/// other type, such as rows of a DataView, cast to null and raise an exception. The only try
	/// wraps the whole loop, so such an exception stops the pass for every remaining child.
	/// </summary>
	void SetStartValuesOfReport()
	{
		try
		{

			foreach (var _child in gridParameters.Children)
			{
				if (_child.GetType() == typeof(NXComboBox))
				{
					// Names containing "kriterijdatuma" follow Settings.IspisPoKriteriju, which is
					// compared in lower case against two fixed texts; any other value leaves the
					// combo unchanged. There is no break, so the last matching item is the one
					// left selected.
					if ((_child as NXComboBox).Name.ToLower().Contains("kriterijdatuma"))
					{
						if (Settings.IspisPoKriteriju.ToLower() == "po datumu temeljnice")
						{
							foreach (var item in (_child as NXComboBox).Items)
							{
								if ((item as LookUpValue).Description.ToLower().Contains("po datumu temeljnice"))
								{
									(_child as NXComboBox).SelectedItem = item;
								}
							}
						}

						if (Settings.IspisPoKriteriju.ToLower() == "po datumu dokumenta")
						{
							foreach (var item in (_child as NXComboBox).Items)
							{
								if ((item as LookUpValue).Description.ToLower().Contains("po datumu dokumenta"))
								{
									(_child as NXComboBox).SelectedItem = item;
								}
							}
						}
					}

					if (_child.GetType() == typeof(NXComboBox))
					{
						// Names containing "jezik" follow Settings.JezikIspisa in the same way,
						// against two fixed texts, and again the last match wins.
						if ((_child as NXComboBox).Name.ToLower().Contains("jezik"))
						{
							if (Settings.JezikIspisa.ToLower() == "hrvatski")
							{
								foreach (var item in (_child as NXComboBox).Items)
								{
									if ((item as LookUpValue).Description.ToLower().Contains("hrvatski"))
									{
										(_child as NXComboBox).SelectedItem = item;
									}
								}
							}

							if (Settings.JezikIspisa.ToLower() == "engleski")
							{
								foreach (var item in (_child as NXComboBox).Items)
								{
									if ((item as LookUpValue).Description.ToLower().Contains("engleski"))
									{
										(_child as NXComboBox).SelectedItem = item;
									}
								}
							}
						}

						// Names containing "sort" get the first item whose description contains
						// "po datumu dokumenta", whatever the settings say; the break keeps that
						// first match.
						if ((_child as NXComboBox).Name.ToLower().Contains("sort"))
						{
							foreach (var item in (_child as NXComboBox).Items)
							{
								if ((item as LookUpValue).Description.ToLower().Contains("po datumu dokumenta"))
								{
									(_child as NXComboBox).SelectedItem = item;
									break;
								}
							}
						}
					}

				}
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	/// <summary>
	/// Restores the user's last saved values for this report over the defaults. When the setting is
	/// explicitly false, it calls btnReset_Click instead, which clears the controls and the saved
	/// rows and reapplies the defaults; a null or true setting loads. Each saved row is matched to
	/// a control by ParameterName equal to the tag's Name. The first non-null field, in the order
	/// integer, numeric, non-empty string, datetime, date, bool, decides what is restored.
	/// </summary>
	void SetValuesFromReportSettings()
	{
		try
		{
			if (Settings.UcitajZaKorisnikaZadnjeParamere.HasValue)
			{
				if (Settings.UcitajZaKorisnikaZadnjeParamere.Value == false)
				{
					// Passing nulls is fine because btnReset_Click uses neither sender nor args.
					btnReset_Click(null, null);
					return;
				}
			}

			// One query per call; the result is then searched in memory for each control.
			List<ReportParametersView> paramsCorisnik = DSReportParametersView.GetAllReportParametersViewBYCodeAndKorisnik(reportCode, Settings.KorisnikId);

			foreach (var _child in gridParameters.Children)
			{
				if (_child.GetType() == typeof(NXComboBox))
				{
					try
					{
						ReportParameterInfo _tag = ((_child as NXComboBox).Tag as ReportParameterInfo);

						// FirstOrDefault means that with several saved rows of the same name the
						// first one is used, and with none the control keeps its default.
						var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
						if (_tag != null)
						{
							try
							{
								if (_ReportParametersView != null)
								{
									// A combo puts whichever typed value was saved straight into
									// SelectedValue, which selects an item only when it equals
									// that item's value-member value.
									if (_ReportParametersView.IntegerParameter != null)
									{
										(_child as NXComboBox).SelectedValue = _ReportParametersView.IntegerParameter.Value;
									}
									else if (_ReportParametersView.NumericParameter != null)
									{
										(_child as NXComboBox).SelectedValue = _ReportParametersView.NumericParameter.Value;
									}
									else if (_ReportParametersView.StringParameter != null && _ReportParametersView.StringParameter != "")
									{
										(_child as NXComboBox).SelectedValue = _ReportParametersView.StringParameter;
									}
									else if (_ReportParametersView.DateTimeParameter != null)
									{
										(_child as NXComboBox).SelectedValue = _ReportParametersView.DateTimeParameter.Value;
									}
									else if (_ReportParametersView.DateParameter != null)
									{
										(_child as NXComboBox).SelectedValue = _ReportParametersView.DateParameter.Value;
									}
									else if (_ReportParametersView.BoolParameter != null)
									{
										(_child as NXComboBox).SelectedValue = _ReportParametersView.BoolParameter.Value;
									}
								}
							}
							catch (Exception ex)
							{

							}
						}
					}
					catch
					{

					}
				}

				if (_child.GetType() == typeof(NXdatePickerMask))
				{
					try
					{
						ReportParameterInfo _tag = ((_child as NXdatePickerMask).Tag as ReportParameterInfo);
						var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
						if (_tag != null)
						{
							try
							{
								if (_ReportParametersView != null)
								{
									// For date pickers only DateParameter changes the control; the
									// other fields are written to the tag's Value, which
									// btnAccept_Click overwrites from the picker anyway.
									if (_ReportParametersView.IntegerParameter != null)
									{
										_tag.Value = _ReportParametersView.IntegerParameter.Value;
									}
									else if (_ReportParametersView.NumericParameter != null)
									{
										_tag.Value = _ReportParametersView.NumericParameter.Value;
									}
									else if (_ReportParametersView.StringParameter != null && _ReportParametersView.StringParameter != "")
									{
										_tag.Value = _ReportParametersView.StringParameter;
									}
									else if (_ReportParametersView.DateTimeParameter != null)
									{
										// A DateTimeParameter in year 1900 clears the tag's Value;
										// any other year is put on the tag only.
										if(_ReportParametersView.DateTimeParameter.Value.Year == 1900)
										{
											_tag.Value = null;
										}
										else { _tag.Value = _ReportParametersView.DateTimeParameter.Value; }
									}
									else if (_ReportParametersView.DateParameter != null)
									{
										// Year 1900 is the marker that btnAccept_Click saves for
										// an empty picker, so a saved value in year 1900 restores
										// as an empty picker and any other year restores that
										// date.
										if (_ReportParametersView.DateParameter.Value.Year == 1900)
										{
											(_child as NXdatePickerMask).SelectedDate = null;
										}
										else
										{
											(_child as NXdatePickerMask).SelectedDate = _ReportParametersView.DateParameter.Value;
										}
									}
									else if (_ReportParametersView.BoolParameter != null)
									{
										(_child as NXdatePickerMask).SelectedDate = _ReportParametersView.DateTimeParameter.Value;
									}
								}
							}
							catch (Exception ex)
							{

							}
						}
					}
					catch
					{

					}
				}

				if (_child.GetType() == typeof(NXCheckBox))
				{
					try
					{
						ReportParameterInfo _tag = ((_child as NXCheckBox).Tag as ReportParameterInfo);
						var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
						if (_tag != null)
						{
							try
							{
								if (_ReportParametersView != null)
								{
									// Check boxes take only BoolParameter into the control; the
									// other fields only touch the tag's Value.
									if (_ReportParametersView.IntegerParameter != null)
									{
										_tag.Value = _ReportParametersView.IntegerParameter.Value;
									}
									else if (_ReportParametersView.NumericParameter != null)
									{
										_tag.Value = _ReportParametersView.NumericParameter.Value;
									}
									else if (_ReportParametersView.StringParameter != null && _ReportParametersView.StringParameter != "")
									{
										_tag.Value = _ReportParametersView.StringParameter;
									}
									else if (_ReportParametersView.DateTimeParameter != null)
									{
										_tag.Value = _ReportParametersView.DateTimeParameter.Value;
									}
									else if (_ReportParametersView.DateParameter != null)
									{
										_tag.Value = _ReportParametersView.DateParameter.Value;
									}
									else if (_ReportParametersView.BoolParameter != null)
									{
										(_child as NXCheckBox).IsChecked = _ReportParametersView.BoolParameter.Value;
									}
								}
							}
							catch (Exception ex)
							{

							}
						}
					}
					catch
					{

					}
				}

				if (_child.GetType() == typeof(NXTextBox))
				{
					try
					{
						ReportParameterInfo _tag = ((_child as NXTextBox).Tag as ReportParameterInfo);
						var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
						if (_tag != null)
						{
							try
							{
								if (_ReportParametersView != null)
								{
									// Text boxes take only a non-empty StringParameter into the
									// control; the other fields only touch the tag's Value.
									if (_ReportParametersView.IntegerParameter != null)
									{
										_tag.Value = _ReportParametersView.IntegerParameter.Value;
									}
									else if (_ReportParametersView.NumericParameter != null)
									{
										_tag.Value = _ReportParametersView.NumericParameter.Value;
									}
									else if (_ReportParametersView.StringParameter != null && _ReportParametersView.StringParameter != "")
									{
										(_child as NXTextBox).Text = _ReportParametersView.StringParameter;
									}
									else if (_ReportParametersView.DateTimeParameter != null)
									{
										_tag.Value = _ReportParametersView.DateTimeParameter.Value;
									}
									else if (_ReportParametersView.DateParameter != null)
									{
										_tag.Value = _ReportParametersView.DateParameter.Value;
									}
									else if (_ReportParametersView.BoolParameter != null)
									{
										_tag.Value = _ReportParametersView.BoolParameter.Value;
									}
								}
							}
							catch (Exception ex)
							{

							}

						}
					}
					catch
					{

					}
				}
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	/// <summary>
	/// Applies fixed default dates per report code by finding date pickers whose names contain
	/// given substrings; codes not listed keep today's date from GenerateParams. Some cases compare
	/// in lower case and others case-sensitively, so for those the exact casing of parameter names
	/// matters. The common default is January 1 of the current year. A few codes also set an end
	/// date to today, FINOBR003 to FINOBR006 use the whole previous month, and FINOBR002 uses the
	/// previous quarter. Any exception ends the method silently.
	/// </summary>
	private void SetStartValuesByReportCode()
	{
		try
		{

			switch (reportCode)
			{
				case "FINDNV002":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							// Both substring checks set the same start-of-year date, so a name
							// matching both gets the same result either way.
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("ps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}

					break;
				case "FINSLD001":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}

					}
					break;
				case "FINSLD003":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							// Case-sensitive: this matches "DatumOd" only as written, unlike the
							// lower-cased cases.
							if ((_child as NXdatePickerMask).Name.Contains("DatumOd"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}

					}
					break;
				case "FINSLD009":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.Contains("OdDatuma"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}

					}
					break;
				case "FINDNV004":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}


					break;
				case "FINCST007":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINCST001":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}

					break;
				case "FINDNV010":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINDNV009":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINDNV005":

					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.Contains("DatumOd"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINDNV006":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINDNV007":

					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINDVZ002":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.Contains("datumOd"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;

				case "FINDNV008":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}

					}
					break;
				case "FINDVZ008":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}

					break;
				case "FINDVZ010":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("datumod"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINDVZ003":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.Contains("datumOd"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}

					}
					break;
				case "FINDVZ004":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.Contains("DatumOd"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;

				case "FINCST005":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("oddatuma"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							// "dodatuma" gets today's date, so the range runs from January 1 to
							// today.
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("dodatuma"))
							{
								(_child as NXdatePickerMask).SelectedDate = DateTime.Today;
							}
						}
					}
					break;
				case "MANFIN001":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("oddatuma"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("dodatuma"))
							{
								(_child as NXdatePickerMask).SelectedDate = DateTime.Today;
							}
						}
					}
					break;
				case "MANFIN002":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("oddatuma"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("dodatuma"))
							{
								(_child as NXdatePickerMask).SelectedDate = DateTime.Today;
							}
						}
					}
					break;
				// Same defaults as FINDNV002.
				case "FINDNV001":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("ps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINDNV003":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("ps"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(DateTime.Today.Year, 1, 1);
							}
						}
					}
					break;
				case "FINOBR003":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							// Computed for each picker but the same each time: the previous month,
							// with January rolling back to December of the prior year. For
							// example, in January the range becomes December 1 to December 31 of
							// last year, and in March of a leap year it becomes February 1 to
							// February 29.
							int mjesec = DateTime.Today.Month;
							int godina = DateTime.Today.Year;
							if (mjesec == 1)
							{
								godina -= 1;
								mjesec = 12;
							}
							else
							{
								mjesec -= 1;
							}

							// A name containing both "od" and "do" gets both assignments, and the
							// later one, the month end, is what remains.
							if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("do"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, DateTime.DaysInMonth(godina, mjesec));
							}
						}
					}
					break;

				// Same previous-month range as FINOBR003.
				case "FINOBR004":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							int mjesec = DateTime.Today.Month;
							int godina = DateTime.Today.Year;
							if (mjesec == 1)
							{
								godina -= 1;
								mjesec = 12;
							}
							else
							{
								mjesec -= 1;
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("do"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, DateTime.DaysInMonth(godina, mjesec));
							}
						}
					}
					break;

				case "FINOBR005":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							int mjesec = DateTime.Today.Month;
							int godina = DateTime.Today.Year;
							if (mjesec == 1)
							{
								godina -= 1;
								mjesec = 12;
							}
							else
							{
								mjesec -= 1;
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("do"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, DateTime.DaysInMonth(godina, mjesec));
							}
						}
					}
					break;

				case "FINOBR006":
					foreach (var _child in gridParameters.Children)
					{
						if (_child.GetType() == typeof(NXdatePickerMask))
						{
							int mjesec = DateTime.Today.Month;
							int godina = DateTime.Today.Year;
							if (mjesec == 1)
							{
								godina -= 1;
								mjesec = 12;
							}
							else
							{
								mjesec -= 1;
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, 1);
							}

							if ((_child as NXdatePickerMask).Name.ToLower().Contains("do"))
							{
								(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, mjesec, DateTime.DaysInMonth(godina, mjesec));
							}
						}
					}
					break;

				// Fills the quarter table, with each entry given as start day, end day, start
				// month, end month and label, and then asks GetTromjesecje for the quarter before
				// the one that contains today. The entries are appended every time this case runs,
				// for example again after a reset; lookups take the first match, so the result
				// stays the same.
				case "FINOBR002":
					{
						trom.Add(new Tromjesecje(1, 31, 1, 3, "1"));
						trom.Add(new Tromjesecje(1, 30, 4, 6, "2"));
						trom.Add(new Tromjesecje(1, 30, 7, 9, "3"));
						trom.Add(new Tromjesecje(1, 31, 10, 12, "4"));

						bool oduzmiGodinu = false;
						// Passing today as both start and end asks for the quarter containing
						// today; oduzmiGodinu comes back true when that is the first quarter,
						// because the quarter before it lies in last year.
						var tr = GetTromjesecje(DateTime.Today, DateTime.Today, ref oduzmiGodinu);
						int godina = DateTime.Today.Year;
						if (oduzmiGodinu == true)
						{
							godina -= 1;
						}

						if (tr != null)
						{
							foreach (var _child in gridParameters.Children)
							{
								if (_child.GetType() == typeof(NXdatePickerMask))
								{
									int mjesec = DateTime.Today.Month;
									int godinaA = DateTime.Today.Year;
									if (mjesec == 1)
									{
										godinaA -= 1;
										mjesec = 12;
									}
									else
									{
										mjesec -= 1;
									}

									// Example: in month 5 the current quarter is 2, so the range
									// becomes January 1 to March 31 of this year; in month 2 it
									// becomes October 1 to December 31 of last year.
									if ((_child as NXdatePickerMask).Name.ToLower().Contains("od"))
									{
										(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, tr.MjesecOd, tr.DanOd);
									}

									if ((_child as NXdatePickerMask).Name.ToLower().Contains("do"))
									{
										(_child as NXdatePickerMask).SelectedDate = new DateTime(godina, tr.MjesecDo, tr.DanDo);
									}
								}
							}
						}

						break;
					}
			}

		}
		catch
		{

		}

	}

	/// <summary>
	/// Quarter table filled by the FINOBR002 case and read by GetTromjesecje; it stays empty until
	/// that case has run.
	/// </summary>
	List<Tromjesecje> trom = new List<Tromjesecje>();

	/// <summary>
	/// One calendar quarter: its first day and month, its last day and month, and a label from "1"
	/// to "4" that GetTromjesecje turns into a number.
	/// </summary>
	private class Tromjesecje
	{
		public int DanOd { get; set; }
		public int DanDo { get; set; }
		public int MjesecOd { get; set; }
		public int MjesecDo { get; set; }
		public String OznakaTromjesecja { get; set; }

		public Tromjesecje(int danOd, int danDo, int mjesecOd, int mjesecDo, string oznaka)
		{
			this.DanOd = danOd;
			this.DanDo = danDo;
			this.MjesecOd = mjesecOd;
			this.MjesecDo = mjesecDo;
			this.OznakaTromjesecja = oznaka;
		}
	}

	/// <summary>
	/// Finds the quarter that contains the whole odD to doD span by comparing month and day, then
	/// returns the quarter before it, found by label. Example: day 15 of month 8 falls in quarter 3
	/// (July 1 to September 30), so quarter 2 is returned; day 10 of month 2 falls in quarter 1, so
	/// quarter 4 is returned and oduzmiGodinu is set to true. A span that fits no single quarter,
	/// an empty table or any exception gives null, and oduzmiGodinu is then left unchanged.
	/// </summary>
	private Tromjesecje GetTromjesecje(DateTime odD, DateTime doD, ref bool oduzmiGodinu)
	{
		try
		{
			int danOd = odD.Day;
			int mjesecOd = odD.Month;
			int danDo = doD.Day;
			int mjesecDo = doD.Month;

			// A quarter qualifies when it starts on or before the start day and ends on or after
			// the end day; for example, month 9 day 30 still matches quarter 3 because that
			// quarter's end day is 30.
			Tromjesecje res = trom.Where(x => (x.MjesecOd < mjesecOd || (x.MjesecOd == mjesecOd && x.DanOd <= danOd)) && (x.MjesecDo > mjesecDo || (x.MjesecDo == mjesecDo && x.DanDo >= danDo))).FirstOrDefault();

			if (res != null)
			{
				// The labels are "1" to "4", so the conversion gives the quarter number; quarter 1
				// wraps to 4 and flags the change of year, and the others step down by one.
				int brojTrom = System.Convert.ToInt32(res.OznakaTromjesecja);

				int rez = brojTrom;
				if (brojTrom == 1)
				{
					rez = 4;

					oduzmiGodinu = true;
				}
				else
				{
					rez -= 1;
				}

				// Looks up the previous quarter by its label, returning the first entry with that
				// label.
				return trom.Where(x => x.OznakaTromjesecja == rez.ToString()).FirstOrDefault();
			}
			else { return null; }
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Reset for one combo: the button's Tag holds the combo, which is cleared and then focused so
	/// the user can type again.
	/// </summary>
	private void Btn_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			var _param = ((sender as Button).Tag as NXComboBox);

			_param.SelectedValue = null;
			_param.SelectedIndex = -1;

			_param.Focus();
		}
		catch
		{

		}
	}

	void GetParams()
	{
	}

	/// <summary>
	/// Runs on accept: for every grid child it copies the control's value into its tag, saves that
	/// value as the user's row for this report, and collects validation messages. Saving happens
	/// before the messages are checked, so values are stored even when printing is then refused.
	/// PrintReport is raised only when there are no messages.
	/// </summary>
	private void btnAccept_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			try
			{
				GC.Collect();
			}
			catch
			{
			}

			// User key for the saved rows, used both for the lookup and written into each row.
			var korIme = Settings.KorisnikId;

			List<ReportParametersView> paramsCorisnik = new List<ReportParametersView>();
			try
			{
				// If reading the saved rows fails, the list stays empty, so every parameter is
				// then added as a new row.
				paramsCorisnik = DSReportParametersView.GetAllReportParametersViewBYCodeAndKorisnik(reportCode, korIme);
			}
			catch (Exception ex)
			{

			}

			var sbError = new StringBuilder();
			// i advances at the end of each pass over a grid child, labels and reset buttons
			// included, and becomes ParameterIndex, so it is a child position rather than a
			// position in listParams.
			var i = 0;
			foreach (var _child in gridParameters.Children)
			{
				if (_child.GetType() == typeof(NXComboBox))
				{
					try
					{
						// Typed text that matches no item leaves SelectedIndex at -1; this is
						// reported as a missing value, and the child is neither stored nor saved.
						if ((_child as NXComboBox).Text != "" && (_child as NXComboBox).SelectedIndex == -1)
						{
							sbError.AppendLine("Odabrani podatak za '" + ((_child as NXComboBox).Tag as ReportParameterInfo).Description + "' ne postoji");
							continue;
						}
						ReportParameterInfo _tag = ((_child as NXComboBox).Tag as ReportParameterInfo);

						if (_tag != null)
						{
							if ((_child as NXComboBox).SelectedIndex == -1)
							{
								NXComboBox _cmb = _child as NXComboBox;
								// Example: a string-typed single-select combo with nothing chosen
								// stores "", an int-typed one stores -1, and a multiselect combo,
								// which never gets a type, also stores -1.
								if (_cmb.ComboSelectedValutePathType == null)
								{
									_tag.Value = -1;
								}
								else if (_cmb.ComboSelectedValutePathType == typeof(string))
								{
									_tag.Value = "";
								}
								else
								{
									_tag.Value = -1;
								}
							}

							else { _tag.Value = (_child as NXComboBox).SelectedValue; }

							try
							{
								// Upsert: an existing row for this user, report and parameter name
								// is updated, otherwise a new row is added; which field is written
								// depends on the runtime type of Value.
								var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
								bool _nov = false;
								if (_ReportParametersView == null)
								{
									_ReportParametersView = new ReportParametersView();
									_nov = true;
								}
								_ReportParametersView.ParameterIndex = i;

								// ParameterType stores the .NET type name of the value, e.g.
								// "System.Int32" for an int selection.
								_ReportParametersView.ParameterType = _tag.Value.GetType().ToString();
								_ReportParametersView.ParameterName = _tag.Name;
								if (_tag.Value.GetType() == typeof(string))
								{
									_ReportParametersView.StringParameter = _tag.Value.ToString();
								}
								else if (_tag.Value.GetType() == typeof(DateTime))
								{
									_ReportParametersView.DateParameter = (DateTime)_tag.Value;
								}
								else if (_tag.Value.GetType() == typeof(decimal) | _tag.Value.GetType() == typeof(double))
								{
									_ReportParametersView.NumericParameter = Convert.ToDecimal(_tag.Value);
								}
								else if (_tag.Value.GetType() == typeof(int) || _tag.Value.GetType() == typeof(Int16))
								{
									// short values are widened to int before saving, because
									// IntegerParameter holds an int.
									if (_tag.Value.GetType() == typeof(int))
									{
										_ReportParametersView.IntegerParameter = (int)_tag.Value;
									}
									else
									{
										_ReportParametersView.IntegerParameter = (int)((Int16)_tag.Value);
									}
								}
								else if (_tag.Value.GetType() == typeof(bool))
								{
									_ReportParametersView.BoolParameter = (bool)_tag.Value;
								}
								_ReportParametersView.UserId = korIme;
								_ReportParametersView.ReportCode = reportCode;

								if (_nov)
								{
									DSReportParametersView.AddReportParametersView(_ReportParametersView);
								}
								else
								{
									DSReportParametersView.UpdateReportParametersView(_ReportParametersView);
								}
							}
							catch (Exception ex)
							{
								Console.WriteLine();
							}

						}

					}
					catch
					{

					}
				}

				if (_child.GetType() == typeof(NXdatePickerMask))
				{
					try
					{
						ReportParameterInfo _tag = ((_child as NXdatePickerMask).Tag as ReportParameterInfo);

						// When the picker requires a date, an empty one is reported, its tag's
						// Value is cleared and nothing is saved for it.
						if ((_child as NXdatePickerMask).ValidateDatumKodIspisa == true)
						{
							if (!(_child as NXdatePickerMask).SelectedDate.HasValue)
							{
								sbError.AppendLine("Potrebno je odabrati " + ((_child as NXdatePickerMask).Tag as ReportParameterInfo).Description);
								_tag.Value = null;
								continue;
							}
						}

						if ((_child as NXdatePickerMask).SelectedDate.HasValue)
						{
							_tag.Value = (_child as NXdatePickerMask).SelectedDate.Value;
						}
						else
						{
							// An empty optional date is stored as 1900-01-01, and
							// SetValuesFromReportSettings turns a saved year 1900 back into an
							// empty picker.
							_tag.Value = new DateTime(1900, 1, 1);
						}

						try
						{
							var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
							bool _nov = false;
							if (_ReportParametersView == null)
							{
								_ReportParametersView = new ReportParametersView();
								_nov = true;
							}
							_ReportParametersView.ParameterIndex = i;
							_ReportParametersView.ParameterName = _tag.Name;
							_ReportParametersView.ParameterType = _tag.Value.GetType().ToString();
							if (_tag.Value.GetType() == typeof(string))
							{
								_ReportParametersView.StringParameter = _tag.Value.ToString();
							}
							else if (_tag.Value.GetType() == typeof(DateTime))
							{
								_ReportParametersView.DateParameter = (DateTime)_tag.Value;
							}
							else if (_tag.Value.GetType() == typeof(decimal) | _tag.Value.GetType() == typeof(double))
							{
								_ReportParametersView.NumericParameter = Convert.ToDecimal(_tag.Value);
							}
							else if (_tag.Value.GetType() == typeof(int) || _tag.Value.GetType() == typeof(Int16))
							{
								_ReportParametersView.IntegerParameter = (int)_tag.Value;
							}
							else if (_tag.Value.GetType() == typeof(bool))
							{
								_ReportParametersView.BoolParameter = (bool)_tag.Value;
							}
							_ReportParametersView.UserId = korIme;
							_ReportParametersView.ReportCode = reportCode;

							if (_nov)
							{
								DSReportParametersView.AddReportParametersView(_ReportParametersView);
							}
							else
							{
								DSReportParametersView.UpdateReportParametersView(_ReportParametersView);
							}
						}
						catch (Exception ex)
						{

						}

					}
					catch
					{

					}
				}

				if (_child.GetType() == typeof(NXCheckBox))
				{
					try
					{
						ReportParameterInfo _tag = ((_child as NXCheckBox).Tag as ReportParameterInfo);

						if (_tag != null)
						{
							// An indeterminate check box counts as false.
							_tag.Value = (_child as NXCheckBox).IsChecked.HasValue ? (_child as NXCheckBox).IsChecked.Value : false;
						}
						try
						{
							var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
							bool _nov = false;
							if (_ReportParametersView == null)
							{
								_ReportParametersView = new ReportParametersView();
								_nov = true;
							}
							_ReportParametersView.ParameterIndex = i;
							_ReportParametersView.ParameterName = _tag.Name;
							_ReportParametersView.ParameterType = _tag.Value.GetType().ToString();
							if (_tag.Value.GetType() == typeof(string))
							{
								_ReportParametersView.StringParameter = _tag.Value.ToString();
							}
							else if (_tag.Value.GetType() == typeof(DateTime))
							{
								_ReportParametersView.DateParameter = (DateTime)_tag.Value;
							}
							else if (_tag.Value.GetType() == typeof(decimal) | _tag.Value.GetType() == typeof(double))
							{
								_ReportParametersView.NumericParameter = Convert.ToDecimal(_tag.Value);
							}
							else if (_tag.Value.GetType() == typeof(int) || _tag.Value.GetType() == typeof(Int16))
							{
								_ReportParametersView.IntegerParameter = (int)_tag.Value;
							}
							else if (_tag.Value.GetType() == typeof(bool))
							{
								_ReportParametersView.BoolParameter = (bool)_tag.Value;
							}
							_ReportParametersView.UserId = korIme;
							_ReportParametersView.ReportCode = reportCode;

							if (_nov)
							{
								DSReportParametersView.AddReportParametersView(_ReportParametersView);
							}
							else
							{
								DSReportParametersView.UpdateReportParametersView(_ReportParametersView);
							}
						}
						catch (Exception ex)
						{

						}

					}
					catch
					{

					}
				}

				if (_child.GetType() == typeof(NXTextBox))
				{
					try
					{
						ReportParameterInfo _tag = ((_child as NXTextBox).Tag as ReportParameterInfo);

						if (_tag != null)
						{
							// The text is stored as typed, so an empty box gives an empty string.
							_tag.Value = (_child as NXTextBox).Text;
						}
						try
						{
							var _ReportParametersView = paramsCorisnik.Where(x => x.ParameterName == _tag.Name).FirstOrDefault();
							bool _nov = false;
							if (_ReportParametersView == null)
							{
								_ReportParametersView = new ReportParametersView();
								_nov = true;
							}
							_ReportParametersView.ParameterIndex = i;
							_ReportParametersView.ParameterName = _tag.Name;
							_ReportParametersView.ParameterType = _tag.Value.GetType().ToString();
							if (_tag.Value.GetType() == typeof(string))
							{
								_ReportParametersView.StringParameter = _tag.Value.ToString();
							}
							else if (_tag.Value.GetType() == typeof(DateTime))
							{
								_ReportParametersView.DateParameter = (DateTime)_tag.Value;
							}
							else if (_tag.Value.GetType() == typeof(decimal) | _tag.Value.GetType() == typeof(double))
							{
								_ReportParametersView.NumericParameter = Convert.ToDecimal(_tag.Value);
							}
							else if (_tag.Value.GetType() == typeof(int) || _tag.Value.GetType() == typeof(Int16))
							{
								_ReportParametersView.IntegerParameter = (int)((Int16)_tag.Value);
							}
							else if (_tag.Value.GetType() == typeof(bool))
							{
								_ReportParametersView.BoolParameter = (bool)_tag.Value;
							}
							_ReportParametersView.UserId = korIme;
							_ReportParametersView.ReportCode = reportCode;

							if (_nov)
							{
								DSReportParametersView.AddReportParametersView(_ReportParametersView);
							}
							else
							{
								DSReportParametersView.UpdateReportParametersView(_ReportParametersView);
							}
						}
						catch (Exception ex)
						{

						}

					}
					catch
					{

					}
				}
				i++;
			}

			// Any collected message blocks printing, and all of them are shown in one box, one
			// line per problem.
			if (sbError.Length > 0)
			{
				NXMsgBox.Show("Podaci nedostaju ili nisu ispravni!\r\n  " + sbError, "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// listParams holds the same objects whose Value was set above, so subscribers see the
			// accepted values.
			RaisePrintReport(listParams);
		}
		catch
		{
		}
	}

	/// <summary>
	/// Puts the controls back to neutral values, clears the saved values of every row for this user
	/// and report, and then reapplies the report-code and Settings defaults.
	/// SetValuesFromReportSettings also calls it, with null arguments. Text boxes keep their text.
	/// </summary>
	private void btnReset_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			foreach (var _child in gridParameters.Children)
			{
				if (_child.GetType() == typeof(NXComboBox))
				{
					(_child as NXComboBox).SelectedIndex = -1;
					(_child as NXComboBox).Text = "";
				}

				// Date pickers go back to today, the same start value GenerateParams gives them,
				// before the report-code defaults replace some of them.
				if (_child.GetType() == typeof(NXdatePickerMask))
				{
					(_child as NXdatePickerMask).SelectedDate = DateTime.Today;
				}

				if (_child.GetType() == typeof(NXCheckBox))
				{
					(_child as NXCheckBox).IsChecked = false;
				}
			}

			var paramsCorisnik = DSReportParametersView.GetAllReportParametersViewBYCodeAndKorisnik(reportCode, Settings.KorisnikId);

			foreach (var item in paramsCorisnik)
			{
				// Only the integer, numeric, date, datetime and string fields are nulled; each row
				// is then written back and stays in place for later updates.
				item.IntegerParameter = null;
				item.NumericParameter = null;
				item.DateParameter = null;
				item.DateTimeParameter = null;
				item.StringParameter = null;

				DSReportParametersView.UpdateReportParametersView(item);
			}

			// The saved-value pass is not rerun here, since the rows were just cleared.
			SetStartValuesByReportCode();
			SetStartValuesOfReport();
		}
		catch
		{

		}
	}

	/// <summary>
	/// Shows the printer-choice toggle only while direct printing is checked; unchecked or unknown
	/// hides it, and Hidden keeps its layout space.
	/// </summary>
	private void radDirektanIspis_Checked(object sender, RoutedEventArgs e)
	{
		try
		{
			if (this.radDirektanIspis.IsChecked.HasValue)
			{
				if (this.radDirektanIspis.IsChecked.Value)
				{
					btnKoristiZadaniPisac.Visibility = Visibility.Visible;
				}
				else
				{
					btnKoristiZadaniPisac.Visibility = Visibility.Hidden;
				}
			}
			else { btnKoristiZadaniPisac.Visibility = Visibility.Hidden; }
		}
		catch
		{

		}
	}

	private void btnPosaljiBulkMail_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// Opens the button's context menu on a normal click; an exception, such as one from a
			// button without a menu, is written to the console.
			btnPosaljiBulkMail.ContextMenu.IsOpen = true;
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}

	private void btnPosaljiIzvjestaj_Click(object sender, RoutedEventArgs e)
	{
	}

	private void btnPosaljiVisePartnera_Click(object sender, RoutedEventArgs e)
	{
		try
		{
			// Hands the current parameter list, carrying any values set by an earlier accept, and
			// the report code to a new BulkMailer, then shows it.
			BulkMailer response = new BulkMailer(listParams, reportCode);
			response.Show();
		}
		catch (Exception ex)
		{
			Console.WriteLine("Greška:" + ex.Message);
		}
	}
}
}
