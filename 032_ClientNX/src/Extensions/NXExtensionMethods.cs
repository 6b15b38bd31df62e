/*
 * Reads properties by name through reflection, either one level deep on the runtime type or along
 * a dotted path, and detaches a WPF child element from whichever kind of container holds it. The
 * generic GetPropValue calls the path walker and turns a null result into the target type's
 * default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.Extensions
{
    public static class NXExtensionMethods
    {
        /// <summary>
        /// The lookup uses the runtime type, not T, so a variable typed as a base class still finds
        /// members of the derived class; public, non-public, instance and static properties all
        /// match.
        /// </summary>
        public static object GetPropertyValue<T>(this T @this, string propertyName)
        {
            return @this.GetType()
                .GetProperty(
                    propertyName,
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Static)
                .GetValue(@this, null);
        }

        public static object GetPropValue(this object obj, string name)
        {
            // Walks a dotted path such as "Customer.Address.City", where each segment is read from
            // the result of the previous one; a null object or a missing public property at any
            // step ends the walk with null.
            foreach (string part in name.Split('.'))
            {
                if (obj == null) { return null; }
                System.Reflection.PropertyInfo info = obj.GetType().GetProperty(part);
                if (info == null) { return null; }
                obj = info.GetValue(obj, null);
            }
            return obj;
        }

        public static T GetPropValue<T>(this object obj, string name)
        {
            object retval = GetPropValue(obj, name);
            // A null from the walk, whether from a missing property or a real null value, becomes
            // default(T), e.g. GetPropValue<int>(order, "Customer.Age") returns 0 when Customer is
            // null; a non-null value of another type makes the cast throw.
            if (retval == null) { return default(T); }
            return (T)retval;
        }

        /// <summary>
        /// Safely removes a child element from its parent element
        /// </summary>
        public static void RemoveChild(this DependencyObject parent, UIElement child)
        {
            // Container kinds are tried in order: a Panel removes the element from Children, while
            // a Decorator, ContentPresenter or ContentControl clears its single child only when it
            // is this element; any other parent is left as it is.
            try
            {
                var panel = parent as Panel;
                if (panel != null) panel.Children.Remove(child);
                else
                {
                    if (parent is Decorator decorator)
                    {
                        if (decorator.Child == child)
                        {
                            decorator.Child = null;
                        }
                        return;
                    }
                    else
                    {
                        if (parent is ContentPresenter contentPresenter)
                        {
                            if (contentPresenter.Content == child)
                                contentPresenter.Content = null;
                            return;
                        }
                        else
                        {
                            if (parent is ContentControl contentControl && contentControl.Content == child)
                                contentControl.Content = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in a message box and swallowed, so callers never see an
                // exception.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
