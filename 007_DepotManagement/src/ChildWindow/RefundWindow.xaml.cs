/*
 * Confirmation dialog for returning dishes whose data context is a new RefundViewModel; it closes
 * when the exact string "Close" arrives on the MVVM Light messenger.
 */
using DepotManagement.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;

namespace DepotManagement.ChildWindow
{
    /// <summary>
    /// 确认退菜窗体
    /// </summary>
    public partial class RefundWindow
    {
        public RefundWindow()
        {
            InitializeComponent();
            DataContext = new RefundViewModel();

            #region 消息关闭窗体

            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "Close")
                {
                    this.Close();
                }

            });

            #endregion
        }
    }
}
