/*
 * Exposes theme colours stored in a ResourceDictionary as typed properties, each reading and
 * writing the entry whose key is the property's own name. The values live in the dictionary, so
 * assigning a property replaces the resource that DynamicResource references resolve against.
 */
using System.Windows;
using System.Windows.Media;

namespace NXControlLibrary.ColorManagment
{
    /// <summary>
    /// Boje teme zapisane u ResourceDictionary pod imenom svojstva (za DynamicResource u XAML-u).
    /// </summary>
    public class BrushesClass
    {
        /// <summary>
        /// Holds the caller's dictionary by reference, so every write goes straight into it.
        /// </summary>
        private readonly ResourceDictionary _resources;

        public BrushesClass(ResourceDictionary resources)
        {
            _resources = resources;
        }

        /// <summary>
        /// Returns null when the key is missing or holds something other than a Brush, rather than
        /// throwing.
        /// </summary>
        private Brush GetBrush(string key) { return _resources[key] as Brush; }

        /// <summary>
        /// nameof ties each key to its property name, so renaming a property also renames the
        /// resource key that XAML has to use.
        /// </summary>
        public Brush ColMainBackgroundHeader { get { return GetBrush(nameof(ColMainBackgroundHeader)); } set { _resources[nameof(ColMainBackgroundHeader)] = value; } }
        public Brush ColEditPanel { get { return GetBrush(nameof(ColEditPanel)); } set { _resources[nameof(ColEditPanel)] = value; } }
        public Brush ColEditPanelEditState { get { return GetBrush(nameof(ColEditPanelEditState)); } set { _resources[nameof(ColEditPanelEditState)] = value; } }
        public Brush ColMenuPanel { get { return GetBrush(nameof(ColMenuPanel)); } set { _resources[nameof(ColMenuPanel)] = value; } }
        public Brush ColMenuPanel2 { get { return GetBrush(nameof(ColMenuPanel2)); } set { _resources[nameof(ColMenuPanel2)] = value; } }
        public Brush ColMenuPanel3 { get { return GetBrush(nameof(ColMenuPanel3)); } set { _resources[nameof(ColMenuPanel3)] = value; } }
        public Brush ColNavigationPanel { get { return GetBrush(nameof(ColNavigationPanel)); } set { _resources[nameof(ColNavigationPanel)] = value; } }
        public Brush ColUniversalPanelBackground { get { return GetBrush(nameof(ColUniversalPanelBackground)); } set { _resources[nameof(ColUniversalPanelBackground)] = value; } }
        public Brush ColPanel2 { get { return GetBrush(nameof(ColPanel2)); } set { _resources[nameof(ColPanel2)] = value; } }
        public Brush ColBigTitle { get { return GetBrush(nameof(ColBigTitle)); } set { _resources[nameof(ColBigTitle)] = value; } }
        public Brush Test { get { return GetBrush(nameof(Test)); } set { _resources[nameof(Test)] = value; } }
        public Brush ColBorderBrushMain { get { return GetBrush(nameof(ColBorderBrushMain)); } set { _resources[nameof(ColBorderBrushMain)] = value; } }
        public Brush ComboBoxBackgroundBrush { get { return GetBrush(nameof(ComboBoxBackgroundBrush)); } set { _resources[nameof(ComboBoxBackgroundBrush)] = value; } }
        public Brush TabBrush { get { return GetBrush(nameof(TabBrush)); } set { _resources[nameof(TabBrush)] = value; } }
        /// <summary>
        /// Unlike the brush getters, these unbox with a cast, so a missing key or a value that is
        /// not a Color throws instead of returning null.
        /// </summary>
        public Color ColLoginGradientColorDown { get { return (Color)_resources[nameof(ColLoginGradientColorDown)]; } set { _resources[nameof(ColLoginGradientColorDown)] = value; } }
        public Color ColLoginGradientColorButton { get { return (Color)_resources[nameof(ColLoginGradientColorButton)]; } set { _resources[nameof(ColLoginGradientColorButton)] = value; } }
    }
}
