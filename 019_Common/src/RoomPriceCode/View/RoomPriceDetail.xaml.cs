// 补写：首次提交缺少价格码列表点房型列时打开的明细窗口（Common.RoomPriceCode.View.RoomPriceDetail），按调用方（RoomPriceCodeList，以价格码与房型构造并 ShowDialog）写出。
// 它的视图模型 RoomPriceDetailVM 在首次提交里：选年、月后 SetCalendar 查这个月的
// 每日价格（绑定把初始的年、月放进下拉框时即查一次），改某日价格后 UpdateRoomPrice 保存。
using System.Windows;
using System.Windows.Controls;
using Common.Event;
using Common.RoomPriceCode.ViewModel;
using MELREVIO.Server.Models.Room;
using Telerik.Windows.Controls;

namespace Common.RoomPriceCode.View
{
    /// <summary>
    /// 价格码下一个房型的价格日历
    /// </summary>
    public partial class RoomPriceDetail : RadWindow
    {
        /// <summary>
        /// Assigned only after InitializeComponent, so a selection event raised before then finds
        /// it null, which the guard in Calendar_SelectionChanged allows for.
        /// </summary>
        private readonly RoomPriceDetailVM _vm;

        public RoomPriceDetail(string priceCode, TRRoomType roomType)
        {
            InitializeComponent();
            _vm = new RoomPriceDetailVM(priceCode, roomType);
            this.DataContext = _vm;
            this.Owner = Application.Current.MainWindow as ContentControl;
        }

        private void Calendar_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The year and month stay 0 until each drop-down holds a value, so no month is queried
            // with half a date.
            if (_vm == null || _vm.SelectYear == 0 || _vm.SelectMonth == 0)
            {
                return;
            }
            _vm.SetCalendar(_vm.SelectYear, _vm.SelectMonth);
        }

        private void Price_LostFocus(object sender, RoutedEventArgs e)
        {
            // Each price box's DataContext is that day's RoomRice row.
            RoomRice rice = ((FrameworkElement)sender).DataContext as RoomRice;
            // Leaving the box without changing the price (Price equals OldPrice) sends no save.
            if (rice == null || rice.Price == rice.OldPrice)
            {
                return;
            }
            if (_vm.UpdateRoomPrice(rice))
            {
                // OldPrice follows the new price only after a successful save, so after a failure
                // the row still differs and the next focus loss tries again.
                rice.OldPrice = rice.Price;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
            }
        }
    }
}
