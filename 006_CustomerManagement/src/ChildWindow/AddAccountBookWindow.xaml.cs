/*
 * Dialog code-behind for adding or editing an account book. Each constructor builds an
 * AddAccountBookWindowVM, from just a type or from an existing THAccountBook plus type, and makes
 * it the DataContext, with the application's main window as owner. The view model can close the
 * window by sending the string "CloseAddAccountBook" through the default MVVM Light messenger. The
 * remove button handler edits the view model's lists directly and recomputes its totals. F1 or a
 * click on the image named helpBtn opens the compiled help file at a fixed topic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CustomerManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CustomerManagement.ChildWindow
{
    public partial class AddAccountBookWindow : RadWindow
    {
        AddAccountBookWindowVM _vm;

        public AddAccountBookWindow(int type)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new AddAccountBookWindowVM(type);
            this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);//帮助热键
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Window_KeyDown);
            this.DataContext = _vm;

            // The registration is tied to this window instance, and any other string message
            // passing through the default messenger is ignored.
            Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseAddAccountBook")
                {
                    this.Close();
                }
            });
        }

        public AddAccountBookWindow(MELREVIO.Server.Models.Hotel.THAccountBook tHAccountbook, int type)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);//帮助热键
            this.KeyDown += new System.Windows.Input.KeyEventHandler(Window_KeyDown);
            this._vm = new AddAccountBookWindowVM(tHAccountbook, type);
            this.DataContext = _vm;

            Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseAddAccountBook")
                {
                    this.Close();
                }
            });
        }

        private void Btn_Cancle_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 列表删除按钮
        /// </summary>
        private void Btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            // Only a click whose original source is a RadButton removes anything; clicks from
            // other elements in the row fall through.
            if (e.OriginalSource is RadButton)
            {
                //选中该行
                ((e.OriginalSource as RadButton).ParentOfType<GridViewRow>()).IsSelected = true;
                //添加到移除列表
                _vm.RemoveAccList.Add(_vm.SelectedUnSettlementAccount);
                // The lines above and this one both read SelectedUnSettlementAccount, so they
                // depend on it being the item of the row just selected; the item is queued in
                // RemoveAccList before it leaves the displayed list.
                _vm.SelectedUnSettlementAccountList.Remove(_vm.SelectedUnSettlementAccount);

                //金额和单数
                _vm.Money = _vm.SelectedUnSettlementAccountList.Sum(b => b.Money).ToString();
                // Money and Count are kept as strings: two remaining accounts of 100 and 50.5 give
                // Money "150.5" and Count "2".
                _vm.Count = _vm.SelectedUnSettlementAccountList.Count.ToString();
            }
        }

        #region 帮助，根据快捷键

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            // Keyboard.IsKeyDown reads the current key state, so help opens whenever F1 is down
            // while a key press reaches the window.
            if (System.Windows.Input.Keyboard.IsKeyDown((System.Windows.Input.Key.F1)))
            {
                string st = System.AppDomain.CurrentDomain.BaseDirectory;
                this.HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first result, which is the topmost visual under the
            // click, so help opens only when that visual is the image named helpBtn.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    this.HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(point));
        }

        private void HelpAction()
        {
            string st = System.AppDomain.CurrentDomain.BaseDirectory + "帮助手册.chm";
            string tag = "单位.html#7.7.2.1";
            // The help file path is built from the application's base directory, and the tag picks
            // a topic anchor inside the file.
            System.Windows.Forms.Help.ShowHelp(null, st, System.Windows.Forms.HelpNavigator.Topic, tag);
        }

        #endregion
    }
}
