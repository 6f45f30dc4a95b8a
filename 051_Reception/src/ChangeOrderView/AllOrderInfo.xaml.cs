/*
 * Shows a search-orders dialog over the main window and binds it to an AllOrderInfoVm, built
 * either from an order type or from a relation plus a selection list. The window closes itself
 * when one of two string messages arrives through the MVVM Light messenger. Paging events send the
 * new page index back to the view model.
 */
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Common;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;
using Reception.ViewModel;


namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 查询订单弹出框
    /// </summary>
    public partial class AllOrderInfo : RadWindow
    {
        /// <summary>
        /// Set to true by "CloseOrderSearch" and to false by "CloseOrderSearchWithConfirm", so a
        /// caller can read it after the window closes to tell a cancel from a confirm.
        /// </summary>
        public bool isCancel = false;
        private AllOrderInfoVm _vm;

        /// <summary>
        /// 纯退的时候调用
        /// </summary>
        public AllOrderInfo(string OrderType)
        {
            InitializeComponent();

            this.Owner = (System.Windows.Controls.ContentControl)System.Windows.Application.Current.MainWindow;
            _vm = new AllOrderInfoVm(OrderType);
            this.DataContext = _vm;

            // The registration uses this window as the recipient, and any other string message is
            // ignored.
            Messenger.Default.Register<string>(this, paraSring =>
            {

                if (paraSring == "CloseOrderSearch")
                {
                    this.isCancel = true;
                    this.Close();
                }
                else if (paraSring == "CloseOrderSearchWithConfirm")
                {
                    this.isCancel = false;
                    this.Close();
                }

            });
        }


        /// <summary>
        /// 查询换货退货的时候使用
        /// </summary>
        public AllOrderInfo(MELREVIO.Server.Models.User.TUOrderRela rela, List<string> selectlist)
        {
            InitializeComponent();

            this.Owner = (System.Windows.Controls.ContentControl)System.Windows.Application.Current.MainWindow;
            // The view model keeps the relation and list, which dataPager1_PageChanged later reads
            // back as tuorela and slist.
            _vm = new AllOrderInfoVm(rela, selectlist);
            this.DataContext = _vm;

            Messenger.Default.Register<string>(this, paraSring =>
            {

                if (paraSring == "CloseOrderSearch")
                {
                    this.isCancel = true;
                    this.Close();
                }
                else if (paraSring == "CloseOrderSearchWithConfirm")
                {
                    this.isCancel = false;
                    this.Close();
                }

            });
        }

        /// <summary>
        /// If _vm is null, the DataContext is used instead. When the view model holds a tuorela,
        /// the refresh passes it and slist again so each page keeps the same filter. Otherwise only
        /// the page index and Constants.Pagesize are sent.
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as AllOrderInfoVm;

            if (_vm != null)
            {
                if (_vm.tuorela != null)
                {
                    _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize, _vm.tuorela, _vm.slist);
                    return;
                }

                _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
            }
        }
    }
}
