/*
 * Builds the AnBan door lock settings panel. It hands appid, appkey and url, in that order, to its
 * view model and binds the panel to it.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByAnBan.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByAnBan : UserControl
    {
        #region 门锁参数设置
        public LockMobileByAnBanViewModel _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="appkey"></param>
        /// <param name="url"></param>
        public LockMobileByAnBan(string appid,string appkey,string url)
        {
            InitializeComponent();
            _vm = new LockMobileByAnBanViewModel(appid,appkey,url);
            // Set after the view model exists, so the XAML bindings resolve against it from the
            // start.
            this.DataContext = _vm;
        }
        #endregion
    }
}
