/*
 * Collects a required reason before a 走结 operation and saves it through GoInvoicVM, which is built
 * from the accounts order, the account record and the room state model. Picking reasons from
 * LBox_BusinessRemark appends each one's Content to _SelectRemark, separated by spaces and without
 * repeats. The OK button checks that the built text is not blank and then calls SaveHandle,
 * closing only on success.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Common;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.UserCommon;
using Model;
using Common;
using Model.UserModels;
using MELREVIO.CommonWindows;
using Common.Event;
using Reception.ViewModel;
using Model.HotelModels;
using MELREVIO.Shared;
using Common.CommonView;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Common;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 走结输入框
    /// </summary>
    public partial class GoInvoicWindow : RadWindow
    {
        /// <summary>
        /// viewmodel
        /// </summary>
        GoInvoicVM _vm;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountsorder">账务对象</param>
        public GoInvoicWindow(AccountsOrder accountsorder, THAccounts addHAccounts, RoomMaxStateModel _maxmodel)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow as ContentControl;
            _vm = new GoInvoicVM(accountsorder, addHAccounts, _maxmodel);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // A null or blank _SelectRemark shows the prompt; the window stays open unless
            // SaveHandle returns true.
            if (!string.IsNullOrWhiteSpace(_vm._SelectRemark))
            {
                if (_vm.SaveHandle())
                {
                    this.Close();
                }
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "走结原因必填！" });

            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void LBox_BusinessRemark_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The view model is read again from DataContext, not taken from the field set in the
            // constructor.
            _vm = this.DataContext as GoInvoicVM;
            if (LBox_BusinessRemark.SelectedItem == null)
            {
                return;
            }
            THBusinessRemark remark = LBox_BusinessRemark.SelectedItem as THBusinessRemark;
            if (_vm._SelectRemark == null)
            {
                // String concatenation treats a null _SelectRemark as empty, so the first pick "A"
                // gives "A " with a trailing separator.
                _vm._SelectRemark = _vm._SelectRemark + remark.Content + " ";
            }
            else
            {
                // The text is split on spaces and searched for an exact match. For example, "A B "
                // splits into "A", "B" and "", so picking "B" again appends nothing, while "C"
                // gives "A B C ".
                string str = _vm._SelectRemark.Split(' ').FirstOrDefault(v => v == remark.Content);
                if (str == null)
                {
                    _vm._SelectRemark = _vm._SelectRemark + remark.Content + " ";
                }
            }

        }
    }
}
