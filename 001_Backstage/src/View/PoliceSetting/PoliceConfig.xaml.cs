/*
 * Police settings panel. The police type and hotel code passed to the constructor seed a view
 * model that the XAML binds to.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.PoliceSetting
{
    /// <summary>
    /// PoliceConfig.xaml 的交互逻辑
    /// </summary>
    public partial class PoliceConfig : UserControl
    {
        #region 公安参数设置
        public PoliceConfigViewModel _vm = null;
        /// <summary>
        /// 公安参数设置架构函数
        /// </summary>
        /// <param name="policetype"></param>
        /// <param name="hotelcode"></param>
        public PoliceConfig(string policetype, string hotelcode)
        {
            InitializeComponent();

            // Both strings reach the view model unchanged and in this order.
            _vm = new PoliceConfigViewModel(policetype, hotelcode);
            this.DataContext = _vm;
        }
        #endregion
    }


}
