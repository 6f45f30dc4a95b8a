/*
 * Dialog for extending the stays of the rooms that share an order. The constructor builds a
 * ProlongLivedViewModel from the room's state model and sets it as DataContext. It subscribes to a
 * "Close" string message and preselects the row whose order number matches that room. Save runs
 * the view model's SaveProliveNew on a BackgroundWorker while IsBusy is set, and the completion
 * handler clears the flag and shows any error. The checkbox handlers keep the select-all box and
 * each row's _IsChecked in step, and the number box passes a nonzero count to BatchTuOrder.
 */
using Common;
using Common.Control;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model;
using Model.Properties;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// ProlongLived.xaml 的交互逻辑
    /// </summary>
    public partial class ProlongLivedWindow : RadWindow
    {
        /// <summary>
        /// Several handlers reassign this from DataContext; it stays the instance created in the
        /// constructor unless DataContext is replaced.
        /// </summary>
        private ProlongLivedViewModel _vm;
        public ProlongLivedWindow(RoomMaxStateModel _maxmodel)
        {
            InitializeComponent();

            _vm = new ProlongLivedViewModel(_maxmodel);
            this.DataContext = _vm;
            this.Owner = Application.Current.MainWindow;

            RegisteClose();
            // LocalizationManager.Manager is static, so this switches grid text to
            // GridViewResources for every Telerik control in the process, not just this window.
            LocalizationManager.Manager = new LocalizationManager()
            {
                ResourceManager = GridViewResources.ResourceManager
            };

            _vm = this.DataContext as ProlongLivedViewModel;
            if (_vm._uOrderList != null && _vm._uOrderList.Count > 0)
            {
                // Reads the select-all box's initial state from the XAML; when it starts checked,
                // each row starts checked too.
                if (ck_allselect.IsChecked == true)
                {
                    foreach (ProlongLivedModel item in _vm._uOrderList)
                    {
                        item._IsChecked = true;
                    }
                }
            }

            // First throws if no row carries this room's order number, so the window cannot open
            // without that row.
            _vm._SelectUOrderItem = _vm._uOrderList
                .Where(p => ((TUOrder)p._UOrderRela.UOrder).OrderNo == _maxmodel._order_no).First();

        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region 保存
        private void Btn_Save_Click(object sender, RoutedEventArgs e)            //保存
        {
            _vm = this.DataContext as ProlongLivedViewModel;
            // Set on the UI thread before the worker starts; only the completion handler clears
            // it.
            _vm.IsBusy = true;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWorkCheckIn);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompletedCheckIn);
            bw.RunWorkerAsync();
        }


        /// <summary>
        /// Clamps the typed value to 0 through 10, and text that is not an integer becomes "0". For
        /// example "15" becomes "10", "-3" becomes "0" and "abc" becomes "0"; values in range are
        /// left as typed.
        /// </summary>
        private void FieldTextBox1_LostFocus(object sender, RoutedEventArgs e)
        {
            FieldTextBox fb = sender as FieldTextBox;
            string str = fb.Text.Trim();
            int num = 0;
            if (System.Int32.TryParse(str, out num))
            {
                if (num < 0)
                {
                    fb.Text = "0";
                }
                if (num > 10)
                {
                    fb.Text = "10";
                }
            }
            else
            {
                fb.Text = "0";
            }
        }

        /// <summary>
        /// Detaching the handlers leaves the worker with no reference to this window. The worker
        /// was started from the UI thread, so this runs there and the error is shown after the
        /// busy flag is cleared.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompletedCheckIn(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWorkCheckIn);
            (sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompletedCheckIn);
            _vm.IsBusy = false;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread. An exception thrown by SaveProliveNew does not escape here;
        /// BackgroundWorker hands it to the completion handler as e.Error.
        /// </summary>
        private void OnBackgroundWorkerDoWorkCheckIn(object sender, DoWorkEventArgs e)
        {
            _vm.BusyContent = "亲，拼命续住中，请稍候......";
            _vm.SaveProliveNew();
        }

        private void RadDatePicker_SelectionChanged(object sender, SelectionChangedEventArgs e) //续住日期
        {
            ProlongLivedModel _item = (sender as RadDatePicker).DataContext as ProlongLivedModel;
            if (_item != null)
            {
                // The count is the whole days from the chosen date to the order's due checkout
                // time. TimeSpan.Days truncates, so checkout on the 12th at 12:00 with the 10th at
                // 00:00 chosen gives 2.5 days, stored as 2. Convert.ToDateTime throws if either
                // value cannot be parsed.
                _item._PLiveCount = ((System.Convert.ToDateTime(((TUOrder)_item._UOrderRela.UOrder).DueCheckOutTime) -
                                       System.Convert.ToDateTime(_item._PLiveDate)).Days);
            }
        }

        #endregion
        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void RegisteClose()
        {
            // Any sender of the string "Close" on the default Messenger closes this window while
            // it is registered; other strings are ignored.
            Messenger.Default.Register<string>(this, (cmdSring) =>
            {
                if (cmdSring == "Close")
                {
                    this.Close();
                }
            });
        }

        private void ck_allselect_Click(object sender, RoutedEventArgs e)   //全选
        {
            _vm = this.DataContext as ProlongLivedViewModel;
            if (_vm._uOrderList != null && _vm._uOrderList.Count > 0)
            {
                if (ck_allselect.IsChecked == true)
                {
                    foreach (ProlongLivedModel item in _vm._uOrderList)
                    {
                        item._IsChecked = true;
                    }
                }
                else
                {
                    foreach (ProlongLivedModel item in _vm._uOrderList)
                    {
                        item._IsChecked = false;
                    }
                }
            }
        }

        private void ck_ckroom_Click(object sender, RoutedEventArgs e)           // 每一个checkbox点击事件
        {
            ProlongLivedModel _ProlongLivedModel = ((CheckBox)sender).DataContext as ProlongLivedModel;
            if (_ProlongLivedModel != null)
            {
                // The row's _IsChecked is read after the click has updated it. The select-all box
                // is checked once no unchecked row remains and cleared as soon as any row is
                // unchecked.
                if (_ProlongLivedModel._IsChecked)
                {
                    if (_vm._uOrderList.Where(o => o._IsChecked == false).Count() == 0)
                    {
                        ck_allselect.IsChecked = true;
                    }
                }
                else
                {
                    if (_vm._uOrderList.Where(o => o._IsChecked == false).Count() > 0)
                    {
                        ck_allselect.IsChecked = false;
                    }
                }
            }
        }

        private void RadNumericUpDown_ValueChanged(object sender, RadRangeBaseValueChangedEventArgs e)
        {
        }

        private void RoomChanged(object sender, SelectionChangeEventArgs e)
        {           
        }

        private void Tb_Num_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the number. Zero or text that does not parse resets the box to "0"
            // without calling BatchTuOrder, while negative numbers are passed through.
            if (e.Key == Key.Enter)
            {
                int i;
                int.TryParse(Tb_Num.Text.Trim(),out i);
                if (i != 0)
                {
                    _vm.BatchTuOrder(i);
                }
                else
                {
                    Tb_Num.Text = "0";
                }
            }
           
        }

        /// <summary>
        /// Uses the same rule as pressing Enter, so Enter followed by leaving the box calls
        /// BatchTuOrder twice with the same count.
        /// </summary>
        private void Tb_Num_LostFocus(object sender, RoutedEventArgs e)
        {
            int i;
            int.TryParse(Tb_Num.Text.Trim(), out i);
            if (i != 0)
            {
                _vm.BatchTuOrder(i);
            }
            else
            {
                Tb_Num.Text = "0";
            }
        }
    }
}
