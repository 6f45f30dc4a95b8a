/*
 * A dialog for creating or editing a supplier, owned by the main window and bound to an
 * AddSupplierVM. A "Close" string on the default Messenger sets result to true and closes the
 * window. Cancel closes it with result left false. Typing a supplier name fills the short-name box
 * through GetPingyin.Convert, and the account number box accepts only digits and editing keys.
 */
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;

using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.Utils;
using MahApps.Metro.Controls;
using StockModels.ModelSet;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NotificationShowMassage = MELREVIO.Controls.NotificationShowMessage.NotificationShow;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddSupplier.xaml 的交互逻辑
    /// </summary>
    public partial class AddSupplier : MetroWindow
    {
        readonly GetPingyin _getPingyin = new GetPingyin();
        private AddSupplierVM vm;
        /// <summary>
        /// Read by callers after the window closes; it becomes true only through the "Close"
        /// message.
        /// </summary>
        public bool result = false;
        public AddSupplier(SupplierModel suppliermodel, bool isEdit)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            if (isEdit)
            {
                this.Title = "修改供应商";
            }
            vm = new AddSupplierVM(suppliermodel, isEdit);
            this.DataContext = vm;
            // Only "Close" closes this window and sets result to true.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 根据供应商名称自动生成供应商简称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetShortNameClick(object sender, TextChangedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // A blank or whitespace-only name leaves the current short name as it is, so clearing
            // the name does not clear the short name.
            if (!string.IsNullOrWhiteSpace(txt.Text))
            {
                GetPingyin pingyin = new GetPingyin();
                txtShort.Text = pingyin.Convert(txt.Text, false);
            }
        }
        private void Txt_AccountNoKeyDown(object sender, KeyEventArgs e)
        {
            // Shift is rejected outright. Unlike the amount handlers, no decimal point or minus is
            // allowed, so '7' passes but '.' and '-' are blocked.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) //禁止输入符号shift，因为加shift可以输入一些符号如(shift+8=*,而且会进入keydown的另一个条件)
            {
                e.Handled = true;
            }
            else
            {
                if ((e.Key < Key.D0 || e.Key > Key.D9) && //禁止输入字母
                   (e.Key < Key.NumPad0 || e.Key > Key.NumPad9))//禁止输入英文小数点NumPad.
                {
                    if (!(e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Enter || e.Key == Key.Left || e.Key == Key.Right))
                    {
                        e.Handled = true;
                    }
                }
            }
        }
    }
}
