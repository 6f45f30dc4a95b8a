// Stand-in for MahApps.Metro, written from this project's callers: the XAML namespace the views
// use (http://metro.mahapps.com/winfx/xaml/controls) and the theme dictionary of the controls.
using System.Windows;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
