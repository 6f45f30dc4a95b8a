/*
 * QuHuHu door lock settings panel. The address, hotel id, token key and read-card id go in that
 * order into a new view model, which is bound as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByQuHuHu.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByQuHuHu : UserControl
    {
        public LockMobileByQuHuHuViewModel _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="hotel_id"></param>
        /// <param name="token_key"></param>
        /// <param name="readcardid"></param>
        public LockMobileByQuHuHu(string address, string hotel_id, string token_key, string readcardid)
        {
            InitializeComponent();
            // Order matters: address, hotel_id, token_key, readcardid match the constructor
            // parameters one to one.
            _vm = new LockMobileByQuHuHuViewModel(address, hotel_id, token_key, readcardid);
            this.DataContext = _vm;
        }
    }
}
