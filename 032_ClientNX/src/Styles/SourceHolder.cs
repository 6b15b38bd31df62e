/*
 * Defines an attached string property named Source that any UIElement can carry, with the static
 * Get and Set accessors WPF expects for using attached properties in XAML.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.Styles
{
    // Source Holder Attached Property
    public static class SourceHolder
    {
        /// <summary>
        /// The default is null, so an element that never sets Source reads null from GetSource.
        /// </summary>
        public static readonly DependencyProperty SourceProperty
            = DependencyProperty.RegisterAttached("Source", typeof(string), typeof(SourceHolder), new FrameworkPropertyMetadata(null));
        public static string GetSource(UIElement element)
        {
            // A null element throws in both accessors instead of failing inside GetValue or
            // SetValue.
            if (element == null) throw new ArgumentNullException("element");



            return (string)element.GetValue(SourceProperty);
        }
        public static void SetSource(UIElement element, string value)
        {
            if (element == null)
                throw new ArgumentNullException("element");
            element.SetValue(SourceProperty, value);

        }
    }

}
