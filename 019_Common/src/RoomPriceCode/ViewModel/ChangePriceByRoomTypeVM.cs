// 补写：首次提交缺少“按房型改价”窗口的视图模型（Common.RoomPriceCode.ViewModel.ChangePriceByRoomTypeVM），按调用方（ChangePriceByRoomType 窗口）写出。
// 窗口以价格码与房型构造它，下拉框绑定 SetPrice 的 SelectPriceList、SelectPriceType（与 ChangeRoomPriceCode 的每行同为 SetRoomPrice），
// 保存时调用 Save()。改价与保存的规则同 ChangeRoomPriceCodeVM，这里只把价格码的改价限定到这一个房型；
// 这一行的初值取法同 ChangeRoomPriceCode 添加房型时（起步价为门市价的一半，各星期价与封顶为门市价）。
using MELREVIO.Server.Models.Room;
using Model.HotelModels;
using Model.RoomModels;

namespace Common.RoomPriceCode.ViewModel
{
    /// <summary>
    /// 修改一个价格码下一个房型的远期房价
    /// </summary>
    public class ChangePriceByRoomTypeVM : ChangeRoomPriceCodeVM
    {
        /// <summary>
        /// The same object is also the only row added to the base class's RoomPrice list, so edits
        /// bound through SetPrice are the ones the base class works on.
        /// </summary>
        private SetRoomPrice _setPrice;

        public ChangePriceByRoomTypeVM(string code, TRRoomType roomTypeItem)
            : base(code)
        {
            // Divisor for the starting price: a MarketPrice of 200 gives a StartPrice of 100.
            int addTimePriceUnit = 2;
            SetRoomPrice sprice = new SetRoomPrice();
            sprice.Trrommtype = roomTypeItem;
            // With a null room type the row keeps SetRoomPrice's own defaults but is still added,
            // so RoomPrice always holds exactly one row for this window.
            if (roomTypeItem != null)
            {
                sprice.OriPrice = roomTypeItem.MarketPrice;
                sprice.StartPrice = roomTypeItem.MarketPrice / addTimePriceUnit;
                // The hourly add-on comes from the room type's HoursPrice, and the cap on add-ons
                // is the full market price.
                sprice.AddUnitTimePrice = roomTypeItem.HoursPrice;
                sprice.AddTopMoney = roomTypeItem.MarketPrice;
                // FirstDeposit is cast to decimal and passed through
                // RoomPriceModel.GetAdvanceRoomFee to get the deposit.
                sprice.Deposit = RoomPriceModel.GetAdvanceRoomFee((decimal)roomTypeItem.FirstDeposit);
                // All seven weekday prices start at the market price, for example 200 on every
                // day.
                sprice.MondayPrice = roomTypeItem.MarketPrice;
                sprice.TuesdayPrice = roomTypeItem.MarketPrice;
                sprice.WednesdayPrice = roomTypeItem.MarketPrice;
                sprice.ThursdayPrice = roomTypeItem.MarketPrice;
                sprice.FridayPrice = roomTypeItem.MarketPrice;
                sprice.SaturdayPrice = roomTypeItem.MarketPrice;
                sprice.SundayPrice = roomTypeItem.MarketPrice;
            }
            // Assigned before the Add, so the bound drop-downs and the base list refer to the same
            // instance.
            SetPrice = sprice;
            RoomPrice.Add(sprice);
        }

        /// <summary>
        /// 这个房型的价格设置
        /// </summary>
        public SetRoomPrice SetPrice
        {
            get { return _setPrice; }
            set
            {
                _setPrice = value;
                // The notification makes the window rebind SelectPriceList and SelectPriceType to
                // the new object.
                RaisePropertyChanged("SetPrice");
            }
        }
    }
}
