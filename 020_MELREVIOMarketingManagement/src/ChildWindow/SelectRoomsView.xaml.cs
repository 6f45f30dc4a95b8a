/*
 * Shows a room-type picker dialog owned by the main window, binding a view model built from the
 * given room-type list. Add copies the current selection into SelectRoomsList with one entry per
 * RoomTypeCode, and Clear empties that list. Save sets flag to 1 before closing, while Cancel
 * closes and leaves flag as it was.
 */
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ViewModel;
using MELREVIO.Server.Models.Room;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// SelectRoomsView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectRoomsView : MetroWindow
    {
        public SelectRoomsViewVM _vm;
        public SelectRoomsView(List<TRRoomType> roomsList)
        {
            InitializeComponent();
            _vm = new SelectRoomsViewVM(roomsList);
            this.DataContext = _vm;
            this.Owner = System.Windows.Application.Current.MainWindow;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Closing looks the same either way, so flag being 1 is what separates Save from
            // Cancel.
            _vm.flag = 1;
            this.Close();
        }

        /// <summary>
        /// 增加
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<TRRoomType> temp = new ObservableCollection<TRRoomType>();
            // The list is emptied before validation, so when the warning returns early the earlier
            // room picks are already gone.
            _vm.SelectRoomsList.Clear();
            // Warns only while result is false; if result is true and nothing is selected, the
            // handler continues and leaves the list empty.
            if (!_vm.result && _vm.SelectList.Count == 0) { NotificationShow.ShowWarningBox("请选择房型！"); return; }
            _vm.SelectList.ToList().ForEach(x =>
            {
                _vm.SelectRoomsList.Add((TRRoomType)x);
            });

            // Deduplicates by RoomTypeCode and keeps the first match: for example, selected codes
            // D, S, D give D (the first one), then S.
            foreach (var RoomCodeitems in _vm.SelectRoomsList.ToList().Select(x => x.RoomTypeCode).Distinct().ToList())
            {
                if (_vm.SelectRoomsList.Where(x => x.RoomTypeCode == RoomCodeitems).Any())
                {
                    var data = _vm.SelectRoomsList.Where(x => x.RoomTypeCode == RoomCodeitems).First();
                    temp.Add(data);
                }
            }

            _vm.SelectRoomsList = temp;
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _vm.SelectRoomsList.Clear();
        }
    }
}
