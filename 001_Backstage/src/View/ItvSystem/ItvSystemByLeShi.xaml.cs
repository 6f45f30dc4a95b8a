/*
 * Hosts the LeShi ITV settings panel. The constructor passes the address, port and key unchanged
 * to a new view model and makes it the binding source.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.ItvSystem
{
    /// <summary>
    /// ItvSystemByLeShi.xaml 的交互逻辑
    /// </summary>
    public partial class ItvSystemByLeShi : UserControl
    {
        #region ITV参数设置
        /// <summary>
        /// Public so code holding the control can reach the bound view model. It is null until the
        /// constructor assigns it.
        /// </summary>
        public ItvSystemLeShiViewModel _vm = null;
        /// <summary>
        /// ITV参数设置架构函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="key"></param>
        public ItvSystemByLeShi(string address, string port, string key)
        {
            InitializeComponent();

            _vm = new ItvSystemLeShiViewModel(address, port, key);
            this.DataContext = _vm;
        }
        #endregion
    }
}
