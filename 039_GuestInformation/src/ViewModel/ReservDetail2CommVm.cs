/*
 * Loads and shows the details of one reservation across several views: reserved rooms, the guest's
 * self-paid deposit account, the check-in log, order prices and related orders. It also prints a
 * receipt for a chosen deposit entry. The constructor fixes the working reservation, either the
 * one passed in or, in report mode, one fetched by order number. Every query then reads
 * SelectReserveBusItem._Reserve for its order and hotel codes and writes its results back onto
 * SelectReserveBusItem or onto this class's deposit properties. QueryInfo dispatches by index to
 * each loader, GetReserveRoomList runs FixInfor before loading rooms, and printing works on
 * SelectDepositAccountList, which DepositAccount presets.
 */
using Model;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using GuestInformation.OrderDetails;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.ViewModelBase;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Common;
using Constants = Common.Constants;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.BussinessModel.Guest;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Telerik.Windows;
using Telerik.Windows.Controls;
using CommonObj = Common.User;
using MELREVIO.Shared.Utils;

namespace GuestInformation.ViewModel
{
    public class ReservDetail2CommVm : BaseViewModel
    {
        /// <summary>
        /// In report mode (pm non-null with isByReport set) the passed model is not used: a new
        /// model is built whose _Reserve is the first reservation matching pm.OrderNo in the
        /// current user's hotel. pm is kept in _bpm so DepositAccount can later preselect the
        /// reported entry. When isOnlyOne is false, ShowOnlyOne becomes visible and IsShowRelated
        /// is taken from the version type of the user's hotel whose code matches the reservation.
        /// If no such hotel is found, IsShowRelated stays false.
        /// </summary>
        public ReservDetail2CommVm(DestineManagementBusModel model, bool isOnlyOne = true,ByReportParamsMode pm=null)
        {
            if ((null != pm) && pm.isByReport)
            {
                _bpm = pm;
                model = new DestineManagementBusModel();
                ObservableCollection<TUReserve> list = ServiceConnect.UserConnect.SearchUReserve(new TUReserve() { OrderNo = pm.OrderNo, Hotelcode = ((THUser)CommonObj.GetUser()).HotelCode });
                model._Reserve = list.FirstOrDefault();
            }
            // The view model keeps what model.Copy() returns, not the passed reference, as its
            // working reservation.
            SelectReserveBusItem = model.Copy();
            if (!isOnlyOne)
            {
                THHotel hotel = ((THUser)CommonObj.GetUser()).HHotels.Where(x => x.HotelCode == SelectReserveBusItem._Reserve.Hotelcode).FirstOrDefault();
                if (hotel != null)
                {
                    IsShowRelated = ServiceConnect.HotelConnect.IsBatchBookingOrCheckIn(hotel.VersionType);
                }
                ShowOnlyOne = Visibility.Visible;
            }
            else
            {
                ShowOnlyOne = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Report parameters, null outside report mode; DepositAccount reads them to pick the entry
        /// the report points at.
        /// </summary>
        private GuestInformation.OrderDetails.ByReportParamsMode _bpm;

        private Visibility _myVar;

        public Visibility ShowOnlyOne
        {
            get { return _myVar; }
            set { _myVar = value; RaisePropertyChanged("ShowOnlyOne"); }
        }

        private DestineManagementBusModel _selectreservebusitem;
        public DestineManagementBusModel SelectReserveBusItem
        {
            // While nothing is stored, each get returns a fresh empty model that is not kept, so
            // values written through it are not retained.
            get { return _selectreservebusitem != null ? _selectreservebusitem : new DestineManagementBusModel(); }
            set
            {
                _selectreservebusitem = value;
                RaisePropertyChanged("SelectReserveBusItem");
            }
        }
        private bool _isshowr;//是否展示
        /// <summary>
        /// 是否展示
        /// </summary>
        public bool IsShowRelated
        {
            get { return _isshowr; }
            set { _isshowr = value; RaisePropertyChanged("IsShowRelated"); }
        }
        /// <summary>
        /// Loads one kind of detail by index: 0 rooms, 1 deposit account, 2 check-in log, 3 order
        /// prices, 4 related orders; any other index does nothing.
        /// </summary>
        public void QueryInfo(int index)
        {
            OrderRelaModel model = new OrderRelaModel();
            switch (index)
            {
                case 0:
                    GetReserveRoomList();
                    break;
                case 1:
                    DepositAccount();
                    break;
                case 2:
                    ObservableCollection<TUCheckInLog> logList = new ObservableCollection<TUCheckInLog>();
                    TUCheckInLog param = new TUCheckInLog();
                    param.OrderNo = SelectReserveBusItem._Reserve.OrderNo;
                    // Fetches the log entries by order number alone, without a hotel code. Each
                    // entry is then rebuilt as a new object: BusinessType is mapped through
                    // Logtype.GetBusinesstypeByChinesse, Creater is moved into Name, and the other
                    // copied fields pass through unchanged.
                    List<TUCheckInLog> Newlist = ServiceConnect.UserConnect.SearchUCheckInLog(param, null).List.ToList();
                    foreach (TUCheckInLog dateInfo in Newlist)
                    {
                        TUCheckInLog log = new TUCheckInLog();
                        log.BusinessType = Logtype.GetBusinesstypeByChinesse(dateInfo.BusinessType);
                        log.BusinessDetail = dateInfo.BusinessDetail;
                        log.CreateTime = dateInfo.CreateTime;
                        log.Name = dateInfo.Creater;
                        log.Id = dateInfo.Id;
                        log.Ip = dateInfo.Ip;
                        log.IsChanged = dateInfo.IsChanged;
                        log.IsDeleted = dateInfo.IsDeleted;
                        log.Price = dateInfo.Price;
                        model.TuCheckInLogList.Add(log);
                        logList.Add(log);
                    }
                    // The rebuilt list replaces _CheckInLogList as a whole rather than being
                    // merged into it.
                    SelectReserveBusItem._CheckInLogList = logList;
                    break;
                case 3:
                    QueryOrderPrice();
                    break;
                case 4: //检索出联住单
                    // Related orders are looked up only when this reservation has a main related
                    // order number; otherwise ReserveRelatedOrders keeps its previous value.
                    string rMain = SelectReserveBusItem._Reserve.MainRelatedNo;
                    if (!string.IsNullOrEmpty(rMain))
                    {   //检索出预订单
                        Hashtable param2 = new Hashtable();
                        param2.Add("MainRelatedOrderNo", rMain);
                        param2.Add("ExcludeSelf", SelectReserveBusItem._Reserve.OrderNo);
                        param2.Add("HotelCode", SelectReserveBusItem._Reserve.Hotelcode);
                        SelectReserveBusItem.ReserveRelatedOrders = ServiceConnect.UserConnect.GetDestineRelatedOrders(param2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces PriceList with the price rows fetched by order number alone.
        /// </summary>
        public void QueryOrderPrice()
        {
            Hashtable ht = new Hashtable();
            ht.Add("OrderNo", SelectReserveBusItem._Reserve.OrderNo);
            SelectReserveBusItem.PriceList = ServiceConnect.HotelConnect.QueryTHReserveOrderPrice(ht).ToObservableCollection();
        }

        /// <summary>
        /// Fills in missing header details through FixInfor first, then derives the stay-standard
        /// label and reloads the room list with per-room pricing-plan and check-in details.
        /// </summary>
        public void GetReserveRoomList()
        {
            try
            {
                DestineManagementBusModel item = SelectReserveBusItem;
                FixInfor(item);
                // The label is derived only when empty, from StandardType "1" to "4", so
                // StandardType "3" gives "特殊房"; any other code leaves the label empty.
                if (string.IsNullOrEmpty(item.CheckInStandardStr))
                {
                    switch (item._Reserve.StandardType)
                    {
                        case "1":
                            item.CheckInStandardStr = "全天房";
                            break;
                        case "2":
                            item.CheckInStandardStr = Constants.RZBZLX2;
                            break;
                        case "3":
                            item.CheckInStandardStr = "特殊房";
                            break;
                        case "4":
                            item.CheckInStandardStr = Constants.RZBZLX4;
                            break;
                    }
                }

                // Reloads the rooms for this order and hotel, replacing any earlier list, so the
                // per-room fields below are set again on every call.
                item._ReserveRoomList = ServiceConnect.UserConnect.SelectDestineRoom(new TUReserve() { OrderNo = item._Reserve.OrderNo, Hotelcode = item._Reserve.Hotelcode });
                foreach (var room in item._ReserveRoomList)
                {
                    // IsHandPrice picks the plan. A value of 1 uses the FJFASGFJ plan with no
                    // activity, and 2 uses the FJFAHDFJ plan and copies the room's activity code
                    // and name. Any other value only sets the activity name to "无".
                    if (room._ReserveRoom.IsHandPrice == 1)
                    {
                        room._SelectHousePlan = Constants.FJFASGFJ;
                        room.SelectActivitytype.Event_name = "无";
                    }
                    else if (room._ReserveRoom.IsHandPrice == 2)
                    {
                        room._SelectHousePlan = Constants.FJFAHDFJ;
                        room.SelectActivitytype.Event_code = room._ReserveRoom.ActivityCode;
                        room.SelectActivitytype.Event_name = room._ReserveRoom.EventName;
                    }
                    else
                    {
                        room.SelectActivitytype.Event_name = "无";
                    }
                    //查询出此时开房单情况
                    if (room._ReserveRoom.State == "2" || room._ReserveRoom.State == "3")
                    {
                        // For rooms in state "2" or "3", the check-in record is fetched by the
                        // room's order number within the current user's hotel. Only the first
                        // returned row is used; with no rows, the room's check-in fields keep
                        // their earlier values.
                        List<CheckInGuestModelofBook> onlyone = ServiceConnect.UserConnect.SearchCheckInOfInfo(
                            new Hashtable()
                        {
                            {"HotelCode",((THUser)CommonObj.GetUser()).HotelCode},
                            {"OrderNo",room._ReserveRoom.OrderNo}
                        });
                        if (onlyone.Count > 0)
                        {
                            room.CheckInName = onlyone[0].CheckInName;
                            room.CheckInRoomNo = onlyone[0].CheckInRoomNo;
                            room.CheckInRoomTitle = onlyone[0].CheckInRoomTitle;
                        }

                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Completes display fields the reservation may lack: customer and stay standard, salesman
        /// name, receptionist name and group label. Each step is guarded so values already filled
        /// are left alone. It changes item in place and calls the services only for the gaps it
        /// finds.
        /// </summary>
        private void FixInfor(DestineManagementBusModel item)
        {
            try
            {
                // Customer and standard come from one call when the customer name is empty. If
                // CheckInStandardObc is empty, the first standard row from the service becomes
                // both the selected standard and the list's only entry. Otherwise the code and
                // name of the list's first entry are copied into the selected standard.
                if (string.IsNullOrEmpty(item._SelectCustomer.CustormerName))
                {
                    SelectReserveRoom result = ServiceConnect.UserConnect.GetRerserveRoomInfo(item._Reserve);
                    item._SelectCustomer.CustomerType = result.CustomerCode;
                    item._SelectCustomer.CustormerName = result.CustormerName;
                    item._SelectCustomer.CustomerCode = result.CustomerCode;
                    if (item.CheckInStandardObc.Count == 0)
                    {
                        Hashtable hashtable = result.StandRoomlist[0];
                        item._SelectStandard.StandardCode = hashtable["standard_code"].ToString();
                        item._SelectStandard.StandardName = hashtable["standard_name"].ToString();
                        CheckInStandard s = new CheckInStandard()
                        {
                            StandardCode = hashtable["standard_code"].ToString(),
                            StandardName = hashtable["standard_name"].ToString(),
                            OutTime = Convert.ToDateTime(hashtable["out_time"])

                        };

                        item._SelectStandard = s;
                        item.CheckInStandardObc.Add(s);
                    }
                    else
                    {
                        item._SelectStandard.StandardCode = item.CheckInStandardObc[0].StandardCode;
                        item._SelectStandard.StandardName = item.CheckInStandardObc[0].StandardName;
                    }

                }
                // A non-empty item.Salesman is used directly as the display name. Otherwise the
                // reservation's Salesman id is looked up and the first matching user's Name is
                // used; SaleManName stays unchanged when no user matches.
                if (string.IsNullOrEmpty(item.Salesman))
                {
                    if (!string.IsNullOrEmpty(item._Reserve.Salesman))
                    {
                        ObservableCollection<THUser> user = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = item._Reserve.Salesman });
                        if (user.Count > 0)
                        {
                            item._Reserve.SaleManName = user[0].Name;
                        }
                    }
                }
                else
                {
                    item._Reserve.SaleManName = item.Salesman;
                }
                // The receptionist name is resolved only when a receptionist id exists and no name
                // has been filled in yet.
                if (string.IsNullOrEmpty(item._Reserve.ReceptionistName) && !string.IsNullOrEmpty(item._Reserve.Receptionist))
                {
                    string result = ServiceConnect.HotelConnect.SearchHUser(new THUser
                    {
                        UserId = item._Reserve.Receptionist
                    });
                    item._Reserve.ReceptionistName = result;
                }
                // The group label is built only when empty. Example: a non-group order whose main
                // order M differs from its own number first becomes "个人", then "加入联房". If
                // RelatedNo is also set and M's record has Isgroup 1 with Groupname "A", the label
                // ends as "加入团队(A)".
                if (string.IsNullOrEmpty(item._Reserve.Groupname))
                {
                    if ((int?)item._Reserve.Isgroup != 1)
                    {
                        item._Reserve.Groupname = "个人";
                    }
                    // This check uses the version type of the user's first hotel, whereas the
                    // constructor uses the hotel matching the reservation.
                    if (ServiceConnect.HotelConnect.IsBatchBookingOrCheckIn(((THUser)CommonObj.GetUser()).HHotels[0].VersionType))
                    {
                        // Only orders that point to a main order other than themselves are
                        // relabelled as joined orders.
                        if (!string.IsNullOrEmpty(item._Reserve.MainRelatedNo) && item._Reserve.MainRelatedNo != item._Reserve.OrderNo)
                        {
                            if (item._Reserve.Groupname != "个人")
                            {
                                item._Reserve.Groupname = "加入团队(" + item._Reserve.Groupname + ")";
                            }
                            else
                            {
                                item._Reserve.Groupname = "加入联房";
                            }
                            if (!string.IsNullOrWhiteSpace(item._Reserve.RelatedNo))
                            {
                                ObservableCollection<TUReserve> listTuReserve = ServiceConnect.UserConnect.SearchUReserve(new TUReserve()
                                {
                                    Hotelcode = item._Reserve.Hotelcode,
                                    OrderNo = item._Reserve.MainRelatedNo
                                });
                                if (listTuReserve.Any())
                                {
                                    TUReserve model = listTuReserve.Where(x => (int?)x.Isgroup == 1).FirstOrDefault();
                                    if (model != null)
                                    {
                                        item._Reserve.Groupname = "加入团队(" + model.Groupname + ")";
                                    }
                                }
                            }
                        }
                    }


                }
            }
            catch (Exception)
            {

                throw;
            }

        }

        #region Command

        private ICommand _PrintCommand;
        public ICommand PrintCommand
        {
            // The command is created on first access and then reused; its parameter is ignored.
            get { return _PrintCommand ?? (_PrintCommand = new RelayCommand(param => { _PrintCom(); })); }
        }
        /// <summary>
        /// Printing requires a selected deposit entry whose AccattrName is not "DEL"; otherwise a
        /// message is shown and nothing is printed. Entries loaded by DepositAccount get "正常" in
        /// place of a null AccattrName, so the Equals call has a value to work on.
        /// </summary>
        private void _PrintCom()
        {
            if (SelectDepositAccountList == null)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "无可打印数据，请至少选择一项！" });
                return;
            }
            if (SelectDepositAccountList.AccattrName.Equals("DEL"))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "该数据不能打印！" });
                return;
            }
            Print();
        }

        #endregion


        #region 押金账 - 宾客自付
        /// <summary>
        /// Deposit rows of the current order. The getter creates an empty collection on first read,
        /// so DepositAccount can Clear it without a null check.
        /// </summary>
        private ObservableCollection<Accounts> _depositAccountList;
        public ObservableCollection<Accounts> DepositAccountList
        {
            get { if (_depositAccountList == null) _depositAccountList = new ObservableCollection<Accounts>(); return _depositAccountList; }
            set { _depositAccountList = value; RaisePropertyChanged("DepositAccountList"); }
        }

        private Accounts _selectDepositAccountList;
        public Accounts SelectDepositAccountList
        {
            get { return _selectDepositAccountList; }
            set
            {
                _selectDepositAccountList = value;
                RaisePropertyChanged("SelectDepositAccountList");
            }
        }

        /// <summary>
        /// CashDeposit through WXinDeposit are per-channel totals that DepositAccount resets to
        /// zero and rebuilds from DepositAccountList.
        /// </summary>
        private decimal _CashDeposit;
        public decimal CashDeposit
        {
            get
            {
                return _CashDeposit;
            }
            set
            {
                _CashDeposit = value;
                RaisePropertyChanged("CashDeposit");
            }
        }

        private decimal _BankDeposit;
        public decimal BankDeposit
        {
            get
            {
                return _BankDeposit;
            }
            set
            {
                _BankDeposit = value;
                RaisePropertyChanged("BankDeposit");
            }
        }

        private decimal _PreAuDeposit;
        public decimal PreAuDeposit
        {
            get
            {
                return _PreAuDeposit;
            }
            set
            {
                _PreAuDeposit = value;
                RaisePropertyChanged("PreAuDeposit");
            }
        }

        private decimal _AliDeposit;
        public decimal AliDeposit
        {
            get
            {
                return _AliDeposit;
            }
            set
            {
                _AliDeposit = value;
                RaisePropertyChanged("AliDeposit");
            }
        }

        private decimal _WXinDeposit;
        public decimal WXinDeposit
        {
            get
            {
                return _WXinDeposit;
            }
            set
            {
                _WXinDeposit = value;
                RaisePropertyChanged("WXinDeposit");
            }
        }

        /// <summary>
        /// 宾客自付账
        /// </summary>
        public void DepositAccount()
        {
            // Totals are zeroed and the list is cleared first, so a reload starts from zero
            // instead of adding onto earlier figures.
            CashDeposit = 0.0M;
            BankDeposit = 0.0M;
            PreAuDeposit = 0.0M;
            AliDeposit = 0.0M;
            WXinDeposit = 0.0M;
            DepositAccountList.Clear();
            // Fetches the accounting rows by order number and hotel code.
            ObservableCollection<Accounts> result = ServiceConnect.HotelConnect.QueryHAccounts(new THAccounts()
            {
                No = SelectReserveBusItem._Reserve.OrderNo,
                HotelCode = SelectReserveBusItem._Reserve.Hotelcode,
            });

            if (result.Any())
            {
                // Rows with negative Money are dropped, so refund rows must carry positive amounts
                // to reach the refund subtraction below. A null AccattrName defaults to "正常".
                result = result.Where(x => x.Money >= 0).ToObservableCollection();
                result.ToList().ForEach(x => x.AccattrName = x.AccattrName ?? "正常");

                // From here on, result and DepositAccountList are the same collection, so the
                // later Creater rewrite over result also changes the displayed rows.
                DepositAccountList = result;

                // DepositAccountList may be empty here: Money >= 0 keeps or drops rows. When every
                // row has negative Money, the list is empty and no row is selected.
                var sele = DepositAccountList.FirstOrDefault();

                // In report mode, the entry matching the report's business type and consume time
                // (compared as strings) is selected instead of the first; the first stays selected
                // when none matches.
                if (_bpm != null && _bpm.isByReport)
                {
                    var b = DepositAccountList.FirstOrDefault(x => x.BusinessType == _bpm.BusinessType
                        && x.ConsumeTime.ToString() == _bpm.ConsumeTime.Value.ToString());
                    if (b != null)
                    {
                        sele = b;
                    }
                }

                SelectDepositAccountList = sele;

                //消费合计
                DepositAccountList.ToList().Where(p => p.BusinessType == "YW-JS-DJ-XJ").ToList().ForEach(x => CashDeposit += (decimal)x.Money);
                // Each total sums the Money of rows with the listed business codes, and
                // pre-authorisation combines two codes. Every += goes through the property setter,
                // raising a change notice per row.
                DepositAccountList.ToList().Where(p => p.BusinessType == "YW-JS-DJ-YHK").ToList().ForEach(x => BankDeposit += (decimal)x.Money);
                DepositAccountList.ToList().Where(p => p.BusinessType == "YW-JS-DJ-YSQ" || p.BusinessType == "YW-JS-DJ-AliYSQ").ToList().ForEach(x => PreAuDeposit += (decimal)x.Money);
                DepositAccountList.ToList().Where(p => p.BusinessType == "YW-JS-DJ-AliPay").ToList().ForEach(x => AliDeposit += (decimal)x.Money);
                DepositAccountList.ToList().Where(p => p.BusinessType == "YW-JS-DJ-WXinPay").ToList().ForEach(x => WXinDeposit += (decimal)x.Money);
                //退款合计
                DepositAccountList.ToList().Where(p => p.BusinessType == "YW-JS-TK-AliPay").ToList().ForEach(x => AliDeposit -= (decimal)x.Money);
                // AliPay and WeChat refunds are subtracted from their channels, so an AliPay
                // deposit of 200 and a refund row of 50 give an AliDeposit of 150.
                DepositAccountList.ToList().Where(p => p.BusinessType == "YW-JS-TK-WeChatPay").ToList().ForEach(x => WXinDeposit -= (decimal)x.Money);

                // Totals are rounded to two places with Math.Round's default round-half-to-even
                // rule for decimals: 150.005 becomes 150.00 and 150.015 becomes 150.02.
                CashDeposit = Math.Round(CashDeposit, 2);
                BankDeposit = Math.Round(BankDeposit, 2);
                PreAuDeposit = Math.Round(PreAuDeposit, 2);
                AliDeposit = Math.Round(AliDeposit, 2);
                WXinDeposit = Math.Round(WXinDeposit, 2);
            }
            // Replaces each creator id other than "System" with the user's name when that id is
            // found among the hotel's users. When the service returned no rows, result is empty
            // and this loop does nothing.
            foreach (var a in result)
            {
                if (a.Creater != "System")
                {
                    var user = CommonFun.GetAllUserByHotel().Where(x => x.UserId == a.Creater).FirstOrDefault();
                    if (user != null)
                    {
                        a.Creater = user.Name;
                    }
                }
            }

        }

        /// <summary>
        /// 调用打印界面
        /// </summary>
        public void Print()
        {
            // Fetches the print data for this order and the selected entry's Id; Id.Value requires
            // the entry to have an Id.
            RightCircumstancesPrintModelS printModel = ServiceConnect.HotelConnect.GetRightCircumstancesDataSource(SelectReserveBusItem._Reserve.OrderNo, SelectReserveBusItem._Reserve.Hotelcode, SelectDepositAccountList.Id.Value.ToString());

            // Only AliPay and WeChat deposits show a transaction number, which is taken from
            // CustomAccNo.
            if (SelectDepositAccountList.BusinessType == "YW-JS-DJ-AliPay" || SelectDepositAccountList.BusinessType == "YW-JS-DJ-WXinPay")
            {
                printModel.TransactionId = SelectDepositAccountList.CustomAccNo;
                printModel.TransactionVisibility = Visibility.Visible;
            }
            else
            {
                printModel.TransactionVisibility = Visibility.Collapsed;
            }

            // Deposit becomes its original text, a space, then the text MoneyToString.GetCnString
            // returns for the same value.
            printModel.Deposit = printModel.Deposit + " " + MELREVIO.Shared.Utils.MoneyToString.GetCnString(printModel.Deposit);

            // Hands the filled model to CommonPrintNew with a RightCircumstancesRenderer to lay it
            // out and print it.
            CommonPrintNew.Print(printModel, new RightCircumstancesRenderer());

        }
        #endregion
    }
}
