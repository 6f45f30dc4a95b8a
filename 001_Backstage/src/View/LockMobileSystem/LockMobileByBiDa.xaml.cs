/*
 * Door lock settings panel for BiDa. The address, hotel id and token key given to the constructor
 * go unchanged into a new view model that the XAML binds to.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByBiDa.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByBiDa : UserControl
    {
        public LockMobileByBiDaViewModel _vm = null;
        /// <summary>
        /// 门锁参数设置架构函数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="hotel_id"></param>
        /// <param name="token_key"></param>
        public LockMobileByBiDa(string address, string hotel_id, string token_key)
        {
            // Runs first so the controls defined in XAML exist before the data context is
            // assigned.
            InitializeComponent();
            _vm = new LockMobileByBiDaViewModel(address, hotel_id, token_key);
            this.DataContext = _vm;
        }
    }
}
