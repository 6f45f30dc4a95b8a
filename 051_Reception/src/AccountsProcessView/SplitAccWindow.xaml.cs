/*
 * Lets the user split the given accounts into several parts, with SplitAccVM doing all the
 * arithmetic. Changing the split count or the account selection makes the view model split again.
 * Editing a row's amount sends that amount back to the view model. The window closes on Cancel or
 * when a "CloseSplitAccWindow" string arrives through the default Messenger.
 */
using Model.HotelModels;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;
using Reception.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// SplitAccWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SplitAccWindow : RadWindow
    {
        public Reception.ViewModel.SplitAccVM _VM;
        public SplitAccWindow(ObservableCollection<Accounts> accountsList)
        {
           
            InitializeComponent();
            _VM = new Reception.ViewModel.SplitAccVM(accountsList);
            this.DataContext = _VM;
            // Registration is tied to this window as recipient. Every string message reaches the
            // handler, but only the exact close text closes the window.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg=="CloseSplitAccWindow")
                {
                    this.Close();
                }                
            });
        }

        #region  按钮

        private void BtnCanCel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        #region  控件方法

        private void RadNumericUpDown_ValueChanged(object sender, RadRangeBaseValueChangedEventArgs e)
        {            
            _VM.SplitAccount();
        }

        private void tb_money_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            if (e.OriginalSource is TextBox)
            {
                var row = (e.OriginalSource as TextBox).ParentOfType<GridViewRow>();
                if (row != null)
                {
                    var cellrows = row.Cells[0];
                    // The first cell's TextBlock holds the row number, counted from 1.
                    // Convert.ToInt32 throws if that text is not numeric.
                    var indexnum = Convert.ToInt32(((cellrows as ContentControl).Content as TextBlock).Text);
                    if (!string.IsNullOrEmpty(tb.Text))
                    {
                        // The last row (row number equal to SplitNum) holds the remainder, so any
                        // typing there is replaced by LastNum. For example, with SplitNum 3,
                        // editing row 3 snaps it back to LastNum.
                        if (indexnum == _VM.SplitNum)
                        {
                            tb.Text = _VM.LastNum;
                        }
                        else
                        {
                            decimal money;
                            if (decimal.TryParse(tb.Text, out money))
                            {
                                // The index is zero-based here, so row 2 passes 1. Text that does
                                // not parse as a decimal is ignored.
                                _VM.SplitMoneyAgain(indexnum - 1, money);
                            }
                        }
                    }
                }               
            }
        }

        private void RadAccSet_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {            
            _VM.SplitAccount();
        }

        #endregion
    }
}
