/*
 * DoorDing door lock settings panel. Four connection values (url, hotel id, secret key, pms id)
 * are passed in order to the view model, which becomes the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByDoorDing.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByDoorDing : UserControl
    {
        public LockMobileByDoorDingViewModel _vm = null;
        /// <summary>
        /// 门锁设置架构函数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="hotel_id"></param>
        /// <param name="secretkey"></param>
        /// <param name="pmsid"></param>
        public LockMobileByDoorDing(string url, string hotel_id, string secretkey, string pmsid)
        {
            InitializeComponent();
            // The view model constructor takes the same four strings in the same order, so callers
            // must keep that order.
            _vm = new LockMobileByDoorDingViewModel(url, hotel_id,secretkey,pmsid);
            this.DataContext = _vm;
        }

    }
}
