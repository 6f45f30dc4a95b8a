/*
 * Xiezhu settings panel. The url, username and password given to the constructor go into a view
 * model that is stored in _xzcvm and set as the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.XiezhuSystem
{
    /// <summary>
    /// XiezhuConfig.xaml 的交互逻辑
    /// </summary>
    public partial class XiezhuConfig : UserControl
    {
        /// <summary>
        /// Named _xzcvm rather than _vm as in the other panels; it is public and set once in the
        /// constructor.
        /// </summary>
        public XiezhuConfigViewModel _xzcvm = null;
        /// <summary>
        /// 携竹参数设置架构函数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public XiezhuConfig(string url, string username, string password)
        {
            InitializeComponent();

            _xzcvm = new XiezhuConfigViewModel(url, username, password);
            this.DataContext = _xzcvm;
        }
    }
}
