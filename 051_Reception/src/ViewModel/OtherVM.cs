/*
 * Records a non-cash payment against a bill: a cheque, a chosen custom settlement type, or a
 * member points payment. The constructor takes the bill, an entry that holds the amount and
 * voucher, and a list of entries owned by the caller. It loads the custom settlement choices and
 * prefills the amount from the unpaid balance. SaveHandle checks the amount against the mode set
 * by IsCheck, IsCustom or IsIntegrafailure, tried in that order, and adds it to the bill's totals.
 * It then either queues an Accounts row in the shared list or posts the entry to the server,
 * restoring the totals when the reply is not success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Model;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using log4net;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.Models;
using Common;
using Model.UserModels;

namespace Reception.ViewModel
{
    public class OtherVM : BaseViewModel
    {
        /// <summary>
        /// Used only to log exceptions raised while handling the server reply in SaveHandle.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(OtherVM));
        private AccountsOrder _accountsOrders;

        /// <summary>
        /// SaveHandle reads this bill's totals for the limit and updates them in place. Like the
        /// other lazy getters here, it creates an empty object when none is set, so callers never
        /// get null, and that creation raises no change notice.
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                if (this._accountsOrders == null)
                {
                    this._accountsOrders = new AccountsOrder();
                }
                return this._accountsOrders;
            }
            set
            {
                this._accountsOrders = value;
                this.RaisePropertyChanged("AccountsOrders");
            }
        }

        /// <summary>
        /// Name written on every entry. The constructor sets it once: the group name when the bill
        /// has no room number, otherwise the guest name.
        /// </summary>
        private string AccName = string.Empty;

        private THAccounts _addHAccounts;

        /// <summary>
        /// Holds the amount, voucher number, remark and id typed in for the new entry. SaveHandle
        /// rounds Money here in place.
        /// </summary>
        public THAccounts AddHAccounts
        {
            get
            {
                if (this._addHAccounts == null)
                {
                    this._addHAccounts = new THAccounts();
                }
                return this._addHAccounts;
            }
            set
            {
                this._addHAccounts = value;
                this.RaisePropertyChanged("AddHAccounts");
            }
        }

        private bool _isAdd;
        public bool IsAdd
        {
            get
            {
                return this._isAdd;
            }
            set
            {
                this._isAdd = value;
                this.RaisePropertyChanged("IsAdd");
            }
        }

        private bool _isCheck;

        /// <summary>
        /// Selects cheque mode. The constructor turns it on, and it takes precedence over IsCustom
        /// and IsIntegrafailure when more than one is set.
        /// </summary>
        public bool IsCheck
        {
            get
            {
                return this._isCheck;
            }
            set
            {
                this._isCheck = value;
                this.RaisePropertyChanged("IsCheck");
            }
        }

        private bool _isCustom;

        public bool IsCustom
        {
            get
            {
                return this._isCustom;
            }
            set
            {
                this._isCustom = value;
                this.RaisePropertyChanged("IsCustom");
            }
        }

        private bool _isIntegrafailure;

        /// <summary>
        /// Selects points payment mode, which deducts member points during SaveHandle.
        /// </summary>
        public bool IsIntegrafailure
        {
            get
            {
                return this._isIntegrafailure;
            }
            set
            {
                this._isIntegrafailure = value;
                this.RaisePropertyChanged("IsIntegrafailure");
            }
        }

        /// <summary>
        /// 结算项目List
        /// </summary>
        private ObservableCollection<THSettlement> _settlementList;

        public ObservableCollection<THSettlement> SettlementList
        {
            get
            {
                if (this._settlementList == null)
                {
                    this._settlementList = new ObservableCollection<THSettlement>();
                }
                return this._settlementList;
            }
            set
            {
                this._settlementList = value;
                this.RaisePropertyChanged("SettlementList");
            }
        }

        /// <summary>
        /// 自定义结算及收款类型选择
        /// </summary>
        private THSettlement _selectSettlementItem;

        /// <summary>
        /// When custom mode is used and this item's code is "YW-JS-ZDY-WEBHY", SaveHandle lifts
        /// both the minimum amount rule and the limit check.
        /// </summary>
        public THSettlement SelectSettlementItem
        {
            get
            {
                if (this._selectSettlementItem == null)
                {
                    this._selectSettlementItem = new THSettlement();
                }
                return this._selectSettlementItem;
            }
            set
            {
                this._selectSettlementItem = value;
                this.RaisePropertyChanged("SelectSettlementItem");
            }
        }

        /// <summary>        
        /// 初始化结算及收款项目下拉选项        
        /// </summary>        
        public void InitializeSettlementList()
        {
            // Refills the existing collection instead of replacing it, so a bound view keeps the
            // same instance. A null or empty search result leaves the list empty and the selection
            // unchanged.
            this.SettlementList.Clear();
            ObservableCollection<THSettlement> list = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { ParentCode = "'" + Constants.YYXM_JS_ZDY + "'" });
            if (list != null && list.Count() > 0)
            {
                foreach (THSettlement item in list)
                {
                    this.SettlementList.Add(item);
                }
            }
            if (this.SettlementList.Count > 0)
            {
                // Preselects the first item so that custom mode has a real code even if the user
                // never picks one.
                this.SelectSettlementItem = this.SettlementList[0];
            }
        }

        private ObservableCollection<Accounts> _addAccounts;

        /// <summary>
        /// The caller owns this list. Entries queued by SaveHandle with flag "1" are inserted at
        /// index 0, so the newest entry comes first.
        /// </summary>
        public ObservableCollection<Accounts> AddAccountsList
        {
            get
            {
                if (this._addAccounts == null)
                {
                    this._addAccounts = new ObservableCollection<Accounts>();
                }
                return this._addAccounts;
            }
            set
            {
                this._addAccounts = value;
                this.RaisePropertyChanged("AddAccountsList");
            }
        }

        /// <summary>
        /// AccountsOrders is assigned before the settlement list loads and before the balance is
        /// read. accountsorder must not be null, because its RoomNo is read directly.
        /// </summary>
        public OtherVM(AccountsOrder accountsorder, THAccounts addHAccounts, ObservableCollection<Accounts> accountlist)
        {
            this.AccountsOrders = accountsorder;
            this.AddAccountsList = accountlist;
            InitializeSettlementList();
            this.IsCheck = true;

            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            {
                AccName = accountsorder.Name;
            }
            // Prefills the amount with what is still owed. A balance Ye of -150 gives 150, while a
            // Ye of 20 or null gives 0. SelectedAccountsBlance gets the same figure.
            AddHAccounts.Money = (-AccountsOrders.Ye > 0 ? -AccountsOrders.Ye : 0);
            AccountsOrders.SelectedAccountsBlance = (-AccountsOrders.Ye > 0 ? -AccountsOrders.Ye : 0);
        }

        /// <summary>        
        /// 账务保存事件处理        
        /// </summary>        
        public bool SaveHandle(string flag)
        {
            // Returns true when the entry was queued or the server reported success, and false
            // after any rejection, each of which shows a message first. The rate of 100 points per
            // unit is used for the balance check, the deduction and the refund alike.
            int bad = 100;
            // A null amount is always rejected. Outside custom mode with code YW-JS-ZDY-WEBHY,
            // anything under 0.01 is rejected, so 0.005 fails before any rounding. In that custom
            // case a negative amount such as -20 passes, and only zero is stopped by the next
            // check.
            if (AddHAccounts.Money == null || ((!IsCustom || SelectSettlementItem.Code != "YW-JS-ZDY-WEBHY") && (AddHAccounts.Money < 0.01M)))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "金额要大于0" });
                return false;
            }
            if (AddHAccounts.Money == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "金额不能为0" });
                return false;
            }
            // Rounding comes after validation. Math.Round on decimal rounds midpoints to even, so
            // 12.345 is stored as 12.34.
            AddHAccounts.Money = Math.Round((decimal)AddHAccounts.Money, 2);
            string BusinessType = "";
            string PaymentMethod = "";
            string BusinessDetail = "";
            string BusinessName = "";
            decimal xe = 0;
            // If no mode is set, the type, method, detail and name stay empty and no limit is
            // checked, but the entry is still saved.
            if (IsCheck)
            {
                // A cheque needs a voucher number: null and empty text are refused, but whitespace
                // passes.
                if (AddHAccounts.VoucherNo == null || "".Equals(AddHAccounts.VoucherNo))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "不能为空号" });
                    return false;
                }

                BusinessType = Constants.YYXM_JS_ZP;
                PaymentMethod = Constants.ZFFS_QT;
                BusinessDetail = "支票号：" + AddHAccounts.VoucherNo;
                // The limit xe is Zxf plus Totalys, Xj, Yhk, WxPAY and ZfbPay, minus Zsk, with
                // nulls counted as 0. For Zxf 500, Zsk 300 and the rest 0, xe is 200, so a cheque
                // of 250 is refused and one of 200 is allowed.
                xe = Math.Round((AccountsOrders.Zxf ?? 0) + (AccountsOrders.Totalys ?? 0) - (AccountsOrders.Zsk ?? 0) + (AccountsOrders.Xj ?? 0) + (AccountsOrders.Yhk ?? 0) + (AccountsOrders.WxPAY ?? 0) + (AccountsOrders.ZfbPay ?? 0), 2);
                if (AddHAccounts.Money > xe)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支票不能大于当前结算额度" });
                    return false;
                }
                BusinessName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { Code = BusinessType }).FirstOrDefault().Name;
            }
            else if (IsCustom)//自定义收款
            {
                // Custom mode takes both type and display name from the selected item, so no extra
                // search is needed here.
                BusinessType = SelectSettlementItem.Code;
                PaymentMethod = Constants.ZFFS_QT;
                BusinessDetail = SelectSettlementItem.Name + "收款";
                BusinessName = SelectSettlementItem.Name;
                xe = Math.Round((AccountsOrders.Zxf ?? 0) + (AccountsOrders.Totalys ?? 0) - (AccountsOrders.Zsk ?? 0) + (AccountsOrders.Xj ?? 0) + (AccountsOrders.Yhk ?? 0) + (AccountsOrders.WxPAY ?? 0) + (AccountsOrders.ZfbPay ?? 0), 2);
                // The limit is skipped for this one code, and together with the first check, any
                // nonzero amount goes through.
                if (SelectSettlementItem.Code != "YW-JS-ZDY-WEBHY")
                {
                    if (AddHAccounts.Money > xe)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "自定义收款不能大于当前结算额度" });
                        return false;
                    }
                }
            }
            else if (IsIntegrafailure)//积分支付
            {
                // Points mode records a different payment method, and its detail carries the
                // member card number.
                BusinessType = Constants.YYXM_JS_JFZF;
                PaymentMethod = Constants.ZFFS_HYK;
                BusinessDetail = "积分支付会员卡号" + AccountsOrders.CardNo;
                xe = Math.Round((AccountsOrders.Zxf ?? 0) + (AccountsOrders.Totalys ?? 0) - (AccountsOrders.Zsk ?? 0) + (AccountsOrders.Xj ?? 0) + (AccountsOrders.Yhk ?? 0) + (AccountsOrders.WxPAY ?? 0) + (AccountsOrders.ZfbPay ?? 0), 2);
                // The remaining points balance is compared with the money amount at 100 points per
                // unit, as in the deduction further down. RemainPoint.Value throws if
                // the member has no point balance.
                if ((decimal)AccountsOrders.RemainPoint.Value < AddHAccounts.Money * bad)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "积分支付余额不足" });
                    return false;
                }
                // The points balance is checked before the limit, so a member short of points sees
                // that message even when the amount also exceeds the limit.
                if (AddHAccounts.Money > xe)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "积分支付收款不能大于当前结算额度" });
                    return false;
                }
                // Points are charged at 100 per unit of money, so a payment of 12.34 deducts 1234
                // points, sent as a negative change. The call happens before the bill totals are
                // updated and before the entry is queued or posted: a non-success reply from the
                // server post gives the points back, but a queued entry never saved leaves them
                // deducted.
                float Point = Convert.ToSingle(AddHAccounts.Money * bad);
                //更新会员卡积分
                MELREVIO.Client.Services.ServiceConnect.HotelConnect.ChangeMemberPoint(AccountsOrders.OrderNo, AccountsOrders.CardNo, -Point, MELREVIO.Server.Common.BigMemberTypeByIntegal.Type.IntegralPay);
                BusinessName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { Code = BusinessType }).FirstOrDefault().Name;
            }
            // These values, nulls included, are kept for the rollback after a failed post. They
            // are captured before Zsk and Zxf are defaulted to 0, so a rollback puts back null
            // where there was null.
            var oldZsk = AccountsOrders.Zsk;
            var oldQtsk = AccountsOrders.Qtsk;
            var oldYe = AccountsOrders.Ye;
            if (AccountsOrders.Zsk == null)
            {
                AccountsOrders.Zsk = 0;
            }
            if (AccountsOrders.Zxf == null)
            {
                AccountsOrders.Zxf = 0;
            }

            // Zsk and Qtsk are updated before the queue-or-post branch. A non-success reply from
            // the server post puts them back.
            AccountsOrders.Zsk += AddHAccounts.Money;
            AccountsOrders.Qtsk += AddHAccounts.Money;
            // Ye becomes Zsk minus Zxf minus Totalys, rounded to two places. Zsk 300 plus a
            // payment of 200, against Zxf 500, gives Ye 0.
            AccountsOrders.Ye = Math.Round((decimal)AccountsOrders.Zsk - (decimal)AccountsOrders.Zxf - (AccountsOrders.Totalys ?? 0), 2);
            // The shift number is fetched once and written on the entry in both the queued and the
            // posted path.
            string ClassNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo();
            // Flag "1" queues the entry locally without posting it, and the changed totals stay as
            // they are. Any other flag posts the entry now.
            if (flag.Equals("1"))
            {
                // No falls back to RelaCode when the bill has no OrderNo.
                AddAccountsList.Insert(0, new Accounts
                {
                    Id = AddHAccounts.Id,
                    Money = AddHAccounts.Money,
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccName,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = BusinessType,
                    BusinessDetail = BusinessDetail,
                    PaymentMethod = PaymentMethod,
                    Remark = AddHAccounts.Remark,
                    CustomAccNo = AddHAccounts.VoucherNo,
                    Creater = Common.User.GetUser().UserId,
                    ClassNo = ClassNo,
                    BusinessName = BusinessName,
                    RoomCode = AccountsOrders.RoomCode,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1,
                    IsMeeting = AccountsOrders.IsMeeting
                });
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }
            // Sends the same fields as the queued row except BusinessName. The reply text decides
            // success.
            string msg = MELREVIO.Client.Services.ServiceConnect.HotelConnect.OtherHAccounts(new THAccounts
            {
                Id = AddHAccounts.Id,
                Money = AddHAccounts.Money,
                No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                Name = AccName,
                RoomNo = AccountsOrders.RoomNo,
                BusinessType = BusinessType,
                BusinessDetail = BusinessDetail,
                PaymentMethod = PaymentMethod,
                ClassNo = ClassNo,
                Remark = AddHAccounts.Remark,
                CustomAccNo = AddHAccounts.VoucherNo,
                Creater = Common.User.GetUser().UserId,
                RoomCode = AccountsOrders.RoomCode,
                ArchivesNo = AccountsOrders.ArchivesNo,
                Num = 1,
                IsMeeting = AccountsOrders.IsMeeting
            });
            try
            {
                // The reply is shown whatever it says, including on success.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = msg });
                // A null reply throws on Equals. The catch below then logs it, shows the exception
                // text and returns false.
                if (msg.Equals(Constants.SUCCESS))
                {
                    AccountsOrders.IsVerifyPassword = true;
                    return true;
                }
                else
                {
                    // Restores the bill totals captured before the update, so the bill shows no
                    // trace of the rejected payment.
                    AccountsOrders.Zsk = oldZsk;
                    AccountsOrders.Qtsk = oldQtsk;
                    AccountsOrders.Ye = oldYe;
                    if (IsIntegrafailure)
                    {
                        // Gives back the same number of points as were deducted, this time as a
                        // positive change.
                        MELREVIO.Client.Services.ServiceConnect.HotelConnect.ChangeMemberPoint(AccountsOrders.OrderNo, AccountsOrders.CardNo, Convert.ToSingle(AddHAccounts.Money * bad), MELREVIO.Server.Common.BigMemberTypeByIntegal.Type.IntegralPay);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                return false;
            }
        }
    }
}
