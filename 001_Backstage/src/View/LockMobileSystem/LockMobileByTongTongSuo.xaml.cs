using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByTongTongSuo.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByTongTongSuo : UserControl
    {
        /// <summary>
        /// Public handle to the view model holding all six settings. It is null before
        /// construction.
        /// </summary>
        public LockMobileByTongTongSuoViewModel _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="appkey"></param>
        /// <param name="url"></param>
        /// <param name="poiId"></param>
        /// <param name="poiName"></param>
        /// <param name="TokenKey"></param>
        public LockMobileByTongTongSuo(string appid, string appkey, string url,string poiId,string poiName, string TokenKey)
        {
            InitializeComponent();
            // Six string parameters are forwarded in the same order. Swapping poiId and poiName,
            // or appkey and TokenKey, still compiles but stores values in the wrong fields.
            _vm = new LockMobileByTongTongSuoViewModel(appid, appkey, url,poiId, poiName, TokenKey);
            this.DataContext = _vm;
        }
    }
}
