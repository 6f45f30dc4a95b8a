/*
 * LiFeng door lock settings panel. Its constructor forwards appid, appkey and url to a fresh view
 * model and makes it the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByLiFeng.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByLiFeng : UserControl
    {
        public LockMobileByLiFengViewModel _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="appkey"></param>
        /// <param name="url"></param>
        public LockMobileByLiFeng(string appid, string appkey, string url)
        {
            InitializeComponent();
            // Each control instance creates its own view model here, with the arguments in the
            // order they were received.
            _vm = new LockMobileByLiFengViewModel(appid, appkey,url);
            this.DataContext = _vm;
        }
    }
}
