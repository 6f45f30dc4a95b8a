/*
 * Hosts the pay-method add/edit window over an AddPayMethodVM. Any string message on the default
 * Messenger closes the window, and only the "Close" message sets the public result flag, so the
 * opener can tell the two outcomes apart after the window closes.
 */
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.Utils;
using MahApps.Metro.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddPayMethod.xaml 的交互逻辑
    /// </summary>
    public partial class AddPayMethod : MetroWindow
    {
        private AddPayMethodVM _vm;
        public bool result = false;

        public AddPayMethod(SettlementModel settle, bool isAdd)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            if (!isAdd)
            {
                Title = "修改支付方式";
            }
            _vm = new AddPayMethodVM(settle, isAdd);
            DataContext = _vm;
            Messenger.Default.Register<String>(this, (msg) =>
            {
                if (msg == "Close")
                {
                    result = true;
                }
                Close();
            }
            );
        }
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // Empty or whitespace-only text leaves Code unchanged; otherwise Code is regenerated
            // from the whole text on every change.
            if (!string.IsNullOrWhiteSpace(txt.Text))
            {
                GetPingyin chn = new GetPingyin();
                _vm.Code = chn.Convert(txt.Text, false);
            }

        }
    }
}
