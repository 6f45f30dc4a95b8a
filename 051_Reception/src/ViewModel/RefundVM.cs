/*
 * Two view models back a refund dialog and a 免单 dialog for one hotel bill. Each holds the bill
 * (AccountsOrders), the entry being edited (AddHAccounts) and the caller's collection of pending
 * entries. SaveHandle validates the amount, then either inserts an entry into that collection or
 * posts it to the hotel service. RefundVM's constructor first nets the entries already in the
 * collection, so that SaveHandle can cap a cash refund at what is still refundable. FreeVM's
 * constructor presets the amount from a negative balance, and its SaveHandle caps the amount at a
 * settlement total. When an entry is queued or posted successfully, both models change the bill
 * totals in memory and set IsVerifyPassword; server replies and exceptions are shown to the user
 * as messages.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;

namespace Reception.ViewModel
{
    /// <summary>
    /// Validates a refund amount against the cash or bank-card balance that can be refunded, then
    /// queues the refund or posts it through RefundHAccounts.
    /// </summary>
    public class RefundVM : BaseViewModel
    {
        /// <summary>
        /// Net of the cash entries pending in AddAccountsList: receipts and YJ entries add, and
        /// refunds subtract. It is computed once in the constructor, so entries that SaveHandle
        /// later inserts do not change it.
        /// </summary>
        public Decimal addAccountXJZfRedSum = 0;
        /// <summary>
        /// Net of bank-card entries pending in AddAccountsList. This stays 0 unless Y-YH is "1".
        /// </summary>
        public Decimal addAccountYHKZfRedSum = 0;

        /// <summary>
        /// Created on first read if unset, so SaveHandle can read bill fields without a null check
        /// on the bill itself.
        /// </summary>
        private Model.UserModels.AccountsOrder _accountsOrders;
        /// <summary>
        /// 账单信息
        /// </summary>
        public Model.UserModels.AccountsOrder AccountsOrders
        {
            get
            {
                if (_accountsOrders == null)
                    _accountsOrders = new Model.UserModels.AccountsOrder();
                return _accountsOrders;
            }
            set
            {
                _accountsOrders = value;
                this.RaisePropertyChanged("AccountsOrders");
            }
        }

        /// <summary>
        /// Holds the amount, Id, Remark and CustomAccNo typed in the dialog; SaveHandle copies
        /// these into the entry it queues or posts.
        /// </summary>
        private MELREVIO.Server.Models.Hotel.THAccounts _addHAccounts;

        public MELREVIO.Server.Models.Hotel.THAccounts AddHAccounts
        {
            get
            {
                if (_addHAccounts == null)
                    _addHAccounts = new MELREVIO.Server.Models.Hotel.THAccounts();
                return _addHAccounts;
            }
            set
            {
                _addHAccounts = value;
                this.RaisePropertyChanged("AddHAccounts");
            }
        }

        private bool _isAdd;

        public bool IsAdd
        {
            get { return _isAdd; }
            set { _isAdd = value; this.RaisePropertyChanged("IsAdd"); }
        }
        /// <summary>
        /// Selects the cash branch in SaveHandle; the constructor sets it to true, so cash is the
        /// default.
        /// </summary>
        private bool _isCash;

        public bool IsCash
        {
            get { return _isCash; }
            set { _isCash = value; this.RaisePropertyChanged("IsCash"); }
        }
        /// <summary>
        /// Selects the bank-card branch in SaveHandle, which is checked only when IsCash is false.
        /// </summary>
        private bool _isBank;

        public bool IsBank
        {
            get { return _isBank; }
            set { _isBank = value; this.RaisePropertyChanged("IsBank"); }
        }
        /// <summary>
        /// The setter stores the given reference itself, so the constructor's assignment makes
        /// SaveHandle insert into the caller's collection.
        /// </summary>
        private ObservableCollection<Model.HotelModels.Accounts> _addAccounts;

        public ObservableCollection<Model.HotelModels.Accounts> AddAccountsList
        {
            get
            {
                if (_addAccounts == null)
                    _addAccounts = new ObservableCollection<Model.HotelModels.Accounts>();
                return _addAccounts;
            }
            set { _addAccounts = value; this.RaisePropertyChanged("AddAccountsList"); }
        }

        log4net.ILog log = log4net.LogManager.GetLogger(typeof(RefundVM));
        /// <summary>
        /// Assigns the shared list and the bill, then sums the pending entries by BusinessType. For
        /// example, a 100 cash receipt and a 30 cash refund give addAccountXJZfRedSum = 70.
        /// </summary>
        public RefundVM(Model.UserModels.AccountsOrder accountsorder, MELREVIO.Server.Models.Hotel.THAccounts addHAccounts, ObservableCollection<Model.HotelModels.Accounts> accountlist)
        {
            AddAccountsList = accountlist;
            AccountsOrders = accountsorder;

            // Y-YH is read once here for the constructor's sums; SaveHandle queries it again, so
            // the two reads can differ if the setting changes in between.
            var sysConstant = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant { Code = "Y-YH" }).FirstOrDefault();          //是否抵扣
            //计算抵扣
            if (accountlist.Count > 0)
            {
                // Other business types fall through the switch without counting.
                foreach (var item in accountlist)
                {
                    switch (item.BusinessType)
                    {
                        // Both receipt codes increase the cash net by the entry's Money.
                        case "YW-JS-SK-XJ":  //结算收款 
                        case "YW-JS-YJ-XJ":
                            addAccountXJZfRedSum += item.Money.Value;
                            break;
                        // A pending cash refund lowers what remains refundable in cash.
                        case "YW-JS-TK-XJ":  //结算退款
                            addAccountXJZfRedSum -= item.Money.Value;
                            break;
                        // Bank-card receipts and refunds are only counted when Y-YH is "1".
                        case "YW-JS-SK-YHK":  //结算收款 （银行卡）
                        case "YW-JS-YJ-YHK":
                            if (sysConstant != null && sysConstant.FirstValue == "1")
                            {
                                addAccountYHKZfRedSum += item.Money.Value;
                            }
                            break;
                        case "YW-JS-TK-YHK":  //结算退款 （银行卡）
                            if (sysConstant != null && sysConstant.FirstValue == "1")
                            {
                                addAccountYHKZfRedSum -= item.Money.Value;
                            }
                            break;
                    }
                }
            }

            // Makes cash the default refund method when the dialog opens.
            IsCash = true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="flag">"1" 仅加入待保存账单列表；"#" 直接退款并返回账务是否已平；其他 直接退款</param>
        public bool SaveHandle(string flag, ref string res)
        {
            // Rejects a null amount and anything below 0.01, so 0.01 passes.
            // Negative amounts are stopped here as well.
            if (AddHAccounts.Money == null || AddHAccounts.Money < 0.01M)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = "金额要大于0"
                });
                return false;     
            }

            // Exactly one of the IsCash and IsBank branches fills these strings, which then label
            // the entry whatever flag is given.
            string YYXM = "", ZFFS = "", BUSINESSTYPE = "", SETTLEMENT_NAME = "", PAYMENTMETHODNAME = "";
            decimal validCash;
            if (IsCash)
            {
                // Without Y-YH, only the bill's cash plus the pending cash net can be refunded in
                // cash.
                validCash = (AccountsOrders.Xj ?? 0) + addAccountXJZfRedSum;
                // Both settings are re-read on every save: Y-YH decides whether bank-card amounts
                // count toward a cash refund, and Y-WXZFB-TX decides whether WxZfbPay counts.
                var sysConstant = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant { Code = "Y-YH" }).FirstOrDefault();          //是否抵扣
                var sysconfigWC = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant { Code = "Y-WXZFB-TX" }).FirstOrDefault();
                if (sysConstant != null && sysConstant.FirstValue == "1")
                {
                    // Example: Xj 100, pending cash net -30, Yhk 50 and bank net 20 give validCash
                    // = 140.
                    validCash = (AccountsOrders.Xj ?? 0) + (AccountsOrders.Yhk ?? 0) + addAccountXJZfRedSum + addAccountYHKZfRedSum;
                }
                if (sysconfigWC != null && sysconfigWC.FirstValue == "1")
                {
                    // Continuing the example, a WxZfbPay of 10 raises validCash to 150, so a
                    // refund of 150.01 is rejected.
                    validCash += Convert.ToDecimal(AccountsOrders.WxZfbPay ?? 0);
                }
                // Equality passes, so a refund of exactly validCash is allowed.
                if (AddHAccounts.Money > validCash)
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                    {
                        Message = "退款现金金额不能大于现金可退额"
                    });
                    return false;     
                }
                YYXM = Common.Constants.YYXM_JS_TK_XJ;
                ZFFS = Common.Constants.ZFFS_XJ;
                BUSINESSTYPE = "现金退款";
                // The settlement name is looked up by the same code that is stored as the entry's
                // BusinessType.
                SETTLEMENT_NAME = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(new MELREVIO.Server.Models.Hotel.THSettlement { Code = YYXM }).FirstOrDefault().Name;
                PAYMENTMETHODNAME = Common.Constants.ZFFS_XJ_Name;
            }
            else if (IsBank)
            {
                // A null Yhk counts as 0, so the bank-card refund is checked against 0.
                if (AddHAccounts.Money > (AccountsOrders.Yhk ?? 0))
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                    {
                        Message = "退款银行卡金额不能大于银行卡可退额"
                    });
                    return false;     
                }
                // The bank-card branch uses only Yhk; unlike the cash branch, it adds no
                // pending-list net.
                YYXM = Common.Constants.YYXM_JS_TK_YHK;
                ZFFS = Common.Constants.ZFFS_YHK;
                BUSINESSTYPE = "银行卡退款";
                SETTLEMENT_NAME = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSettlement(new MELREVIO.Server.Models.Hotel.THSettlement { Code = YYXM }).FirstOrDefault().Name;
                PAYMENTMETHODNAME = Common.Constants.ZFFS_YHK_Name;
            }

            // Setting a null Zsk to 0 keeps the later Zsk minus Money from yielding null; Ye is
            // not normalized, so a null Ye stays null after subtraction.
            if (AccountsOrders.Zsk == null) AccountsOrders.Zsk = 0;
            if (AccountsOrders.Zxf == null) AccountsOrders.Zxf = 0;
            // The current shift number is fetched before the branch, so every path stamps ClassNo
            // on the entry.
            string classNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo();

            //生成账单
            if (flag.Equals("1"))
            {
                // Index 0 puts the newest entry first in the list. Nothing is sent to the server
                // on this path; the entry stays in the caller's collection.
                AddAccountsList.Insert(0, new Model.HotelModels.Accounts
                {
                    Id = AddHAccounts.Id,
                    Money = AddHAccounts.Money,
                    No = AccountsOrders.OrderNo,
                    Name = AccountsOrders.Name,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = YYXM,
                    BusinessDetail = BUSINESSTYPE,
                    PaymentMethod = ZFFS,
                    Remark=AddHAccounts.Remark,
                    CustomAccNo=AddHAccounts.CustomAccNo,
                    Creater = Common.User.GetUser().UserId,
                    BusinessName = SETTLEMENT_NAME,
                    ClassNo = classNo,
                    RoomCode = AccountsOrders.RoomCode,
                    PayName=PAYMENTMETHODNAME,
                    ArchivesNo=AccountsOrders.ArchivesNo,
                    Num=1
                });

                // The in-memory totals drop right away on this path, since no server reply is
                // awaited.
                AccountsOrders.Zsk = AccountsOrders.Zsk - AddHAccounts.Money;
                AccountsOrders.Ye = AccountsOrders.Ye - AddHAccounts.Money;
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }
            //添账并化账
            if (flag.Equals("#"))
            {
                // Unlike the queued entry, No falls back to RelaCode when OrderNo is null, and Id
                // is not copied from AddHAccounts.
                var accountJF = new MELREVIO.Server.Models.Hotel.THAccounts
                {
                    Money = AddHAccounts.Money,
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccountsOrders.Name,
                    RoomNo = AccountsOrders.RoomNo,
                    RoomCode = AccountsOrders.RoomCode,
                    BusinessType = YYXM,
                    BusinessDetail = BUSINESSTYPE,
                    ClassNo = classNo,
                    PaymentMethod = ZFFS,
                    Remark = AddHAccounts.Remark,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Creater = Common.User.GetUser().UserId,
                    Num=1
                };

                try
                {
                    // The reply text is shown to the user whether or not it equals SUCCESS.
                    var result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.RefundHAccounts(accountJF);
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                    {
                        Message = result
                    });
                    // The bill totals change only after a SUCCESS reply, so a failed post leaves
                    // them as they were.
                    if (result.Equals(Common.Constants.SUCCESS))
                    {
                        AccountsOrders.Zsk = AccountsOrders.Zsk - AddHAccounts.Money;
                        AccountsOrders.Ye = AccountsOrders.Ye - AddHAccounts.Money;
                        // A null Ye stays null after subtraction and fails this comparison, so res
                        // becomes "账务未平". Example: Ye 50 minus a refund of 50 gives 0 and "账务已平".
                        if (AccountsOrders.Ye == 0)
                        {
                            res = "账务已平";
                        }
                        else 
                        {
                            res = "账务未平";
                        }
                        AccountsOrders.IsVerifyPassword = true;
                        return true;
                    }
                    else
                    {
                        // A non-SUCCESS reply returns false and leaves res unchanged.
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // A thrown service error is logged with its stack and shown as text, and the
                    // method returns false rather than rethrowing.
                    log.Error(ex.Message, ex);
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                    {
                        Message = ex.Message
                    });
                    return false;        
                }

            }
            else
            {
                // Same entry as the "#" path, except that Id is copied from AddHAccounts; the
                // reply does not set res.
                var accountJF = new MELREVIO.Server.Models.Hotel.THAccounts
                {
                    Id=AddHAccounts.Id,
                    Money = AddHAccounts.Money,
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccountsOrders.Name,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = YYXM,
                    BusinessDetail = BUSINESSTYPE,
                    ClassNo = classNo,
                    PaymentMethod = ZFFS,
                    Remark = AddHAccounts.Remark,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Creater = Common.User.GetUser().UserId,
                    Num=1
                };
                try
                {
                    // Handles the reply the same way as the "#" path, except that it does not
                    // report whether the bill balances.
                    var result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.RefundHAccounts(accountJF);
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                    {
                        Message = result
                    });

                    // On SUCCESS the totals are updated exactly as in the other branches.
                    if (result.Equals(Common.Constants.SUCCESS))
                    {

                        AccountsOrders.Zsk = AccountsOrders.Zsk - AddHAccounts.Money;
                        AccountsOrders.Ye = AccountsOrders.Ye - AddHAccounts.Money;
                        AccountsOrders.IsVerifyPassword = true;
                        return true;
                    }
                    else
                    {
                        return false;
                       
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message, ex);
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                    {
                        Message = ex.Message
                    });
                    return false;
                  
                }
            }
        }
    }

    /// <summary>
    /// 按间免单视图模型
    /// </summary>
    public class FreeVM : BaseViewModel
    {
        /// <summary>
        /// Name used on the 免单 entry: the group name when the bill has no room number, otherwise
        /// the guest name.
        /// </summary>
        string AccName = string.Empty;
        private Model.UserModels.AccountsOrder _accountsOrders;
        /// <summary>
        /// 账单信息
        /// </summary>
        public Model.UserModels.AccountsOrder AccountsOrders
        {
            get
            {
                if (_accountsOrders == null)
                    _accountsOrders = new Model.UserModels.AccountsOrder();
                return _accountsOrders;
            }
            set
            {
                _accountsOrders = value;
                this.RaisePropertyChanged("AccountsOrders");
            }
        }

        private MELREVIO.Server.Models.Hotel.THAccounts _addHAccounts;

        public MELREVIO.Server.Models.Hotel.THAccounts AddHAccounts
        {
            get
            {
                if (_addHAccounts == null)
                    _addHAccounts = new MELREVIO.Server.Models.Hotel.THAccounts();
                return _addHAccounts;
            }
            set
            {
                _addHAccounts = value;
                this.RaisePropertyChanged("AddHAccounts");
            }
        }

        private bool _isAdd;

        public bool IsAdd
        {
            get { return _isAdd; }
            set { _isAdd = value; this.RaisePropertyChanged("IsAdd"); }
        }

        private ObservableCollection<Model.HotelModels.Accounts> _addAccounts;

        public ObservableCollection<Model.HotelModels.Accounts> AddAccountsList
        {
            get
            {
                if (_addAccounts == null)
                    _addAccounts = new ObservableCollection<Model.HotelModels.Accounts>();
                return _addAccounts;
            }
            set { _addAccounts = value; this.RaisePropertyChanged("AddAccountsList"); }
        }

        log4net.ILog log = log4net.LogManager.GetLogger(typeof(FreeVM));
        /// <summary>
        /// The constructor takes the shared list and the bill, picks AccName, and presets the
        /// amount. Like RefundVM, it does not use the addHAccounts argument.
        /// </summary>
        public FreeVM(Model.UserModels.AccountsOrder accountsorder, MELREVIO.Server.Models.Hotel.THAccounts addHAccounts, ObservableCollection<Model.HotelModels.Accounts> accountlist)
        {
            AddAccountsList = accountlist;
            AccountsOrders = accountsorder;
            // Both a null RoomNo and an empty RoomNo choose GroupName.
            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            { 
                AccName = accountsorder.Name;
            }
            // Presets the amount to the outstanding balance: Ye -80 gives 80, while Ye 20 or a
            // null Ye gives 0.00.
            AddHAccounts.Money = -AccountsOrders.Ye > 0 ? -AccountsOrders.Ye : 0.00M;            //金额给出
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="flag">"1" 仅加入待保存账单列表；其他 直接免单</param>
        public bool SaveHandle(string flag)
        {
            // Same lower bound as the refund dialog: a null amount or anything below 0.01 is
            // rejected before any rounding.
            if (AddHAccounts.Money == null || AddHAccounts.Money < 0.01M)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = "金额要大于0"
                });
               return false;               
            }

            // Math.Round rounds to even at the midpoint by default, so 10.125 becomes 10.12 before
            // the cap check.
            AddHAccounts.Money =Math.Round(AddHAccounts.Money.Value,2);
            // Null parts count as 0. Example: Zxf 300, Totalys 0, Zsk 200, with no cash, card or
            // wallet amounts, gives a cap of 100.
            decimal validCash = (AccountsOrders.Zxf ?? 0)+ (AccountsOrders.Totalys ?? 0) - (AccountsOrders.Zsk ?? 0)
                + (AccountsOrders.Xj ?? 0) + (AccountsOrders.Yhk ?? 0) + (AccountsOrders.WxPAY ?? 0) + (AccountsOrders.ZfbPay ?? 0);

            // Both sides are rounded to two places, so the comparison below works on cent values.
            validCash = Math.Round(validCash, 2);
            // An amount equal to the cap passes; in the example, 100 is accepted and 100.01 is
            // rejected.
            if (AddHAccounts.Money > validCash)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = "免单不能大于当前结算额度"
                });
                return false;               
            }

            string YYXM = "", ZFFS = "",BUSINESSTYPE="";
            // Every 免单 entry uses the same business type, the same payment method and the same
            // detail text.
            YYXM = Common.Constants.YYXM_JS_MD;
            ZFFS = Common.Constants.ZFFS_QT;
            BUSINESSTYPE = "免单";
            // The bill totals change here, before the entry is queued or posted. If the server
            // call later returns a non-SUCCESS result or throws, that path restores them.
            var oldZsk = AccountsOrders.Zsk;
            var oldQtsk = AccountsOrders.Qtsk;
            var oldYe = AccountsOrders.Ye;
            if (AccountsOrders.Zsk == null) AccountsOrders.Zsk = 0;
            if (AccountsOrders.Zxf == null) AccountsOrders.Zxf = 0;
            // Continuing the example, a 免单 of 100 raises Zsk from 200 to 300.
            AccountsOrders.Zsk = AccountsOrders.Zsk + AddHAccounts.Money;
            AccountsOrders.Qtsk = AccountsOrders.Qtsk + AddHAccounts.Money;
            // Ye is recomputed from the new totals rather than decremented: 300 - 300 - 0 = 0.00.
            AccountsOrders.Ye = Math.Round(AccountsOrders.Zsk.Value - AccountsOrders.Zxf.Value-(AccountsOrders.Totalys??0),2);
            
            // The shift number is fetched before the branch, so both the queued entry and the
            // posted entry carry it.
            string classNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo();           

            if (flag.Equals("1"))
            {
                // Queues the entry first in the caller's collection without calling the server.
                // The totals updated above are kept, since only the posting path restores them.
                AddAccountsList.Insert(0, new Model.HotelModels.Accounts
                {
                    Id = AddHAccounts.Id,
                    Money = AddHAccounts.Money,
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccName,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = YYXM,
                    BusinessDetail = BUSINESSTYPE,
                    Remark = AddHAccounts.Remark,
                    PaymentMethod = ZFFS,
                    CustomAccNo = AddHAccounts.CustomAccNo,
                    Creater = Common.User.GetUser().UserId,
                    ClassNo = classNo,
                    BusinessName = "免单",
                    RoomCode = AccountsOrders.RoomCode,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num=1
                });
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }
            // Built from the same fields as the queued entry, for posting to FreeHAccounts.
            var accountJF = new MELREVIO.Server.Models.Hotel.THAccounts
            {
                Id = AddHAccounts.Id,
                Money = AddHAccounts.Money,
                No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                Name = AccName,
                RoomNo = AccountsOrders.RoomNo,
                BusinessType = YYXM,
                BusinessDetail = BUSINESSTYPE,
                Remark = AddHAccounts.Remark,
                PaymentMethod = ZFFS,
                CustomAccNo = AddHAccounts.CustomAccNo,
                ClassNo = classNo,
                RoomCode = AccountsOrders.RoomCode,
                ArchivesNo = AccountsOrders.ArchivesNo,
                Creater = Common.User.GetUser().UserId,
                Num=1
            };
            try
            {
                // The reply text is shown to the user whatever it is; only an exact SUCCESS keeps
                // the new totals.
                var result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.FreeHAccounts(accountJF);
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = result
                });
                if (result.Equals(Common.Constants.SUCCESS))
                {
                    // On success the totals set before the call are kept, and only the password
                    // flag is set.
                    AccountsOrders.IsVerifyPassword = true;
                    return true;
                   
                }
                else
                {
                    // Restores the totals saved before the change, including any null values they
                    // held.
                    AccountsOrders.Zsk = oldZsk;
                    AccountsOrders.Qtsk = oldQtsk;
                    AccountsOrders.Ye = oldYe;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A thrown error restores the same saved totals before it is logged and shown, so
                // the bill looks as it did before the save.
                AccountsOrders.Zsk = oldZsk;
                AccountsOrders.Qtsk = oldQtsk;
                AccountsOrders.Ye = oldYe;
                log.Error(ex.Message, ex);
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs
                {
                    Message = ex.Message
                });
                return false;
              
            }
        }
    }
}
