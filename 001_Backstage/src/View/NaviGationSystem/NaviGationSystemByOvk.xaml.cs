/*
 * Navigation system settings panel for Ovk. The constructor builds its view model from the address
 * and port and makes it the binding source.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.NaviGationSystem
{
    /// <summary>
    /// NaviGationSystemByOvk.xaml 的交互逻辑
    /// </summary>
    public partial class NaviGationSystemByOvk : UserControl
    {
        #region 导航系统参数设置
        /// <summary>
        /// Public so callers can reach the bound view model after construction; it is null until
        /// then.
        /// </summary>
        public NavigationSystemByOvkViewModel _vm = null;
        /// <summary>
        /// 导航系统参数设置架构函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        public NaviGationSystemByOvk(string address, string port)
        {
            InitializeComponent();

            _vm = new NavigationSystemByOvkViewModel(address, port);
            this.DataContext = _vm;
        }
        #endregion
    }
}
