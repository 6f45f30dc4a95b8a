/*
 * Dialog for editing the list of people staying together in one room of an order, with help opened
 * by F1 or a help image. Both constructors wrap the incoming records in a TogetherViewModel and
 * make it the DataContext. The add, delete, read-ID, save and cancel buttons all forward to that
 * view model. The add and edit buttons first open a modal MoreGuestInfo dialog and pass its result
 * back to the view model only when that dialog reports a save. Editing first looks up a stored
 * guest by name and ID number, so an existing record can be reused.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CheckIn.ViewModel;
using Common.Event;
using GuestInformation.View;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Model;
using Model.UserModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// Together.xaml 的交互逻辑
    /// </summary>
    public partial class Together : RadWindow
    {
        /// <summary>
        /// Created in each constructor and used as DataContext; every button handler below forwards
        /// to it, so it must exist before the window is shown.
        /// </summary>
        private TogetherViewModel _togetherViewModel;
        /// <summary>
        /// Row position handed to ReadID by the read button; as an int field it starts at 0.
        /// </summary>
        public int rowIndex;
        public Together(TUTogether[] tuTogethers,bool isCheckIn,string orderNo,string roomno,string roomCode)
        {
            InitializeComponent();
            this._togetherViewModel = new TogetherViewModel(tuTogethers, isCheckIn, orderNo, roomno, roomCode);
            this.Owner = Application.Current.MainWindow;
            DataContext = this._togetherViewModel;
        }

        /// <summary>
        /// This overload subscribes the F1 and help-image handlers in code before building the view
        /// model; both overloads make the main window the owner.
        /// </summary>
        public Together(ObservableCollection<MELREVIO.Server.Models.User.TUTogether> tuTogethers, bool isCheckIn, string orderNo, string roomno, string roomCode)
        {
            InitializeComponent();       
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            this._togetherViewModel = new TogetherViewModel(tuTogethers, isCheckIn, orderNo, roomno, roomCode);
            this.Owner = Application.Current.MainWindow;
            DataContext = this._togetherViewModel;
        }
        #region 快捷键
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Queries the keyboard state instead of e.Key, so any key press while F1 is held down
            // also opens help.
            if (Keyboard.IsKeyDown(Key.F1)) //F1 帮助文档
            {
                string startupPath = AppDomain.CurrentDomain.BaseDirectory; //获取当前应用程序启动目录
                HelpAction();
            }
        }

        /// <summary>
        /// 窗体单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The handler is attached to the window itself, so the position is relative to the
            // window, where the hit test also starts.
            System.Windows.Point pt = e.GetPosition(sender as UIElement);
            VisualTreeHelper.HitTest(this, null, result => {
                if (result.VisualHit is Image && ((Image)result.VisualHit).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Stopping after the first callback means only the topmost visual under the
                // pointer is tested; a click on anything covering the help image does nothing.
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(pt));
        }

        private void HelpAction()
        {
            string startupPath = AppDomain.CurrentDomain.BaseDirectory; //获取当前应用程序启动目录
            // Opens the compiled help file from the application base directory at a fixed topic,
            // with no parent control.
            System.Windows.Forms.Help.ShowHelp(null, startupPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.1.3");
        }
        #endregion

        private void DelButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // Each row's delete button inherits the row item as DataContext, which is how the
            // clicked row is identified.
            TogetherModel together = (sender as RadButton).DataContext as TogetherModel;
            _togetherViewModel.DeltTogether(together);
        }

        private void AddButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            _togetherViewModel.AddTogether();
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // The view model's Cancel runs before the window closes.
            _togetherViewModel.Cancel();
            Close();
        }
        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            // A false result from Save keeps the window open so the entries can be corrected.
            if (!_togetherViewModel.Save())
            {
                return;
            }
            Close();
        }

        private void RoomGridView_GotFocus(object sender, RoutedEventArgs e)
        {
           
        }

        private void readBtn_OnClick(object sender, RoutedEventArgs e)
        {
            _togetherViewModel.ReadID(rowIndex);
        }

        private void RoomGridView_BeginningEdit(object sender, GridViewBeginningEditRoutedEventArgs e)
        {
        }

        private void RoomGridView_SelectedCellsChanged(object sender, GridViewSelectedCellsChangedEventArgs e)
        {
          
        }
        /// <summary>
        /// 添加按钮操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddGuest_Click(object sender, RoutedEventArgs e)
        {
            // A blank guest with isOldGuestInfo false makes the dialog open on a new entry.
            var um = new MoreGuestInfo(new TUGuest(), new RoomMaxStateModel(), false);
            um.Owner = Application.Current.MainWindow;
            um.ShowDialog();
            var model = um._tuguest;
            // The result is taken only when the dialog reports a save.
            if (um.issave)
                _togetherViewModel.AddTother(model);
        }

        /// <summary>
        /// 编辑按钮操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            TogetherModel together = (sender as RadButton).DataContext as TogetherModel;
            bool isOldGuestInfo = false;
            TUGuest tuGuest = new TUGuest();
            // The lookup needs both name and ID number; with either empty no search runs and the
            // dialog opens on a blank guest. For example, a filled name with an empty ID gives an
            // empty TUGuest and isOldGuestInfo false.
            if (!string.IsNullOrEmpty(together.Together.Name) && !string.IsNullOrEmpty(together.Together.IdNumber))
            {
                // Only the first stored guest matching name and certificate number is used, and it
                // is passed to the dialog as existing guest info.
                var aa = ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Name = together.Together.Name, CertNo = together.Together.IdNumber }).FirstOrDefault();
                if (aa != null)
                {
                    tuGuest = aa;
                    isOldGuestInfo = true;
                }
                else
                {

                    // No stored match, so the dialog is pre-filled from the row, with the
                    // certificate type taken from the row's CertModel.
                    tuGuest.Name = together.Together.Name;
                    tuGuest.CertNo = together.Together.IdNumber;
                    tuGuest.CertType = together.CertModel.CertType;
                    tuGuest.Address = together.Together.Address;
                }
            }
            var win = new MoreGuestInfo(tuGuest, new RoomMaxStateModel(), isOldGuestInfo);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            // ShowDialog is modal, so _tuguest is read only after the dialog has closed.
            TUGuest model = win._tuguest;
            if (win.issave)
                _togetherViewModel.ChangeTogether(together, model); 
        }
    }
}
