/*
 * Shows a hotel picker dialog owned by the main window, binding a view model built from the given
 * hotel list. Add copies the current selection into SelectHotelsList with one hotel per HotelCode,
 * and Clear empties that list. Save sets flag to 1 before closing, while Cancel closes and leaves
 * flag as it was.
 */
using ALMERO.SvcModel.Hotel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// SelectHotelView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectHotelView : MetroWindow
    {
        public SelectHotelViewVM _vm;
        public SelectHotelView(List<HHotel> hotelList)
        {
            InitializeComponent();
            _vm = new SelectHotelViewVM(hotelList);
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
            // Save and Cancel both just close the window, so flag being 1 is the only sign that
            // the user saved.
            _vm.flag = 1;
            this.Close();
        }

        /// <summary>
        /// 增加
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<HHotel> temp = new ObservableCollection<HHotel>();
            // The list is emptied before the check, so a warning leaves it empty rather than
            // keeping the earlier picks.
            _vm.SelectHotelsList.Clear();
            // The warning appears only while result is false; if result is true and nothing is
            // selected, the list just ends up empty.
            if (!_vm.result && _vm.SelectList.Count == 0) { NotificationShow.ShowWarningBox("请选择酒店！"); return; }
            _vm.SelectList.ToList().ForEach(x =>
            {
                _vm.SelectHotelsList.Add((HHotel)x);
            });

            // Keeps the first hotel for each HotelCode, in selection order: for example, codes A,
            // B, A give A (the first one), then B.
            foreach (var HotelCodeitems in _vm.SelectHotelsList.ToList().Select(x => x.HotelCode).Distinct().ToList())
            {
                if (_vm.SelectHotelsList.Where(x => x.HotelCode == HotelCodeitems).Any())
                {
                    var data = _vm.SelectHotelsList.Where(x => x.HotelCode == HotelCodeitems).First();
                    temp.Add(data);
                }
            }

            _vm.SelectHotelsList = temp;
        }


        /// <summary>
        /// 清空
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _vm.SelectHotelsList.Clear();
        }
    }
}
