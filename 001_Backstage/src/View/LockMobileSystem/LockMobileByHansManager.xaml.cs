/*
 * Settings panel for the HansManager gate. The constructor builds a view model from the address,
 * business account id, token key and partner id and binds the panel to it.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByHansManager.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByHansManager : UserControl
    {
        /// <summary>
        /// Public so callers holding the control can reach the bound view model; it is null until
        /// the constructor assigns it.
        /// </summary>
        public LockMobileByHansManagerViewModel _vm = null;
       /// <summary>
       /// 汉宇道闸设置对象
       /// </summary>
       /// <param name="address"></param>
       /// <param name="bizAccountId"></param>
       /// <param name="tokenKey"></param>
       /// <param name="partnerId"></param>
       public LockMobileByHansManager(string address, string bizAccountId, string tokenKey, string partnerId)
       {
           InitializeComponent();
           _vm = new LockMobileByHansManagerViewModel(address, bizAccountId, tokenKey, partnerId);
           this.DataContext = _vm;
       }
    }
}
