/*
 * DanBei door lock settings panel. Its constructor forwards appid, appkey and url to a new view
 * model and sets that view model as the data context.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;


namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByDanBei.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByDanBei : UserControl
    {
       /// <summary>
       /// Public, and assigned exactly once, in the constructor.
       /// </summary>
       public LockMobileByDanBeiViewModel _vm = null;
       /// <summary>
       /// 门锁参数设置架构函数
       /// </summary>
       /// <param name="appid"></param>
       /// <param name="appkey"></param>
       /// <param name="url"></param>
       public LockMobileByDanBei(string appid, string appkey, string url)
       {
           InitializeComponent();
           _vm = new LockMobileByDanBeiViewModel(appid, appkey, url);
           this.DataContext = _vm;
       }
    }
}
