// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls), written from this project's callers:
// the XAML namespace and the CLR namespaces that the callers' XAML reaches through it.
using System.Windows.Markup;

[assembly: XmlnsPrefix("http://schemas.telerik.com/2008/xaml/presentation", "telerik")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Data.DataGrid")]
