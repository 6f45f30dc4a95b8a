/*
 * Dialog for editing a list of guests staying together, built from TUGuest records and backed by a
 * TogetherNewViewModel. Row buttons add, delete, read an ID or open the modal MoreGuestInfo
 * dialog, and the view model receives each change. Confirming checks every row for a name and
 * certificate number, then swaps in the stored guest record where one matches. Cancel and confirm
 * both close the window after setting the view model's iscancel flag, which records how the dialog
 * ended. Help opens on F1 or on a click on the help image.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CheckIn.ViewModel;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using GuestInformation.View;
using MELREVIO.Server.Models.User;
using Model;
using Model.UserModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// TogetherNew.xaml 的交互逻辑
    /// </summary>
    public partial class TogetherNew : RadWindow
    {
        /// <summary>
        /// Holds the rows and the iscancel flag; both closing buttons set iscancel, so the outcome
        /// is recorded on the view model.
        /// </summary>
        private TogetherNewViewModel _togetherViewModel;
        /// <summary>
        /// Row position handed to ReadID by the read button; as an int field it starts at 0.
        /// </summary>
        public int rowIndex;
        /// <summary>
        /// No Owner is assigned in this constructor; the F1 and help-image handlers are subscribed
        /// before the view model is built.
        /// </summary>
        public TogetherNew(TUGuest[] tuTogethers)
        {
            InitializeComponent();
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            this._togetherViewModel = new TogetherNewViewModel(tuTogethers);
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
            System.Windows.Point pt = e.GetPosition(sender as UIElement);
            VisualTreeHelper.HitTest(this, null, result => {
                if (result.VisualHit is Image && ((Image)result.VisualHit).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Stopping after the first callback means only the topmost visual under the
                // pointer is checked for the help image.
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(pt));
        }

        private void HelpAction()
        {
            string startupPath = AppDomain.CurrentDomain.BaseDirectory; //获取当前应用程序启动目录
            System.Windows.Forms.Help.ShowHelp(null, startupPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.1.3");
        }
        #endregion

        private void DelButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            TogetherModel together = (sender as RadButton).DataContext as TogetherModel;
            _togetherViewModel.DeltTogether(together);
        }

        private void AddButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            _togetherViewModel.AddTogether();
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Marks the outcome as cancelled before closing; the rows stay as edited.
            _togetherViewModel.iscancel = true;
            Close();
        }
        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            // Rows are handled in order, and the first row with an empty name or certificate
            // number stops the loop with the window left open. Rows before it have already had
            // CertType copied and may already hold a stored guest.
            foreach (TogetherModel model in this._togetherViewModel.TogetherObc)
            {
                // The certificate type is copied from the row's CertModel onto the guest before
                // any check runs.
                model.TuGuest.CertType = model.CertModel.CertType;
                if (string.IsNullOrEmpty(model.TuGuest.Name))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "姓名不能为空" });
                    return;
                }
                if (string.IsNullOrEmpty(model.TuGuest.CertNo))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "身份证号不能为空" });
                    return;
                }
                // Looks up a stored guest by name and certificate number and takes the first
                // match.
                var aa = ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Name = model.TuGuest.Name, CertNo = model.TuGuest.CertNo }).FirstOrDefault();
                if (aa != null)
                {
                    var OldRemark = model.TuGuest.Remark;
                    var newAddress = model.TuGuest.Address;
                    // A typed address replaces the stored one and carries the typed remark with
                    // it. For example, typed address A and remark R give the stored record address
                    // A and remark R. An empty typed address leaves the stored record's address
                    // and remark unchanged.
                    if (!string.IsNullOrEmpty(newAddress))
                    {
                        aa.Address = newAddress;
                        aa.Remark = OldRemark; 
                    }
                    // The row's guest object is replaced by the stored record, so any other typed
                    // fields are dropped.
                    model.TuGuest = aa;
                }
            }
            // Reached only when every row passed both checks.
            _togetherViewModel.iscancel = false;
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

        private void RadWindow_Closed(object sender, WindowClosedEventArgs e)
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
            // The result is taken only when the dialog reports a save.
            var model = um._tuguest;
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
            // The lookup needs both name and certificate number; with either empty the dialog
            // opens on a blank guest marked as new.
            if (!string.IsNullOrEmpty(together.TuGuest.Name) && !string.IsNullOrEmpty(together.TuGuest.CertNo))
            {
                var aa = ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Name = together.TuGuest.Name, CertNo = together.TuGuest.CertNo }).FirstOrDefault();
                if (aa != null)
                {
                    tuGuest = aa;
                    isOldGuestInfo = true;
                }
                else
                {

                    tuGuest.Name = together.TuGuest.Name;
                    tuGuest.CertNo = together.TuGuest.CertNo;
                    // No stored match, so the dialog is pre-filled from the row, with the
                    // certificate type taken from the row's CertModel.
                    tuGuest.CertType = together.CertModel.CertType;
                    tuGuest.Address= together.TuGuest.Address;
                }
            }
            var win = new MoreGuestInfo(tuGuest, new RoomMaxStateModel(), isOldGuestInfo);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            // ShowDialog is modal, so _tuguest is read only after the dialog has closed.
            TUGuest model = win._tuguest;
            if(win.issave)
                _togetherViewModel.ChangeTogether(together, model);
        }

      
    }
}
