/*
 * Declares a WPF user control whose code registers three dependency properties, a default text, an
 * item source and a selected item, each with a CLR wrapper that reads and writes it through
 * GetValue and SetValue.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for CustomComboBox.xaml
    /// </summary>
    public partial class CustomComboBox : UserControl
    {
        public static DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(CustomComboBox));

        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }

        public static DependencyProperty MyItemsSourceProperty = DependencyProperty.Register("MyItemsSource", typeof(IEnumerable), typeof(CustomComboBox));

        public IEnumerable MyItemsSource
        {
            get { return (IEnumerable)GetValue(MyItemsSourceProperty); }
            set { SetValue(MyItemsSourceProperty, value); }
        }

        /// <summary>
        /// Registered under the name "MySelectedItem" to match the wrapper below;
        /// MySelectedItemProperty holds the same object, so both fields name one property.
        /// </summary>
        public static DependencyProperty SelectedItemProperty = DependencyProperty.Register("MySelectedItem", typeof(object), typeof(CustomComboBox));

        public static DependencyProperty MySelectedItemProperty = SelectedItemProperty;

        public object MySelectedItem
        {
            get { return (object)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public CustomComboBox()
        {
            // Builds the content declared in the control's XAML.
            InitializeComponent();
        }
    }
}
