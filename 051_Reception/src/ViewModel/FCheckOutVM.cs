/*
 * Drives a hotel reverse-checkout screen for an order. The constructor resolves the order and
 * either finds or creates the related order that receives the reversed entries, then loads its
 * accounts and totals through RefreshAccount and SetAccountOrderComputeData. The user stages new
 * entries in AddAccountsList, and DeleteCommand backs a staged entry out of the running totals.
 * SaveHandle sends the staged entries to the server against the related order and prints the
 * detail bill. For orders of type "6" it also cancels and later re-settles the credit-stay
 * payment. CancelHandle abandons the reverse checkout for the related order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using MELREVIO.Client.Services;
using Model.HotelModels;
using MELREVIO.Server.Models.User;
using Common;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using PrintDocument.DocumentRenderer;
using System.Collections.ObjectModel;
using Common.Event;
using System.Windows;
using ALMERO.SvcModel.Marketing;
using MELREVIO.Server.Models.Hotel;
using ALMERO.SvcModel;
using MELREVIO.Server.NewModel.Common;
using PrintDocument;
using MELREVIO.CommonBusiness;

namespace Reception.ViewModel
{
    /// <summary>
    /// Holds the state of one reverse checkout and is built for one OrderRelaModel, so every
    /// service call it makes is keyed by that order's numbers.
    /// </summary>
    public class FCheckOutVM : Common.ViewModelBase.BaseViewModel
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(FCheckOutVM));
        /// <summary>
        /// Order type read from the history order in the constructor. The value "6" switches
        /// SaveHandle onto the credit-stay path.
        /// </summary>
        public string orderType;
        /// <summary>
        /// Parsed from the history order's ThirdOrderNo, and only for type "6" orders. SaveHandle
        /// runs its credit cancel step only when this is above zero.
        /// </summary>
        private long tid;
        /// <summary>
        /// Money of the original credit-stay settlement entry, stored in SaveHandle before
        /// AddCreditSettleAccount reads it.
        /// </summary>
        private decimal settleMoney;
        /// <summary>
        /// Credit limit from the history order, or 0 when that limit is null. SaveHandle compares
        /// Sp against it before and after saving.
        /// </summary>
        private decimal otherFeeLimited;
        private THAccounts _addHAccounts;
        private Model.HotelModels.Accounts _selectAccounts;
        private ObservableCollection<Model.HotelModels.Accounts> _accounts;
        private Model.HotelModels.Accounts _selectAddAccounts;
        private ObservableCollection<Model.HotelModels.Accounts> _addAccounts;
        private Model.UserModels.AccountsOrder _statistical;
        private decimal? _disye;
        private decimal? _TotalSp;
        private TUHistoryOrder historyOrder;
        /// <summary>
        /// Related order that receives every saved entry and that CancelHandle cancels. It is
        /// always set by the end of a successful constructor.
        /// </summary>
        public TUOrderRela fCheckOrderRela;
        public List<YMVerificateLog> verificateLog;
        public List<THAccounts> verificateFF;
        private OrderRelaModel _selectOrders;

        /// <summary>
        /// Lazily creates an empty model so bindings never see null before the constructor assigns
        /// the real order.
        /// </summary>
        public OrderRelaModel SelectOrders
        {
            get
            {
                if (_selectOrders == null)
                {
                    _selectOrders = new OrderRelaModel();
                }
                return _selectOrders;
            }
            set
            {
                _selectOrders = value;
                this.RaisePropertyChanged("SelectOrders");
            }
        }

        /// <summary>
        /// Lazily created like the other bound properties, so reading it never returns null.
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
                this.RaisePropertyChanged("AddHAccounts");
            }
        }

        /// <summary>
        /// Existing account entries of the order, filled by RefreshAccount.
        /// </summary>
        public ObservableCollection<Model.HotelModels.Accounts> AccountsList
        {
            get
            {
                if (_accounts == null)
                {
                    _accounts = new ObservableCollection<Model.HotelModels.Accounts>();
                }
                return _accounts;
            }
            set
            {
                _accounts = value;
                this.RaisePropertyChanged("AccountsList");
            }
        }

        /// <summary>
        /// Falls back to a fresh empty Accounts when nothing is selected, so a null assignment is
        /// replaced on the next read.
        /// </summary>
        public Model.HotelModels.Accounts SelectAccounts
        {
            get
            {
                if (_selectAccounts == null)
                {
                    _selectAccounts = new Model.HotelModels.Accounts();
                }
                return _selectAccounts;
            }
            set
            {
                _selectAccounts = value;
                this.RaisePropertyChanged("SelectAccounts");
            }
        }

        /// <summary>
        /// New entries staged for this reverse checkout. SaveHandle converts each of them into a
        /// THAccounts row.
        /// </summary>
        public ObservableCollection<Model.HotelModels.Accounts> AddAccountsList
        {
            get
            {
                if (_addAccounts == null)
                {
                    _addAccounts = new ObservableCollection<Model.HotelModels.Accounts>();
                }
                return _addAccounts;
            }
            set
            {
                _addAccounts = value;
                this.RaisePropertyChanged("AddAccountsList");
            }
        }

        /// <summary>
        /// Staged entry currently selected. DeleteCommand sets it before removing the entry.
        /// </summary>
        public Model.HotelModels.Accounts SelectAddAccounts
        {
            get
            {
                if (_selectAddAccounts == null)
                {
                    _selectAddAccounts = new Model.HotelModels.Accounts();
                }
                return _selectAddAccounts;
            }
            set
            {
                _selectAddAccounts = value;
                // When the assigned entry's PayName equals Constants.ZFFS_WXin_Name or
                // Constants.ZFFS_Ali_Name, the setter clears isCanEnable on that entry object
                // itself, not on a copy.
                if (_selectAddAccounts != null)
                {
                    if (_selectAddAccounts.PayName == Constants.ZFFS_WXin_Name || _selectAddAccounts.PayName == Constants.ZFFS_Ali_Name)
                    {
                        _selectAddAccounts.isCanEnable = false;
                    }
                }
                this.RaisePropertyChanged("SelectAddAccounts");
            }
        }


        /// <summary>
        /// Totals of the order. The constructor points this at the same object as
        /// SelectOrders.UOrder, and SetAccountOrderComputeData overwrites its fields in place.
        /// </summary>
        public Model.UserModels.AccountsOrder Statistical
        {
            get
            {
                if (_statistical == null)
                {
                    _statistical = new Model.UserModels.AccountsOrder();
                }
                return _statistical;
            }
            set
            {
                _statistical = value;
                this.RaisePropertyChanged("Statistical");
            }
        }

        /// <summary>
        /// Label shown beside the balance figure; only the setter raises change notification.
        /// </summary>
        private string _labeltext = "平衡数:";

        public string LabelText
        {
            get { return _labeltext; }
            set { _labeltext = value; RaisePropertyChanged("LabelText"); }
        }

        public decimal? Disye
        {
            get { return _disye; }
            set { _disye = value; this.RaisePropertyChanged("Disye"); }
        }

        public decimal? TotalSp
        {
            get { return _TotalSp; }
            set { _TotalSp = value; this.RaisePropertyChanged("TotalSp"); }
        }

        /// <summary>
        /// Display name written onto every saved entry: the group name when the order has no room
        /// number, otherwise the guest name.
        /// </summary>
        private string AccName = string.Empty;

        /// <summary>
        /// 反结账，查询账目
        /// </summary>
        /// <param name="orderRelaModel"></param>
        public FCheckOutVM(OrderRelaModel orderRelaModel)
        {
            // Any failure during setup, including a failed lookup or number parse, is rethrown as
            // a plain Exception that carries only the original message.
            try
            {
                // An empty RoomNumber marks an order without a room, so the group name is used
                // instead of the guest name.
                if (string.IsNullOrEmpty(orderRelaModel.RoomNumber))
                {
                    AccName = orderRelaModel.UOrder.GroupName;
                }
                else
                {
                    AccName = orderRelaModel.UOrder.Name;
                }

                // SelectOrders must be assigned before the next lines, because they read UOrder
                // and RelaCode through it.
                SelectOrders = orderRelaModel;
                this.AccountsList.Clear();
                // Statistical and SelectOrders.UOrder become one shared object, so later writes
                // through either name, such as the Ye that DeleteCommand sets, show in both.
                Statistical = SelectOrders.UOrder;
                Statistical.RelaCode = SelectOrders.RelaCode;
                // Assigning the backing field skips the Disye change notification.
                this._disye = Statistical.Ye;

                TUOrderRela uor = new TUOrderRela { OrderNo = orderRelaModel.OrderNo };
                // Single() throws unless exactly one relation matches OrderNo, so the order must
                // already have a relation record.
                TUOrderRela uortmp = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(uor).Single();
                // Looks for a related order that already exists for this reverse checkout, with
                // InState "6" and InvoicState "1". SingleOrDefault returns null when none exists
                // and throws when there are several.
                fCheckOrderRela = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelatedOrderNo = orderRelaModel.OrderNo, InState = "6",InvoicState="1"}).SingleOrDefault();

                // When no related order exists yet, the server creates one from the original
                // relation, so a repeated open reuses the first related order.
                if (fCheckOrderRela == null)
                {
                    fCheckOrderRela = MELREVIO.Client.Services.ServiceConnect.UserConnect.SaveFCheckOutUOrderRela(uortmp);
                }

                //查询是不是信用住
                ObservableCollection<TUHistoryOrder> th = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder {CheckInno=this.SelectOrders.OrderNo });
                // With no history order, orderType stays null and the credit-stay path in
                // SaveHandle is never taken.
                if (th.Count > 0)
                {
                    this.historyOrder = th.First();
                    this.orderType = th.First().OrderType;
                    // Reads tid and the credit limit only for type "6". long.Parse throws on a
                    // ThirdOrderNo that is not numeric, and the catch below rethrows that error.
                    if (this.orderType == "6")
                    {
                        this.tid = long.Parse(th.First().ThirdOrderNo);
                        this.otherFeeLimited = th.First().CreditLimit == null ? 0 : th.First().CreditLimit.Value;

                    }
                }

                // Passing 0 makes RefreshAccount recompute Statistical as well as the list.
                RefreshAccount(0);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        //刷新账目
        public void RefreshAccount(int i)
        {
            // Picks the lookup key and the code passed as the second argument from GroupMark. "1"
            // and any value other than "2" both query by RelaCode with "#".
            THAccounts th = new THAccounts();
            BalanceMode<Model.HotelModels.Accounts> balance = new BalanceMode<Model.HotelModels.Accounts>();
            if (SelectOrders.GroupMark == "1")
            {
                th.RelaCode = SelectOrders.RelaCode;
                balance = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHAccountsAndBalance(th, "#");
            }
            else if (SelectOrders.GroupMark == "2")
            {
                // For GroupMark "2" the team is found by RelaCode. FirstOrDefault gives null when
                // no team matches, and reading ut.MaleCode below then throws.
                TUTeam ut = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = SelectOrders.RelaCode }).FirstOrDefault();
                // With no room number the query key is the RelaCode; otherwise it is this order's
                // own OrderNo.
                if (string.IsNullOrWhiteSpace(SelectOrders.RoomNumber))
                {
                    th.No = SelectOrders.RelaCode;
                    th.RelatedOrderNo = SelectOrders.RelaCode;
                }
                else
                {
                    th.No = SelectOrders.OrderNo;
                    th.RelatedOrderNo = SelectOrders.OrderNo;
                }
                balance = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHAccountsAndBalance(th, ut.MaleCode);
            }
            else
            {
                th.RelaCode = SelectOrders.RelaCode;
                balance = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHAccountsAndBalance(th, "#");
            }

            // Only 0 refreshes the totals; any other value reloads just the list.
            if (i == 0)
            {
                SetAccountOrderComputeData(balance, this.Statistical);
            }

            this.AccountsList.Clear();
            // Keeps only entries whose TransferState, SplitState and MergeState are each neither
            // "0" nor "1". A null state passes, so only entries with "0" or "1" in any of the
            // three are hidden.
            balance.List.Where(cc => cc.TransferState != "0" && cc.TransferState != "1" && cc.SplitState != "0" && cc.SplitState != "1" && cc.MergeState != "0" && cc.MergeState != "1").ToList().ForEach(cc => this.AccountsList.Add(cc));
            // Selects the first remaining entry. An empty list leaves the previous selection
            // unchanged.
            if (this.AccountsList.Count > 0)
            {
                SelectAccounts = this.AccountsList[0];
            }
        }

        /// <summary>
        /// 设置账目统计数据
        /// </summary>
        /// <param name="balance"></param>
        /// <param name="ao"></param>
        private void SetAccountOrderComputeData(BalanceMode<Model.HotelModels.Accounts> balance, Model.UserModels.AccountsOrder ao)
        {
            // Copies the server balance into ao field by field. Zxf and Zsk go through .Value, so
            // either being null throws, and the catch rethrows it.
            try
            {
                ao.YsYt = balance.OrderAccount.YsYt;
                ao.DisYe = balance.OrderAccount.DisYe;
                ao.Ye = balance.OrderAccount.Ye;
                ao.Ff = balance.OrderAccount.Ff;
                ao.Zxf = Math.Round(balance.OrderAccount.Zxf.Value, 2);
                ao.Cy = balance.OrderAccount.Cy;
                ao.Sp = balance.OrderAccount.Sp;

                // TotalSp is set to 0 when Sp is null, so bindings get a number.
                this.TotalSp = ao.Sp == null ? 0 : ao.Sp;//保存结账所需数据

                ao.Ysq = balance.OrderAccount.Ysq;
                ao.GFE = balance.OrderAccount.GFE;
                ao.Hydb = balance.OrderAccount.Hydb;
                ao.Xj = balance.OrderAccount.Xj;
                ao.Yhk = balance.OrderAccount.Yhk;
                ao.Hyk = balance.OrderAccount.Hyk;
                ao.Qtsk = balance.OrderAccount.Qtsk;
                ao.Zsk = Math.Round(balance.OrderAccount.Zsk.Value, 2);
                ao.ExistDeposit = balance.OrderAccount.ExistDeposit;
                ao.WxZfbPay = balance.OrderAccount.WxZfbPay;
                ao.WxPAY = balance.OrderAccount.WxPay;
                ao.ZfbPay = balance.OrderAccount.ZfbPay;
                ao.Unit = balance.OrderAccount.Unit;
                ao.Medi = balance.OrderAccount.Medi;
                ao.Grr = balance.OrderAccount.Grr;
                ao.Grc = balance.OrderAccount.Grc;
                ao.Md = balance.OrderAccount.Md;
                ao.Zp = balance.OrderAccount.Zp;
                ao.Djq = balance.OrderAccount.Djq;
                ao.Zdy = balance.OrderAccount.Zdy;
                ao.Fq = balance.OrderAccount.Fq;
                ao.Groupc = balance.OrderAccount.Groupc;
                ao.Groupr = balance.OrderAccount.Groupr;
                ao.Thirdxf = balance.OrderAccount.Third;
                // Totalys is the sum Grc + Groupc + Thirdxf, rounded to 2 places. If any part is
                // null the sum is null, and Convert.ToDecimal turns that into 0. Example: 10.005 +
                // 5 + 0 gives 15.00 under the default banker's rounding.
                ao.Totalys = Math.Round(Convert.ToDecimal(ao.Grc + ao.Groupc + ao.Thirdxf), 2);

                // Updates the backing field without raising the Disye change notification.
                this._disye = balance.OrderAccount.DisYe;//保存结账所需数据
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 结账
        /// </summary>
        /// <param name="Flag"></param>
        public bool SaveHandle(string Flag)
        {
            // Multiplier that turns amounts into hundredths for the credit-stay settle call.
            // Example: Ff 250.50 becomes 25050.
            int ayq = 100;
            // Runs the credit-stay pre-step only for type "6" orders with a parsed tid. It must
            // finish before the staged entries are copied below, because it adds two more entries
            // to AddAccountsList.
            if (this.orderType == "6" && tid > 0)
            {
                //先判断当前账项是不是杂费显示
                decimal? othermoney = 0;
                // Sums the staged entries whose BusinessType contains "YW-SR-XF". A null
                // BusinessType here throws.
                foreach (var it in AddAccountsList)
                {
                    if (it.BusinessType.Contains("YW-SR-XF"))
                    {
                        othermoney = othermoney + it.Money;
                    }
                }
                // Example: Sp 30, staged total 20 and limit 40 give 50 > 40, so the reverse
                // checkout is refused. If Sp is null the sum is null, the comparison is false, and
                // processing goes on.
                if (Statistical.Sp + othermoney > otherFeeLimited)//大于信用住额度
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "杂费大于限制额,反结账失败" });
                    return false;
                }
                else
                {
                    //取消信用住结账
                    try
                    {
                        // Cancels the existing credit-stay settlement first. Any result other than
                        // Constants.SUCCESS stops here before anything is saved locally.
                        string m = MELREVIO.Client.Services.ServiceConnect.HotelConnect.CreditCheckInSettleCancel(this.tid, "反结账冲调");
                        if (m != Constants.SUCCESS)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "取消信用住结账失败,原因:" + m });
                            return false;
                        }
                        else
                        {
                            //查找到原始记录
                            ObservableCollection<THAccounts> observableTHAccounts = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts
                            {
                                BusinessType = "YW-JS-SK-AliCreditIn",
                                No = this.SelectOrders.OrderNo
                            });
                            // The current shift number is stamped on the reversal entry as
                            // ClassNo.
                            string classNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo();
                            // When no original "YW-JS-SK-AliCreditIn" entry exists, no reversal or
                            // new settlement entry is staged, and the save still goes ahead.
                            if (observableTHAccounts.Count > 0)
                            {
                                // Builds a reversal of the first original settlement entry: same
                                // fields, Red = 1, Flag "1" and negated money. Example: 300
                                // becomes -300.00.
                                Model.HotelModels.Accounts accounts = new Model.HotelModels.Accounts()
                                {

                                    Id = observableTHAccounts.First().Id,
                                    ArchivesNo = observableTHAccounts.First().ArchivesNo,
                                    BusinessDetail = observableTHAccounts.First().BusinessDetail,
                                    BusinessType = observableTHAccounts.First().BusinessType,
                                    ClassNo = classNo,
                                    Creater = (Common.User.GetUser() as THUser).UserId,
                                    CustomAccNo = observableTHAccounts.First().CustomAccNo,
                                    No = observableTHAccounts.First().No,
                                    Name = AccName,

                                    Money = Math.Round((-observableTHAccounts.First().Money).Value, 2),
                                    RelaCode = observableTHAccounts.First().RelaCode,
                                    RoomNightNo = observableTHAccounts.First().RoomNightNo,
                                    RoomNo = observableTHAccounts.First().RoomNo,
                                    SerialNo = observableTHAccounts.First().SerialNo,
                                    VoucherNo = observableTHAccounts.First().VoucherNo,
                                    RoomCode = observableTHAccounts.First().RoomCode,


                                    Num = observableTHAccounts.First().Num,
                                    Page = observableTHAccounts.First().Page,
                                    PaymentMethod = observableTHAccounts.First().PaymentMethod,
                                    Red = 1,

                                    Remark = observableTHAccounts.First().Remark,
                                    WarehouseCode = observableTHAccounts.First().WarehouseCode,
                                    BusinessName = "完全冲调-信用住结账",
                                    Flag = "1",
                                    PayName = "信用住结账"
                                };
                                // Must be stored before AddCreditSettleAccount runs, because that
                                // method computes the new settlement amount from settleMoney.
                                settleMoney = observableTHAccounts.First().Money.Value;
                                // Stages the reversal, then the new settlement entry for
                                // settleMoney minus the current Ye.
                                AddAccountsList.Add(accounts);
                                //保存消费账项
                                AddCreditSettleAccount(this.SelectOrders.OrderNo, this.Statistical);
                            }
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


            // Copies every staged entry into a THAccounts row. The Name, No and Page fields are
            // remapped below, and other fields of the model are not carried over.
            THAccounts[] th = new THAccounts[AddAccountsList.Count];
            int i = 0;
            foreach (var s in AddAccountsList)
            {
                THAccounts th1 = new THAccounts();
                th1.Id = s.Id;
                th1.ArchivesNo = s.ArchivesNo;
                th1.BusinessDetail = s.BusinessDetail;
                th1.BusinessType = s.BusinessType;
                th1.ClassNo = s.ClassNo;
                th1.ConsumeTime = s.ConsumeTime;
                th1.CreateTime = s.CreateTime;
                th1.Creater = s.Creater;
                th1.CustomAccNo = s.CustomAccNo;
                // Every row is filed under the related order's number, not the number the entry
                // carried.
                th1.No = fCheckOrderRela.OrderNo;
                th1.Name = AccName;
                // The entry's own No is kept in Page, so the link to its source order is
                // preserved.
                th1.Page = s.No;
                th1.Num = s.Num;
                th1.PaymentMethod = s.PaymentMethod;
                th1.Red = s.Red;
                th1.RelaCode = s.RelaCode;
                th1.Money = s.Money;
                th1.Remark = s.Remark;
                th1.RoomNightNo = s.RoomNightNo;
                th1.RoomNo = s.RoomNo;
                th1.SerialNo = s.SerialNo;
                th1.VoucherNo = s.VoucherNo;
                th1.Flag = s.Flag;
                th1.Info = s.Info;
                th1.HUnitAccount = s.HUnitAccount;
                th1.HAccounts_paid = s.HAccounts_paid;
                th1.WarehouseCode = s.WarehouseCode;
                th1.RoomCode = s.RoomCode;

                th[i] = th1;
                i++;
            }

            // Sends a fresh copy of the related order's fields with the rows.
            TUOrderRela tur = new TUOrderRela();
            tur.Id = fCheckOrderRela.Id;
            tur.RelaCode = fCheckOrderRela.RelaCode;
            tur.OrderNo = fCheckOrderRela.OrderNo;
            tur.InvoicState = fCheckOrderRela.InvoicState;
            tur.InState = fCheckOrderRela.InState;
            tur.Source = fCheckOrderRela.Source;
            tur.MainMark = fCheckOrderRela.MainMark;
            tur.GroupMark = fCheckOrderRela.GroupMark;
            tur.CreateTime = fCheckOrderRela.CreateTime;
            tur.Hotelcode = fCheckOrderRela.Hotelcode;
            tur.Ledger = fCheckOrderRela.Ledger;
            tur.GoWhy = fCheckOrderRela.GoWhy;
            tur.RelatedOrderNo = fCheckOrderRela.RelatedOrderNo;

            try
            {
                // Whatever message the server returns is shown to the user, whether it reports
                // success or failure.
                string msg = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SaveFCheckOut(th.ToList(), tur);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = msg });
                // Prints the detail bill for the related order only when the save succeeded.
                if (msg == Constants.SUCCESS) //打印消费明细
                {
                    PrintDocument.CommonPrintNew.Print<DetailBillPrintModelS>(MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(fCheckOrderRela.RelaCode, (Common.User.GetUser() as THUser).HotelCode, "MXZD", fCheckOrderRela.OrderNo, 0, true, ""), new DetailBillRendererNew());
                }

                // Past this point a successful result means the reverse checkout is already saved
                // on the server. A later false reports only the credit-stay step.
                if (msg.Equals(Constants.SUCCESS))
                {
                    //判断是不是信用住订单，根据账目更新结账信息
                    if (this.orderType == "6")
                    {
                        // Reloads the balance by RelaCode with "#", whatever GroupMark is, and
                        // rewrites Statistical from it.
                        BalanceMode<Model.HotelModels.Accounts> balance = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { RelaCode = this.SelectOrders.RelaCode}, "#");
                        //重新生成账项统计
                        this.SetAccountOrderComputeData(balance, this.Statistical);
                        // Example: Sp 55 and limit 40 ask the user to collect 15 first.
                        if (this.Statistical.Sp > otherFeeLimited)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "杂费大于限制额,请先收款" + (this.Statistical.Sp - otherFeeLimited).ToString() + "元" });
                            return false;
                        }
                        else
                        {
                            // A credit-stay order is settled only when Ff is above zero. Zero or
                            // null Ff leads to the refusal message.
                            if (this.Statistical.Ff > 0)
                            {
                                // Amounts go to the settle call in hundredths. other is capped at
                                // the limit. Example: Ff 250.50 and Sp 30 with limit 40 give 25050
                                // and 3000.
                                var fangfei = (this.Statistical.Ff * ayq);
                                var other = ((this.Statistical.Sp >= otherFeeLimited) ? otherFeeLimited * 100 : (this.Statistical.Sp * ayq));

                                // historyOrder is non-null here, because the constructor assigns
                                // orderType only together with it. A blank CheckInno skips the
                                // settle call and still returns true.
                                if (!string.IsNullOrWhiteSpace(this.historyOrder.CheckInno))
                                {
                                    var thistoryorder = new TUOrder
                                    {
                                        OrderNo = this.historyOrder.CheckInno,
                                        RoomNo = this.historyOrder.Roomno,
                                        OrderSource = this.historyOrder.OrderSource,
                                        OrderType = this.historyOrder.OrderType,
                                        ThirdOrderNo = this.historyOrder.ThirdOrderNo
                                    };

                                    //立即结账
                                    var settleResult = MELREVIO.Client.Services.ServiceConnect.HotelConnect.CreditCheckInSettle(thistoryorder, fangfei.Value, other.Value);
                                    // A failed settlement is written to the check-in log before
                                    // the user is told.
                                    if (settleResult != Constants.SUCCESS)
                                    {
                                        TUCheckInLog cl = new TUCheckInLog();
                                        cl.HotelCode = this.historyOrder.Hotelcode;
                                        cl.Ip = (Common.User.GetUser() as THUser).Ip;
                                        cl.Name = (Common.User.GetUser() as THUser).Name;
                                        cl.RoomNo = this.historyOrder.Roomno;
                                        cl.OrderNo = this.historyOrder.CheckInno;
                                        // Turns the hundredths back into money. Example: (25050 +
                                        // 3000) / 100 = 280.50.
                                        cl.Price = Math.Round(((fangfei + other)).Value / 100, 2);
                                        cl.BusinessType = "Y5-0";
                                        cl.BusinessDetail = "反结账日志(信用住订单结账失败/结账时间：" + DateTime.Now + "/房间号:" + cl.RoomNo + "/金额：" + cl.Price + ")";
                                        cl.Bigbusinesstype = "Y5";
                                        cl.CreateTime = DateTime.Now;
                                        MELREVIO.Client.Services.ServiceConnect.UserConnect.SaveUCheckInLog(cl);
                                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "信用住订单结账失败,原因:" + settleResult });
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                return true;
                            }
                            else
                            {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "信用住订单不能零房费结账。" });
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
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

        /// <summary>
        ///  反结账取消
        /// </summary>
        public void CancelHandle()
        {
            // Cancels the checkout of the related order that the constructor found or created.
            MELREVIO.Client.Services.ServiceConnect.UserConnect.CancelCheckOut(fCheckOrderRela.OrderNo);
        }


        /// <summary>
        /// 增加信用住订单的账项
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="accountsOrder"></param>
        public void AddCreditSettleAccount(string orderNo, Model.UserModels.AccountsOrder accountsOrder)
        {
            // The local orderType hides the field. It is looked up again from the history order of
            // orderNo, so this method works for any order passed to it.
            string orderType = null;
            ObservableCollection<TUHistoryOrder> th = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = orderNo });
            if (th.Count > 0)
                orderType = th.First().OrderType;

            // Only type "6" orders get a settlement entry, so for any other order this method
            // stages nothing.
            if (orderType == "6")
            {
                string classNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo();
                // New credit-stay settlement for settleMoney minus Ye, rounded to 2 places.
                // Example: settleMoney 300 and Ye 50 give 250.00. th is non-empty here, because
                // orderType is "6" only when a history order was found.
                AddAccountsList.Add(new Model.HotelModels.Accounts()
                {
                    ArchivesNo = accountsOrder.ArchivesNo,
                    BusinessDetail = "信用住结账",
                    BusinessType = "YW-JS-SK-AliCreditIn",
                    ClassNo = classNo,
                    Creater = (Common.User.GetUser() as THUser).UserId,
                    CustomAccNo = accountsOrder.MemberAccNo,
                    No = th.First().CheckInno,
                    Name = AccName,
                    Money = Math.Round(Convert.ToDecimal(settleMoney - accountsOrder.Ye), 2),
                    RoomNo = th.First().Roomno,
                    RoomCode = th.First().RoomCode,
                    PaymentMethod = "ZFFS-AliCreditIn",
                    PayName = "信用住结账",
                    BusinessName = "信用住结账"
                });
            }


        }

        #region 删除账项

        /// <summary>
        /// 删除账目
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="accountsorder"></param>
        public void DeleteCommand(Model.HotelModels.Accounts obj, Model.UserModels.AccountsOrder accountsorder)
        {
            // Going through the property applies the setter's PayName rule to obj and raises a
            // change notification before the entry is removed.
            SelectAddAccounts = obj;

            try
            {
                // These two deposit types are only removed from the staged list. They change no
                // totals and do not rebalance Ye.
                if (SelectAddAccounts.BusinessType == Constants.YYXM_JS_YJ_YSQ || SelectAddAccounts.BusinessType == Constants.YYXM_JS_YJ_HYDB)
                {
                    this.AddAccountsList.Remove(SelectAddAccounts);
                }
                else
                {
                    // Backs the entry's Money out of the matching totals, then sets Ye to Zsk -
                    // Zxf - Totalys, rounded. Red 1 entries of type YYXM_JS_GZ_GRC add to Zsk,
                    // while other entries add to it only for the two refund types and otherwise
                    // subtract.
                    if (SelectAddAccounts.Red == 1)
                    {
                        // Entries whose type starts with either prefix reduce Zxf, and then Ff or
                        // Sp according to the prefix. Example: deleting 200 lowers Zxf from 800 to
                        // 600 and Ff from 500 to 300.
                        if (SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_FF) || SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_XF))
                        {
                            accountsorder.Zxf = accountsorder.Zxf - SelectAddAccounts.Money;
                            if (SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_FF))
                            {
                                accountsorder.Ff = accountsorder.Ff - SelectAddAccounts.Money;
                            }
                            else if (SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_XF))
                            {
                                //计算杂费
                                accountsorder.Sp = accountsorder.Sp - SelectAddAccounts.Money;
                            }

                        }
                        else if (SelectAddAccounts.BusinessType.Equals(Constants.YYXM_JS_TK_XJ))
                        {
                            // Cash refund entries add their Money back to both Xj and Zsk.
                            accountsorder.Xj = accountsorder.Xj + SelectAddAccounts.Money;
                            accountsorder.Zsk = accountsorder.Zsk + SelectAddAccounts.Money;
                        }
                        else if (SelectAddAccounts.BusinessType.Equals(Constants.YYXM_JS_TK_YHK))
                        {
                            accountsorder.Yhk = accountsorder.Yhk + SelectAddAccounts.Money;
                            accountsorder.Zsk = accountsorder.Zsk + SelectAddAccounts.Money;
                        }
                        else if (SelectAddAccounts.BusinessType.Equals(Constants.YYXM_JS_GZ_GRC))
                        {
                            // Only Zsk changes for this type. Xj, Yhk and the other payment totals
                            // stay as they are.
                            accountsorder.Zsk = accountsorder.Zsk + SelectAddAccounts.Money;
                        }
                        else
                        {
                            // Every other type is subtracted from Zsk.
                            accountsorder.Zsk = accountsorder.Zsk - SelectAddAccounts.Money;
                        }
                        // These types also reduce Qtsk, on top of the Zsk change above.
                        if (SelectAddAccounts.BusinessType == "YW-JS-GZ-DW" || SelectAddAccounts.BusinessType == "YW-JS-GZ-ZJ" || SelectAddAccounts.BusinessType == "YW-JS-ZP" || SelectAddAccounts.BusinessType == "YW-JS-DJJ" || SelectAddAccounts.BusinessType.Contains("YW-JS-ZDY") || SelectAddAccounts.BusinessType == "YW-JS-MD")
                        {
                            accountsorder.Qtsk = accountsorder.Qtsk - SelectAddAccounts.Money;
                        }

                        // This type also reduces Hyk, on top of the Zsk change above.
                        if (SelectAddAccounts.BusinessType == "YW-JS-SK-HYK")
                        {
                            accountsorder.Hyk = accountsorder.Hyk - SelectAddAccounts.Money;
                        }
                    }
                    else
                    {
                        // Entries that are not Red 1 test the refund types before the prefixes.
                        // Here YYXM_JS_GZ_GRC falls to the last branch and is subtracted from Zsk.
                        if (SelectAddAccounts.BusinessType == Constants.YYXM_JS_TK_XJ)
                        {
                            accountsorder.Zsk = accountsorder.Zsk + SelectAddAccounts.Money;
                            accountsorder.Xj = accountsorder.Xj + SelectAddAccounts.Money;
                        }
                        else if (SelectAddAccounts.BusinessType == Constants.YYXM_JS_TK_YHK)
                        {
                            accountsorder.Zsk = accountsorder.Zsk + SelectAddAccounts.Money;
                            accountsorder.Yhk = accountsorder.Yhk + SelectAddAccounts.Money;
                        }
                        else if (SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_FF) || SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_XF))
                        {
                            // Same prefix handling as in the Red 1 branch: reduce Zxf, then Ff or
                            // Sp.
                            accountsorder.Zxf = accountsorder.Zxf - SelectAddAccounts.Money;
                            if (SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_FF))
                            {
                                accountsorder.Ff = accountsorder.Ff - SelectAddAccounts.Money;
                            }
                            else if (SelectAddAccounts.BusinessType.StartsWith(Constants.YYXM_SR_XF))
                            {
                                //计算杂费
                                accountsorder.Sp = accountsorder.Sp - SelectAddAccounts.Money;
                            }
                        }
                        else
                        {
                            // Every other type is subtracted from Zsk.
                            accountsorder.Zsk = accountsorder.Zsk - SelectAddAccounts.Money;
                        }
                        // Same Qtsk and Hyk rules as in the Red 1 branch.
                        if (SelectAddAccounts.BusinessType == "YW-JS-GZ-DW" || SelectAddAccounts.BusinessType == "YW-JS-GZ-ZJ" || SelectAddAccounts.BusinessType == "YW-JS-ZP" || SelectAddAccounts.BusinessType == "YW-JS-DJJ" || SelectAddAccounts.BusinessType.Contains("YW-JS-ZDY") || SelectAddAccounts.BusinessType == "YW-JS-MD")
                        {
                            accountsorder.Qtsk = accountsorder.Qtsk - SelectAddAccounts.Money;
                        }

                        if (SelectAddAccounts.BusinessType == "YW-JS-SK-HYK")
                        {
                            accountsorder.Hyk = accountsorder.Hyk - SelectAddAccounts.Money;
                        }

                    }

                    //重新计算平衡
                    SelectOrders.UOrder.Ye = Math.Round(Convert.ToDecimal(accountsorder.Zsk - accountsorder.Zxf - accountsorder.Totalys), 2);
                    // The entry leaves the staged list only after the totals and Ye are updated.
                    // Example: Zsk 700, Zxf 600 and Totalys 0 give Ye 100.00. An exception above
                    // leaves the entry in place.
                    this.AddAccountsList.Remove(SelectAddAccounts);

                }

            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

    }
}
