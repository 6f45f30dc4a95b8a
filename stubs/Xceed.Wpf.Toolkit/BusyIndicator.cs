// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit), written from this project's XAML:
// BreakfastManagement and TemplateManage wrap their content in <xctk:BusyIndicator x:Name="BusyIndicator">
// and set nothing else on it, so it is a plain content host here.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]

namespace Xceed.Wpf.Toolkit
{
    public class BusyIndicator : ContentControl
    {
    }
}
