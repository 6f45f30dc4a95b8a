/*
 * Settings panel for the DianTang lock. It takes only an appid and an appkey and binds to the view
 * model built from them.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByDianTang.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByDianTang : UserControl
    {
        public LockMobileByDianTangViewModel _vm = null;
        /// <summary>
        /// 点糖门锁设置架构函数
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="appkey"></param>
        public LockMobileByDianTang(string appid, string appkey)
        {
            InitializeComponent();
            // Arguments keep their order; swapping them would store the key as the id.
            _vm = new LockMobileByDianTangViewModel(appid, appkey);
            this.DataContext = _vm;
        }
    }
}
