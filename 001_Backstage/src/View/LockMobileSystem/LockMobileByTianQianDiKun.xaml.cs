/*
 * TianQianDiKun door lock settings panel. The constructor turns appid, appkey and url into a view
 * model and binds the panel to it.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByTianQianDiKun.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByTianQianDiKun : UserControl
    {
        #region 门锁参数设置
        /// <summary>
        /// Public handle on the view model; it is assigned once in the constructor and is null
        /// before that.
        /// </summary>
        public LockMobileByTianQianDiKunViewModel _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="appkey"></param>
        /// <param name="url"></param>
        public LockMobileByTianQianDiKun(string appid, string appkey, string url)
        {
            InitializeComponent();
            _vm = new LockMobileByTianQianDiKunViewModel(appid, appkey, url);
            this.DataContext = _vm;
        }
        #endregion
    }
}
