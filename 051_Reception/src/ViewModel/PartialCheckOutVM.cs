/*
 * Backs a partial check-out screen. It loads an order's eligible bill entries, lets the user tick
 * some of them, and keeps a running balance for the ticked set. It then posts the ticked entries,
 * plus any newly added settlement entries, to the hotel service and prints a detail bill. The
 * constructor filters the entries, enriches them with server figures and puts them in
 * AccountsList. The select commands and the Add/DeleteBalanceAccounts pair keep
 * SelectedAccountsItems, SelectOrders and Statistical in step, while Disye and LabelText show the
 * size and direction of the balance. On a successful save SaveHandle calls PrintMXZD_Invoice,
 * which reuses the timestamp SaveHandle stored in dt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common.Event;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Commands;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Common;
using Common.CommBusiness;
using Common.ViewModelBase;
using Model;
using Model.HotelModels;
using Model.UserModels;

namespace Reception.ViewModel
{
    /// <summary>
    /// View model whose shared state is SelectOrders (running totals and balance Ye of the ticked
    /// entries), Statistical (copies of Zxf, Zsk and Totalys) and the two entry lists; the methods
    /// change these objects in place rather than returning values.
    /// </summary>
    public class PartialCheckOutVM : BaseViewModel
    {
        private ObservableCollection<Accounts> accountsinfo;
        /// <summary>
        /// Time of the last SaveHandle call; added entries are saved with this time and
        /// PrintMXZD_Invoice prints the same time for them.
        /// </summary>
        private DateTime dt;
        private AccountsOrder _selectOrders;
        private THAccounts _addHAccounts;
        private ObservableCollection<Accounts> _accounts;
        private Accounts _selectAccounts;
        private ObservableCollection<Accounts> _addAccounts;
        private Accounts _selectAddAccounts;
        private AccountsOrder _statistical;
        /// <summary>
        /// Backing field for Disye: the absolute value of the balance, with its sign shown through
        /// _labeltext instead.
        /// </summary>
        private decimal? _disye;
        private string _RoomNo;
        private string _Name;
        private string _RoomTypeTitle;
        /// <summary>
        /// Neutral caption shown until a non-zero balance replaces it with the refund or collect
        /// caption; a zero balance later on leaves the last caption in place.
        /// </summary>
        private string _labeltext = "平衡数:";
        /// <summary>
        /// Tri-state for the header checkbox: true when all entries are ticked, false when none
        /// are, null for a partial selection.
        /// </summary>
        private bool? _IsAllChecked = false;
        /// <summary>
        /// Created eagerly, so ExecSelectItem, SaveHandle and the pay helpers can use it without a
        /// null check.
        /// </summary>
        private ObservableCollection<Accounts> _SelectedAccountsItems = new ObservableCollection<Accounts>();

        public PartialCheckOutVM(OrderRelaModel orderRelaModel)
        {
        }
        /// <summary>
        /// Builds the list of entries that may be settled. An entry is kept only if the server's
        /// balance query returns a row with the same Id; that row's per-payment breakdown is copied
        /// onto the entry, and the entry starts unticked. If the server returns two rows with one
        /// Id, the entry is added twice.
        /// </summary>
        public PartialCheckOutVM(ObservableCollection<Accounts> accountsList, AccountsOrder Accountsorder)
        {
            // The all-orders pseudo-order takes only a Name; any other order must be a TUOrder, or
            // the RoomNo cast throws.
            if (Accountsorder.Name == "全部订单")
            {
                Name = Accountsorder.Name;
            }
            else
            {
                RoomTypeTitle = Accountsorder.RoomTypeTitle;
                RoomNo = ((TUOrder)Accountsorder).RoomNo;
                Name = Accountsorder.Name;
            }
            SelectOrders = Accountsorder;
            AccountsList.Clear();
            // Only RelaCode is set, so the balance query covers the whole order relation rather
            // than a single entry.
            THAccounts selectAccounts = new THAccounts();
            selectAccounts.RelaCode = Accountsorder.RelaCode;
            //选出付款账务
            var listHAccounts = accountsList.Copy().Where(p =>
                                      p.InvoicState != "1" &&(p.Red!=1)&& p.IsAuto != "yes" && p.IsAuto !="yess"
                                      && ((THAccounts)p).BusinessType != "YW-JS-YJ-AliYSQ"
                                      &&((THAccounts)p).BusinessType != "YW-JS-YJ-WxYSQ").ToList();
            // The filter above drops invoiced entries (InvoicState "1"), entries with Red 1,
            // auto-posted entries (IsAuto "yes" or "yess") and Alipay/WeChat pre-authorisation
            // deposits; every entry that reaches the BusinessType tests must be a THAccounts for
            // the cast.
            var listInfo = ServiceConnect.HotelConnect.SelectTHAccountsSingleYuee(selectAccounts);

            // Matches filtered entries to server rows by Id; entries with no matching row never
            // reach AccountsList.
            foreach (var item in listHAccounts)
            {
                foreach (var item1 in listInfo)
                {
                    if (((THAccounts)item).Id == ((THAccounts)item1).Id)
                    {
                        // Overwrites the local breakdown with the server's figures, which
                        // AddBalanceAccounts and SelectAccoutsItem later sum.
                        item.Ff = item1.Ff;
                        item.Sp = item1.Sp;
                        item.Cy = item1.Cy;
                        item.Ysq = item1.Ysq;
                        item.Hydb = item1.Hydb;
                        item.Xj = item1.Xj;
                        item.Yhk = item1.Yhk;
                        item.Hyk = item1.Hyk;
                        item.Qtsk = item1.Qtsk;
                        item.Grr = item1.Grr;
                        item.Grc = item1.Grc;
                        item.Groupr = item1.Groupr;
                        item.Groupc = item1.Groupc;
                        item.Third = item1.Third;
                        item.ExistDeposit = item1.ExistDeposit;
                        item.AliPay = item1.AliPay;
                        item.WechatPay = item1.WechatPay;
                        item.Zxf = item1.Zxf;
                        item.Zsk = item1.Zsk;
                        item.OtherReceivables = item1.OtherReceivables;
                        item.Ye = item1.Ye;
                        item.YsYt = item1.YsYt;
                        // Starts unticked, consistent with the zeroed totals below.
                        item.IsCheck = false;
                        AccountsList.Add(item);
                    }
                }

            }
            // Nothing is ticked yet, so the totals start at zero; SelectAccoutsItem casts
            // Statistical.Zsk to decimal, so it must be non-null, as it is from here on.
            Statistical.Zxf = 0;
            Statistical.Zsk = 0;
            Statistical.Totalys = 0;
            Disye = 0;
        }

        /// <summary>
        /// Appends a ticked receipt entry: paytype true makes a WeChat receipt and false an Alipay
        /// receipt. Money, Ye and Zsk all equal money, and the matching WxPay or ZfbPay field is
        /// set. The entry goes into both AccountsList and SelectedAccountsItems, but the running
        /// totals in SelectOrders are not changed here.
        /// </summary>
        public void AddShoukuanAccList(bool paytype, decimal? money, long? id)
        {
            if (paytype)
            {
                // User and settlement lookups are service calls; FirstOrDefault().Name needs a
                // settlement row for the code, otherwise it throws NullReferenceException.
                var userName = ServiceConnect.HotelConnect.SearchHUser(new THUser() { UserId = User.GetUser().UserId });
                var businessType = Constants.YYXM_JS_SK_WXinPay;
                var detail = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = businessType }).FirstOrDefault().Name;
                Accounts account = new Accounts
                {
                    Id = id,
                    BusinessType = businessType,
                    ConsumeTime = DateTime.Now,
                    BusinessDetail = detail,

                    BusinessName = "微信收款",
                    Num = 1,
                    Money = money,
                    Zxf = 0,
                    //收款字典表 业务细项 
                    Remark = "微信收款",
                    WxPay = money,
                    Ye = money,
                    Zsk = money,
                    UserName = userName,
                    IsCheck = true
                };
                AccountsList.Add(account);
                SelectedAccountsItems.Add(account);
                // Set to the indeterminate state without counting entries; ExecSelectItem
                // recomputes the real state on the next tick.
                IsAllChecked = null;
            }
            else
            {
                // Same flow as the WeChat branch, using the Alipay code and the ZfbPay field.
                var userName = ServiceConnect.HotelConnect.SearchHUser(new THUser() { UserId = User.GetUser().UserId });
                var businessType = Constants.YYXM_JS_SK_AliPay;
                var detail = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = businessType }).FirstOrDefault().Name;
                Accounts account = new Accounts
                {
                    Id = id,
                    BusinessType = businessType,
                    ConsumeTime = DateTime.Now,
                    BusinessDetail = detail,
                    BusinessName = "支付宝收款",
                    Num = 1,
                    Money = money,
                    Zxf = 0,
                    //收款字典表 业务细项
                    Remark = "支付宝收款",
                    ZfbPay = money,
                    Ye = money,
                    Zsk = money,
                    UserName = userName,
                    IsCheck = true
                };
                AccountsList.Add(account);
                SelectedAccountsItems.Add(account);
                IsAllChecked = null;
            }

        }

        /// <summary>
        /// Refund counterpart of AddShoukuanAccList: paytype true is a WeChat refund, false an
        /// Alipay refund. Ye and Zsk are -money, so a refund of 100 keeps Money 100 but carries Ye
        /// and Zsk of -100; no WxPay or ZfbPay field is set.
        /// </summary>
        public void AddTuikuanAccList(bool paytype, decimal? money, long? id)
        {
            if (paytype)
            {
                var userName = ServiceConnect.HotelConnect.SearchHUser(new THUser() { UserId = User.GetUser().UserId });
                // Refund codes are literals here, while the receipt codes above come from
                // Constants.
                var businessType = "YW-DWJS-TK-WeChatPay";
                var detail = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = businessType }).FirstOrDefault().Name;
                Accounts account = new Accounts
                {
                    Id = id,
                    BusinessType = businessType,
                    ConsumeTime = DateTime.Now,
                    BusinessDetail = detail,

                    BusinessName = "微信退款",
                    Num = 1,
                    Money = money,
                    Zxf = 0,
                    //收款字典表 业务细项 
                    Remark = "微信退款",
                    Ye = -money,
                    Zsk = -money,
                    UserName = userName,
                    IsCheck = true
                };
                AccountsList.Add(account);
                SelectedAccountsItems.Add(account);
                IsAllChecked = null;
            }
            else
            {
                var userName = ServiceConnect.HotelConnect.SearchHUser(new THUser() { UserId = User.GetUser().UserId });
                var businessType = "YW-DWJS-TK-AliPay";
                var detail = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = businessType }).FirstOrDefault().Name;
                Accounts account = new Accounts
                {
                    Id = id,
                    BusinessType = businessType,
                    ConsumeTime = DateTime.Now,
                    BusinessDetail = detail,
                    BusinessName = "支付宝退款",
                    Num = 1,
                    Money = money,
                    Zxf = 0,
                    Ye = -money,
                    Zsk = -money,
                    //收款字典表 业务细项
                    Remark = "支付宝退款",
                    UserName = userName,
                    IsCheck = true
                };
                AccountsList.Add(account);
                SelectedAccountsItems.Add(account);
                IsAllChecked = null;
            }

        }

        /// <summary>
        /// Fetches the P-ZDTMDY system constant for the current hotel on every read, so
        /// SaveHandle's two reads make two service calls.
        /// </summary>
        private THSysConstant ZDTM
        {
            get { return ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "P-ZDTMDY", HotelCode = User.GetUser().HotelCode }).FirstOrDefault(); }
        }
        /// <summary>
        /// Posts the partial check-out. Ticked entries are copied field by field into THAccounts;
        /// the per-payment breakdown fields are not part of the copy. When AddAccountsList has
        /// entries they are posted as well, with no balance check. Otherwise ticked entries alone
        /// are posted only when SelectOrders.Ye is exactly 0, and a null Ye also fails that test.
        /// Returns true only when the service replies Constants.SUCCESS, after printing the bill.
        /// </summary>
        public bool SaveHandle(string Flag)
        {
            // Captured once so the saved added entries and the printed bill carry the same time.
            dt = DateTime.Now;
            bool appendMark = false;
            if (ZDTM != null)
            {
                // A constant value of "1" appends the partial-checkout marker to every posted
                // BusinessDetail, so a detail X is posted as X(部分结账).
                appendMark = (ZDTM.FirstValue == "1" ? true : false);
            }
            // Sized exactly to the selection; i indexes this array and is reset for the
            // added-entries array.
            THAccounts[] selectedAccoutns = new THAccounts[SelectedAccountsItems.Count];
            int i = 0;
            foreach (var item in SelectedAccountsItems)
            {
                THAccounts tHAccounts = new THAccounts
                {
                    Id = item.Id,
                    ArchivesNo = item.ArchivesNo,
                    BusinessDetail = appendMark ? item.BusinessDetail + "(部分结账)" : item.BusinessDetail,
                    BusinessType = item.BusinessType,
                    ClassNo = item.ClassNo,
                    ConsumeTime = item.ConsumeTime,
                    CreateTime = item.CreateTime,
                    Creater = item.Creater,
                    CustomAccNo = item.CustomAccNo,
                    No = item.No,
                    Name = item.Name,
                    Num = item.Num,
                    Page = item.Page,
                    PaymentMethod = item.PaymentMethod,
                    Red = item.Red,
                    RelaCode = item.RelaCode,
                    Money = item.Money,
                    Remark = item.Remark,
                    RoomNightNo = item.RoomNightNo,
                    RoomNo = item.RoomNo,
                    SerialNo = item.SerialNo,
                    VoucherNo = item.VoucherNo,
                    Flag = item.Flag,
                    Info = item.Info,
                    HUnitAccount = item.HUnitAccount,
                    HAccounts_paid = item.HAccounts_paid,
                    WarehouseCode = item.WarehouseCode,
                    RoomCode = item.RoomCode
                };
                selectedAccoutns[i] = tHAccounts;
                i++;
            }
            //添加账务
            if (AddAccountsList.Count > 0)
            {
                // Added entries take the save time dt instead of their own ConsumeTime.
                THAccounts[] addAccounts = new THAccounts[AddAccountsList.Count];
                i = 0;
                foreach (var item in AddAccountsList)
                {

                    THAccounts tHAccounts = new THAccounts
                    {

                        Id = item.Id,
                        ArchivesNo = item.ArchivesNo,
                        BusinessDetail = appendMark ? item.BusinessDetail + "(部分结账)" : item.BusinessDetail,
                        BusinessType = item.BusinessType,
                        ClassNo = item.ClassNo,
                        ConsumeTime = dt,
                        CreateTime = item.CreateTime,
                        Creater = item.Creater,
                        CustomAccNo = item.CustomAccNo,
                        No = item.No,
                        Name = item.Name,
                        Num = item.Num,
                        Page = item.Page,
                        PaymentMethod = item.PaymentMethod,
                        Red = item.Red,
                        RelaCode = item.RelaCode,
                        Money = item.Money,
                        Remark = item.Remark,
                        RoomNightNo = item.RoomNightNo,
                        RoomNo = item.RoomNo,
                        SerialNo = item.SerialNo,
                        VoucherNo = item.VoucherNo,
                        Flag = item.Flag,
                        Info = item.Info,
                        HUnitAccount = item.HUnitAccount,
                        HAccounts_paid = item.HAccounts_paid,
                        WarehouseCode = item.WarehouseCode,
                        RoomCode = item.RoomCode

                    };
                    addAccounts[i] = tHAccounts;
                    i++;
                }
                // The order relation and order number tell the service which order the entries are
                // settled against.
                var model = new TUOrderRela
                {
                    RelaCode = SelectOrders.RelaCode,
                    OrderNo = SelectOrders.OrderNo
                };
                // The service's reply text is shown as-is, whether it reports success or an error.
                var message = ServiceConnect.HotelConnect.SavePartialAccounts(addAccounts.ToList(), selectedAccoutns.ToList(), model);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = message });
                if (message.Equals(Constants.SUCCESS))
                {
                    PrintMXZD_Invoice();
                    return true;
                }
                return false;
            }
            else if (SelectedAccountsItems.Count > 0)
            {
                //账务未平不能提交
                if (SelectOrders.Ye != 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "账务未平不能提交" });
                    return false;
                }
                var model = new TUOrderRela();
                model.RelaCode = SelectOrders.RelaCode;
                model.OrderNo = SelectOrders.OrderNo;
                // A null add list means only existing entries are moved.
                var message = ServiceConnect.HotelConnect.SavePartialAccounts(null, selectedAccoutns.ToList(), model);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = message });
                if (message.Equals(Constants.SUCCESS))
                {
                    PrintMXZD_Invoice();
                    return true;
                }
                return false;
            }
            // Reached when nothing is ticked and nothing was added.
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择账务！" });
            return false;
        }

        /// <summary>
        /// 打印明细账单
        /// </summary>
        private void PrintMXZD_Invoice()
        {
            // Builds and prints the detail bill for SelectOrders from three sources of lines:
            // ticked entries other than YW-JS-GZ-GFC, server rows fetched for the ticked entries'
            // CustomAccNo values, and AddAccountsList. The totals come from Statistical and
            // SelectOrders, so the balance methods and SaveHandle's dt must already be set.
            AccountsOrder order = SelectOrders;
            THHotel hotel = User.GetHotel();
            HUser user = User.GetUser();

            TUMember model;
            // An order without a member gets an empty TUMember, so the member fields below read
            // nulls.
            if (string.IsNullOrWhiteSpace(order.MemberAccNo))
            {
                model = new TUMember();
            }
            else
            {
                model = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = order.MemberAccNo }).FirstOrDefault();
            }
            string OrderRemark = null;
            var othertotal = 0M;
            //账务打印
            DetailBillPrintModelS detailBillPrintModels = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "MXZD");
            var newSelectedAccountsItems = SelectedAccountsItems.ToList();
            detailBillPrintModels.BillNo = order.OrderNo;
            detailBillPrintModels.OrderProperty = OrderRemark;
            detailBillPrintModels.ClientName = order.Name;
            detailBillPrintModels.RoomNo = order.RoomNo;
            detailBillPrintModels.Price = order.Price.HasValue ? order.Price.Value.ToString() : "";
            detailBillPrintModels.Arrival = order.CheckInTime.HasValue ? order.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm") : null;
            detailBillPrintModels.Departure = order.DueCheckOutTime.HasValue ? order.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm") : null;

            // Secrecy defaults to 0 and is read only for protocol-unit and mediator orders; a
            // value of 1 masks prices further down.
            short? secrecy = 0;
            if (order.MarketType == Constants.KYDW)
            {
                var temp = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit { HotelCode = User.GetUser().HotelCode, ArchivesNo = order.UnitAccNo }).FirstOrDefault();
                if (temp != null)
                    secrecy = temp.Secrecy ?? 0;
            }
            else if (order.MarketType == Constants.KYZJ)
            {
                var temp = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { HotelCode = User.GetUser().HotelCode, MediCode = order.MediCode }).FirstOrDefault();
                if (temp != null)
                    secrecy = temp.Secrecy ?? 0;
            }
            // Only the party fields that match MarketType are filled and the rest stay null; a
            // member order, for example, fills CardID, CardType, VipCardBalance and
            // AvailablePoints.
            detailBillPrintModels.Customer = order.MarketType == Constants.KYSK ? order.Name : null;
            detailBillPrintModels.Mediation = order.MarketType == Constants.KYZJ ? order.MediName : null;
            detailBillPrintModels.Company = order.MarketType == Constants.KYDW ? order.Uname : null;
            detailBillPrintModels.CardID = order.MarketType == Constants.KYHY ? order.CardNo : null;
            // The member-type lookup runs only for member orders and needs a matching type row.
            detailBillPrintModels.CardType = order.MarketType == Constants.KYHY ? "卡类型:" + ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = model.MemberType }).FirstOrDefault().TypeName : "";
            detailBillPrintModels.BillNo = order.OrderNo;
            detailBillPrintModels.VipCardBalance = order.MarketType == Constants.KYHY ? (model.ConsumeMoney.HasValue ? model.ConsumeMoney.Value.ToString() : "0") : null;
            detailBillPrintModels.AvailablePoints = order.MarketType == Constants.KYHY ? (model.RemainPoint.HasValue ? model.RemainPoint.Value.ToString() : "0") : null;
            detailBillPrintModels.Cashier = user.Name;
            detailBillPrintModels.BookTel = hotel.ReserveTel;
            detailBillPrintModels.Address = hotel.Address;
            List<BillInfoS> billInfoLists = new List<BillInfoS>();
            // A group master account with GroupMark "2" prints the group name as both client and
            // customer.
            if (order.Name == "团队总账务" && order.GroupMark == "2")
            {
                detailBillPrintModels.ClientName = order.GroupName;
                detailBillPrintModels.Customer = order.GroupName;
            }
            // Collects the Id of every printed line in print order, in step with billInfoLists.
            List<string> dateIds = new List<string>();
            List<string> orderNoList = new List<string>();
            // The CustomAccNo of each ticked entry is a key for the server query below.
            newSelectedAccountsItems.ForEach(a => orderNoList.Add(a.CustomAccNo));
            var users = CommonFun.GetAllUserByHotel();
            //押金格式
            newSelectedAccountsItems.Where(x => ((x.BusinessType != "YW-JS-GZ-GFC"))).ToList().ForEach(
                a =>
                {
                    // Creater holds a user id; it is replaced by that user's name when found,
                    // otherwise the id itself is printed. ConsumeTime must be set on every entry.
                    string CreaterName = a.Creater;
                    var creater = users.Where(x => x.UserId == CreaterName).FirstOrDefault();
                    if (creater != null)
                    {
                        CreaterName = creater.Name;
                    }

                    var detail = new BillInfoS
                    {
                        BusinessDetails = a.BusinessDetail,
                        BusinessItem = a.BusinessName,
                        Count = a.Num.ToString(),
                        Money = a.Money.ToString(),
                        Operator = CreaterName,
                        RoomNo = a.RoomNo,
                        Time = a.ConsumeTime.Value.ToString()
                    };
                    billInfoLists.Add(detail);
                    dateIds.Add(a.Id.ToString());
                });
            //  收入格式
            var datas = ServiceConnect.HotelConnect.GetBillDetailsDataSourceBySelect(order.RelaCode, orderNoList).List;
            // An empty filter loads the whole settlement dictionary once for the name lookups
            // below.
            var settement = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement());
            datas.ToList().ForEach(
                a =>
                {
                    string CreaterName = a.Creater;
                    var creater = users.Where(x => x.UserId == CreaterName).FirstOrDefault();
                    if (creater != null)
                    {
                        CreaterName = creater.Name;
                    }
                    var businessType = settement.FirstOrDefault(x => x.Code == a.BusinessType);
                    var detail = new BillInfoS
                    {
                        BusinessDetails = a.BusinessDetail,
                        BusinessItem = businessType.Name,
                        Count = a.Num.ToString(),
                        Money = a.Money.ToString(),
                        Operator = CreaterName,
                        RoomNo = a.RoomNo,
                        Time = a.ConsumeTime.Value.ToString()
                    };
                    billInfoLists.Add(detail);
                    dateIds.Add(a.Id.ToString());
                });
            //结账打印格式
            AddAccountsList.ToList().ForEach(
                a =>
                {
                    // Added entries are printed with dt, the time SaveHandle saved them with.
                    string CreaterName = a.Creater;
                    var creater = users.Where(x => x.UserId == CreaterName).FirstOrDefault();
                    if (creater != null)
                    {
                        CreaterName = creater.Name;
                    }
                    var detail = new BillInfoS
                    {
                        BusinessDetails = a.BusinessDetail,
                        BusinessItem = a.BusinessName,
                        Count = a.Num.ToString(),
                        Money = a.Money.ToString(),
                        Operator = CreaterName,
                        RoomNo = a.RoomNo,
                        Time = dt.ToString()
                    };

                    billInfoLists.Add(detail);
                    dateIds.Add(a.Id.ToString());
                });
            // Price, other total and the receipt breakdown come from ticked entries plus server
            // lines; added entries feed only the printed line list.
            var all = newSelectedAccountsItems.Where(x => x.BusinessType != "YW-JS-GZ-GFC").ToList();
            all.AddRange(datas);
            // The first positive room-fee line that has a room number replaces the order price;
            // for example, a 298 room-fee line prints 298 even if order.Price differs.
            var money = all.Where(x => !string.IsNullOrEmpty(x.RoomNo) && x.Money > 0 && x.BusinessType.Contains("YW-SR-FF-")).FirstOrDefault();
            if (money != null)
            {
                detailBillPrintModels.Price = money.Money.ToString();
            }

            // The combined list goes through CommIsPrintChongTiao.IsPrintChongTiao, and the sums
            // and groups below work on its result.
            var query = CommIsPrintChongTiao.IsPrintChongTiao(all);
            // The printed consumption and receipt totals come from Statistical, that is, the
            // running totals at print time.
            order.Zxf = Statistical.Zxf;
            order.Zsk = Statistical.Zsk;
            // Sums Money over GFR, GRC and THIRD lines into othertotal; Money.Value requires each
            // of those lines to have a Money.
            query.Where(x =>
                x.BusinessType == "YW-JS-GZ-GFR"
                || x.BusinessType == "YW-JS-GZ-GRC"
                || x.BusinessType == "YW-JS-GZ-THIRD").ToList().ForEach(a => { othertotal += a.Money.Value; });

            // One row for each pair of type and detail, with money summed; two cash lines of 100
            // with the same detail become one row of 200.
            var result = query.GroupBy(x => new { x.BusinessType, x.BusinessDetail })
                       .Select(h => new
                       {
                           business = h.Key.BusinessType,
                           businessDetail = h.Key.BusinessDetail,
                           sumCount = h.Count(),
                           money = h.Sum(l => l.Money),
                       })
                       .ToList();

             
            result.ForEach(a =>
            {
                // Settlement types other than deposits and transfers are listed as receipts;
                // other-receivable types are listed in the other-total breakdown.
                if (a.business.Contains("YW-JS"))
                {
                    // The exclusions cover deposits, pre-authorisations, third-party and GFC/GRC
                    // transfers; GFR is not excluded, so a GFR group is written both to the
                    // receipts details and to the other-total details.
                    if (!a.business.Equals("YW-JS-YJ-HYDB") && !a.business.Equals("YW-JS-YJ-YSQ") && !a.business.Equals("YW-JS-YJ-AliYSQ") && !a.business.Equals("YW-JS-GZ-THIRD") && !a.business.Equals("YW-JS-GZ-GFC")
                        && !a.business.Equals("YW-JS-GZ-GFC") && !a.business.Equals("YW-JS-GZ-GRC") && !a.business.Equals("YW-JS-YJ-WxYSQ"))//当消费类型为结算时
                    {
                        // Each part is appended as detail:amount followed by a comma, so the
                        // string ends with a comma, as in Cash:500,.
                        detailBillPrintModels.TotalReceiptsDetails = detailBillPrintModels.TotalReceiptsDetails + a.businessDetail + ":" + a.money.Value + ",";
                    }
                    else if (a.business.Contains("YW-JS-TK"))
                    {
                        detailBillPrintModels.TotalReceiptsDetails = detailBillPrintModels.TotalReceiptsDetails + a.businessDetail + ":" + a.money.Value + ",";
                    }
                }
                if (a.business == "YW-JS-GZ-GFR"
                || a.business == "YW-JS-GZ-GRC"
                || a.business == "YW-JS-GZ-THIRD")
                {

                    detailBillPrintModels.OtherTotalDetails = detailBillPrintModels.OtherTotalDetails + a.businessDetail + ":" + a.money.Value + ",";
                }
            });
            // TotalConsumption, TotalReceipts and Balance use .Value, so Zxf, Zsk and
            // SelectedAccountsBlance must be non-null, as the balance methods leave them.
            detailBillPrintModels.OtherTotal = othertotal.ToString();
            detailBillPrintModels.TotalConsumption = order.Zxf.Value.ToString();
            detailBillPrintModels.TotalReceipts = order.Zsk.Value.ToString();
            detailBillPrintModels.Balance = order.SelectedAccountsBlance.Value.ToString();
            detailBillPrintModels.DataID = dateIds;
            detailBillPrintModels.BillInfoList = billInfoLists;
            detailBillPrintModels.CanPrint = 2;
            detailBillPrintModels.OrderRemark = order.Remark;
            //不打房价
            //secrecy 0:全部打印 1：都不打印 2：只打印房费 3：只打印其他消费
            if (secrecy == 1 || order.MainMark == "1")
            {
                // Secrecy 1, or a main-order mark of "1", replaces the price and total price with
                // asterisks; other secrecy values print normally here.
                detailBillPrintModels.Price = "*";
                detailBillPrintModels.TotalPrice = "*";
            }
            else if (string.IsNullOrWhiteSpace(detailBillPrintModels.TotalPrice))
            {
                // Group orders (GroupMark "1") total the whole relation; other orders total only
                // their own order number.
                if (order.GroupMark == "1")
                {
                    detailBillPrintModels.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", order.RelaCode).ToString();
                }
                else
                {
                    detailBillPrintModels.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(order.OrderNo, "").ToString();
                }
            }
            PrintDocument.CommonPrintNew.Print(detailBillPrintModels, new DetailBillRendererNew());
        }

        /// <summary>
        /// Removes an added entry from AddAccountsList, backs its amount out of accountsorder's
        /// totals and recomputes SelectOrders.Ye. Consumption types reduce Zxf, cash and bank-card
        /// refunds add back to Zsk, and other types reduce Zsk, with some also reducing Qtsk or
        /// Hyk. With Zsk 500, Zxf 300 and Totalys 0, deleting a 200 room fee gives Zxf 100 and Ye
        /// 400.
        /// </summary>
        public void DeleteCommand(Accounts obj, AccountsOrder accountsorder)
        {
            // Assigned through the setter, which disables editing for WeChat and Alipay pay names.
            SelectAddAccounts = obj;

            //找到结算的账目数据类型
            try
            {

                // Substring tests, so any type containing either consumption code counts as
                // consumption.
                if (SelectAddAccounts.BusinessType.IndexOf(Constants.YYXM_SR_XF) > -1 || SelectAddAccounts.BusinessType.IndexOf(Constants.YYXM_SR_FF) > -1)
                {
                    accountsorder.Zxf = accountsorder.Zxf - SelectAddAccounts.Money;
                }
                else if (SelectAddAccounts.BusinessType.IndexOf(Constants.YYXM_JS_TK_XJ) > -1 || SelectAddAccounts.BusinessType.IndexOf(Constants.YYXM_JS_TK_YHK) > -1)
                {
                    accountsorder.Zsk = accountsorder.Zsk + SelectAddAccounts.Money;
                }
                else if (SelectAddAccounts.BusinessType.Equals(Constants.YYXM_JS_YJ_YSQ))
                {
                    // A pre-authorisation entry is removed without changing any total or Ye.
                    AddAccountsList.Remove(SelectAddAccounts);
                    return;
                }
                else
                {
                    accountsorder.Zsk = accountsorder.Zsk - SelectAddAccounts.Money;
                }
                // Applied on top of the Zsk reduction above, so these other-receipt types reduce
                // both Zsk and Qtsk.
                if (SelectAddAccounts.BusinessType == "YW-JS-GZ-DW" || SelectAddAccounts.BusinessType == "YW-JS-GZ-ZJ" || SelectAddAccounts.BusinessType ==
                    "YW-JS-ZP" || SelectAddAccounts.BusinessType == "YW-JS-DJJ" || SelectAddAccounts.BusinessType.Contains("YW-JS-ZDY") || SelectAddAccounts.BusinessType == "YW-JS-MD")
                {
                    accountsorder.Qtsk = accountsorder.Qtsk - SelectAddAccounts.Money;
                }
                if (SelectAddAccounts.BusinessType == "YW-JS-SK-HYK")
                {
                    accountsorder.Hyk = accountsorder.Hyk - SelectAddAccounts.Money;
                }

                // Because ?? binds looser than the subtractions, a null in any of the three totals
                // makes Ye 0 rather than a partial result.
                SelectOrders.Ye = Math.Round(accountsorder.Zsk - accountsorder.Zxf - accountsorder.Totalys ?? 0, 2);
                AddAccountsList.Remove(SelectAddAccounts);
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// 被勾选项被点击时
        /// 添加平衡数
        /// </summary>
        /// <param name="accounts">当前贷方账目</param>
        public void AddBalanceAccounts(Accounts accounts)
        {
            //加上账目金额，并修改余额
            SelectOrders.Xj = SelectOrders.Xj ?? 0;
            // Null totals are set to 0 first, because adding to a null decimal? would keep the
            // total null.
            SelectOrders.Yhk = SelectOrders.Yhk ?? 0;
            SelectOrders.Zxf = SelectOrders.Zxf ?? 0;
            SelectOrders.Totalys = SelectOrders.Totalys ?? 0;
            SelectOrders.ZfbPay = SelectOrders.ZfbPay ?? 0;
            SelectOrders.WxPAY = SelectOrders.WxPAY ?? 0;

            SelectOrders.Zsk = SelectOrders.Zsk ?? 0;
            SelectOrders.Xj = SelectOrders.Xj + (accounts.Xj ?? 0);  //现金
            SelectOrders.Yhk = SelectOrders.Yhk + (accounts.Yhk ?? 0);  //银行卡（含信用卡）
            SelectOrders.Zxf = SelectOrders.Zxf + (accounts.Zxf ?? 0); //转入费 ？应收减去已收加上他差多少
            SelectOrders.Totalys = SelectOrders.Totalys + (accounts.OtherReceivables ?? 0); // 其他应收
            SelectOrders.ZfbPay = SelectOrders.ZfbPay + (accounts.AliPay ?? 0); // 支付宝收款
            SelectOrders.WxPAY = SelectOrders.WxPAY + (accounts.WechatPay ?? 0);// 微信收款
            SelectOrders.Zsk = SelectOrders.Zsk + (accounts.Zsk ?? 0);  //转收款  xj+zxfbpay+wxpay+yhk+qtsk  (建议不要动 去了挂账)
            SelectOrders.Ye = Math.Round(SelectOrders.Zsk.Value - SelectOrders.Zxf.Value - SelectOrders.Totalys.Value, 2);  //转收款 减去已收和其他应收 应付金额 

            // The balance shown on the bill is the negated Ye: with Zsk 1000, Zxf 800 and Totalys
            // 0, Ye is 200, Disye shows 200 with the refund caption, and SelectedAccountsBlance is
            // -200.
            SelectOrders.SelectedAccountsBlance = 0 - SelectOrders.Ye;
            // Statistical mirrors the totals, so printing and SelectAccoutsItem see the same
            // figures.
            Statistical.Zxf = SelectOrders.Zxf;
            Statistical.Totalys = SelectOrders.Totalys;
            Statistical.Zsk = SelectOrders.Zsk;
            Disye = Math.Abs(Math.Round(SelectOrders.Ye ?? 0, 2));
            // A zero balance leaves LabelText unchanged.
            if (SelectOrders.Ye > 0)
            {
                LabelText = "应退：";
            }
            else if (SelectOrders.Ye < 0)
            {
                LabelText = "应收:";
            }
        }
        /// <summary>
        /// 未勾选项被点击时
        /// 删除平衡数
        /// </summary>
        /// <param name="accounts">当前贷方账目</param>
        public void DeleteBalanceAccounts(Accounts accounts)
        {
            //减去账目金额，并修改余额
            SelectOrders.Xj = SelectOrders.Xj ?? 0;
            // Exact inverse of AddBalanceAccounts: adding and then removing the same entry
            // restores every total, and Ye, SelectedAccountsBlance, Disye and LabelText are
            // recomputed in the same way.
            SelectOrders.Yhk = SelectOrders.Yhk ?? 0;
            SelectOrders.Zxf = SelectOrders.Zxf ?? 0;
            SelectOrders.Totalys = SelectOrders.Totalys ?? 0;
            SelectOrders.ZfbPay = SelectOrders.ZfbPay ?? 0;
            SelectOrders.WxPAY = SelectOrders.WxPAY ?? 0;

            SelectOrders.Zsk = SelectOrders.Zsk ?? 0;
            SelectOrders.Xj = SelectOrders.Xj - (accounts.Xj ?? 0);  //现金
            SelectOrders.Yhk = SelectOrders.Yhk - (accounts.Yhk ?? 0);  //银行卡（含信用卡）
            SelectOrders.Zxf = SelectOrders.Zxf - (accounts.Zxf ?? 0); //转入费 ？应收减去已收加上他差多少
            SelectOrders.Totalys = SelectOrders.Totalys - (accounts.OtherReceivables ?? 0); //其他进账类型转账的那类
            SelectOrders.ZfbPay = SelectOrders.ZfbPay - (accounts.AliPay ?? 0); // 支付宝收款
            SelectOrders.WxPAY = SelectOrders.WxPAY - (accounts.WechatPay ?? 0);// 微信收款
            SelectOrders.Zsk = SelectOrders.Zsk - (accounts.Zsk ?? 0);  //转收款  xj+zxfbpay+wxpay+yhk+qtsk  
            SelectOrders.Ye = Math.Round(SelectOrders.Zsk.Value - SelectOrders.Zxf.Value - SelectOrders.Totalys.Value, 2);  //转收款 减去已收和其他应收 应付金额 

            SelectOrders.SelectedAccountsBlance = 0 - SelectOrders.Ye;
            Statistical.Zxf = SelectOrders.Zxf;
            Statistical.Totalys = SelectOrders.Totalys;
            Statistical.Zsk = SelectOrders.Zsk;
            Disye = Math.Abs(Math.Round(SelectOrders.Ye ?? 0, 2));
            if (SelectOrders.Ye > 0)
            {
                LabelText = "应退：";
            }
            else if (SelectOrders.Ye < 0)
            {
                LabelText = "应收:";
            }
        }
        /// <summary>
        /// Recomputes the totals from scratch over SelectedAccountsItems rather than step by step.
        /// Only positive parts are summed, so entries with Zxf 300 and -50 give Zxf 300. Zsk is not
        /// recomputed: the balance uses the current Statistical.Zsk, and neither SelectOrders.Zsk
        /// nor Statistical.Zsk is changed.
        /// </summary>
        public void SelectAccoutsItem()
        {
            decimal WXin = 0;
            decimal Ali = 0;
            decimal xj = 0;
            decimal yhk = 0;
            decimal zxf = 0;
            decimal otherReceivables = 0;
            SelectedAccountsItems.ToList().ForEach(x => Ali += (x.AliPay ?? 0) > 0 ? x.AliPay ?? 0 : 0);
            SelectedAccountsItems.ToList().ForEach(x => WXin += (x.WechatPay ?? 0) > 0 ? x.WechatPay ?? 0 : 0);
            SelectedAccountsItems.ToList().ForEach(x => xj += (x.Xj ?? 0) > 0 ? x.Xj ?? 0 : 0);
            SelectedAccountsItems.ToList().ForEach(x => yhk += (x.Yhk ?? 0) > 0 ? x.Yhk ?? 0 : 0);
            SelectedAccountsItems.ToList().ForEach(x => zxf += (x.Zxf ?? 0) > 0 ? x.Zxf ?? 0 : 0);
            SelectedAccountsItems.ToList().ForEach(x => otherReceivables += (x.OtherReceivables ?? 0) > 0 ? x.OtherReceivables ?? 0 : 0);
            Statistical.Zxf = zxf;
            Statistical.Totalys = otherReceivables;
            SelectOrders.ZfbPay = Convert.ToDecimal(Ali);
            SelectOrders.WxPAY = Convert.ToDecimal(WXin);
            SelectOrders.Zxf = zxf;
            SelectOrders.Xj = xj;
            SelectOrders.Yhk = yhk;
            SelectOrders.Totalys = otherReceivables;
            // The cast to decimal throws if Statistical.Zsk is null; the constructor sets it to 0.
            SelectOrders.Ye = Math.Round((decimal)Statistical.Zsk - zxf - otherReceivables, 2);
            SelectOrders.SelectedAccountsBlance = 0 - SelectOrders.Ye;
            Disye = Math.Abs(Math.Round(SelectOrders.Ye ?? 0, 2));
            if (SelectOrders.Ye > 0)
            {
                LabelText = "应退：";
            }
            else if (SelectOrders.Ye < 0)
            {
                LabelText = "应收:";
            }
        }

        /// <summary>
        /// This getter and the lazy getters below never return null; a missing order gives an empty
        /// AccountsOrder whose totals stay null until the balance methods set them to 0.
        /// </summary>
        public AccountsOrder SelectOrders
        {
            get
            {
                if (_selectOrders == null)
                {
                    _selectOrders = new AccountsOrder();
                }
                return _selectOrders;
            }
            set
            {
                _selectOrders = value;
                RaisePropertyChanged("SelectOrders");
            }
        }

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

        /// <summary>
        /// Item source for the entry grid; the constructor fills it and the pay and refund helpers
        /// append to it.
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
        /// New entries that SaveHandle posts as records and DeleteCommand removes.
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
                // A null stays null in the field, but the getter then returns a fresh empty entry.
                _selectAddAccounts = value;
                if (_selectAddAccounts != null)
                {
                    // WeChat and Alipay entries become read-only once they are selected.
                    if (_selectAddAccounts.PayName == Constants.ZFFS_WXin_Name || _selectAddAccounts.PayName == Constants.ZFFS_Ali_Name)
                    {
                        _selectAddAccounts.isCanEnable = false;
                    }
                }
                RaisePropertyChanged("SelectAddAccounts");
            }
        }

        /// <summary>
        /// Holds copies of Zxf, Zsk and Totalys that printing and SelectAccoutsItem read.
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

        public string LabelText
        {
            get { return _labeltext; }
            set
            {
                _labeltext = value;
                RaisePropertyChanged("LabelText");
            }
        }

        public decimal? Disye
        {
            get { return _disye; }
            set
            {
                _disye = value;
                RaisePropertyChanged("Disye");
            }
        }

        /// <summary>
        /// A new command object is created on every read.
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get { return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll); }
        }

        /// <summary>
        /// A null parameter counts as unticked; any other value must be a bool, or the cast throws.
        /// </summary>
        private void ExecSelectAll(object o)
        {
            bool isSelected;
            if (o == null)
            {
                isSelected = false;
            }
            else
            {
                isSelected = (bool)o;
            }
            SelectAll(isSelected);
        }

        /// <summary>
        /// First backs every ticked entry out of the totals and sets each IsCheck flag. When
        /// selecting, it then adds every entry to the selection and the totals, so the totals end
        /// as the sum over all of AccountsList. With A (Zsk 100) ticked and B (Zxf 60) not, the
        /// first pass removes A and the second adds A and B, giving Zsk 100, Zxf 60 and Ye 40.
        /// </summary>
        private void SelectAll(bool isSelected)
        {
            foreach (var item in AccountsList)
            {
                if (item.IsCheck)
                {
                    DeleteBalanceAccounts(item);
                }
                item.IsCheck = isSelected;
            }
            if (isSelected)
            {
                IsAllChecked = true;
                foreach (var item in AccountsList)
                {
                    // Items that were already selected are not added to SelectedAccountsItems again.
                    if (!SelectedAccountsItems.Contains(item))
                        SelectedAccountsItems.Add(item);
                    AddBalanceAccounts(item);
                }
            }
            else
            {
                // Deselecting removes from the selection only the entries that are in
                // AccountsList.
                IsAllChecked = false;
                foreach (var item in AccountsList)
                {
                    SelectedAccountsItems.Remove(item);
                }
            }
        }

        private bool CanExecSelectAll(object o)
        {
            return true;
        }

        /// <summary>
        /// A new command object is created on every read.
        /// </summary>
        public DelegateCommand<object> SelectItemCommand
        {
            get { return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem); }
        }

        /// <summary>
        /// Runs after the row checkbox has already toggled IsCheck, so the new state decides
        /// whether the entry is added or removed; o must be an Accounts.
        /// </summary>
        private void ExecSelectItem(object o)
        {
            Accounts account = o as Accounts;
            if (account.IsCheck)
            {
                SelectedAccountsItems.Add(account);
                AddBalanceAccounts(account);
            }
            else
            {
                SelectedAccountsItems.Remove(account);
                DeleteBalanceAccounts(account);
            }
            // Sets the header state: false when none are ticked, true when all are, otherwise
            // null. The all-ticked test compares counts only.
            if (SelectedAccountsItems.Count == 0)
            {
                IsAllChecked = false;
                return;
            }
            if (SelectedAccountsItems.Count == AccountsList.Count)
            {
                IsAllChecked = true;
                return;
            }
            IsAllChecked = null;
        }

        private bool CanExecSelectItem(object o)
        {
            return true;
        }

        public bool? IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        /// <summary>
        /// Ticked entries in the order they were ticked; SaveHandle posts them and
        /// PrintMXZD_Invoice prints them.
        /// </summary>
        public ObservableCollection<Accounts> SelectedAccountsItems
        {
            get { return _SelectedAccountsItems; }
            set
            {
                _SelectedAccountsItems = value;
                RaisePropertyChanged("SelectedAccountsItems");
            }
        }

        public string RoomNo
        {
            get { return _RoomNo; }
            set
            {
                _RoomNo = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string RoomTypeTitle
        {
            get { return _RoomTypeTitle; }
            set
            {
                _RoomTypeTitle = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }
    }
}
