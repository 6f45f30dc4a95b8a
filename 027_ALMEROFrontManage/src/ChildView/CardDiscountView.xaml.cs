/*
 * Hosts a member-card discount dialog backed by CardDiscountVM, which can be seeded with an
 * account number. Confirming with an unexpired member sets the view model's State to 1 and closes
 * the window. Cancel or a "CardDiscountClose" message close it without touching State. Each close
 * stops the view model's timer.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// CardDiscountView.xaml 的交互逻辑
    /// </summary>
    public partial class CardDiscountView : MetroWindow
    {
        public CardDiscountVM _vm;
        public CardDiscountView(string accNo = null)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new CardDiscountVM(accNo);
            this.DataContext = _vm;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CardDiscountClose")//关闭 会员卡折扣
                {
                    this.Close();
                }

            });
            this.Closed += (s, e) =>
            {
                this.Close();
                //停止定时器
                _vm.StopTimer();
            };
        }

        //确定按钮
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // With no member loaded, the confirm button does nothing and the window stays open.
            if (_vm.Member != null)
            {
                // A null InvalidDate counts as no expiry; a date earlier than now blocks
                // confirmation with a warning.
                if (_vm.Member.InvalidDate != null && _vm.Member.InvalidDate.Value < DateTime.Now)
                {
                    NotificationShow.ShowWarningBox("该会员卡已过期！");
                    return;
                }
                else
                {
                    // State 1 is the only confirmation marker this window sets.
                    _vm.State = 1;
                    this.Close();
                }
            }
        }

        //取消按钮
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus and select-all run on load, so typing replaces whatever the search box shows.
            txtSearch.Focus();//输入框得到焦点
            txtSearch.SelectAll();
        }
    }
}
