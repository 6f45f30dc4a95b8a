/*
 * Shows an order's number, its customer, and the summed Money of the given aliAuthAcc accounts,
 * then runs AliAuthHandleVm.AliAuthPay on a background worker. Callers read HasHandle and Result
 * after the window closes. HasHandle is set both by the "AliAuthClose" message and by the other
 * button. Result is copied from the view model only when the message arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model.HotelModels;
using Model.UserModels;
using GalaSoft.MvvmLight.Messaging;
using Reception.ViewModel;

namespace Reception.AccountsProcessView
{
    public partial class AliAuthHandleWindow
    {
        public bool HasHandle;
        /// <summary>
        /// Keeps -1 unless the view model's close message arrives.
        /// </summary>
        public decimal Result = -1;
        private AliAuthHandleVm _vm;
        public AliAuthHandleWindow(AccountsOrder ao, List<Accounts> aliAuthAcc)
        {
            InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;
            tb_OrderNo.Text = ao.OrderNo;
            // An empty room number is taken to mean a group order, so the group name is shown
            // instead of the guest name.
            tb_Customer.Text = String.IsNullOrEmpty(ao.RoomNo)? ao.GroupName : ao.Name;

            // Sum over nullable amounts skips nulls, so an empty list gives 0. Amounts of 100 and
            // 50 give 150.
            var money = (aliAuthAcc.Sum(x => x.Money));

            tb_AuthMoney.Text = money.ToString();

            // A zero or negative total shows an error and disables saving, but the view model is
            // still created and bound.
            if (money <= 0)
            {
                tb_Result.Text = "系统错误,请联系管理员";
                btn_Save.IsEnabled = false;
            }
            //调用核心vm
            _vm = new AliAuthHandleVm(aliAuthAcc, money ?? 0);
            DataContext = _vm;

            Messenger.Default.Register<string>(this, (cmdSring) => {
                if (cmdSring == "AliAuthClose")
                {
                    HasHandle = true;
                    // Result is copied before Close, so a caller reading it after the dialog
                    // returns sees the view model's outcome.
                    Result = _vm.Result;
                    this.Close();
                }
            });

        }
        private void RadButton_Click1(object sender, RoutedEventArgs e)
        {
            // Closing this way marks the window handled but leaves Result at -1.
            HasHandle = true;
            this.Close();
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            tb_Result.Text = "处理中，请稍等。。。";
            // Disabling the button before the worker starts stops a second payment run while the
            // first is in progress.
            btn_Save.IsEnabled = false;
            var bk = new BackgroundWorker();
            bk.DoWork += OnBackgroundWorkerDoWork;
            bk.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            bk.RunWorkerAsync();
        }
        /// <summary>
        /// Detaching both handlers leaves the worker holding no reference to this window. An
        /// exception thrown by AliAuthPay arrives here as e.Error and is rethrown on the thread
        /// that started the worker.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).DoWork -= OnBackgroundWorkerDoWork;
            ((BackgroundWorker)sender).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            if (e.Error != null)
                throw e.Error;
        }
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a thread-pool thread, and anything it throws is carried to the completed
                // handler through e.Error.
                _vm.AliAuthPay();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
