/*
 * Adds contains-style filtering to editable WPF combo boxes, so typing narrows the drop-down to
 * items whose display text contains the typed text, ignoring case. Attach records per-combo state
 * in a static dictionary and hooks events, and Loaded later finds the template's edit box once the
 * template exists. Text changes either filter a DataView in place through RowFilter or assign a
 * rebuilt list to ItemsSource. Selection and key handlers set flags that tell the next text change
 * whether to skip filtering. On focus loss, text that matches no item is cleared and the full list
 * comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace DataEvvarenReports
{
    public static class ComboBoxContainsFilter
    {
        /// <summary>
        /// Call this after ItemsSource is set, because the source is captured once here and later
        /// reassignments are not seen; with a null ItemsSource, filtering has no effect. A second
        /// call for the same combo does nothing. A DataView source is filtered in place, and any
        /// other enumerable is copied into new lists.
        /// </summary>
        public static void Attach(ComboBox combo, string displayMember)
        {
            if (combo == null)
                return;

            if (States.ContainsKey(combo))
                return;

            var state = new ComboState
            {
                OriginalItemsSource = combo.ItemsSource,
                DisplayMember = displayMember,
                DataView = combo.ItemsSource as DataView,
                Updating = false,
                IgnoreTextChanged = false,
                Navigating = false,
                ItemSelected = false,
                LastSearchText = string.Empty,
                SelectedDisplayText = string.Empty,
                EditBox = null
            };

            States.Add(combo, state);

            // hvataj promjene teksta iz editabilnog TextBox-a
            combo.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(Combo_TextChanged));

            // Unloaded removes these handlers and Loaded adds them again. The TextChanged and
            // Loaded handlers are never removed, so they stay active across reloads.
            combo.SelectionChanged += Combo_SelectionChanged;
            combo.PreviewKeyDown += Combo_PreviewKeyDown;
            combo.Loaded += Combo_Loaded;
            combo.LostFocus += Combo_LostFocus;
            combo.Unloaded += Combo_Unloaded;
        }

        private static void Combo_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo == null)
                return;

            ComboState state;
            if (!States.TryGetValue(combo, out state))
                return;

            // Each handler is removed before it is added, so a combo still subscribed from Attach,
            // or loaded several times, ends up with one subscription per event.
            combo.SelectionChanged -= Combo_SelectionChanged;
            combo.SelectionChanged += Combo_SelectionChanged;
            combo.PreviewKeyDown -= Combo_PreviewKeyDown;
            combo.PreviewKeyDown += Combo_PreviewKeyDown;
            combo.LostFocus -= Combo_LostFocus;
            combo.LostFocus += Combo_LostFocus;
            combo.Unloaded -= Combo_Unloaded;
            combo.Unloaded += Combo_Unloaded;

            // The edit box can only be reached once the template is applied, which is why it is
            // looked up here rather than in Attach.
            AttachEditBox(combo, state);
        }

        private static void AttachEditBox(ComboBox combo, ComboState state)
        {
            TextBox editBox = combo.Template.FindName("PART_EditableTextBox", combo) as TextBox;
            if (editBox == null)
                return;

            // već je zakačen
            if (ReferenceEquals(state.EditBox, editBox))
                return;

            // A replaced template brings a new TextBox, so the old one is unhooked first and stops
            // reaching this handler.
            if (state.EditBox != null)
                state.EditBox.PreviewKeyDown -= EditBox_PreviewKeyDown;

            state.EditBox = editBox;
            editBox.PreviewKeyDown += EditBox_PreviewKeyDown;
        }

        /// <summary>
        /// Handles Backspace and Delete pressed right after an item was chosen. Clearing
        /// ItemSelected, Navigating and IgnoreTextChanged lets the text change caused by the key
        /// run the filter instead of being swallowed. The event is not marked handled, so the key
        /// still edits the text.
        /// </summary>
        private static void EditBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox editBox = sender as TextBox;
            if (editBox == null)
                return;

            ComboBox combo = FindParentComboBox(editBox);
            if (combo == null)
                return;

            ComboState state;
            if (!States.TryGetValue(combo, out state))
                return;

            // Backspace / Delete nakon selekcije → resetuj stanje da filter može raditi
            if (e.Key == Key.Back)
            {
                if (state.ItemSelected)
                {
                    state.ItemSelected = false;
                    state.Navigating = false;
                    state.IgnoreTextChanged = false;

                    // When the whole text is highlighted, collapsing it to a caret at the end
                    // makes Backspace remove only the last character rather than everything.
                    if (editBox.SelectionLength == editBox.Text.Length)
                    {
                        editBox.SelectionStart = editBox.Text.Length;
                        editBox.SelectionLength = 0;
                    }

                    if (!combo.IsDropDownOpen)
                        combo.IsDropDownOpen = true;
                }
                return;
            }

            if (e.Key == Key.Delete)
            {
                // Same reset as the Backspace branch.
                if (state.ItemSelected)
                {
                    state.ItemSelected = false;
                    state.Navigating = false;
                    state.IgnoreTextChanged = false;

                    if (editBox.SelectionLength == editBox.Text.Length)
                    {
                        editBox.SelectionStart = editBox.Text.Length;
                        editBox.SelectionLength = 0;
                    }

                    if (!combo.IsDropDownOpen)
                        combo.IsDropDownOpen = true;
                }
                return;
            }
        }

        /// <summary>
        /// Walks up the visual tree from the edit box to the first ComboBox ancestor, so the
        /// handler can find its state without storing a back reference. Returns null when there is
        /// none.
        /// </summary>
        private static ComboBox FindParentComboBox(DependencyObject obj)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(obj);
            while (parent != null)
            {
                ComboBox combo = parent as ComboBox;
                if (combo != null)
                    return combo;

                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }

        private static void Combo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo == null)
                return;

            ComboState state;
            if (!States.TryGetValue(combo, out state))
                return;

            // Arrow keys with the list open move the selection through items. Setting Navigating
            // makes the resulting SelectionChanged suppress the text update instead of treating it
            // as a final choice.
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                if (combo.IsDropDownOpen)
                    state.Navigating = true;
            }
        }

        /// <summary>
        /// This is the main filtering path. Updating blocks it while this class changes text or
        /// ItemsSource itself. IgnoreTextChanged, a one-shot flag, skips the text the combo writes
        /// after a selection, so choosing an item does not refilter on its own display text.
        /// </summary>
        private static void Combo_TextChanged(object sender, TextChangedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo == null)
                return;

            ComboState state;
            if (!States.TryGetValue(combo, out state))
                return;

            if (state.Updating)
                return;

            if (!combo.IsEditable)
                return;

            TextBox editBox = e.OriginalSource as TextBox;
            if (editBox == null)
                return;

            // Keeps the stored edit box in step with the TextBox that raised the event.
            state.EditBox = editBox;

            if (state.IgnoreTextChanged)
            {
                state.IgnoreTextChanged = false;
                return;
            }

            string searchText = editBox.Text;
            state.LastSearchText = searchText;
            // Typed text cancels any earlier selection and arrow navigation, so on focus loss this
            // text is kept only if it exactly matches an item.
            state.ItemSelected = false;
            state.Navigating = false;

            if (state.DataView != null)
            {
                FilterDataView(state.DataView, state.DisplayMember, searchText);

                // Opening the drop-down shows the filtered items. The caret then moves to the end
                // so the next keystroke appends instead of replacing any highlighted text.
                if (!combo.IsDropDownOpen)
                    combo.IsDropDownOpen = true;

                editBox.SelectionStart = editBox.Text.Length;
                editBox.SelectionLength = 0;
            }
            else
            {
                // Rebuilds ItemsSource from the original items rather than the previous filtered
                // list, so deleting characters widens the results again.
                FilterEnumerable(combo, state, searchText);

                if (!combo.IsDropDownOpen)
                    combo.IsDropDownOpen = true;

                editBox.SelectionStart = editBox.Text.Length;
                editBox.SelectionLength = 0;
            }
        }

        private static void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo == null)
                return;

            ComboState state;
            if (!States.TryGetValue(combo, out state))
                return;

            if (state.Updating)
                return;

            // During arrow navigation the combo writes the highlighted item's text into the box.
            // Ignoring that one text change keeps the list as filtered, and ItemSelected stays
            // false.
            if (state.Navigating)
            {
                state.IgnoreTextChanged = true;
                return;
            }

            // Any other non-null selection marks the item as chosen, skips the text change it
            // triggers and remembers its display text for the check in Combo_LostFocus.
            if (combo.SelectedItem != null)
            {
                state.ItemSelected = true;
                state.IgnoreTextChanged = true;
                state.SelectedDisplayText = GetDisplayText(combo.SelectedItem, state.DisplayMember);
            }
        }

        /// <summary>
        /// Runs when focus leaves the combo, and blank text just restores the full list. Text is
        /// kept when it equals the remembered selection text or any item's display text, both
        /// trimmed and compared ignoring case in the current culture. For example, typing " apple "
        /// where an item shows "Apple" is kept. Otherwise the text is cleared and all items return.
        /// </summary>
        private static void Combo_LostFocus(object sender, RoutedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo == null)
                return;

            ComboState state;
            if (!States.TryGetValue(combo, out state))
                return;

            if (!combo.IsEditable)
                return;

            TextBox editBox = combo.Template.FindName("PART_EditableTextBox", combo) as TextBox;
            if (editBox == null)
                return;

            string currentText = editBox.Text == null ? string.Empty : editBox.Text.Trim();

            if (string.IsNullOrEmpty(currentText))
            {
                RestoreAllItems(combo, state);
                return;
            }

            // Ako je stavka selektovana i tekst odgovara - validna selekcija
            bool selectionValid = state.ItemSelected &&
                string.Equals(
                    state.SelectedDisplayText == null ? string.Empty : state.SelectedDisplayText.Trim(),
                    currentText,
                    StringComparison.CurrentCultureIgnoreCase);

            // Ako tekst odgovara nekom postojecem itemu - NE brisemo
            bool exactMatchExists = HasExactMatch(state, currentText);

            if (selectionValid || exactMatchExists)
                return;

            // Nema selekcije i nema exact match-a - brisemo tekst i vracamo sve stavke
            state.Updating = true;
            // Updating is raised first so that clearing the text does not run the filter and
            // reopen the drop-down. The empty catch discards any exception, and finally lowers the
            // flag either way.
            try
            {
                editBox.Text = string.Empty;
                editBox.SelectionStart = 0;
                editBox.SelectionLength = 0;
                state.LastSearchText = string.Empty;
                state.ItemSelected = false;
                state.Navigating = false;
                state.IgnoreTextChanged = false;

                RestoreAllItems(combo, state);
            }
            catch
            {
            }
            finally
            {
                state.Updating = false;
            }
        }

        /// <summary>
        /// Checks the captured source, not a filtered list. For a DataView the loop goes through
        /// the view itself, so only rows that pass its current RowFilter are checked.
        /// </summary>
        private static bool HasExactMatch(ComboState state, string searchText)
        {
            if (state == null)
                return false;

            IEnumerable items = state.OriginalItemsSource as IEnumerable;
            if (items == null)
                return false;

            foreach (object item in items)
            {
                string display = GetDisplayText(item, state.DisplayMember);
                if (string.Equals(display == null ? string.Empty : display.Trim(), searchText, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        private static void RestoreAllItems(ComboBox combo, ComboState state)
        {
            // Clearing RowFilter brings back every row of the view. Any failure is swallowed, so
            // restoring never throws.
            if (state.DataView != null)
            {
                try
                {
                    state.DataView.RowFilter = string.Empty;
                }
                catch
                {
                }
                return;
            }

            IEnumerable items = state.OriginalItemsSource as IEnumerable;
            if (items == null)
                return;

            // Updating keeps the selection and text handlers quiet while ItemsSource is
            // reassigned.
            state.Updating = true;
            try
            {
                combo.ItemsSource = items;
            }
            finally
            {
                state.Updating = false;
            }
        }

        /// <summary>
        /// Builds a RowFilter of the form [column] LIKE '%text%', so a row matches when the text
        /// appears anywhere in that column. An empty displayMember leaves the view untouched, and
        /// empty search text clears the filter.
        /// </summary>
        private static void FilterDataView(DataView view, string displayMember, string searchText)
        {
            if (view == null)
                return;

            if (string.IsNullOrEmpty(displayMember))
                return;

            if (string.IsNullOrEmpty(searchText))
            {
                try
                {
                    view.RowFilter = string.Empty;
                }
                catch
                {
                }
                return;
            }

            // Single quotes are doubled so they stay inside the string literal, and the wildcards
            // are bracketed so they match literally. The bracket is escaped first, because doing
            // it later would escape again the brackets added around % and *. For example, typing
            // 50% against column Name gives [Name] LIKE '%50[%]%'.
            string escaped = searchText
                .Replace("'", "''")
                .Replace("[", "[[]")
                .Replace("%", "[%]")
                .Replace("*", "[*]");

            string filter = "[" + displayMember + "] LIKE '%" + escaped + "%'";

            // If the view rejects the expression, the exception is discarded, so typing never
            // throws out of the handler.
            try
            {
                view.RowFilter = filter;
            }
            catch
            {
            }
        }

        private static void FilterEnumerable(ComboBox combo, ComboState state, string searchText)
        {
            IEnumerable items = state.OriginalItemsSource as IEnumerable;
            if (items == null)
                return;

            // Matching ignores case in the current culture. With empty search text, IndexOf
            // returns 0 for every item, so all items pass.
            List<object> filtered = new List<object>();

            foreach (object item in items)
            {
                string display = GetDisplayText(item, state.DisplayMember);
                if (display.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    filtered.Add(item);
            }

            state.Updating = true;
            try
            {
                combo.ItemsSource = filtered;
            }
            finally
            {
                state.Updating = false;
            }
        }

        /// <summary>
        /// Finds the text the user sees for an item by trying three things in order: a DataRowView
        /// column named displayMember, then a property of that name found through TypeDescriptor,
        /// then ToString. A null or DBNull column value gives an empty string, and a null property
        /// value falls through to ToString.
        /// </summary>
        private static string GetDisplayText(object item, string displayMember)
        {
            if (item == null)
                return string.Empty;

            DataRowView rowView = item as DataRowView;
            if (rowView != null && !string.IsNullOrEmpty(displayMember))
            {
                // Checking for the column first avoids indexing an unknown column name and lets
                // such rows fall back to the property lookup.
                if (rowView.DataView != null && rowView.DataView.Table != null &&
                    rowView.DataView.Table.Columns.Contains(displayMember))
                {
                    object val = rowView[displayMember];
                    if (val == null || val == DBNull.Value)
                        return string.Empty;
                    return val.ToString();
                }
            }

            if (!string.IsNullOrEmpty(displayMember))
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(item)[displayMember];
                if (prop != null)
                {
                    object val = prop.GetValue(item);
                    if (val != null)
                        return val.ToString();
                }
            }

            return item.ToString();
        }

        /// <summary>
        /// Unhooks the edit box and most combo handlers but keeps the state entry and the Loaded
        /// and TextChanged handlers. A combo that is loaded again is then rewired by Combo_Loaded
        /// with its originally captured source.
        /// </summary>
        private static void Combo_Unloaded(object sender, RoutedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo == null)
                return;

            ComboState state;
            if (States.TryGetValue(combo, out state))
            {
                if (state.EditBox != null)
                    state.EditBox.PreviewKeyDown -= EditBox_PreviewKeyDown;
                state.EditBox = null;
            }

            combo.SelectionChanged -= Combo_SelectionChanged;
            combo.PreviewKeyDown -= Combo_PreviewKeyDown;
            combo.LostFocus -= Combo_LostFocus;
            combo.Unloaded -= Combo_Unloaded;
        }

        /// <summary>
        /// Keyed by combo instance. Entries are added only in Attach and are not removed anywhere
        /// here, so state survives unload and reload.
        /// </summary>
        private static readonly Dictionary<ComboBox, ComboState> States = new Dictionary<ComboBox, ComboState>();

        /// <summary>
        /// Holds the per-combo state that all the handlers read and change.
        /// </summary>
        private class ComboState
        {
            public object OriginalItemsSource;
            public string DisplayMember;
            public DataView DataView;
            /// <summary>
            /// True while this class itself changes text or ItemsSource; the text and selection
            /// handlers return early meanwhile.
            /// </summary>
            public bool Updating;
            /// <summary>
            /// A one-shot flag, set when a selection is about to write text into the box and
            /// cleared by the next text change.
            /// </summary>
            public bool IgnoreTextChanged;
            /// <summary>
            /// Set by Up or Down with the drop-down open. It is cleared by typing, by Backspace or
            /// Delete after a selection, and by the reset on focus loss.
            /// </summary>
            public bool Navigating;
            public bool ItemSelected;
            public string LastSearchText;
            public TextBox EditBox;
            public string SelectedDisplayText;
        }
    }
}
