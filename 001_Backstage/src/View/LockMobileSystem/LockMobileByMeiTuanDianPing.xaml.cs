using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByMeiTuanDianPing.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByMeiTuanDianPing : UserControl
    {
        #region 参数设置
        /// <summary>
        /// Public handle to the eleven settings. It is null until the constructor runs.
        /// </summary>
        public LockMobileByMeiTuanDianPingVM _vm = null;
        /// <summary>
        /// 参数设置架构函数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="partnerid"></param>
        /// <param name="bizAccountId"></param>
        /// <param name="bizLogin"></param>
        /// <param name="cityAdCode"></param>
        /// <param name="cityName"></param>
        /// <param name="poiId"></param>
        /// <param name="poiName"></param>
        /// <param name="appid"></param>
        /// <param name="app_secret"></param>
        /// <param name="hotelid"></param>
        public LockMobileByMeiTuanDianPing(string url, string partnerid, string bizAccountId, string bizLogin, string cityAdCode, string cityName, string poiId, string poiName, string appid, string app_secret,string hotelid)
        {
            InitializeComponent();
            // Eleven string parameters pass through positionally. Adjacent pairs such as
            // cityAdCode/cityName, poiId/poiName and appid/app_secret share a type, so a swap
            // would not be caught by the compiler. Keep this order identical to the view model
            // signature.
            _vm = new LockMobileByMeiTuanDianPingVM(url, partnerid, bizAccountId, bizLogin, cityAdCode, cityName, poiId, poiName, appid, app_secret,hotelid);
            this.DataContext = _vm;
        }
        #endregion
    }
}
