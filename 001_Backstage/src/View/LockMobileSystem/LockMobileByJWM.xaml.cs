/*
 * JWM door lock settings panel, bound to a view model created from the url, hotel id and app id
 * passed to the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByJWM.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByJWM : UserControl
    {
        public LockMobileByJWMVM _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="hotelid"></param>
        /// <param name="appid"></param>
        public LockMobileByJWM(string url, string hotelid, string appid)
        {
            InitializeComponent();
            _vm = new LockMobileByJWMVM(url, hotelid, appid);
            // Bindings in the XAML resolve against the view model only once this data context is
            // set.
            this.DataContext = _vm;
        }
    }
}
