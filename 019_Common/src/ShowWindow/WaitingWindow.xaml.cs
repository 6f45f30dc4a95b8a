/*
 * A window whose code only loads its XAML; all its content and animation are defined in markup.
 */
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Common.ShowWindow
{
    /// <summary>
    /// WaitingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WaitingWindow : Window
    {
        public WaitingWindow()
        {
            InitializeComponent();
        }
    }
}
