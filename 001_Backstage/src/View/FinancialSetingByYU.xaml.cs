/*
 * Hosts the connection-settings form for a financial interface. The five connection strings go
 * straight into a new FinancialSetingByYUViewModel, which becomes the DataContext. The PasswordBox
 * is filled from, and copied back to, that view model by hand.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;
using Common.Event;
using Common;

namespace Backstage.View
{
    /// <summary>
    /// FinancialSetingByYU.xaml 的交互逻辑
    /// </summary>
    public partial class FinancialSetingByYU : UserControl
    {
        public FinancialSetingByYUViewModel _vm;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="database"></param>
        /// <param name="userid"></param>
        /// <param name="password"></param>
        /// <param name="port"></param>
        public FinancialSetingByYU(string ip, string database, string userid, string password, string port)
        {
            InitializeComponent();
            this._vm = new FinancialSetingByYUViewModel(ip, database, userid, password, port);
            this.DataContext = this._vm;
            // 补写：密码框不能绑定，载入的密码由此显示，改动由 Password_PasswordChanged 写回视图模型
            Password.Password = password ?? string.Empty;
        }

        // 补写：首次提交的密码框没有把输入写回视图模型，第三方对接页保存时读的是 _vm.Password
        private void Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Runs on each change, so after every edit _vm.Password holds the box's full current
            // text, including an empty string once the box is cleared.
            _vm.Password = Password.Password;
        }

    }
}
