/*
 * Lists reservations for an order number and table number through a SelectReserveVM, and lets the
 * user confirm or cancel. The caller reads flag and _VM.SelectReserve after the window closes.
 * Confirm sets flag to 1 and keeps the selection, while cancel leaves flag at 0 and clears the
 * selection. A "CloseSelectOpenReserveView" message closes the window without changing either
 * value.
 */
using ALMERO.FrontManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.AccountsView
{
    /// <summary>
    /// SelectOpenReserveView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectOpenReserveView
    {
        public SelectReserveVM _VM;
        public int flag = 0;

        public SelectOpenReserveView(string orderNo, string tableNumber)
        {
            InitializeComponent();
            _VM = new SelectReserveVM(orderNo, tableNumber);
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseSelectOpenReserveView")
                {
                    this.Close();
                }
            });

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _VM.SelectReserve = null;
            this.Close();
        }
        /// <summary>
        /// 清除搜索条件
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clears the Name and Mobile search fields.
            if (_VM != null)
            {
                _VM.Name = null;
                _VM.Mobile = null;
            }
        }

        private void ComfirmBtn_Click(object sender, RoutedEventArgs e)
        {
            flag = 1;
            this.Close();
        }
    }
}
