/*
 * Error window with no logic of its own beyond loading the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Common.CommonView
{
    /// <summary>
    /// ErrorWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ErrorWnd : Telerik.Windows.Controls.RadWindow
    {
        public ErrorWnd()
        {
            InitializeComponent();
        }
    }
}
