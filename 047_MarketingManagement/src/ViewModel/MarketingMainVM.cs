// 补写：首次提交缺少 MarketingMainVM，按调用方（View/MarketingMain.xaml.cs：载入后调 DataRefresh，再读 HBusinessData 的
// 出租率与四个渠道的预订单数、房数画两张饼图）写出。原数据取自何处已无从得知：出租率按今日房态算（住净、住脏 / 发布房间中
// 除维修房外的房数），预订按今日抵店、未取消的预订单，渠道按订单来源（0 本地、6 飞猪信用住、1 微订房、4 去哪儿，
// 与 DestineOrderManagementVM.GetReserveType 同一编码）分。
using System;
using System.Linq;
using Common;
using Common.ViewModelBase;
using log4net;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;

namespace MarketingManagement.ViewModel
{
    /// <summary>
    /// 营销首页：今日出租率、各渠道今日预订
    /// </summary>
    public class MarketingMainVM : BaseViewModel
    {
        private ILog log = LogManager.GetLogger(typeof(MarketingMainVM));

        /// <summary>
        /// Starts as an empty HBusinessData, so anything bound before the first DataRefresh reads
        /// zeros rather than null.
        /// </summary>
        private HBusinessData _HBusinessData = new HBusinessData();
        /// <summary>
        /// 首页图表数据
        /// </summary>
        public HBusinessData HBusinessData
        {
            get { return _HBusinessData; }
            set
            {
                _HBusinessData = value;
                this.RaisePropertyChanged("HBusinessData");
            }
        }

        /// <summary>
        /// 刷新首页数据；服务出错时记日志，图表保持上次的数据
        /// </summary>
        public void DataRefresh()
        {
            try
            {
                // Results are built in a local object and assigned only at the end. A throw part
                // way through therefore leaves HBusinessData untouched, and a successful refresh
                // raises exactly one PropertyChanged.
                HBusinessData data = new HBusinessData();
                //出租率 = 在住房数 / 可售房数（发布的房间除去维修房）
                TRRoom[] rooms = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { Publish = 1 });
                // Example: 50 published rooms, 2 of them OO, and 30 in OC or OD give saleCount 48
                // and rentCount 30.
                int saleCount = rooms.Count(x => x.RoomStateCode != Constants.OO);
                int rentCount = rooms.Count(x => x.RoomStateCode == Constants.OC || x.RoomStateCode == Constants.OD);
                // The double cast avoids integer division, which would give 0; the example gives
                // 30 / 48 = 0.625. A saleCount of zero gives 0 instead of dividing by zero.
                data.ARentRate = saleCount == 0 ? 0 : (double)rentCount / saleCount;

                //今日抵店、未取消的预订单，按订单来源分渠道
                DateTime today = DateTime.Now.Date;
                // The arrival window runs from midnight today up to midnight tomorrow.
                var reserves = ServiceConnect.UserConnect.QueryUReserve(new TUReserve { InTime = today, InTime1 = today.AddDays(1), State = "0" });
                foreach (var item in reserves)
                {
                    // Each reserve adds 1 to its channel's …Count field and adds its
                    // _DestineRoomCount to the matching room total.
                    int rooms1 = item._DestineRoomCount;
                    // Sources other than "0", "6", "1" and "4" match no case and are counted
                    // nowhere. For example, two "1" orders with 2 and 3 rooms give
                    // WXinReserverRoomCount 2 and WXinReserverRoom 5.
                    switch (item._Reserve.OrderSource)
                    {
                        case "0":
                            data.ReserverRoomCount++;
                            data.ReserverRoom += rooms1;
                            break;
                        case "6":
                            data.AliReserverRoomCount++;
                            data.AliReserverRoom += rooms1;
                            break;
                        case "1":
                            data.WXinReserverRoomCount++;
                            data.WXinReserverRoom += rooms1;
                            break;
                        case "4":
                            data.QNReserverRoomCount++;
                            data.QNReserverRoom += rooms1;
                            break;
                    }
                }
                HBusinessData = data;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }
    }

    /// <summary>
    /// 营销首页数据：出租率（0~1）与本地、飞猪信用住、微订房、去哪儿的预订单数（…Count）和房数
    /// </summary>
    public class HBusinessData
    {
        public double ARentRate { get; set; }
        public int ReserverRoomCount { get; set; }
        public int ReserverRoom { get; set; }
        public int AliReserverRoomCount { get; set; }
        public int AliReserverRoom { get; set; }
        public int WXinReserverRoomCount { get; set; }
        public int WXinReserverRoom { get; set; }
        public int QNReserverRoomCount { get; set; }
        public int QNReserverRoom { get; set; }
    }
}
