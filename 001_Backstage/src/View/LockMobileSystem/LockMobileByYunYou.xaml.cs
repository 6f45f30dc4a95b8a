/*
 * YunYou door lock settings panel, built from a url and a token key that are passed to its view
 * model and bound.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.LockMobileSystem
{
    /// <summary>
    /// LockMobileByYunYou.xaml 的交互逻辑
    /// </summary>
    public partial class LockMobileByYunYou : UserControl
    {
        public LockMobileByYunYouViewModel _vm = null;
        /// <summary>
        /// 门锁设置架构函数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="tokenkey"></param>
        public LockMobileByYunYou(string url, string tokenkey)
        {
            // Creates the XAML controls before the view model is attached.
            InitializeComponent();
            _vm = new LockMobileByYunYouViewModel(url, tokenkey);
            this.DataContext = _vm;
        }
    }
}
