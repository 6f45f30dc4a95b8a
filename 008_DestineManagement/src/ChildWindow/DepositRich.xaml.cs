// 补写：首次提交缺少定金冲调窗体 DepositRich（.xaml 与 .xaml.cs 都没有），按调用方（DepositManagementVm.RichCommand 的
// new DepositRich(SelectDepositAccountList).ShowDialog()，DepositRichVm 的 ConfirmCommand/CancleCommand/TxtReason 与
// Messenger.Default.Send<string, ChildWindow.DepositRich>("Close")）写出。原窗体的标题、布局看不出。
using DestineManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Model.HotelModels;
using System.Windows;
using Telerik.Windows.Controls;

namespace DestineManagement.ChildWindow
{
    /// <summary>
    /// 预订金冲调界面
    /// </summary>
    public partial class DepositRich : RadWindow
    {
        /// <summary>
        /// Receives the account to adjust and hands it straight to a new DepositRichVm, which
        /// becomes the DataContext that the window's bindings read.
        /// </summary>
        public DepositRich(Accounts model)
        {
            InitializeComponent();
            // Making the application's main window the owner ties the dialog to it.
            Owner = Application.Current.MainWindow;
            DataContext = new DepositRichVm(model);
            // 视图模型以本窗体类型为收件人发 "Close"
            Messenger.Default.Register<string>(this, msg =>
            {
                // Only the exact text "Close" closes the window; any other string delivered to
                // this recipient is ignored.
                if (msg == "Close")
                {
                    Close();
                }
            });
        }
    }
}
