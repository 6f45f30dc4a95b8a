/*
 * Builds a Telerik RadWindow from its XAML and makes the application's main window its owner, with
 * no further behaviour.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace MELREVIO.Client.Main.ChildWindow
{
    /// <summary>
    /// FacilityManage.xaml 的交互逻辑
    /// </summary>
    public partial class FacilityManage : RadWindow
    {
        /// <summary>
        /// 对象初始化
        /// </summary>
        public FacilityManage()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
        }
    }
}
