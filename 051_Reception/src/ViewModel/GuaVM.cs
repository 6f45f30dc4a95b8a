/*
 * Backs a dialog that charges part of a guest or group bill to another account: a protocol unit,
 * an intermediary, or another guest who pays on the bill's behalf. The constructor picks the mode
 * from the bill, checks the counterparty's contract end and credit amount, and prefills the amount
 * with the unpaid balance. Changed should run after the view sets SelectCustomer; it writes the
 * chosen code into the bill, and the handler it attaches copies the code on to
 * AddHAccounts.CustomAccNo when the bill reports a UnitAccNo change. SaveHandle checks the amount
 * against the bill's outstanding total and the counterparty's remaining credit, updates the bill
 * totals, and either queues the entry locally or sends it to the hotel service.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common;
using Common.Event;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using log4net;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Microsoft.Practices.Prism.Commands;
using GrapeCity.ActiveReports;
using Common.ViewModelBase;
using GrapeCity.ActiveReports.Extensibility.Rendering;

#endregion

namespace Reception.ViewModel
{
    public class GuaVM : BaseViewModel
    {
        /// <summary>
        /// Logger for exceptions from the hotel service call at the end of SaveHandle.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof (GuaVM));

        /// <summary>
        /// Name written into each entry: the group name for bills without a room number, otherwise
        /// the guest name; set once in the constructor.
        /// </summary>
        private string AccName = String.Empty;
        private AccountsOrder _accountsOrders;

        /// <summary>
        /// The bill being charged; SaveHandle changes its Zsk, Qtsk and Ye in place and puts them
        /// back if the service save fails. If no bill has been set, the getter creates an empty
        /// AccountsOrder on first read.
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get { return _accountsOrders ?? (_accountsOrders = new AccountsOrder()); }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }

        private THAccounts _addHAccounts;

        /// <summary>
        /// Holds the user's input for the new entry: Money, Remark and the target account code
        /// CustomAccNo, which the constructor or AccountsOrders_PropertyChanged fills.
        /// </summary>
        public THAccounts AddHAccounts
        {
            get { return _addHAccounts ?? (_addHAccounts = new THAccounts()); }
            set
            {
                _addHAccounts = value;
                RaisePropertyChanged("AddHAccounts");
            }
        }

        private bool _isAdd;

        public bool IsAdd
        {
            get { return _isAdd; }
            set
            {
                _isAdd = value;
                RaisePropertyChanged("IsAdd");
            }
        }

        private bool _isUnit;

        /// <summary>
        /// The constructor sets at most one of IsUnit or IsMedi. Changed and SaveHandle test IsUnit
        /// first, then IsMedi, then IsPaid, so if several flags are true the earlier one wins.
        /// </summary>
        public bool IsUnit
        {
            get { return _isUnit; }
            set
            {
                _isUnit = value;
                RaisePropertyChanged("IsUnit");
            }
        }


        private bool _isMedi;

        public bool IsMedi
        {
            get { return _isMedi; }
            set
            {
                _isMedi = value;
                RaisePropertyChanged("IsMedi");
            }
        }


        private bool _isPaid;

        public bool IsPaid
        {
            get { return _isPaid; }
            set
            {
                _isPaid = value;
                RaisePropertyChanged("IsPaid");
            }
        }

        private ObservableCollection<Model.HotelModels.Accounts> _addAccounts;

        /// <summary>
        /// Entries collected for a later batch save. SaveHandle inserts at index 0 when called with
        /// flag "1", so the newest entry comes first.
        /// </summary>
        public ObservableCollection<Model.HotelModels.Accounts> AddAccountsList
        {
            get { return _addAccounts ?? (_addAccounts = new ObservableCollection<Model.HotelModels.Accounts>()); }
            set
            {
                _addAccounts = value;
                RaisePropertyChanged("AddAccountsList");
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountsorder">客房实体</param>
        /// <param name="addHAccounts">接收参数</param>
        /// <param name="accountlist">账目列表</param>
        public GuaVM(AccountsOrder accountsorder, THAccounts addHAccounts, ObservableCollection<Model.HotelModels.Accounts> accountlist)
        {
            // The setter accepts null, but accountsorder is dereferenced on the next line, so a
            // null argument throws there.
            AccountsOrders = accountsorder;
            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            {
                AccName = accountsorder.Name;
            }


            AddAccountsList = accountlist;
            // The mode comes from the bill: a unit name selects unit mode, otherwise an
            // intermediary name selects intermediary mode, otherwise unit mode is switched on as
            // the default.
            if (!string.IsNullOrWhiteSpace(accountsorder.Uname))
            {
                IsUnit = true;
                // Looks up the unit by the bill's UnitAccNo and uses only the first match.
                var uprotocolunit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit()
              {
                  ArchivesNo = AccountsOrders.UnitAccNo
              }).FirstOrDefault();
                // i is 0 when there is no unit or no contract end date, and zero or positive while
                // the contract end has not yet passed, so a missing end date counts as not
                // expired.
                var i = uprotocolunit == null || uprotocolunit.ContractEnd == null ? 0 : DateTime.Compare(uprotocolunit.ContractEnd.Value, DateTime.Now);
                if (uprotocolunit != null)
                {
                    // The account is prefilled only for a non-zero AttachAmount and an unexpired
                    // contract. Otherwise CustomAccNo stays empty until a unit is picked, and
                    // SaveHandle refuses with the choose-unit message.
                    if (uprotocolunit.AttachAmount != 0 && i >= 0)//按照单位的合约时间和额度判断挂账功能是否开启，同时增加过期判断
                    {
                        Unitname = accountsorder.Uname;
                        AddHAccounts.CustomAccNo = accountsorder.UnitAccNo;
                        SelectCustomer.CustormerName = Unitname;
                    }
                }


            }
            else if (!string.IsNullOrWhiteSpace(accountsorder.MediName))
            {
                IsMedi = true;
                var medi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi()
                {
                    MediCode = AccountsOrders.MediCode
                }).FirstOrDefault();
              
                // The same expiry test as for units, applied to the intermediary's contract end.
                var i = medi == null || medi.ContractEnd == null ? 0 : DateTime.Compare(medi.ContractEnd.Value, DateTime.Now);
                if (medi != null)
                {
                    if (medi.AttachAmount != 0 && i >= 0)
                    {
                        Mediname = accountsorder.MediName;
                        AddHAccounts.CustomAccNo = accountsorder.MediCode;
                        SelectCustomer.CustormerName = Mediname;
                    }
                }
            }
            else
            {
                //设置单位的可见性
                IsUnit = true;
            }
            // Prefills the amount still owed. A balance Ye of -120.50 gives 120.50; a balance of
            // zero or above gives 0, which SaveHandle would refuse until the user enters an
            // amount.
            if (AccountsOrders.Ye > 0)
            {
                AddHAccounts.Money = 0;
            }
            else
            {
                AddHAccounts.Money = -AccountsOrders.Ye;
            }
        }
        //监听单号改变
        public void Changed()
        {
            // The handler is attached before UnitAccNo is assigned, so a change notification
            // raised by that assignment reaches it.
            AccountsOrders.PropertyChanged += AccountsOrders_PropertyChanged;
            // CustomerCode goes into the bill and, through the handler, into
            // AddHAccounts.CustomAccNo, which SaveHandle requires in every mode.
            AccountsOrders.UnitAccNo = SelectCustomer.CustomerCode;
            if (IsUnit)
            {
                //绑定单位名称
                Unitname = SelectCustomer.CustormerName;
            }
            else if (IsMedi)
            {
                Mediname = SelectCustomer.CustormerName;
            }
            else if (IsPaid)
            {
                // Shows the payer as the other field followed by the name in brackets; for example
                // "801" and "A" give "801(A)".
                Roomname = SelectCustomer.CustormerOther + "(" + SelectCustomer.CustormerName + ")";
            }
        }
        //监听自定义单位编号改变
        void AccountsOrders_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Blank codes are ignored, so clearing the selection leaves the last CustomAccNo in
            // place.
            if (e.PropertyName == "UnitAccNo" && !string.IsNullOrWhiteSpace(AccountsOrders.UnitAccNo))
            {
                try
                {
                    AddHAccounts.CustomAccNo = AccountsOrders.UnitAccNo;
                }
                catch (Exception)
                {
                    CustomShowMessage.ShowMessage.Invoke(null,
                        new EventHandlerArgs {Message = Common.Constants.EXCEPTION});
                }
            }
        }

        //重写保存方法
        public bool SaveHandle(string flag)
        {
            // An AttachAmount equal to max (-1) skips the remaining-credit checks below; any other
            // non-zero AttachAmount acts as a limit.
            var max = -1;
            // Any amount below 0.01 is refused, negative ones included, so an amount that would
            // round to zero never reaches the two-place rounding below.
            if (AddHAccounts.Money == null || AddHAccounts.Money < 0.01m)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "金额要大于0" });
                return false;
            }
            //金额保留两位小数
            AddHAccounts.Money = Math.Round(AddHAccounts.Money.Value, 2);

            var businesstype = "";
            var businessdetail = "";
            var paymentmethod = "";
            var businessname = "";
            // The current user is cast to THUser to get the creator id; the same cast is repeated
            // when the entries are built.
            var user = ((THUser)Common.User.GetUser());

            // Both side records are passed to the service on every path. On a path that does not
            // fill one of them, it stays as newly constructed.
            var huntaccount = new THUnitAccount();
            var hacpaid = new THAccounts();
            // Shift number stamped on every record built here.
            var classno = ServiceConnect.HotelConnect.SearchHShiftNo();

            // Unit and intermediary modes share this block. The common fields of huntaccount are
            // filled first, then each mode adds its own checks and a CustomType: 0 for a unit, 1
            // for an intermediary.
            if (IsUnit || IsMedi)
            {
                //判断是否存在单位编号
                if (string.IsNullOrEmpty(AddHAccounts.CustomAccNo))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请先选择单位/中介" });
                    return false;
                }

                huntaccount.CustomAcc = AddHAccounts.CustomAccNo;
                // A null OrderNo falls back to RelaCode, here and in the entries built below.
                huntaccount.OrderNo = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode;
                huntaccount.Money = AddHAccounts.Money;
                huntaccount.Creater = user.UserId;
                huntaccount.Remark = AddHAccounts.Remark;
                huntaccount.ClassNo = classno;
                //单位挂账对象
                if (IsUnit)
                {
                   // The chosen account code can differ from the bill's UnitAccNo, so the unit is
                   // looked up again by CustomAccNo.
                   var  uprotocolunit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit()
                    {
                        ArchivesNo = AddHAccounts.CustomAccNo
                    }).FirstOrDefault();
                   if (uprotocolunit.AttachAmount == 0)
                   {
                       CustomShowMessage.ShowMessage.Invoke(null,
                           new EventHandlerArgs
                           {
                               Message = "当前选中单位不允许挂账"
                           });
                       return false;
                   }
                   paymentmethod = Constants.ZFFS_QT;
                   // The outstanding total is Zxf + Totalys - Zsk + Xj + Yhk + WxPAY + ZfbPay,
                   // with nulls counted as 0 and the result rounded to two places; the amount may
                   // not exceed it. For example, Zxf 500, Zsk 300 and the rest 0 give 200, so 250
                   // is refused and 200 passes.
                   if (Math.Round((AccountsOrders.Zxf ?? 0) +
                        (AccountsOrders.Totalys ?? 0) -
                        (AccountsOrders.Zsk ?? 0) + (AccountsOrders.Xj ?? 0) +
                        (AccountsOrders.Yhk ?? 0) + (AccountsOrders.WxPAY ?? 0) +
                        (AccountsOrders.ZfbPay ?? 0), 2) <
                        (AddHAccounts.Money ?? 0))
                   {
                       CustomShowMessage.ShowMessage.Invoke(null,
                           new EventHandlerArgs
                           {
                               Message = "单位挂账不能大于当前结算额度"
                           });
                       return false;
                   }

             
                   // When a limit applies, the remaining credit returned by QueryUnitAttcoun is
                   // used if a row comes back; with no row the whole AttachAmount is the limit.
                   // For example, AttachAmount 1000 with no row allows up to 1000.
                   if (uprotocolunit.AttachAmount != max)
                   {
                       var unitAttMonyty = ServiceConnect.UserConnect.QueryUnitAttcoun(new TUMedi() {MediCode = uprotocolunit.ArchivesNo})
                           .FirstOrDefault();
                       if (unitAttMonyty == null)
                       {
                           if (AddHAccounts.Money > uprotocolunit.AttachAmount)
                           {
                               CustomShowMessage.ShowMessage.Invoke(null,
                                   new EventHandlerArgs
                                   {
                                       Message = "单位挂账不能大于单位剩余挂账额度"
                                   });
                               return false;
                           }
                       }
                       else
                       {
                           if (AddHAccounts.Money > Convert.ToDecimal(unitAttMonyty._dwgzsyed))
                           {
                               CustomShowMessage.ShowMessage.Invoke(null,
                                   new EventHandlerArgs
                                   {
                                       Message = "单位挂账不能大于单位剩余挂账额度"
                                   });
                               return false;
                           }
                       }
                   }

                   businesstype = Constants.YYXM_JS_GZ_DW;
                   businessdetail = SelectCustomer.CustormerName + "挂账";
                   huntaccount.CustomType = 0;
                   // The business name is the Name of the first settlement item whose Code is the
                   // unit charge type.
                   businessname =
                       ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = businesstype }).FirstOrDefault().Name;
                }
                else if (IsMedi)
                {
                    // As with units, the intermediary is looked up again by the chosen code.
                    var medi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi()
                    {
                        MediCode = AddHAccounts.CustomAccNo
                    }).FirstOrDefault();
                    paymentmethod = Constants.ZFFS_QT;
                    if (Math.Round((AccountsOrders.Zxf ?? 0) + (AccountsOrders.Totalys ?? 0) -
                        (AccountsOrders.Zsk ?? 0) + (AccountsOrders.Xj ?? 0) +
                        (AccountsOrders.Yhk ?? 0) +
                        (AccountsOrders.WxPAY ?? 0) + (AccountsOrders.ZfbPay ?? 0), 2) < (AddHAccounts.Money ?? 0))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null,
               new EventHandlerArgs
               {
                   Message = "中介挂账不能大于当前结算额度"
               });
                        return false;
                    }
                    // Unlike the unit branch, the refusal for an amount of 0 sits inside the limit
                    // check; because 0 never equals -1, the result is the same.
                    if (medi.AttachAmount != max)
                    {
                        if (medi.AttachAmount == 0)
                        {
                            CustomShowMessage.ShowMessage.Invoke(null,
                                new EventHandlerArgs
                                {
                                    Message = "当前选中的中介不允许挂账"
                                });
                            return false;
                        }
                        // Remaining intermediary credit comes from QueryUMedi; with no row, the
                        // full AttachAmount is the limit.
                        var dwWkd = ServiceConnect.UserConnect.QueryUMedi(new TUMedi() { MediCode = medi.MediCode })
                      .FirstOrDefault();
                        if (dwWkd == null)
                        {
                            if (AddHAccounts.Money > medi.AttachAmount)
                            {
                                CustomShowMessage.ShowMessage.Invoke(null,
                                    new EventHandlerArgs
                                    {
                                        Message = "中介挂账不能大于中介剩余挂账额度"
                                    });
                                return false;
                            }
                        }
                        else
                        {
                            if (AddHAccounts.Money > Convert.ToDecimal(dwWkd._gzsyed))
                            {
                                CustomShowMessage.ShowMessage.Invoke(null,
                                    new EventHandlerArgs
                                    {
                                        Message = "中介挂账不能大于中介剩余挂账额度"
                                    });
                                return false;
                            }
                        }
                    }
                    businesstype = Constants.YYXM_JS_GZ_ZJ;
                    businessdetail = SelectCustomer.CustormerName + "挂账";
                    huntaccount.CustomType = 1;
                    businessname =
                       ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = businesstype }).FirstOrDefault().Name;
                }
                // Type and detail are copied onto the unit record only in these two modes; the
                // main entry receives them separately when it is built.
                huntaccount.BusinessType = businesstype;
                huntaccount.BusinessDetail = businessdetail;
            }
            else if (IsPaid)
            {
                //这里是个人代付方式
                paymentmethod = Constants.ZFFS_QT;

                // In this mode CustomAccNo is the payer's code, filled from
                // SelectCustomer.CustomerCode through Changed and the bill's change handler.
                if (string.IsNullOrEmpty(AddHAccounts.CustomAccNo))
                {
                    CustomShowMessage.ShowMessage.Invoke(null,
                        new EventHandlerArgs
                        {
                            Message = "请先选择代付人"
                        });
                    return false;
                }

                // A guest cannot pay on their own behalf: the selected payer's code must differ
                // from this bill's OrderNo, or its RelaCode for a group bill.
                if (string.Equals(AccountsOrders.OrderNo ?? AccountsOrders.RelaCode, SelectCustomer.CustomerCode))
                {
                    CustomShowMessage.ShowMessage.Invoke(null,
                     new EventHandlerArgs
                     {
                         Message = "不能自己给自己代付"
                     });
                    return false;
                }

                // The same outstanding-total check as in the other modes. Money is compared as a
                // nullable here, but the first check in this method has already ruled out null.
                if (Math.Round((AccountsOrders.Zxf ?? 0) + (AccountsOrders.Totalys ?? 0) - (AccountsOrders.Zsk ?? 0) + (AccountsOrders.Xj ?? 0) + (AccountsOrders.Yhk ?? 0) + (AccountsOrders.WxPAY ?? 0) + (AccountsOrders.ZfbPay ?? 0), 2) < AddHAccounts.Money)
                {
                    CustomShowMessage.ShowMessage.Invoke(null,
                     new EventHandlerArgs
                     {
                         Message = "个人代付不能大于当前结算额度"
                     });
                    return false;
                }

                // The main entry gets YYXM_JS_GZ_GRR, and hacpaid, keyed by the payer's code in
                // No, gets YYXM_JS_GZ_GRC. hacpaid points back to this bill through OrderNo in
                // CustomAccNo, without the RelaCode fallback used elsewhere.
                businesstype = Constants.YYXM_JS_GZ_GRR;//代付人
                hacpaid.BusinessType = Constants.YYXM_JS_GZ_GRC;//被代付人
                hacpaid.Money = AddHAccounts.Money;
                hacpaid.RoomNo = SelectCustomer.CustormerOther;
                hacpaid.No = AddHAccounts.CustomAccNo;
                hacpaid.Name = SelectCustomer.CustormerName;
                hacpaid.Remark = AddHAccounts.Remark;
                hacpaid.PaymentMethod = Constants.ZFFS_QT;
                hacpaid.Creater = user.UserId;
                hacpaid.ClassNo = classno;
                hacpaid.ArchivesNo = SelectCustomer.ArchivesNo;
                hacpaid.CustomAccNo = AccountsOrders.OrderNo;
                hacpaid.Num = 1;

                businessname = "他人支付";
                // The detail combines the payer's room number; for example, room 801 gives
                // "被801代付".
                businessdetail = "被" + hacpaid.RoomNo + "代付";
            }
            // Null totals are set to zero so the balance below can use .Value. The bill totals are
            // updated before saving; a save that fails later puts them back.
            var oldZsk = AccountsOrders.Zsk;
            var oldQtsk = AccountsOrders.Qtsk;
            var oldYe = AccountsOrders.Ye;
            if (AccountsOrders.Zsk == null) AccountsOrders.Zsk = 0;
            if (AccountsOrders.Zxf == null) AccountsOrders.Zxf = 0;
            AccountsOrders.Zsk = AccountsOrders.Zsk + AddHAccounts.Money;
            AccountsOrders.Qtsk = AccountsOrders.Qtsk + AddHAccounts.Money;
            // The balance is recomputed as receipts minus spending minus Totalys, rounded to two
            // places. For example, Zsk 300 plus a 200 charge gives 500; with Zxf 500 and Totalys
            // 0, Ye becomes 0.
            AccountsOrders.Ye = Math.Round(AccountsOrders.Zsk.Value - AccountsOrders.Zxf.Value - (AccountsOrders.Totalys ?? 0), 2);
          

            //判断授权进入的保存逻辑
            if (flag.Equals("1"))
            {
                // flag must be non-null. With "1", nothing is sent: the entry, with both side
                // records attached, is placed at the front of AddAccountsList for a later save,
                // and the updated bill totals are kept. Any other value takes the service path
                // below.
                AddAccountsList.Insert(0, new Model.HotelModels.Accounts
                {
                    Id = AddHAccounts.Id,
                    Money = AddHAccounts.Money,
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccName,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = businesstype,
                    BusinessDetail = businessdetail,
                    Remark = AddHAccounts.Remark,
                    PaymentMethod = paymentmethod,
                    CustomAccNo = AddHAccounts.CustomAccNo,
                    Creater = ((THUser)Common.User.GetUser()).UserId,
                    ClassNo = classno,
                    BusinessName = businessname,
                    HAccounts_paid = hacpaid,
                    HUnitAccount = huntaccount,
                    RoomCode = AccountsOrders.RoomCode,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1
                });
                // Sets IsVerifyPassword on the bill, as a successful service save also does.
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }


            // RoomNo falls back to AccName when the bill has no room number, whereas the queued
            // entry keeps the bill's RoomNo as is. This record also carries no Id or BusinessName.
            var addhaccounts = new THAccounts
            {
                Money = AddHAccounts.Money,
                No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                Name = AccName,
                RoomCode = AccountsOrders.RoomCode,
                RoomNo = string.IsNullOrWhiteSpace(AccountsOrders.RoomNo) ? AccName : AccountsOrders.RoomNo,
                BusinessType = businesstype,
                BusinessDetail = businessdetail,
                ClassNo = classno,
                Remark = AddHAccounts.Remark,
                PaymentMethod = paymentmethod,
                CustomAccNo = AddHAccounts.CustomAccNo,
                HAccounts_paid = hacpaid,
                HUnitAccount = huntaccount,
                ArchivesNo = AccountsOrders.ArchivesNo,
                Creater = ((THUser)Common.User.GetUser()).UserId,
                Num = 1
            };
            try
            {
                // The service's reply is always shown to the user. Only Constants.SUCCESS counts
                // as saved; any other text rolls the bill totals back.
                string message = ServiceConnect.HotelConnect.GuaHAccounts(addhaccounts, huntaccount, hacpaid);
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = message });
                if (message.Equals(Constants.SUCCESS))
                {
                    //授权成功
                    AccountsOrders.IsVerifyPassword = true;
                    return true;
                }
                AccountsOrders.Zsk = oldZsk;
                AccountsOrders.Qtsk = oldQtsk;
                AccountsOrders.Ye = oldYe;
                return false;
            }
            catch (Exception ex)
            {
                // An exception from the call gets the same rollback, is logged and shown, and the
                // method returns false.
                AccountsOrders.Zsk = oldZsk;
                AccountsOrders.Qtsk = oldQtsk;
                AccountsOrders.Ye = oldYe;
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = ex.Message });
                return false;
            }
        }

        private CheckInCustomer _selectCustomer;

        /// <summary>
        /// 挂账对象
        /// </summary>
        public CheckInCustomer SelectCustomer
        {
            // The chosen counterparty. The constructor writes a name directly into the lazily
            // created instance, and Changed reads CustomerCode, CustormerName and CustormerOther
            // from it.
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }

        private string _unitname;

        /// <summary>
        /// 单位名称
        /// </summary>
        public string Unitname
        {
            // The unit's display name, set by the constructor when the unit's contract and amount
            // allow charging, and set again by Changed in unit mode.
            get { return _unitname; }
            set
            {
                _unitname = value;
                RaisePropertyChanged("Unitname");
            }
        }

        private string _mediname;

        /// <summary>
        /// 中介名称
        /// </summary>
        public string Mediname
        {
            // The intermediary's display name, set under the same conditions as Unitname but for
            // intermediary mode.
            get { return _mediname; }
            set
            {
                _mediname = value;
                RaisePropertyChanged("Mediname");
            }
        }


        private string _roomname;
        /// <summary>
        /// 房号
        /// </summary>
        public string Roomname
        {
            // Set only by Changed in payer mode, in the format shown there.
            get { return _roomname; }
            set
            {
                _roomname = value;
                RaisePropertyChanged("Roomname");
            }
        }
    }
}
