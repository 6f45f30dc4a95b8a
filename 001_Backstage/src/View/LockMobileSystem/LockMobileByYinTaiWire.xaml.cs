/*
 * YinTaiWire lock settings panel. It takes only an address and a read-card id and forwards both to
 * its view model.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByYinTaiWire.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByYinTaiWire : UserControl
    {
        public LockMobileByYinTaiWireViewModel _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="readcardid"></param>
        public LockMobileByYinTaiWire(string address, string readcardid)
        {
            InitializeComponent();
            _vm = new LockMobileByYinTaiWireViewModel(address,readcardid);
            // Assigned after InitializeComponent so the controls created there pick up the view
            // model.
            this.DataContext = _vm;
        }
    }
}
