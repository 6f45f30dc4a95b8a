/*
 * Backs a dialog that records a reservation as a no-show: it holds the order's existing account
 * entries, the entries the user adds in the dialog, and a running tally of payments, charges and
 * balance. The constructor copies the reserver's name and order number and calls RefreshAccount,
 * which loads the existing entries and the tallied figures from the hotel service. SaveHandle
 * first calls AliAuthPay for each outstanding Alipay pre-authorisation, using the added entries
 * that point at it, then sends the remaining added entries (or none) to the no-show save service.
 * On success it prints a bill through PrintNoShow and writes an operation log. DeleteCommand
 * removes one added entry and reverses its effect on the tally.
 */
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Event;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Model.HotelModels;
using PrintDocument;
using log4net;
using Telerik.Windows.Controls;
using MELREVIO.Client.Services;
using PrintDocument.DocumentRenderer;
using Common.CommBusiness;

namespace Reception.ViewModel
{
    /// <summary>
    /// NoShowDialog的数据对象
    /// </summary>
    public class NoShowVM : BaseViewModel
    {
        /// <summary>
        /// Written to only by the catch block of SaveHandle.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(NoShowVM));
        private string _ReservePerson;
        public string ReservePerson
        {
            get { return _ReservePerson; }
            set
            {
                _ReservePerson = value;
                RaisePropertyChanged("ReservePerson");
            }
        }
        private DestineManagementBusModel _selectOrders;

        public DestineManagementBusModel DestineModel
        {
            get 
            {
                // Like the other lazily created properties here, the getter builds an empty
                // instance on first read, so callers and bindings never get null; assigning null
                // only lasts until the next read.
                if (_selectOrders == null)
                {
                    _selectOrders = new DestineManagementBusModel();
                }
                return _selectOrders; 
            }
            set
            {
                _selectOrders = value;
                RaisePropertyChanged("SelectOrders");
            }
        }
        private THAccounts _addHAccounts;
        /// <summary>
        /// new账务详情
        /// </summary>
        public THAccounts AddHAccounts
        {
            get
            {
                if (_addHAccounts == null)
                {
                    _addHAccounts = new THAccounts();
                }
                return _addHAccounts;
            }
            set
            {
                _addHAccounts = value;
                RaisePropertyChanged("AddHAccounts");
            }
        }
        private ObservableCollection<Accounts> _accounts;
        /// <summary>
        /// 账务详情
        /// </summary>
        public ObservableCollection<Accounts> AccountsList
        {
            get
            {
                if (_accounts == null)
                {
                    _accounts = new ObservableCollection<Accounts>();
                }
                return _accounts;
            }
            set
            {
                _accounts = value;
                RaisePropertyChanged("AccountsList");
            }
        }
        /// <summary>
        /// RefreshAccount points this at the first loaded entry whenever any are returned.
        /// </summary>
        private Accounts _selectAccounts;
        /// <summary>
        /// 账务详情
        /// </summary>
        public Accounts SelectAccounts
        {
            get
            {
                if (_selectAccounts == null)
                {
                    _selectAccounts = new Accounts();
                }
                return _selectAccounts;
            }
            set
            {
                _selectAccounts = value;
                RaisePropertyChanged("SelectAccounts");
            }
        }
        /// <summary>
        /// Entries added in the dialog but not yet saved. Entries whose RichId is set are transfers
        /// against a pre-authorisation entry's Id; SaveHandle uses them only to sum the transfer
        /// amount and does not send them to SaveNoShow.
        /// </summary>
        private ObservableCollection<Accounts> _addAccounts;
        /// <summary>
        /// 添加账务详情
        /// </summary>
        public ObservableCollection<Accounts> AddAccountsList
        {
            get
            {
                if (_addAccounts == null)
                {
                    _addAccounts = new ObservableCollection<Accounts>();
                }
                return _addAccounts;
            }
            set
            {
                _addAccounts = value;
                RaisePropertyChanged("AddAccountsList");
            }
        }
        private Accounts _selectAddAccounts;
        /// <summary>
        /// 添加账务详情
        /// </summary>
        public Accounts SelectAddAccounts
        {
            get
            {
                if (_selectAddAccounts == null)
                {
                    _selectAddAccounts = new Accounts();
                }
                return _selectAddAccounts;
            }
            set
            {
                _selectAddAccounts = value;
                // A null assignment skips the check; a WeChat or Alipay entry has isCanEnable set
                // to false before the change is raised.
                if (_selectAddAccounts != null)
                {
                    if (_selectAddAccounts.PayName == Common.Constants.ZFFS_WXin_Name || _selectAddAccounts.PayName == Common.Constants.ZFFS_Ali_Name)
                    {
                        _selectAddAccounts.isCanEnable = false;
                    }
                }
                RaisePropertyChanged("SelectAddAccounts");
            }
        }
        /// <summary>
        /// Running totals for the dialog. RefreshAccount and DeleteCommand both keep Ye equal to
        /// Zsk minus Zxf, rounded to two places.
        /// </summary>
        private AccountsOrder _statistical;
        /// <summary>
        /// 添加账务统计
        /// </summary>
        public AccountsOrder Statistical
        {
            get
            {
                if (_statistical == null)
                {
                    _statistical = new AccountsOrder();
                }
                return _statistical;
            }
            set
            {
                _statistical = value;
                RaisePropertyChanged("Statistical");
            }
        }

        /// <summary>
        /// The model and its _Reserve must be non-null, because the name and order number are read
        /// straight from them. Uname is later copied as Name onto every saved entry, and passing 0
        /// makes RefreshAccount also load the totals.
        /// </summary>
        public NoShowVM(DestineManagementBusModel model)
        {
            DestineModel = model;
            ReservePerson = DestineModel._Reserve.Name;
            Statistical.Uname = ReservePerson;
            Statistical.OrderNo = DestineModel._Reserve.OrderNo;
            RefreshAccount(model, 0);
        }
        /// <summary>
        /// 刷新账务详情
        /// </summary>
        public void RefreshAccount(DestineManagementBusModel model, int i)
        {
            // The list is cleared and then replaced by the service result, so entries from an
            // earlier load are not kept.
            AccountsList.Clear();
            try
            {
                AccountsList = ServiceConnect.HotelConnect.QueryHAccounts(new THAccounts() { No = model._Reserve.OrderNo, HotelCode = model._Reserve.Hotelcode });
                if (AccountsList.Count != 0) 
                {
                    SelectAccounts = AccountsList[0];
                }
                // The totals are loaded only when i is 0 and at least one entry exists; any other
                // call leaves Statistical as it was. Example: Zsk 500 and Zxf 320.456 give Ye =
                // Math.Round(179.544, 2) = 179.54.
                if (i == 0 && AccountsList != null && AccountsList.Count > 0)
                {
                    var yajin = ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts() { No = DestineModel._Reserve.OrderNo, HotelCode = model._Reserve.Hotelcode }).FirstOrDefault();
                    if (yajin != null)
                    {
                        Statistical.Xj = yajin.Xj ?? 0m;
                        Statistical.Yhk = yajin.Yhk ?? 0m;
                        // Convert.ToDecimal turns a null into 0, which matches the ?? 0m used for
                        // the other fields.
                        Statistical.WxPAY = Convert.ToDecimal(yajin.WechatPay);
                        Statistical.ZfbPay = Convert.ToDecimal(yajin.AliPay);
                        Statistical.Zxf = yajin.Zxf ?? 0m;
                        Statistical.Zsk = yajin.Zsk ?? 0m;
                        Statistical.Ye = Math.Round((Statistical.Zsk - Statistical.Zxf) ?? 0m, 2);
                    }
                    else
                    {
                        // When there is no summary row, every figure is reset to zero rather than
                        // left at its earlier value.
                        Statistical.Xj = 0m;
                        Statistical.Yhk = 0m;
                        Statistical.Zxf = 0m;
                        Statistical.Zsk = 0m;
                        Statistical.Ye = 0m;
                        Statistical.WxPAY = 0m;
                        Statistical.ZfbPay = 0m;
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so a service failure during construction
                // reaches whoever opened the dialog.
                throw;
            }
        }

        public bool SaveHandle(string Flag)
        {
            try
            {
                var result = string.Empty;
                // These hold the amounts written into the log text and stay "0" when no matching
                // entry was added.
                string noshowm = "0";
                string ocash = "0";
                string scash = "0";

                #region***转支付原来的预授权
                // Pre-authorisation entries without a RichId are the original holds. The query is
                // deferred, so it runs again at Count() and again in the foreach.
                var yus = AccountsList.Where(x => x.BusinessType == "YW-JS-DJ-AliYSQ" && !x.RichId.HasValue);
                // With nothing added and no outstanding hold, the order is saved without accounts
                // in the else branch below.
                if (AddAccountsList.Count > 0 || yus.Count() > 0)
                {
                    foreach (var item in yus)
                    {
                        //先判断预授权金额是否减完
                        var yjMoney = AccountsList.Where(x => x.BusinessType == "YW-JS-DJ-AliYSQ").Sum(y => y.Money ?? 0);

                        // transferMoney covers only the added entries linked to this hold, while
                        // yjMoney sums every pre-authorisation entry and is recomputed on each
                        // pass. Example: holds summing 800 and linked transfers of 900 show the
                        // message and return false. Holds handled in earlier passes have already
                        // been sent to AliAuthPay by then.
                        var transferMoney = AddAccountsList.Where(x => x.RichId == item.Id).Sum(x => x.Money ?? 0);

                        if (transferMoney > yjMoney)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "需要转支付金额大于剩余预授权金额" });
                            return false;
                        }

                        if (yjMoney > 0)
                        {
                            // AliAuthPay is called whenever yjMoney is positive, even for a zero
                            // transfer. A response Code other than "10000" stops the save only
                            // when something was actually to be transferred.
                            var r = ServiceConnect.HotelConnect.AliAuthPay(new THAccounts() { No = item.No, CustomAccNo = item.CustomAccNo, Creater = Common.User.GetUser().UserId, HotelCode = DestineModel._Reserve.Hotelcode }, transferMoney, true, false);
                            if (transferMoney > 0 && r.Code != "10000")
                            {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "预授权转支付：" + r.Msg });
                                return false;
                            }
                        }

                    }

                    #endregion

                    #region***手机添加支付账目

                    // Copies each added entry that is not a transfer into a THAccounts, taking
                    // Name from Statistical.Uname and HotelCode from the reservation instead of
                    // from the entry.
                    List<THAccounts> addAccountList = new List<THAccounts>();
                    foreach (Accounts a in AddAccountsList)
                    {
                        if (!a.RichId.HasValue)
                        {
                            THAccounts t = new THAccounts();
                            t.Id = a.Id;
                            t.ArchivesNo = a.ArchivesNo;
                            t.BusinessDetail = a.BusinessDetail;
                            t.BusinessType = a.BusinessType;
                            t.ClassNo = a.ClassNo;
                            t.ConsumeTime = a.ConsumeTime;
                            t.CreateTime = a.CreateTime;
                            t.Creater = a.Creater;
                            t.CustomAccNo = a.CustomAccNo;
                            t.No = a.No; t.Name = Statistical.Uname;
                            t.Num = a.Num;
                            t.Page = a.Page;
                            t.PaymentMethod = a.PaymentMethod;
                            t.Red = a.Red;
                            t.RelaCode = a.RelaCode;
                            t.Money = a.Money;
                            t.Remark = a.Remark;
                            t.RoomNightNo = a.RoomNightNo;
                            t.RoomNo = a.RoomNo;
                            t.SerialNo = a.SerialNo;
                            t.VoucherNo = a.VoucherNo;
                            t.Flag = a.Flag;
                            t.Info = a.Info;
                            t.HUnitAccount = a.HUnitAccount;
                            t.HAccounts_paid = a.HAccounts_paid;
                            t.WarehouseCode = a.WarehouseCode;
                            t.RoomCode = a.RoomCode;
                            t.HotelCode = DestineModel._Reserve.Hotelcode;
                            addAccountList.Add(t);
                        }
                    }
                    // If every added entry was a transfer, the order is saved as a no-show without
                    // accounts.
                    if (addAccountList.Count > 0)
                    {
                        result = ServiceConnect.HotelConnect.SaveNoShow(addAccountList, DestineModel._Reserve.OrderNo);
                    }
                    else
                    {
                        result = ServiceConnect.HotelConnect.SaveNoShowNoAccounts(DestineModel._Reserve.Hotelcode, DestineModel._Reserve.OrderNo);
                    }
                }
                else 
                {
                    result = ServiceConnect.HotelConnect.SaveNoShowNoAccounts(DestineModel._Reserve.Hotelcode, DestineModel._Reserve.OrderNo);
                }
                #endregion
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result });
                // The service text is shown whatever it says, but printing and logging happen only
                // on an exact match with SUCCESS. An exception from either is caught below, so the
                // method then returns false even though the save has already gone through.
                if (result.Equals(Common.Constants.SUCCESS))
                {
                    PrintNoShow();
                    // return inside the lambda only skips to the next entry. Each variable keeps
                    // the last matching entry, so payments of 100 and then 200 leave scash as
                    // "200". Any type other than the two named ones, including transfers, lands in
                    // scash.
                    AddAccountsList.ToList().ForEach(a =>
                    {
                        if (a.BusinessType == "YW-SR-FF-NOSHOW")
                        {
                            noshowm = !a.Money.HasValue ? "0" : a.Money.Value.ToString();
                            return;
                        }
                        if (a.BusinessType == "YW-JS-TK-XJ")
                        {
                            ocash = !a.Money.HasValue ? "0" : a.Money.Value.ToString();
                            return;
                        }
                        scash = !a.Money.HasValue ? "0" : a.Money.Value.ToString();
                    });

                    //新增日志
                    TUCheckInLog checkLog = new TUCheckInLog();
                    // The operator fields come from the logged-in user, while the guest name and
                    // order number come from the reservation.
                    checkLog.HotelCode = User.GetUser().HotelCode;
                    checkLog.Ip = User.GetUser().Ip;
                    checkLog.Creater = User.GetUser().Name;
                    checkLog.Name = DestineModel._Reserve.Name;
                    checkLog.OrderNo = DestineModel._Reserve.OrderNo;
                    checkLog.BusinessType = "Y1-7";
                    checkLog.BusinessDetail = "预定日志(NOSHOW:/NOSHOW房费:" + noshowm + "元/退款:" + ocash + "元/收款:" + scash + "元/操作时间：" + DateTime.Now + ")";
                    checkLog.Bigbusinesstype = "Y1";
                    checkLog.CreateTime = DateTime.Now;
                    ServiceConnect.UserConnect.SaveUCheckInLog(checkLog);

                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // Any failure in the steps above is logged, shown to the user and reported as
                // false.
                log.Error(e.Message, e);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = e.Message });
                return false;
            }
        }

        public void PrintNoShow()
        {
            // The hotel's bill template is fetched first, and the reservation fields are then
            // written over it.
            var source = ServiceConnect.HotelConnect.GetNoShowBillSource(DestineModel._Reserve.Hotelcode);
            var now = DateTime.Now;
            source.PrintTime = now.ToString("yyyy-MM-dd HH:mm:ss");
            source.Customer = ReservePerson;
            source.TeamName = DestineModel._Reserve.Groupname;
            source.TelNum = DestineModel._Reserve.Mobile;
            source.ReservePrice = DestineModel.Reservation.ToString("#0.00");
            // Keeps the text after the last '/', for example "2/3" gives "3". With no slash,
            // LastIndexOf returns -1, so the whole string is kept.
            source.ReserveRoomNo = DestineModel._StrDestineRoomCount.Substring(DestineModel._StrDestineRoomCount.LastIndexOf('/') + 1).ToString();
            // .Value throws if the reservation has no check-in or departure time.
            source.CheckInTime = DestineModel._Reserve.InTime.Value.ToString("yyyy-MM-dd HH:mm");
            source.Departure = DestineModel._Reserve.OutTime.Value.ToString("yyyy-MM-dd HH:mm");
            source.Remark = DestineModel._Reserve.Remark;

            List<BillInfoS> billInfoList = new List<BillInfoS>();
            List<BillInfoS> midBillInfoList = new List<BillInfoS>();
            string businessname = null;
            decimal TK = 0;
            decimal roommoney = 0;
            decimal SK = 0;
            // Only the entries returned by IsPrintChongTiao feed the rows and totals; money is
            // read with .Value, so a null amount throws.
            List<Accounts> lstAccountsPrint = CommIsPrintChongTiao.IsPrintChongTiao(AddAccountsList.ToList());
            lstAccountsPrint.ForEach(a =>
            {
                if (a.BusinessType.Contains("YW-JS-SK") || a.BusinessType == "YW-JS-DJ-AliPay")
                {
                    SK += a.Money.Value;
                }
                if (a.BusinessType.Contains("YW-SR-FF"))
                {
                    businessname = "NoShow房费";
                    roommoney += a.Money.Value;
                }
                if (a.BusinessType.Contains("YW-JS-TK"))
                {
                    TK += a.Money.Value;
                }

                // Room-fee rows are labelled "NoShow房费", and every other row takes the entry's own
                // BusinessName. The variable sits outside the lambda but is set before each row is
                // built.
                if (!a.BusinessType.Contains("YW-SR-FF"))//如果不是NOSHOW房费
                {
                    businessname = a.BusinessName;
                }
                //把其他业务类型放在列表里
                BillInfoS billInfoS = new BillInfoS
                {
                    BusinessItem = businessname,
                    Count = a.Num.ToString(),
                    Payment = a.Money,
                    Time = now.ToString("yyyy-MM-dd")
                };
                midBillInfoList.Add(billInfoS);

            });
            // Every row carries today's date, so the grouping is in effect by item name. Count is
            // the number of entries, not the sum of Num, and null payments are skipped in the sum.
            // Example: two NoShow房费 entries of 200 and 150 give one row with count "2" and payment
            // 350.
            midBillInfoList.GroupBy(x => new { x.Time, x.BusinessItem }).Select(h => new { h.Key.Time, h.Key.BusinessItem, count = h.Count(), money = h.Sum(l => l.Payment) }).ToList().ForEach(a =>
            {
                BillInfoS billInfoS = new BillInfoS
                {
                    BusinessItem = a.BusinessItem,
                    Count = a.count.ToString(),
                    Payment = a.money,
                    Time = a.Time
                };
                billInfoList.Add(billInfoS);
            });
            source.BillInfoList = billInfoList;
            // The totals are formatted with two decimals, so 350 becomes "350.00".
            source.NoShowPrice = roommoney.ToString("#0.00");
            source.SK = SK.ToString("#0.00");
            source.TK = TK.ToString("#0.00");
            CommonPrintNew.Print(source, new NoShowBillRenderer());
        }

        public void DeleteCommand(Accounts obj)
        {
            // Going through the property setter applies its WeChat and Alipay check to the entry.
            SelectAddAccounts = obj;
            try
            {
                // Consumption and room-fee entries are charges, so removing one lowers Zxf. A null
                // Money makes Zxf null, and Ye then falls back to 0.
                if (SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_SR_XF) > -1
                    || SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_SR_FF) > -1)
                {
                    Statistical.Zxf = Statistical.Zxf - SelectAddAccounts.Money;
                }
                else if (SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_JS_TK_XJ) > -1
                    || SelectAddAccounts.BusinessType.IndexOf(Common.Constants.YYXM_JS_TK_YHK) > -1)
                {
                    // A removed refund gives its amount back to Zsk.
                    decimal money = SelectAddAccounts.Money ?? 0;
                    Statistical.Zsk = Statistical.Zsk + money;
                }
                else
                {
                    // Any other type counts as a payment. Example: with Zsk 500 and Zxf 200,
                    // deleting a 100 payment leaves Zsk 400 and Ye 200.
                    decimal money = SelectAddAccounts.Money ?? 0;
                    Statistical.Zsk = Statistical.Zsk - money;
                }
                Statistical.Ye = Math.Round((Statistical.Zsk - Statistical.Zxf) ?? 0m, 2);
                // The entry is removed only after the totals are adjusted, so an exception above
                // leaves it in the list.
                AddAccountsList.Remove(SelectAddAccounts);
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged to the command's caller.
                throw;
            }
        }
    }
}
