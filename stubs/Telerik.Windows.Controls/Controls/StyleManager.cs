// Stand-in for Telerik UI for WPF, written from this project's callers: the StyleManager.Theme and
// TelerikStyleManager.StyleKey / ReadOnlyStyleKey attached properties that the XAML sets.
using System.Windows;

namespace Telerik.Windows.Controls
{
    /// <summary>Holds the theme name set on an element.</summary>
    public static class StyleManager
    {
        public static readonly DependencyProperty ThemeProperty = DependencyProperty.RegisterAttached(
            "Theme", typeof(string), typeof(StyleManager), new PropertyMetadata(null));

        public static string GetTheme(DependencyObject element) => (string)element.GetValue(ThemeProperty);

        public static void SetTheme(DependencyObject element, string value) => element.SetValue(ThemeProperty, value);
    }

    /// <summary>Holds the style keys set on an element.</summary>
    public static class TelerikStyleManager
    {
        public static readonly DependencyProperty StyleKeyProperty = DependencyProperty.RegisterAttached(
            "StyleKey", typeof(string), typeof(TelerikStyleManager), new PropertyMetadata(null));

        public static readonly DependencyProperty ReadOnlyStyleKeyProperty = DependencyProperty.RegisterAttached(
            "ReadOnlyStyleKey", typeof(string), typeof(TelerikStyleManager), new PropertyMetadata(null));

        public static string GetStyleKey(DependencyObject element) => (string)element.GetValue(StyleKeyProperty);

        public static void SetStyleKey(DependencyObject element, string value) => element.SetValue(StyleKeyProperty, value);

        public static string GetReadOnlyStyleKey(DependencyObject element) => (string)element.GetValue(ReadOnlyStyleKeyProperty);

        public static void SetReadOnlyStyleKey(DependencyObject element, string value) => element.SetValue(ReadOnlyStyleKeyProperty, value);
    }
}
