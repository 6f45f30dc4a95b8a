using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByGuoJia.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByGuoJia : UserControl
    {
       /// <summary>
       /// Public for reading settings back. It is null before construction.
       /// </summary>
       public LockMobileByGuoJiaViewModel _vm = null;
       /// <summary>
       /// 国嘉门锁道闸配置参数
       /// </summary>
       /// <param name="address"></param>
       /// <param name="version"></param>
       /// <param name="accountid"></param>
       /// <param name="accountpwd"></param>
       /// <param name="key"></param>
       public LockMobileByGuoJia(string address, string version, string accountid, string accountpwd, string key)
       {
           InitializeComponent();
           // Five strings are passed in order, including version and the account password. A
           // reorder compiles unnoticed because all share one type.
           _vm = new LockMobileByGuoJiaViewModel(address, version, accountid, accountpwd, key);
           this.DataContext = _vm;
       }
    }
}
