/*
 * A WPF button with a boolean dependency property registered under the name "Active" and a plain
 * text property. The instance property Active and the static GetMyProperty and SetMyProperty
 * accessors all read and write the same IsActive slot. The constructor loads the markup, clears
 * Active and makes the button its own data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Interaction logic for NXMenuItemButton.xaml
    /// </summary>
    public partial class NXMenuItemButton : Button
    {
        public bool Active
        {
            get { return (bool)GetValue(IsActive); }
            set { SetValue(IsActive, value); }
        }
        public string MainText { get; set; }
        /// <summary>
        /// The metadata is empty, so the default is false and no change callback runs when the
        /// value changes.
        /// </summary>
        public static readonly DependencyProperty IsActive =
        DependencyProperty.RegisterAttached(
            "Active",
            typeof(bool),
            typeof(NXMenuItemButton),
            new FrameworkPropertyMetadata()
          );

        public static bool GetMyProperty(UIElement element)
        {
            if (element == null)
                throw new System.ArgumentNullException("element");
            return (bool)element.GetValue(IsActive);
        }

        public static void SetMyProperty(UIElement element, bool value)
        {
            if (element == null)
                throw new System.ArgumentNullException("element");
            element.SetValue(IsActive, value);
        }
        public NXMenuItemButton()
        {
            this.InitializeComponent();
            // This sets a local value, and in WPF a local value outranks style setters for the
            // same property.
            Active = false;
            // Markup bindings with no explicit source resolve against this button's own
            // properties, such as MainText and Active.
            this.DataContext = this;
        }
    }
}
