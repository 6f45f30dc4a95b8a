/*
 * Builds a RichVM from the order, the new entry, the selected account line and the list, and
 * enables or disables options based on that line's AccAttr and BusinessType. OK closes the window
 * only when SaveHandle with the flag succeeds. Selecting a business remark appends its text to the
 * view model's _SelectRemark, separated by spaces, unless it is already there. F1, or a click on
 * the helpBtn image, opens the help file at this window's topic.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using Telerik.Windows.Controls;
using Point = System.Windows.Point;
using System.Windows.Forms;
using Application = System.Windows.Application;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Common;
using Common.Event;
using MELREVIO.Client.Services;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 富字段复制协议单位冲账
    /// </summary>
    public partial class RichWindow : RadWindow
    {
        private RichVM _vm;
        private string flag = "";
        public RichWindow(AccountsOrder accountsorder, THAccounts addHAccounts ,Accounts Accounts, System.Collections.ObjectModel.ObservableCollection<Accounts> accountslist, string Flag)
        {
            flag = Flag;
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            _vm = new RichVM(accountsorder,addHAccounts ,Accounts, accountslist);
            // When AccAttr is "5", the completely option is disabled and IsPart is set on the view
            // model before DataContext is assigned.
            if (Accounts.AccAttr == "5")
            {
                completely.IsEnabled = false;
                _vm.IsPart = true;
            }

            DataContext = _vm;
            // For these two business types, the part option and the amount box are disabled, so
            // the user cannot edit the amount.
            if (Accounts.BusinessType == "YW-JS-SK-AliCreditIn" || Accounts.BusinessType == "YW-JS-DJJ")
            {
                part.IsEnabled = false;
                txtAmount.IsEnabled = false;
            }
        }

        //帮助
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F1))
            {
                HelpAction();
            }
        }

        /// <summary>
        /// 弹出窗口点击帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
            Point mpos = e.GetPosition(sender as UIElement);
            // Stops at the topmost visual under the click and opens help only when that visual is
            // the helpBtn image.
            VisualTreeHelper.HitTest(this, null, (func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(mpos));
        }

        private void HelpAction()
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null,
                                               appPath + @"帮助手册.chm",
                                               HelpNavigator.Topic,
                                               "入住.html#7.3.4.8");
        }

        //确定
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // On failure, the window stays open with the inputs unchanged.
            if (_vm.SaveHandle(flag))
            {
                Close();
            }
        }

        //关闭
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //备注
        private void LBox_BusinessRemark_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // _vm is reread from DataContext on every selection.
            _vm = DataContext as RichVM;
            if (LBox_BusinessRemark.SelectedItem == null)
            {
                return;
            }
            THBusinessRemark item = LBox_BusinessRemark.SelectedItem as THBusinessRemark;

            // For the first remark, null concatenated with the text gives the text followed by a
            // space.
            if (_vm._SelectRemark == null)
            {
                _vm._SelectRemark = _vm._SelectRemark + item.Content + " ";
                return;
            }
            else
            {
                // Checks for duplicates by comparing the remark against each space-separated
                // piece. For example, after "A " and "B " the value is "A B ", and choosing "A"
                // again adds nothing.
                if (_vm._SelectRemark.Split(' ').FirstOrDefault(v => v == item.Content) == null)
                {
                    _vm._SelectRemark = _vm._SelectRemark + item.Content + " ";
                }
            }
        }
    }
}
