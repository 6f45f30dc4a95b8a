/*
 * Reverses (冲调) one account entry of a guest or group order, either in full or in part, and keeps
 * the order's running totals in step. The constructor loads the entry, the remark choices and any
 * third-party order id, and for member-card payments it sums the member deposits and card payments
 * on the linked accounts. SaveHandle checks whether the entry may be reversed, works out the
 * amount, changes the totals, then either adds a local reversal line (tag "1"), adds a
 * settlement-method line (tag "2") or posts the reversal to the server at once. After a server
 * reversal of a member-card payment, ModifyMemberAccountInfo or ThirdMemberData adjusts the
 * member's balance, using the sums from the constructor and the amount from SaveHandle.
 */
using Common.Control;
using Common.Event;
using Common.ShowWindow;
using Common.ViewModelBase;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using JSHM = MELREVIO.Server.Models.Hotel;
using JSUM = MELREVIO.Server.Models.User;
using JSCM = MELREVIO.Server.Models.Common;
using SvcM = ALMERO.SvcModel;

using Telerik.Windows.Controls;
using ALMERO.SvcModel;
using Model.HotelModels;
using MELREVIO.Client.Services;
using MELREVIO.Server;
using MELREVIO.Server.Common;
using MELREVIO.Server.NewModel.ThirdMember;

namespace Reception.ViewModel
{
    public class RichVM : BaseViewModel
    {
        //重复点击
        long tid = 0;
        /// <summary>
        /// History order type read in the constructor; only "6" together with a positive tid makes
        /// tag "1" cancel the credit check-in settlement first.
        /// </summary>
        string orderType;
        /// <summary>
        /// Sum of YW-JS-YJ-HYDB entry money on the linked accounts, built in the constructor and
        /// used as the deposit side of the member balance.
        /// </summary>
        private decimal? hyzdb;
        /// <summary>
        /// Sum of YW-JS-SK-HYK entry money on the linked accounts, subtracted from hyzdb in
        /// ModifyMemberAccountInfo.
        /// </summary>
        private decimal? hyzsk;
        /// <summary>
        /// Amount of a member-card reversal, set in SaveHandle and read by the member update
        /// methods; it stays 0 for other business types.
        /// </summary>
        private decimal? redMoney;
        /// <summary>
        /// Name written on every reversal line: the group name when the order has no room number,
        /// otherwise the guest name.
        /// </summary>
        private string AccName;
        private AccountsOrder _accountsOrders;
        private string _selectremark;
        private Accounts _accounts;
        private ObservableCollection<MELREVIO.Server.Models.Hotel.THBusinessRemark> _businessremarklist;
        private MELREVIO.Server.Models.Hotel.THAccounts _addHAccounts;
        private bool _isAdd;
        private bool _isPart;
        private bool _isCompletely;
        private string _isContent;
        private ObservableCollection<Accounts> _addAccounts;
        private ObservableCollection<MELREVIO.Server.Models.Hotel.THUnitAccount> _addUnitAccounts;

        #region 绑定属性
        /// <summary>
        /// Like the other object and list properties here, the getter creates an empty instance on
        /// first read, so bindings and SaveHandle never get null from it.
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
        /// Remark chosen by the user; it goes into Info on the reversal line and to the server
        /// cancel and reverse calls.
        /// </summary>
        public string _SelectRemark
        {
            get { return _selectremark; }
            set
            {
                _selectremark = value;
                RaisePropertyChanged("_SelectRemark");
            }
        }
        public Accounts Accounts
        {
            get
            {
                if (_accounts == null)
                {
                    _accounts = new Accounts();
                }
                return _accounts;
            }
            set
            {
                _accounts = value;
                RaisePropertyChanged("Accounts");
            }
        }
        public ObservableCollection<MELREVIO.Server.Models.Hotel.THBusinessRemark> _BusinessRemarkList
        {
            get
            {
                if (_businessremarklist == null)
                {
                    _businessremarklist = new ObservableCollection<MELREVIO.Server.Models.Hotel.THBusinessRemark>();
                }
                return _businessremarklist;
            }
            set
            {
                _businessremarklist = value;
                RaisePropertyChanged("_BusinessRemarkList");
            }
        }
        public MELREVIO.Server.Models.Hotel.THAccounts AddHAccounts
        {
            get
            {
                if (_addHAccounts == null)
                {
                    _addHAccounts = new MELREVIO.Server.Models.Hotel.THAccounts();
                }
                return _addHAccounts;
            }
            set
            {
                _addHAccounts = value;
                RaisePropertyChanged("AddHAccounts");
            }
        }

        public bool IsAdd
        {
            get { return _isAdd; }
            set
            {
                _isAdd = value;
                RaisePropertyChanged("IsAdd");
            }
        }
        public bool IsPart
        {
            get { return _isPart; }
            set
            {
                _isPart = value;
                RaisePropertyChanged("IsPart");
            }
        }


        public bool IsCompletely
        {
            get { return _isCompletely; }
            set
            {
                _isCompletely = value;
                RaisePropertyChanged("IsCompletely");
            }
        }

        public string IsContent
        {
            get { return _isContent; }
            set
            {
                _isContent = value;
                RaisePropertyChanged("IsContent");
            }
        }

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
        public ObservableCollection<MELREVIO.Server.Models.Hotel.THUnitAccount> UnitAddAccountsList
        {
            get
            {
                if (_addUnitAccounts == null)
                {
                    _addUnitAccounts = new ObservableCollection<MELREVIO.Server.Models.Hotel.THUnitAccount>();
                }
                return _addUnitAccounts;
            }
            set
            {
                _addUnitAccounts = value;
                RaisePropertyChanged("UnitAddAccountsList");
            }
        }
        #endregion

        #region Constructor × Destructor
        /// <summary>
        /// The addHAccounts argument is not stored; AddHAccounts starts empty and holds the partial
        /// amount or count that the user types.
        /// </summary>
        public RichVM(AccountsOrder accountsorder, MELREVIO.Server.Models.Hotel.THAccounts addHAccounts, Accounts accounts, ObservableCollection<Accounts> accountlist)
        {
            hyzdb = 0;
            hyzsk = 0;
            redMoney = 0;
            AccName = string.Empty;
            AccountsOrders = accountsorder;
            Accounts = accounts;
            //根据房间和团队区分抬头
            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            {
                AccName = accountsorder.Name;
            }
            AddAccountsList = accountlist;

            // Fills the remark choices with the business remarks of type Common.Constants.YWBZXX2.
            _BusinessRemarkList = ServiceConnect.HotelConnect.SearchHBusinessRemark(new MELREVIO.Server.Models.Hotel.THBusinessRemark() { BusiType = Common.Constants.YWBZXX2 });
            _SelectRemark = string.Empty;

            //默认整单冲调
            IsCompletely = true;

            //散客，查看是否有重复点击,先按两次冲调处理
            if (!string.IsNullOrWhiteSpace(accountsorder.OrderNo))
            {
                //有记录
                var historys = ServiceConnect.UserConnect.SearchUHistoryOrder(new MELREVIO.Server.Models.User.TUHistoryOrder()
                {
                    CheckInno = accountsorder.OrderNo
                });

                // Only the first history record is checked, and long.Parse throws if its
                // ThirdOrderNo is not a whole number.
                if (historys.Count > 0 && (historys.First().OrderType == "6"))
                {
                    tid = long.Parse(historys.First().ThirdOrderNo);
                    orderType = historys.First().OrderType;
                }
            }
            //城市综合功能所需修改
            if (!string.IsNullOrWhiteSpace(Accounts.CustomAccNo) && Accounts.BusinessType == "YW-JS-SK-HYK")
            {
                ObservableCollection<MELREVIO.Server.Models.User.TUOrderRela> orderrelalist = ServiceConnect.UserConnect.SearchUOrderRela(new MELREVIO.Server.Models.User.TUOrderRela() { OrderNo = Accounts.No, Hotelcode = Accounts.HotelCode });
                if (orderrelalist.Count > 0)
                {
                    // Only the first relation row is used; its RelaCode and GroupMark choose which
                    // accounts are summed.
                    string relacode = orderrelalist.FirstOrDefault().RelaCode;
                    string groupmark = orderrelalist.FirstOrDefault().GroupMark;
                    List<MELREVIO.Server.Models.Hotel.THAccounts> accountslist = new List<MELREVIO.Server.Models.Hotel.THAccounts>();
                    // GroupMark "1" sums every account that shares the relation code, so a group's
                    // member payments count together; otherwise only the accounts of this order
                    // number are summed.
                    if (groupmark == "1")
                    {
                        accountslist.Clear();
                        accountslist = ServiceConnect.HotelConnect.SearchHAccounts(new MELREVIO.Server.Models.Hotel.THAccounts() { HotelCode = Common.User.GetHotel().HotelCode, RelaCode = relacode, CustomAccNo = Accounts.CustomAccNo }).ToList();

                    }
                    else
                    {
                        accountslist.Clear();
                        accountslist = ServiceConnect.HotelConnect.SearchHAccounts(new MELREVIO.Server.Models.Hotel.THAccounts() { HotelCode = Common.User.GetHotel().HotelCode, No = Accounts.No, CustomAccNo = Accounts.CustomAccNo }).ToList();
                    }
                    if (accountslist.Count > 0)
                    {
                        // Deposit and card-payment money are kept apart. For example, a deposit of
                        // 500 and card payments of 120 and 80 give hyzdb 500 and hyzsk 200.
                        accountslist.ForEach(a =>
                        {
                            if (a.BusinessType == "YW-JS-YJ-HYDB")
                            {
                                hyzdb = hyzdb + a.Money;
                            }
                            if (a.BusinessType == "YW-JS-SK-HYK")
                            {
                                hyzsk = hyzsk + a.Money;
                            }
                        });
                    }
                }
            }
        }
        #endregion

        #region GalaSoft.MvvmLight.Command绑定
        /// <summary>
        /// Adds one account's money to hyzdb or hyzsk by business type, in the same way as the loop
        /// in the constructor.
        /// </summary>
        private void SumMemberMoney(MELREVIO.Server.Models.Hotel.THAccounts a)
        {
            if (a.BusinessType == "YW-JS-YJ-HYDB")
            {
                hyzdb = hyzdb + a.Money;
            }
            if (a.BusinessType == "YW-JS-SK-HYK")
            {
                hyzsk = hyzsk + a.Money;
            }
        }
        /// <summary>
        /// 判断保存数据
        /// </summary>
        /// <param name="tag"></param>
        public bool SaveHandle(string tag)
        {
            // 判断是否自动冲调
            if (Accounts.AccAttr.Equals("0")
                ||
                Accounts.Id == null
                ||
                Accounts.Id.Equals("")
                ||
                Accounts.AccAttr.Equals("4")
                ||
                Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_YJ_HYDB)
                ||
                Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_GZ_GRR)
                ||
                Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_GZ_GFR)
                ||
                Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_GZ_GFC)
                ||
                Accounts.BusinessType.Equals("YW-JS-GZ-THIRD")
                ||
                Accounts.BusinessType.Equals("YW-JS-SK-JFZF")
                || (
                    Accounts.BusinessType.StartsWith(Common.Constants.YYXM_SR_FF)
                    && Accounts.BusinessDetail.Length >= "15/07/20 14:21-15/07/21 14:01房费".Length
                    && Accounts.BusinessDetail.Contains('-') //由房费转过来押金单不能冲调
                ))
            {
                // Refused entries: AccAttr "0" or "4", an entry with no Id, the listed deposit,
                // transfer, third-party and points types, and room-charge deposit lines whose
                // detail is a time range at least as long as the sample text and contains a '-'.
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "该数据不能冲调" });
                return false;
            }
            
            //优惠券全额冲调，提示不可恢复
            if (Accounts.BusinessType == "YW-JS-DJJ")
            {
                // Only an explicit yes (true) goes on; no or a closed dialog (null) cancels before
                // any total is changed.
                bool? result = UMessageBox.Show("提示", "优惠券冲调后将无法退回，是否冲调？");

                if (result != true)
                {
                    return false;
                }
            }

            string detail = "";
            string flag = "";
            decimal? money = 0;
            int num;

            // Math.Round on a decimal rounds half to even, so 10.005 becomes 10.00 and 10.015
            // becomes 10.02; the cast throws if Money is null.
            Accounts.Money = Math.Round((decimal)Accounts.Money, 2);

            //完全冲调,部分冲调处理
            if (IsCompletely)
            {
                // A full reversal takes the whole entry amount and sends flag "1".
                detail = "完全冲调-" + Accounts.BusinessDetail;
                money = Accounts.Money;
                flag = "1";
            }
            else if (IsPart)
            {
                // A partial reversal needs a positive amount or count in AddHAccounts.Money; with
                // neither IsCompletely nor IsPart set, money stays 0 and flag stays empty.
                if (AddHAccounts.Money == null || AddHAccounts.Money <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "金额/数量要大于0" });
                    return false;
                }
                else if (Accounts.BusinessType.StartsWith("YW-SR-XF"))
                {
                    //消费类型，按数量冲调  
                    if (!Int32.TryParse(AddHAccounts.Money.ToString(), out num))
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "冲调数量不能为小数" });
                        return false;
                    }
                    // The count is checked against the entry quantity, not its money.
                    if (AddHAccounts.Money > Accounts.Num)
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "冲调数不能大于当前" });
                        return false;
                    }
                    detail = "部分冲调-" + Accounts.BusinessDetail;
                    // Unit price times count: an entry of 90 for 3 items reversed by 2 gives 90 /
                    // 3 * 2 = 60, with flag "2".
                    money = Accounts.Money / Accounts.Num * Convert.ToInt32(AddHAccounts.Money);
                    flag = "2";
                }

                else
                {
                    //金额类型，按金额冲调
                    if (AddHAccounts.Money > Accounts.Money)
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "冲调金额不能大于当前" });
                        return false;
                    }
                    detail = "部分冲调-" + Accounts.BusinessDetail;
                    money = AddHAccounts.Money;
                    flag = "2";
                }
            }

            // The totals as they stand before the reversal, put back when the server refuses it.
            var oldZsk = AccountsOrders.Zsk;
            var oldZxf = AccountsOrders.Zxf;
            var oldXj = AccountsOrders.Xj;
            var oldYhk = AccountsOrders.Yhk;
            var oldQtsk = AccountsOrders.Qtsk;
            var oldHyk = AccountsOrders.Hyk;
            var oldYe = AccountsOrders.Ye;
            // Puts back every total captured above, including nulls, so a refused or failed
            // reversal leaves the order as it was.
            Action restoreTotals = () =>
            {
                AccountsOrders.Zsk = oldZsk;
                AccountsOrders.Zxf = oldZxf;
                AccountsOrders.Xj = oldXj;
                AccountsOrders.Yhk = oldYhk;
                AccountsOrders.Qtsk = oldQtsk;
                AccountsOrders.Hyk = oldHyk;
                AccountsOrders.Ye = oldYe;
            };
            // A null total would make the subtraction or addition below return null, so Zsk and
            // Zxf start from 0.
            if (AccountsOrders.Zsk == null)
            {
                AccountsOrders.Zsk = 0;
            }
            if (AccountsOrders.Zxf == null)
            {
                AccountsOrders.Zxf = 0;
            }

            //冲调自动计算总金额
            if (Accounts.BusinessType.StartsWith(Common.Constants.YYXM_SR_FF) || Accounts.BusinessType.StartsWith(Common.Constants.YYXM_SR_XF))
            {
                // Room and consumption charges count as spending, so their reversal lowers total
                // spending.
                AccountsOrders.Zxf -= money;
            }
            else if (!Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_YJ_YSQ))
            {
                if (Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_TK_XJ))
                {
                    // Reversing a cash refund adds the amount back to cash and total receipts, and
                    // a bank-card refund below does the same for Yhk.
                    AccountsOrders.Xj = AccountsOrders.Xj + money;
                    AccountsOrders.Zsk = AccountsOrders.Zsk + money;
                }
                else if (Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_TK_YHK))
                {
                    AccountsOrders.Yhk = AccountsOrders.Yhk + money;
                    AccountsOrders.Zsk = AccountsOrders.Zsk + money;
                }
                else if (Accounts.BusinessType.Equals(Common.Constants.YYXM_JS_GZ_GRC))
                {
                    //个人处理金额在左边预收区域，这里需要修改总收款
                    AccountsOrders.Zsk = AccountsOrders.Zsk + money;
                }
                else
                {
                    // Reversing any other payment lowers total receipts by the reversed amount.
                    AccountsOrders.Zsk = AccountsOrders.Zsk - money;
                }
            }
            if (Accounts.BusinessType == "YW-JS-GZ-DW" || Accounts.BusinessType == "YW-JS-GZ-ZJ" || Accounts.BusinessType == "YW-JS-SK-JFZF" || Accounts.BusinessType == "YW-JS-ZP" || Accounts.BusinessType == "YW-JS-DJJ"
                || Accounts.BusinessType.Contains("YW-JS-ZDY") || Accounts.BusinessType == "YW-JS-MD")
            {
                // These payment types are also counted as other receipts, so Qtsk drops as well as
                // Zsk.
                AccountsOrders.Qtsk = AccountsOrders.Qtsk - money;
            }
            if (Accounts.BusinessType == "YW-JS-SK-HYK")
            {
                // Kept for the member balance update after a server reversal.
                redMoney = money;
                AccountsOrders.Hyk = AccountsOrders.Hyk - money;
            }
            // Balance is receipts minus spending minus Totalys, rounded to 2 places. For example,
            // receipts 500 and spending 300 with Totalys 0, after a room charge of 100 is
            // reversed, give spending 200 and a balance of 300.
            AccountsOrders.Ye = Math.Round((AccountsOrders.Zsk ?? 0) - (AccountsOrders.Zxf ?? 0) - (AccountsOrders.Totalys ?? 0), 2);

            //交易批次
            string stime = ServiceConnect.HotelConnect.SearchHShiftNo();
            // Tag "1" only adds a local reversal line, tag "2" only adds a settlement-method line,
            // and any other tag posts to the server at once. All three paths change the totals
            // above first; a refusal or failure from the server puts them back.
            if (tag.Equals("1"))
            {
                // tid and orderType are set only when the first history record has type "6".
                if (orderType == "6" && tid > 0)
                {
                    try
                    {
                        // Any reply other than SUCCESS is shown as the reason and the reversal
                        // stops with the totals put back.
                        string state = ServiceConnect.HotelConnect.CreditCheckInSettleCancel(tid, _SelectRemark);
                        if (state != Common.Constants.SUCCESS)
                        {
                            CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "该数据不能冲调,原因:" + state });
                            restoreTotals();
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = ex.Message });
                        restoreTotals();
                        return false;
                    }
                }
                // Local reversal line: same entry Id, negative money, Red 1, the current shift
                // number from SearchHShiftNo, and the full or partial flag.
                var acc = new Accounts()
                {
                    Id = Accounts.Id,
                    ArchivesNo = Accounts.ArchivesNo,
                    BusinessDetail = detail,
                    BusinessType = Accounts.BusinessType,
                    ClassNo = stime,
                    Creater = Common.User.GetUser().UserId,
                    CustomAccNo = Accounts.CustomAccNo,
                    No = Accounts.No,
                    Name = AccName,
                    Num = Accounts.Num,
                    Page = Accounts.Page,
                    PaymentMethod = Accounts.PaymentMethod,
                    Red = 1,
                    RelaCode = Accounts.RelaCode,
                    Money = -money,
                    Remark = Accounts.Remark,
                    RoomNightNo = Accounts.RoomNightNo,
                    RoomNo = Accounts.RoomNo,
                    SerialNo = Accounts.SerialNo,
                    VoucherNo = Accounts.VoucherNo,
                    BusinessName = Accounts.BusinessName,
                    Flag = flag,
                    Info = _SelectRemark,
                    RoomCode = Accounts.RoomCode,
                    PayName = Accounts.PayName,
                    WarehouseCode = Accounts.WarehouseCode
                };
                //确保替换退货商品已经新加
                GoodsPartialRich(acc);
                // Inserted at index 0 so the new line is first in the list; nothing goes to the
                // server on this path.
                AddAccountsList.Insert(0,acc);
                // Marks the order as needing the password check before it is saved.
                AccountsOrders.IsVerifyPassword = true;
            }
            else if (tag.Equals("2"))
            {
                //结算方式冲调
                if(Accounts.AccAttr == "4")
                {
                    //自动转结 不能冲调
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "该数据不能冲调!" });
                    return false;
                }
                // This variable is the same collection as UnitAddAccountsList, so the insert below
                // changes the bound list.
                ObservableCollection<MELREVIO.Server.Models.Hotel.THUnitAccount> addacclist = UnitAddAccountsList;
                int inptindex = 0;
                // The settlement-method line carries the negative amount, links back to the
                // reversed entry through RichId, and is marked IsSettle 1.
                addacclist.Insert(inptindex, new MELREVIO.Server.Models.Hotel.THUnitAccount()
                {
                    CardNo = Accounts.ArchivesNo,
                    AccAttr = Accounts.AccAttr,
                    BusinessType = Accounts.BusinessType,
                    BusinessDetail = detail,
                    Money = -money,
                    Remark = "结算方式冲调",
                    Flag = flag,
                    Info = _SelectRemark,
                    Red = 1,
                    IsSettle = 1,
                    RichId = Accounts.Id
                });
                AccountsOrders.IsVerifyPassword = true;
            }
            else
            {
                // Unlike the local lines, the server entity carries the positive amount and the
                // user's hotel code; RichHAccounts also gets the flag and remark.
                MELREVIO.Server.Models.Hotel.THAccounts thAccounts = new MELREVIO.Server.Models.Hotel.THAccounts()
                {
                    Id = Accounts.Id,
                    ArchivesNo = Accounts.ArchivesNo,
                    BusinessDetail = detail,
                    BusinessType = Accounts.BusinessType,
                    ClassNo = stime,
                    Creater = Common.User.GetUser().UserId,
                    CustomAccNo = Accounts.CustomAccNo,
                    No = Accounts.No,
                    Name = AccName,
                    Num = Accounts.Num,
                    Page = Accounts.Page,
                    PaymentMethod = Accounts.PaymentMethod,
                    Red = 1,
                    RelaCode = Accounts.RelaCode,
                    Money = money,
                    Remark = Accounts.Remark,
                    RoomNightNo = Accounts.RoomNightNo,
                    RoomNo = Accounts.RoomNo,
                    SerialNo = Accounts.SerialNo,
                    VoucherNo = Accounts.VoucherNo,
                    Flag = flag,
                    Info = _SelectRemark,
                    WarehouseCode = Accounts.WarehouseCode,
                    HotelCode = Common.User.GetUser().HotelCode
                };

                if (thAccounts.BusinessType.StartsWith("YW-SR-XF") && IsPart == true)
                {
                    thAccounts.Num = Convert.ToInt32(AddHAccounts.Money);
                    thAccounts.Money = Accounts.Money / Accounts.Num * thAccounts.Num;
                }

                string rm = string.Empty;
                try{
                    //数据保存/更新
                    rm = ServiceConnect.HotelConnect.RichHAccounts(thAccounts, flag, _SelectRemark);
                }
                catch(Exception ex)
                {
                    // Any exception becomes the shown message. Because it never equals SUCCESS,
                    // the totals are put back and the method returns false.
                    rm = ex.Message;
                }
                // The server reply is shown in every case, including the SUCCESS text and
                // exception messages.
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = rm });
                if(rm.Equals(Common.Constants.SUCCESS))
                {
                    // Only member-card payments change the member balance, and only after the
                    // server accepted the reversal.
                    if (Accounts.BusinessType == "YW-JS-SK-HYK")
                    {
                        //判断是否需要调用第三方会员接口
                        if (ThirdMember.SetThirdMember())
                        {
                            //判断有无会员，赠送积分扣除金额
                            ThirdMemberData();
                        }
                        else
                        {
                            ModifyMemberAccountInfo();
                        }
                    }
                    AccountsOrders.IsVerifyPassword = true;
                    return true;
                }
                // Reached on any reply other than SUCCESS.
                restoreTotals();
                return false;
            }
            // Tags "1" and "2" only stage lines in the lists and report success here.
            return true;
        }

        //重列出部分退货商品总额
        void GoodsPartialRich(Accounts acc)
        {
            // Only partial reversals of consumption entries are recounted; full reversals keep the
            // negative total already set.
            if (acc.BusinessType.StartsWith("YW-SR-XF") && IsPart == true)
            {
                acc.Num = Convert.ToInt32(AddHAccounts.Money);
                // Negative unit price times the typed count: 90 for 3 items with count 2 gives
                // -60.
                acc.Money = -(Accounts.Money / Accounts.Num) * acc.Num;
            }
        }

        //会员账务删除后调整会员金额
        void ModifyMemberAccountInfo()
        {
            // Looks up the member by the entry's member account number; with no match nothing is
            // changed, and only the first match is used.
            ObservableCollection<MELREVIO.Server.Models.User.TUMember> members = ServiceConnect.UserConnect.SearchUMember(new MELREVIO.Server.Models.User.TUMember() { AccNo = Accounts.CustomAccNo });
            if (members.Count > 0)
            {
                // Deposits minus card payments from the constructor sums; a null hyzsk counts as
                // 0.
                decimal? accountsMoney = hyzdb - (hyzsk ?? 0);
                decimal frMoney = 0;
                decimal sumFreeze = 0;

                if (accountsMoney < 0) //会员余额小于0
                {
                    // The ?? applies to the whole sum. For example, hyzdb 100 and hyzsk 150 give
                    // -50; reversing 80 gives 30, which is added to the frozen money below, while
                    // reversing 40 gives -10 and no update.
                    frMoney = accountsMoney + redMoney ?? 0;
                }
                else  //正数
                {
                    // With a balance of 0 or more, the reversed amount is added to the frozen
                    // money: frozen 20 plus reversed 30 gives 50.
                    sumFreeze = Math.Round(members[0].FreezeMoney + redMoney ?? 0, 2);
                    // Spendable money is total minus consumed minus frozen: 1000 - 400 - 50 = 550,
                    // saved as ConsumeMoney.
                    decimal totalMoney = Math.Round(members[0].TotalMoney - members[0].TotalConsume - sumFreeze ?? 0, 2);
                    //需要更新冻结金额
                    ServiceConnect.UserConnect.UpdateUMember(new MELREVIO.Server.Models.User.TUMember()
                    {
                        Id = members[0].Id,
                        FreezeMoney = sumFreeze,
                        ConsumeMoney = totalMoney,
                        MemberState = members[0].MemberState
                    });
                }

                // Only the negative-balance case can set frMoney, so the two updates never both
                // run.
                if (frMoney > 0)//金额不为0
                {
                    decimal sumFreeze1 = Math.Round(members[0].FreezeMoney + frMoney ?? 0, 2);
                    decimal totalMn = Math.Round(members[0].TotalMoney - members[0].TotalConsume - sumFreeze1 ?? 0, 2);
                    ServiceConnect.UserConnect.UpdateUMember(new MELREVIO.Server.Models.User.TUMember()
                    {
                        Id = members[0].Id,
                        FreezeMoney = sumFreeze1,
                        ConsumeMoney = totalMn,
                        MemberState = members[0].MemberState
                    });
                }
            }
        }

        /// <summary>
        /// 第三方会员数据修改
        /// </summary>
        void ThirdMemberData()
        {
            // Points per unit of money; the check below divides by the same 100.
            int integralPer = 100; //几个积分抵扣 1块钱,对等比例
            var memberInfo = ServiceConnect.UserConnect.SearchUMember(new MELREVIO.Server.Models.User.TUMember() { AccNo = Accounts.CustomAccNo });
            // Reads the card's current points from the card number of the first matching member.
            var member = ServiceConnect.HotelConnect.GetMemCard(memberInfo[0].CardNo);
            // The money and point changes use the same reference, built from the order number
            // between a fixed prefix and suffix, and the reversed amount is converted to float.
            ServiceConnect.HotelConnect.ChangeMemberMoney("bljd" + AccountsOrders.OrderNo + "wz", memberInfo[0].CardNo, Convert.ToSingle(redMoney));
            //积分是否足够
            if (Convert.ToDecimal(member.Point)/100 >= redMoney)
            {
                ServiceConnect.HotelConnect.ChangeMemberPoint("bljd" + AccountsOrders.OrderNo + "wz", memberInfo[0].CardNo,
                    Convert.ToSingle(-redMoney * integralPer), BigMemberTypeByIntegal.Type.CZJD);
            }
            else
            {
                // With too few points, for example 2000 points (worth 20) against 30, a change of
                // 0 points is posted instead.
                ServiceConnect.HotelConnect.ChangeMemberPoint("bljd" + AccountsOrders.OrderNo + "wz", memberInfo[0].CardNo,
                0, BigMemberTypeByIntegal.Type.CZJD);
            }
        }
        #endregion
    }
}
