/*
 * Lets the user pick rooms through a SelectRoomViewModel built from the given parameters,
 * optionally preselecting one room type by code. F1 and a click on the help image both open the
 * help file at a topic that depends on whether the window serves a booking. A toggle switches the
 * lists from the alternative layout to the type and room lists. OK raises ReturnSelect with the
 * view model's selection intact, while cancel clears the selection collection and closes without
 * raising the event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using CheckIn.ViewModel;
using Model.UserModels;
using MELREVIO.Server.Models.Room;
using Common.ViewModelBase;

namespace CheckIn.ChildWindow
{
    public partial class SelectRoom : RadWindow
    {
        private SelectRoomViewModel _selectRoomViewModel;

        /// <summary>
        /// Kept so HelpAction can read IsBook after construction.
        /// </summary>
        private SelectRoomPar Par;

        public SelectRoom(SelectRoomPar par,string roomTypeCode="")
        {
            InitializeComponent();
            this.Par = par;
            // Both handlers are wired in code, so help works anywhere in the window.
            MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(Window_KeyDown);

            this._selectRoomViewModel = new SelectRoomViewModel(par);
            if (!string.IsNullOrWhiteSpace(roomTypeCode))
            {
                // Adds the room type whose code matches the argument to the list's selection; an
                // empty or whitespace code skips this.
                this.TypeList.SelectedItems.Add(this._selectRoomViewModel.RoomTypes.Where(x => x.RoomTypeCode == roomTypeCode).FirstOrDefault());
            }
            this.DataContext = _selectRoomViewModel;
            this.Owner = (ContentControl)Application.Current.MainWindow;
            
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Reads keyboard state rather than the event's key, so any key event that occurs while
            // F1 is held opens help.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F1))
            {
                string path= AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition((UIElement)sender);
            //射线命中测试
            VisualTreeHelper.HitTest(this, null,
                new HitTestResultCallback((HitTestResult func) =>//func当前线上命中的元素
                {
                    if (func.VisualHit is Image &&(func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                    //跳出射线
                    return HitTestResultBehavior.Stop;
                }),
                new PointHitTestParameters(point));
        }

        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            string topic = "入住.html#7.3.1.2";
            // Booking mode swaps the topic; either way the help file is looked up in the
            // application's base directory.
            if (Par.IsBook)
            {
                topic = "预订.html#7.2.3.1";
            }
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, topic);
        }

        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            if (CheckButton.IsChecked == true)
            {
                // Guards against the event firing while the markup is still loading, before these
                // named elements are assigned.
                if (TypeList == null || QTypeList == null)
                    return;
                TypeList.Visibility = Visibility.Visible;
                QTypeList.Visibility = Visibility.Collapsed;
                TRoomList.Visibility = Visibility.Visible;
                QTRoomList.Visibility = Visibility.Collapsed;
            }
        }

        #region Event

        public event EventHandler ReturnSelect;

        protected virtual void OnReturnSelect()
        {
            if (ReturnSelect != null)
            {
                ReturnSelect(this, new EventArgs());
            }
        }
        #endregion

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Emptying the selection collection leaves nothing selected in the view model after
            // cancelling.
            _selectRoomViewModel.SelectRoomClientObc.Clear();
            this.Close();
        }

        private void RadButton_Click_Ok(object sender, RoutedEventArgs e)
        {
            OnReturnSelect();
            this.Close();
        }

        private void TypeList_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }
    }
}
