using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using Common;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Commands;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using Model.RoomModels;
using RoomManager.Bussiness;
using Model;
using static Common.Constants;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 房态页面ViewModel
    /// </summary>
    public partial class RoomStateViewModel : BaseViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        #region 方法

        /// <summary>
        /// 查询价格
        /// </summary>
        /// <param name="_minstatemodel"></param>
        public void QueryOrderPrice(RoomMinStateModel _minstatemodel)
        {
            // The list is cleared and then replaced by the service result below, so any binding to
            // the old collection object sees it emptied rather than refreshed.
            _minstatemodel.MaxStateModel.PriceList.Clear();
            // The service takes its query parameters by key in a Hashtable; only "OrderNo" is
            // passed here.
            Hashtable table = new Hashtable();
            table.Add("OrderNo", _minstatemodel._order_no);
            _minstatemodel.MaxStateModel.PriceList = ServiceConnect.HotelConnect.QueryTHLiveOrderPrice(table);
            // TotalPrice is the plain sum over every returned night, for example 3 nights at 200,
            // 200 and 260 give 660, whatever the standard type.
            _minstatemodel.MaxStateModel.TotalPrice = _minstatemodel.MaxStateModel.PriceList.ToList().Sum(cc => { return cc.Price; });
            // Rooms whose _standard_type is not "1" show the stored _price as the current price
            // and skip all of the lookups below.
            if (_minstatemodel.MaxStateModel._standard_type != "1")//除了标准房的 其他的在lable上绑定了订单价格房价码价格
            {
                _minstatemodel.MaxStateModel.NowPrice = _minstatemodel.MaxStateModel._price;
                return;
            }
            // The order and its standard are looked up by order number within the current user's
            // hotel; the first match is used.
            var _Order = ServiceConnect.UserConnect.SearchUOrder(new TUOrder
            {
                OrderNo = _minstatemodel._order_no,
                Hotelcode = (Common.User.GetUser() as THUser).HotelCode,
                IsMeeting = null
            }).FirstOrDefault();
            var tstandard = ServiceConnect.HotelConnect.SearchHStandard(new THStandard
                {
                    StandardCode = _Order.Standard,
                    HotelCode = (Common.User.GetUser() as THUser).HotelCode
                }).FirstOrDefault();

            // Only the calendar date is used to match price rows, so the time of day has no effect
            // on which price is picked.
            var dt = DateTime.Now;
            var en = dt.Date;
            // A price row dated today takes precedence over both the hand-set fallback and the
            // server lookup.
            var _priceList = _minstatemodel.MaxStateModel.PriceList.ToList().Where(p => p.Date == en).ToList();
            if (_priceList.Count > 0)
            {
                _minstatemodel.MaxStateModel.NowPrice = _priceList.FirstOrDefault().Price;
                return;
            }
            // With no row for today, the last row of the list stands in, but only when IsHandPrice
            // is 1; any other value falls through to the server lookup.
            THLiveOrderPrice lastPriceModel = null;
            if (_minstatemodel.MaxStateModel.PriceList.Count > 0)
            {
                lastPriceModel = _minstatemodel.MaxStateModel.PriceList.LastOrDefault();
            }
            if (lastPriceModel != null && lastPriceModel.IsHandPrice == 1)
            {
                _minstatemodel.MaxStateModel.NowPrice = lastPriceModel.Price;
                return;
            }
            var market_type = _minstatemodel.MaxStateModel._market_type;
            // Maps the market type to the lookup flag: "单位" gives "2", "中介" gives "3", and every
            // other type, including "会员", gives "1".
            string _markettype = market_type == "单位" ? "2" : market_type == "中介" ? "3" : "1";
            // The begin and end dates are both today, so the lookup asks for a single night's
            // price.
            var list = ServiceConnect.HotelConnect.SelectForwardPriceAndStandPriceForSingle(new Hashtable
            {
                {"Begindate",en},
                {"Enddate",en},
                {"Flag",_markettype},
                {"HotelCode",(Common.User.GetUser() as THUser).HotelCode},
                {"RoomtypeCode",_minstatemodel._room_type_code},
                {"CheckInType","1"},
                {"StandCode",_Order.Standard},
                {"Code",market_type=="单位"?_Order.UnitAccNo:market_type=="中介"?_Order.MediCode:market_type=="会员"?(ServiceConnect.UserConnect.SearchUMember(new TUMember{AccNo=_Order.MemberAccNo}).FirstOrDefault())?.MemberType:null},
                {"RoomPriceCode",_Order.RoomPriceCode}
            });
            // When the lookup returns no rows NowPrice keeps whatever value it had before this
            // call.
            if(list.Count>0)
                _minstatemodel.MaxStateModel.NowPrice = Convert.ToDecimal(list[0]["Price"]);

        }
        /// <summary>
        /// 处理订单价格浮动框显示
        /// </summary>
        /// <param name="priceList">订单价格列表</param>
        /// <returns></returns>
        public ToolTipModel SetRoomPriceToolTip(ObservableCollection<THLiveOrderPrice> priceList)
        {
            List<THLiveOrderPrice> tplist = new List<THLiveOrderPrice>();

            if (priceList.Count > 5)
            {
                // Only when more than five prices exist is the list trimmed: if the last listed
                // date is before today, the six latest dates are kept in ascending order;
                // otherwise only entries dated today or later are kept, so for example eight
                // nights starting two days ago leave six entries.
                int ret = DateTime.Compare(priceList.Last().Date.Value, DateTime.Now.Date);
                if (ret < 0)//历史而言的从最近到以前 截六条
                {
                    //按日期倒序排列，取出最近日期的六项，再按日期升序排列
                    tplist = priceList.OrderByDescending(cc => cc.Date).Take(6).OrderBy(cc => cc.Date).ToList();
                }
                else//包含当前日期
                {
                    priceList.ToList().ForEach(cc =>
                        {
                            // Compares against today's date at midnight, so an entry dated today
                            // is kept even late in the evening.
                            if (DateTime.Compare(cc.Date.Value, DateTime.Now.Date) >= 0)
                            {
                                tplist.Add(cc);
                            }
                        });
                }
            }
            else
            {
                tplist = priceList.ToList();
            }
            return ShowOrderDailyRoomPrice(tplist);
        }

        /// <summary>
        /// 最终展示订单浮动价格
        /// </summary>
        /// <param name="orderRoomPriceList"></param>
        /// <returns></returns>
        private ToolTipModel ShowOrderDailyRoomPrice(List<THLiveOrderPrice> orderRoomPriceList)
        {
            // The tip has six fixed date and price slots, so at most the first six entries are
            // shown and any beyond the sixth are dropped; an empty list falls into the default
            // branch and throws on the first index.
            int num = orderRoomPriceList.Count;
            ToolTipModel model = new ToolTipModel();
            switch (num)
            {
                case 1:
                    model.FirstDate = orderRoomPriceList[0].Date.Value.ToString("MM-dd");
                    model.FirstPrice = orderRoomPriceList[0].Price.ToString();
                    break;
                case 2:
                    model.FirstDate = orderRoomPriceList[0].Date.Value.ToString("MM-dd");
                    model.FirstPrice = orderRoomPriceList[0].Price.ToString();

                    model.SecondDate = orderRoomPriceList[1].Date.Value.ToString("MM-dd");
                    model.SecondPrice = orderRoomPriceList[1].Price.ToString();
                    break;
                case 3:
                    model.FirstDate = orderRoomPriceList[0].Date.Value.ToString("MM-dd");
                    model.FirstPrice = orderRoomPriceList[0].Price.ToString();

                    model.SecondDate = orderRoomPriceList[1].Date.Value.ToString("MM-dd");
                    model.SecondPrice = orderRoomPriceList[1].Price.ToString();

                    model.ThreeDate = orderRoomPriceList[2].Date.Value.ToString("MM-dd");
                    model.ThreePrice = orderRoomPriceList[2].Price.ToString();
                    break;
                case 4:
                    model.FirstDate = orderRoomPriceList[0].Date.Value.ToString("MM-dd");
                    model.FirstPrice = orderRoomPriceList[0].Price.ToString();

                    model.SecondDate = orderRoomPriceList[1].Date.Value.ToString("MM-dd");
                    model.SecondPrice = orderRoomPriceList[1].Price.ToString();

                    model.ThreeDate = orderRoomPriceList[2].Date.Value.ToString("MM-dd");
                    model.ThreePrice = orderRoomPriceList[2].Price.ToString();

                    model.FourDate = orderRoomPriceList[3].Date.Value.ToString("MM-dd");
                    model.FourPrice = orderRoomPriceList[3].Price.ToString();
                    break;
                case 5:
                    model.FirstDate = orderRoomPriceList[0].Date.Value.ToString("MM-dd");
                    model.FirstPrice = orderRoomPriceList[0].Price.ToString();

                    model.SecondDate = orderRoomPriceList[1].Date.Value.ToString("MM-dd");
                    model.SecondPrice = orderRoomPriceList[1].Price.ToString();

                    model.ThreeDate = orderRoomPriceList[2].Date.Value.ToString("MM-dd");
                    model.ThreePrice = orderRoomPriceList[2].Price.ToString();

                    model.FourDate = orderRoomPriceList[3].Date.Value.ToString("MM-dd");
                    model.FourPrice = orderRoomPriceList[3].Price.ToString();

                    model.FiveDate = orderRoomPriceList[4].Date.Value.ToString("MM-dd");
                    model.FivePrice = orderRoomPriceList[4].Price.ToString();
                    break;
                // Six or more entries fill all six slots from the first six of the list, in list
                // order.
                default:
                    model.FirstDate = orderRoomPriceList[0].Date.Value.ToString("MM-dd");
                    model.FirstPrice = orderRoomPriceList[0].Price.ToString();

                    model.SecondDate = orderRoomPriceList[1].Date.Value.ToString("MM-dd");
                    model.SecondPrice = orderRoomPriceList[1].Price.ToString();

                    model.ThreeDate = orderRoomPriceList[2].Date.Value.ToString("MM-dd");
                    model.ThreePrice = orderRoomPriceList[2].Price.ToString();

                    model.FourDate = orderRoomPriceList[3].Date.Value.ToString("MM-dd");
                    model.FourPrice = orderRoomPriceList[3].Price.ToString();

                    model.FiveDate = orderRoomPriceList[4].Date.Value.ToString("MM-dd");
                    model.FivePrice = orderRoomPriceList[4].Price.ToString();

                    model.SixDate = orderRoomPriceList[5].Date.Value.ToString("MM-dd");
                    model.SixPrice = orderRoomPriceList[5].Price.ToString();
                    break;
            }
            return model;
        }

        // 补注：此方法按另一版本的日志枚举写成（YdddLog.小钟、Rzddlog.超指、OrderYdLog.无担保……），这些成员 019、033 的 Constants 都没有，
        // 且同一编码（如 "Y1-1"）在本仓库服务端的编码表（033 Logtype.GetBusinesstype）里是另一含义；QueryOrderLog 改调 033 的
        // Logtype.GetBusinesstypeByChinesse（Reception、GuestInformation 亦调它），此方法不编译。
#if 另一版本日志枚举
        /// <summary>
        /// 计费校验，获取计费类型
        /// </summary>
        /// <param name="smallbusinesstype"></param>
        /// <returns></returns>
        public string GetBusinesstypeByChinesse(string smallbusinesstype)
        {
            string result = string.Empty;
            // Maps a log code of the form "Yn-m" to the name of an enum member; the group number
            // picks the enum, so the same word can come from different enums, as 小钟 does for Y1-1
            // and Y2-1.
            switch (smallbusinesstype)
            {
                case "Y1-1":
                    result = YdddLog.小钟.ToString();
                    break;
                case "Y1-2":
                    result = YdddLog.小时.ToString();
                    break;
                case "Y1-3":
                    result = YdddLog.半天.ToString();
                    break;
                case "Y1-4":
                    result = YdddLog.全天.ToString();
                    break;
                case "Y1-5":
                    result = YdddLog.钟点房.ToString();
                    break;
                case "Y1-6":
                    result = YdddLog.锁房.ToString();
                    break;
                case "Y1-7":
                    result = YdddLog.保留房.ToString();
                    break;
                case "Y2-0":
                    result = Rzddlog.超指.ToString();
                    break;
                case "Y2-1":
                    result = Rzddlog.小钟.ToString();
                    break;
                case "Y2-2":
                    result = Rzddlog.小时.ToString();
                    break;
                case "Y2-4":
                    result = Rzddlog.半天.ToString();
                    break;
                case "Y2-5":
                    result = Rzddlog.全天.ToString();
                    break;
                case "Y2-6":
                    result = Rzddlog.钟点房.ToString();
                    break;
                case "Y2-7":
                    result = Rzddlog.星期房.ToString();
                    break;
                case "Y3-0":
                    result = OrderYdLog.无担保.ToString();
                    break;
                case "Y3-1":
                    result = OrderYdLog.无效订单.ToString();
                    break;
                case "Y3-2":
                    result = OrderYdLog.当前可消.ToString();
                    break;
                case "Y3-3":
                    result = OrderYdLog.订单过期.ToString();
                    break;
                case "Y3-4":
                    result = OrderYdLog.取消订单.ToString();
                    break;
                case "Y3-5":
                    result = OrderYdLog.已入住.ToString();
                    break;
                case "Y3-6":
                    result = OrderYdLog.中途离店.ToString();
                    break;
                case "Y3-7":
                    result = OrderYdLog.未入住.ToString();
                    break;
                case "Y3-8":
                    result = OrderYdLog.订单撤销.ToString();
                    break;
                case "Y3-9":
                    result = OrderYdLog.订单变更.ToString();
                    break;
                case "Y3-10":
                    result = OrderYdLog.订单预留.ToString();
                    break;
                case "Y3-11":
                    result = OrderYdLog.订单确认.ToString();
                    break;
                case "Y3-12":
                    result = OrderYdLog.预抵待定.ToString();
                    break;
                case "Y3-15":
                    result = OrderYdLog.保留房成单.ToString();
                    break;
                case "Y4-0":
                    result = ZwLog.续住.ToString();
                    break;
                case "Y4-1":
                    result = ZwLog.当日.ToString();
                    break;
                case "Y5-0":
                    result = TfLog.上门.ToString();
                    break;
                case "Y5-1":
                    result = TfLog.结账.ToString();
                    break;
                case "Y5-2":
                    result = TfLog.中途结账.ToString();
                    break;
                case "Y5-3":
                    result = TfLog.续结.ToString();
                    break;
                case "Y5-4":
                    result = TfLog.天审结账.ToString();
                    break;
                case "Y6-0":
                    result = Other.手工换房.ToString();
                    break;
                case "Y6-1":
                    result = Other.自动换房.ToString();
                    break;
                case "Y6-2":
                    result = Other.入住换房.ToString();
                    break;
                case "Y6-3":
                    result = Other.手工合并.ToString();
                    break;
                case "Y6-4":
                    result = Other.自动合并.ToString();
                    break;
                case "Y6-5":
                    result = Other.前台换房.ToString();
                    break;
                case "Y6-7":
                    result = Other.提醒接收.ToString();
                    break;
                case "Y6-8":
                    result = Other.提醒自动接收.ToString();
                    break;
                case "Y7-0":
                    result = MemberLog.会员登记.ToString();
                    break;
                case "Y7-1":
                    result = MemberLog.会员预约.ToString();
                    break;
                case "Y7-2":
                    result = MemberLog.会员关系.ToString();
                    break;
                case "Y8-0":
                    result = LdLog.连帐成功.ToString();
                    break;
                case "Y8-1":
                    result = LdLog.调整明细成功.ToString();
                    break;
                case "Y8-2":
                    result = LdLog.入账.ToString();
                    break;
                case "Y9-0":
                    result = LockLog.锁定房间.ToString();
                    break;
                case "Y9-1":
                    result = LockLog.解锁房间.ToString();
                    break;
                case "Y9-2":
                    result = LockLog.长住离店自动锁房.ToString();
                    break;
                case "Y9-3":
                    result = LockLog.长住解锁房间.ToString();
                    break;
                case "Y4-2":
                    result = ZwLog.临时添加.ToString();
                    break;
                // Any code not listed, including null or an empty string, yields the name of the
                // default YdddLog value.
                default:
                    result = default(YdddLog).ToString();
                    break;
            }
            return result;
        }
#endif

        /// <summary>
        /// 获取保留房
        /// </summary>
        /// <param name="_minstatemodel"></param>
        public void QueryReserveInfo(RoomMinStateModel _minstatemodel)
        {
            var list = ServiceConnect.UserConnect.QueryReserveRoomInfo(new TUReserveRoom { Hotelcode = Common.User.GetHotel().HotelCode, RoomCode = _minstatemodel._room_code });
            if (list.Count > 0)
            {
                // Only a reservation whose room entry has State "0" is shown; when several match,
                // the first in the returned order wins.
                var entity = list.ToList().Where(cc => cc._ReserveRoom.State == "0").FirstOrDefault();
                if (entity != null)
                {
                    _minstatemodel.MaxStateModel.CurrentReserve = entity._Reserve;
                    _minstatemodel.MaxStateModel.CurrentReserveRoom = entity._ReserveRoom;
                    // When details are kept confidential the name is masked, and the guarantee
                    // type is masked too only for the HY market type; the masking writes into the
                    // object that was just assigned.
                    if (IsKeepSercret2FW)
                    {
                        _minstatemodel.MaxStateModel.CurrentReserve.Name = "***";
                        if (entity._Reserve.MarketType == HY)
                        {
                            _minstatemodel.MaxStateModel.CurrentReserve.GuaranteeTpye = "***";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 锁房间
        /// </summary>
        /// <param name="rm"></param>
        public void LockRoom(RoomMinStateModel rm)
        {
            // Only the id and the lock flag are set on the record sent to the update call.
            var ret = ServiceConnect.RoomConnect.UpdateRRoom(new TRRoom { Id = rm._id, LockRoom = 1 });
            // The room tile is refreshed only when the update reports SUCCESS; on any other result
            // the board keeps showing the old state.
            if (ret.Equals(SUCCESS))
            {
                MessageEx.RefreshRoomStateEx(rm._room_code);
            }
        }
        /// <summary>
        /// 房间可用
        /// </summary>
        /// <param name="rm"></param>
        public void AvailableRoom(RoomMinStateModel rm)
        {
            // A room in state OO is freed by closing its open repair plan through the repair
            // result dialog; the lock flag is not touched on this path.
            if (rm._room_state_code == OO)//维修房的 
            {
                // Takes the first repair plan for this room whose state is not 3; with none,
                // nothing is changed.
                var plan = ServiceConnect.RoomConnect.SearchRRepairPlan(new TRRepairPlan { RoomCode = rm._room_code, NotState = 3 }).FirstOrDefault();
                if (null == plan)
                    return;
                plan.State = 1;
                plan.EndOp = (Common.User.GetUser() as THUser).UserId;
                plan.EndTime = DateTime.Now;
                // The dialog is modal and owned by the main window, so this call blocks until it
                // is closed.
                new ChildWindow.RepairResultWnd(plan, false) { Owner = Application.Current.MainWindow }.ShowDialog();
            }
            else
                if (rm._lock_room == "1")
                {
                    // Unlocking clears the lock reason as well, and no refresh of the room tile is
                    // sent on this path, unlike LockRoom and ChangedRoomState.
                    ServiceConnect.RoomConnect.UpdateRRoom(new TRRoom { Id = rm._id, LockRoom = 0, LockRoomWhy = "" });
                }
        }
        /// <summary>
        /// 修改房间状态
        /// </summary>
        /// <param name="rm"></param>
        public void ChangedRoomState(RoomMinStateModel rm, string roomstate)
        {
            // Sends the room code with the id, as the call may add a record as well as update one.
            var ret = ServiceConnect.RoomConnect.UpdateorAddRRoom(new TRRoom { Id = rm._id, RoomStateCode = roomstate, RoomCode = rm._room_code });
            if (ret.Equals(SUCCESS))
            {
                MessageEx.RefreshRoomStateEx(rm._room_code);
            }
        }

        /// <summary>
        /// 判断是否需要保密订单信息
        /// </summary>
        /// <param name="model"></param>
        public void SetKeepSercret2FW(RoomMinStateModel model)
        {
            // Confidential mode is applied only to rooms that carry an order number; an empty or
            // whitespace number leaves the flag as it is, and the flag is never reset to false
            // here.
            if (IsKeepSercret2FW && !string.IsNullOrWhiteSpace(model._order_no))
            {
                model.MaxStateModel.IsKeepSercret2FW = true;
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// 是否正在刷新数据
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return this._IsBusy;
            }
            set
            {
                // Setting the same value again does nothing, so a refresh already under way is not
                // started a second time.
                if (this._IsBusy != value)
                {
                    this._IsBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                    // Each switch to true starts a new BackgroundWorker that runs
                    // Refresh_Implement off the UI thread.
                    if (this._IsBusy)
                    {
                        System.ComponentModel.BackgroundWorker BW = new System.ComponentModel.BackgroundWorker();
                        BW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnBackgroundWorkerDoWork);
                        BW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnBackgroundWorkerRunWorkerCompleted);
                        BW.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the thread that started the worker; the handlers are detached so the worker
        /// holds no reference to this view model, then IsBusy is set back to false before any error
        /// is rethrown.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            (sender as System.ComponentModel.BackgroundWorker).DoWork -= new System.ComponentModel.DoWorkEventHandler(this.OnBackgroundWorkerDoWork);
            (sender as System.ComponentModel.BackgroundWorker).RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnBackgroundWorkerRunWorkerCompleted);
            this.IsBusy = false;
            if (e.Error != null)
            {
                // An error raised inside Refresh_Implement is rethrown here, after IsBusy has
                // already been cleared.
                throw e.Error;
            }
        }
        /// <summary>
        /// Runs on a pool thread, so Refresh_Implement must not touch UI elements directly.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.Refresh_Implement();
        }

       
        /// <summary>
        /// 刷新中显示内容
        /// </summary>
        public String BusyContent
        {
            get
            {
                return this._BusyContent;
            }
            set
            {
                this._BusyContent = value;
                this.RaisePropertyChanged("BusyContent");
            }
        }

        /// <summary>
        /// 绑定客人实际入住到离店的订单浮房态to框
        /// </summary>
        public ToolTipModel ToolTip
        {
            get
            {
                // Creates an empty tip model on first read so bindings never see null.
                return toolTip ?? (toolTip = new ToolTipModel());
            }
            set
            {
                toolTip = value;
                this.RaisePropertyChanged("ToolTip");
            }
        }

        /// <summary>
        /// 加载房态图标的Width
        /// </summary>
        public double _LoadWidth
        {
            get
            {
                return this._loadwidth;
            }
            set
            {
                this._loadwidth = value;
                this.RaisePropertyChanged("_LoadWidth");
            }
        }

        /// <summary>
        /// 是否第一次加载数据
        /// </summary>
        public bool _IsOneLoad
        {
            get
            {
                return this.isoneload;
            }
            set
            {
                this.isoneload = value;
                this.RaisePropertyChanged("_IsOneLoad");
            }
        }
        /// <summary>
        /// 当前显示房间数目
        /// </summary>
        public int ColumnCountNow
        {
            get
            {
                return this._ColumnCountNow;
            }
            set
            {
                this._ColumnCountNow = value;
                this.RaisePropertyChanged("ColumnCountNow");
            }
        }
        /// <summary>
        /// 放房间ItemsControl的width
        /// </summary>
        public double RoomStateGridWidth
        {
            get
            {
                return this._RoomStateGridWidth;
            }
            set
            {
                this._RoomStateGridWidth = value;
                this.RaisePropertyChanged("RoomStateGridWidth");
            }
        }
        /// <summary>
        /// 房间大小集合
        /// </summary>
        public ObservableCollection<string> RoomItemSizeList
        {
            get
            {
                return this._RoomItemSizeList;
            }
            set
            {
                this._RoomItemSizeList = value;
                this.RaisePropertyChanged("RoomItemSizeList");
            }
        }
        /// <summary>
        /// 选中的房间大小
        /// </summary>
        public String SelectedRoomItemSize
        {
            get
            {
                return this._SelectedRoomItemSize;
            }
            set
            {
                this._SelectedRoomItemSize = value;
                this.RaisePropertyChanged("SelectedRoomItemSize");
            }
        }
        /// <summary>
        /// 修改选中的房间大小触发
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SelectedRoomItemSizeCommand
        {
            get
            {
                // A new command object is built on every read of this property.
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(this.ExecSelectedRoomItemSize), new Func<bool>(this.CanExecSelectedRoomItemSize));
            }
        }

        /// <summary>
        /// 修改选中的房间大小逻辑
        /// </summary>
        public void ExecSelectedRoomItemSize()
        {
            // The size is taken from the selection only when a cached size already exists;
            // otherwise the large size is applied and the selection is not cached.
            string itemsize = "大房态";
            if (CacheHelper.IsContains(casheEnum.RoomItemSize))
            {
                CacheHelper.Remove(casheEnum.RoomItemSize);
                // The selected size is cached again for 480, replacing the earlier entry.
                CacheHelper.Add(casheEnum.RoomItemSize, this.SelectedRoomItemSize, 480);
                itemsize = this.SelectedRoomItemSize;
            }
            SetRoomItemSize(itemsize);
            // The number of columns is the grid width divided by the tile width, truncated, for
            // example 1000 / 150 gives 6.
            this.ColumnCountNow = (int)(this.RoomStateGridWidth / SmallRoomItemWidth);
            for (int i = 0; i < RoomStateList.Count; i++)
            {
                this.RoomStateList[i]._ColumnCount = ColumnCountNow;
                var modellist = this.RoomStateList[i].RModelList;
                for (int k = 0; k < modellist.Count; k++)
                {
                    var model = modellist[k];
                    // Every tile is reset to the small state view with the new width and height,
                    // whatever view it showed before.
                    model.Lived_Visibility = false;
                    model.Not_Lived_Visibility = false;
                    model.MinState_Visibility = true;
                    model.RestoredWidth = SmallRoomItemWidth;
                    model.RestoredHeight = SmallRoomItemHeight;
                    model.Size = this.GetSize(model);
                }
            }
        }

        /// <summary>
        /// Large and any unknown size give 150 by 100, medium gives 150 by 50, and small gives 75
        /// by 50.
        /// </summary>
        private void SetRoomItemSize(string size)
        {
            switch (size)
            {
                case "大房态":
                    {
                        this.SmallRoomItemWidth = 150;
                        this.SmallRoomItemHeight = 100;
                    }
                    break;
                case "中房态":
                    {
                        this.SmallRoomItemWidth = 150;
                        this.SmallRoomItemHeight = 50;
                    }
                    break;
                case "小房态":
                    {
                        this.SmallRoomItemWidth = 75;
                        this.SmallRoomItemHeight = 50;
                    }
                    break;
                default:
                    {
                        this.SmallRoomItemWidth = 150;
                        this.SmallRoomItemHeight = 100;
                    }
                    break;
            }
        }
        /// <summary>
        /// 修改选中的房间大小逻辑
        /// </summary>
        private bool CanExecSelectedRoomItemSize()
        {
            // The command can always run.
            return true;
        }
        /// <summary>
        /// 售价
        /// </summary>
        public float Rents
        {
            get
            {
                return this._Rents;
            }
            set
            {
                this._Rents = value;
                this.RaisePropertyChanged("Rents");
            }
        }
        /// <summary>
        /// 系统常量
        /// </summary>
        public ObservableCollection<THSysConstant> _hSysConstant
        {
            get
            {
                return this.hsysconstant;
            }
            set
            {
                this.hsysconstant = value;
                this.RaisePropertyChanged("_hSysConstant");
            }
        }

        /// <summary>
        /// 系统常量基础副本
        /// </summary>
        public ObservableCollection<THSysConstant> HSysConstantCopy
        {
            get
            {
                return this._hsysconstantCopy;
            }
            set
            {
                this._hsysconstantCopy = value;
                this.RaisePropertyChanged("HSysConstantCopy");
            }
        }
        /// <summary>
        /// 入住记录列表
        /// </summary>
        public ObservableCollection<TUOrder> _CheckInLogList
        {
            get
            {
                return this._checkinloglist;
            }
            set
            {
                this._checkinloglist = value;
                this.RaisePropertyChanged("_CheckInLogList");
            }
        }
        public ObservableCollection<BuildingCategory> BuildingCategoryList
        {
            get
            {
                return this._buildingcategorylist;
            }
            set
            {
                this._buildingcategorylist = value;
                this.RaisePropertyChanged("BuildingCategoryList");
            }
        }

        /// <summary>
        /// 房态明细集合
        /// </summary>
        public ObservableCollection<RoomStateModel> RoomStateList
        {
            get
            {
                return this._roomstatelist;
            }
            set
            {
                this._roomstatelist = value;
                this.RaisePropertyChanged("RoomStateList");
            }
        }

        /// <summary>
        /// 过渡集合
        /// </summary>
        public ObservableCollection<RoomStateModel> LatestAllRoomStateList
        {
            get
            {
                return _LatestAllRoomStateList;
            }
            set
            {
                this._LatestAllRoomStateList = value;
                RaisePropertyChanged("LatestAllRoomStateList");
            }
        }
        /// <summary>
        /// 单个房间 
        /// </summary>
        public RoomModel Room
        {
            get
            {
                // Creates an empty room model on first read so bindings never see null.
                if (this._room == null)
                {
                    this._room = new RoomModel();
                }
                return this._room;
            }
            set
            {
                this._room = value;
                this.RaisePropertyChanged("Room");
            }
        }

        #region 账务

        /// <summary>
        /// 订单账务集合
        /// </summary>
        public ObservableCollection<AccountsOrder> AccountsOrdersList
        {
            get
            {
                // Creates the collection on first read so bindings never see null.
                if (_accountsOrdersList == null)
                {
                    _accountsOrdersList = new ObservableCollection<AccountsOrder>();
                }
                return _accountsOrdersList;
            }
            set
            {
                _accountsOrdersList = value;
                RaisePropertyChanged("AccountsOrdersList");
            }
        }

        /// <summary>
        /// 账务
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                if (_accountsOrders == null)
                {
                    _accountsOrders = new AccountsOrder();
                }
                return _accountsOrders;
            }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }

        /// <summary>
        /// 行为
        /// </summary>
        public ObservableCollection<Accounts> ThAccountsList
        {
            get
            {
                if (_thAccounts == null)
                {
                    _thAccounts = new ObservableCollection<Accounts>();
                }
                return _thAccounts;
            }
            set
            {
                _thAccounts = value;
                RaisePropertyChanged("ThAccountsList");
            }
        }

        /// <summary>
        /// 是否显示账务分组
        /// </summary>
        public bool IsShowGroup
        {
            get
            {
                return _isShowGroup;
            }
            set
            {
                this._isShowGroup = value;
                this.RaisePropertyChanged("IsShowGroup");
            }
        }

        /// <summary>
        /// 按条件筛选房态
        /// </summary>
        public ICommand CheckConditionCommand
        {
            get
            {
                // A new command object is built on every read of this property.
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(CheckConditionHandle);
            }
        }
        #endregion 账务
        #endregion
    }
}
