/*
 * Code-behind for a room-type picking dialog whose view model holds two lists: SelectList, the
 * rows currently highlighted, and SelectRoomsList, the chosen result. Add copies the highlighted
 * rows into the result and Clear empties it. Save closes with DialogResult true only when the
 * result is non-empty, so callers read _vm.SelectRoomsList after ShowDialog returns true.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectRoomsView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectRoomsView
    {
        public SelectRoomsViewVM _vm;

        public SelectRoomsView()
        {
            InitializeComponent();
            _vm = new SelectRoomsViewVM();
            this.DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectRoomsList.Count==0)
            {
                NotificationShow.ShowWarningBox("请选择房型！");
                return;
            }
            this.DialogResult = true;
            this.Close();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The result is emptied before the check, so pressing Add with nothing highlighted
            // also discards any earlier choice.
            _vm.SelectRoomsList.Clear();
            if (_vm.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择房型！");
                return;
            }
            // ToList takes a snapshot before adding, and each item is cast to TRRoomType.
            _vm.SelectList.ToList().ForEach(x => _vm.SelectRoomsList.Add((MELREVIO.Server.Models.Room.TRRoomType)x));
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _vm.SelectRoomsList.Clear();
        }
    }
}
