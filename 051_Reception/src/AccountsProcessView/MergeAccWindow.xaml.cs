/*
 * Hosts the merge-accounts dialog over a MergeAccVM built from the given accounts. Either the view
 * model's "CloseMergeAccWindow" message or the cancel button closes it. Two checkbox handlers keep
 * the IsChecked flags on AccountsList items in step with a header select-all box. The header sets
 * or clears every item. An item click selects its grid row, mirrors its state into SelectAccounts,
 * and ticks the header only when no item is left unchecked.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.ObjectBuilder2;
using Model.HotelModels;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Reception.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models;


namespace Reception.AccountsProcessView
{
    public partial class MergeAccWindow
    {
        /// <summary>
        /// Public, so callers can read the view model after the dialog closes. The select-all
        /// handler reloads it from DataContext.
        /// </summary>
        public MergeAccVM _VM;
        public MergeAccWindow(ObservableCollection<Accounts> acclist)
        {
            InitializeComponent();
            _VM = new MergeAccVM(acclist);
            DataContext = _VM;

            Messenger.Default.Register<string>(this, (msg) => {
                if(msg== "CloseMergeAccWindow")
                {
                    this.Close();
                }
            });
        }

        private void BtnCanCel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ck_ckall_click(object sender, RoutedEventArgs e)
        {
            _VM = DataContext as MergeAccVM;
            // A null or empty list leaves every flag and the header untouched.
            if (!(_VM.AccountsList == null) && _VM.AccountsList.Count > 0)
            {
                if (ck_allselect.IsChecked == true)
                {
                    foreach (var item in _VM.AccountsList)
                    {
                        item.IsChecked = true;
                    }
                }
                else
                {
                    foreach (var item in _VM.AccountsList)
                    {
                        item.IsChecked = false;
                    }
                }
            }
        }
        private void ck_ckiterm_click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            Accounts au = chk.DataContext as Accounts;
            // Selects the grid row holding the clicked box before SelectAccounts is used below, so
            // the row and its checkbox change together.
            if (e.OriginalSource is CheckBox)
            {
                var ck = e.OriginalSource as CheckBox;
                var row = ck.ParentOfType<GridViewRow>();
                row.IsSelected = true;
            }

            if (au != null)
            {
                if ((bool)chk.IsChecked)
                {
                    _VM.SelectAccounts.IsChecked = true;
                    // Counts the items still unchecked. With three items all checked the count is
                    // 0 and the header gets ticked. With one unchecked, the header is left as it
                    // is.
                    int count = _VM.AccountsList.Where(cc => cc.IsChecked == false).Count();
                    if (count == 0)
                    {
                        ck_allselect.IsChecked = true;
                    }
                }
                else
                {
                    _VM.SelectAccounts.IsChecked = false;
                    // Unchecking any single item clears the header straight away, whatever the
                    // other items hold.
                    ck_allselect.IsChecked = false;
                }
            }
        }
    }
}
