/*
 * Records a cash receipt against an order and prints the updated detail bill. The constructor
 * keeps the caller's order and account list and clears the order's IsVerifyPassword flag. OkClick
 * checks the amount and builds a cash Accounts row. It converts that row and every existing row
 * into THAccounts records stamped with the current shift number, then saves the whole batch in one
 * call. On success it appends the new row to the shared list, totals receipts and consumption into
 * bill lines, fills a print model from order, member and hotel data, and prints it.
 * IsVerifyPassword carries the outcome and is also the return value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Client.Services.ServiceConnect;
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using Common.ViewModelBase;
using log4net;
using Common;
using Common.Event;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Model.HotelModels;
namespace Reception.ViewModel
{
    /// <summary>
    /// 收付款业务视图模型
    /// @category 收付款业务视图模型
    /// </summary>
    public   class PayCashVm : BaseViewModel
    {
        /// <summary>
        /// Backing field for AccountsOrders; the getter replaces a null value with a fresh
        /// AccountsOrder.
        /// </summary>
        AccountsOrder _accountsOrders;
        /// <summary>
        /// Holds the list passed by the caller, so a row added here is seen by whoever owns that
        /// collection.
        /// </summary>
        ObservableCollection<Accounts> _thAccounts;

        /// <summary>
        /// 日志初始化  
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(PayCashVm));

        #region 构造函数
        /// <summary>
        /// Both arguments are kept by reference, so OkClick changes the caller's order and list
        /// directly. IsVerifyPassword starts false, so the order reports failure until OkClick
        /// succeeds.
        /// </summary>
        public PayCashVm(AccountsOrder accountsorder, ObservableCollection<Accounts> thAccountsList)
        {
           
            this.AccountsOrders = accountsorder;
            this.ThAccountsList = thAccountsList;
            this.AccountsOrders.IsVerifyPassword = false;
            
        }
        #endregion
        #region OK按钮 点击事件

        /// <summary>
        /// OK按钮 点击事件
        /// </summary>
        /// <returns> 是否保存成功 </returns>
        public bool OkClick()
        {
            // An amount below one cent is rejected, negative amounts included.
            if (AccountsOrders.PayDeposit == null || AccountsOrders.PayDeposit < 0.01M)
            {
                // Returns before any service call, leaving IsVerifyPassword at whatever value it
                // already had.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message= "金额要大于0" });
                return false;
            }
            try
            { 
                // Fetched once, so every THAccounts row in the batch carries the same shift
                // number.
                string classno = ServiceConnect.HotelConnect.SearchHShiftNo();
                // No falls back to RelaCode when OrderNo is null. Money is PayDeposit rounded to
                // two places with decimal Math.Round's default to-even rule, so 12.345 becomes
                // 12.34.
                Accounts accouts = new Accounts()
                {
                    No = (AccountsOrders.OrderNo ?? AccountsOrders.RelaCode),                    
                    Name = AccountsOrders.Name,
                    RoomCode = AccountsOrders.RoomCode,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = Constants.YYXM_JS_SK_XJ,
                    BusinessDetail = "结算-收款-现金",
                    PaymentMethod = Constants.Paymethod2,
                    Money = Math.Round(Convert.ToDecimal(AccountsOrders.PayDeposit), 2),
                    Creater = Common.User.GetUser().UserId,
                    Remark = AccountsOrders.Depositmemo,
                    Num = 1,
                    IsMeeting=AccountsOrders.IsMeeting
                };
                // The cash row is sent with the save and added to the caller's shared list only
                // after the save succeeds.
                ObservableCollection<THAccounts> thAccountsLists = new ObservableCollection<THAccounts>();
                // Existing rows come first and the new cash row last. Each row is copied field by
                // field, but ClassNo, ArchivesNo and IsMeeting come from the current shift and
                // order rather than from the source row, so older rows are resent with the current
                // shift number.
                foreach (THAccounts item in ThAccountsList.Concat(new[] { accouts }).Select(item=>{ return new THAccounts()
                {
                    No = item.No,
                    Name = item.Name,
                    RoomCode = item.RoomCode,
                    RoomNo = item.RoomNo,
                    WarehouseCode = item.WarehouseCode,
                    Num = item.Num,
                    Money = item.Money,
                    ClassNo = classno,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Creater = item.Creater,
                    Remark = item.Remark,
                    BusinessType = item.BusinessType,
                    BusinessDetail = item.BusinessDetail,
                    PaymentMethod = item.PaymentMethod,
                    IsMeeting = AccountsOrders.IsMeeting
                };
                }))
                {
                    thAccountsLists.Add(item);
                }
                // The whole batch goes in one call, and the result is a code string, not a bool.
                var returnCode = ServiceConnect.HotelConnect.SaveMinibarHAccounts(thAccountsLists);
                // Success depends on the exact code Constants.SUCCESS. Any other return code shows
                // that code without printing the bill, and the method returns false.
                AccountsOrders.IsVerifyPassword = returnCode.Equals(Constants.SUCCESS);
                if (!AccountsOrders.IsVerifyPassword)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = returnCode });
                    return false;
                }
                ThAccountsList.Add(accouts);
                // Totals are built from the saved batch rather than from the caller's list, so the
                // new cash row counts exactly once.
                decimal? receipts = 0;  //总收款,业务项目代码包含YW-JS-SK
                decimal? consumption = 0; //总消费
                List<BillInfoS> billinfolist = new List<BillInfoS>();
                foreach (var model in thAccountsLists)
                {
                    // A business type that contains YW-JS-SK anywhere counts as a receipt, and any
                    // other type counts as consumption. For example, a 100 row of YW-JS-SK-XJ and
                    // a 30 row of another type give receipts 100 and consumption 30.
                    if (model.BusinessType.Contains("YW-JS-SK"))
                    {
                        receipts += model.Money;
                    }
                    else
                    {
                        consumption += model.Money;
                    }
                    // Only the exact code YW-JS-SK-XJ gets the fixed cash-receipt label; other
                    // rows show their BusinessDetail. Time is the moment of printing, not when the
                    // row was created.
                    var billinfo = new BillInfoS()
                    {
                        BusinessItem = model.BusinessType == "YW-JS-SK-XJ"?"现金收款":model.BusinessDetail,
                        BusinessDetails = model.BusinessDetail,
                        Count = model.Num.ToString(),
                        Money = Convert.ToDecimal(model.Money).ToString("0.00"),
                        Operator = Common.User.GetUser().Name,
                        RoomNo = model.RoomNo,
                        Time = DateTime.Now.ToString()
                    };
                  
                    billinfolist.Add(billinfo);
                }
                DetailBillPrintModelS print = new DetailBillPrintModelS();
                // Without a member account number, an empty TUMember is used and no member lookup
                // is made, so the member fields below read its null values.
                TUMember TUM = string.IsNullOrWhiteSpace(AccountsOrders.MemberAccNo) ? new TUMember() : ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = AccountsOrders.MemberAccNo }).FirstOrDefault();
                // The print model is fetched from the service, and its fields are then overwritten
                // with this order's data.
                print = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "MXZD", null, 0, false, "");
                print.BillInfoList = billinfolist;
                print.BillNo = AccountsOrders.OrderNo;
                print.ClientName = AccountsOrders.Name;
                print.RoomNo = AccountsOrders.RoomNo;
                print.Price = AccountsOrders.Price == null?"": AccountsOrders.Price.Value.ToString();
                print.Arrival = AccountsOrders.CheckInTime == null ? null : ((DateTime)AccountsOrders.CheckInTime).ToString("yyyy-MM-dd HH:mm");
                print.Departure = AccountsOrders.DueCheckOutTime == null ? null : ((DateTime)AccountsOrders.DueCheckOutTime).ToString("yyyy-MM-dd HH:mm");
                // MarketType picks which of Customer, Mediation, Company or the card fields gets a
                // value. The others stay null, except CardType, which becomes an empty string.
                print.Customer = AccountsOrders.MarketType == Constants.KYSK ? AccountsOrders.Name : null;
                print.Mediation = AccountsOrders.MarketType == Constants.KYZJ ? AccountsOrders.MediName : null;
                print.Company = AccountsOrders.MarketType == Constants.KYDW ? AccountsOrders.Uname : null;
                print.CardID = AccountsOrders.MarketType == Constants.KYHY ? AccountsOrders.CardNo : null;
                print.CardType = AccountsOrders.MarketType == Constants.KYHY ? "卡类型:" + ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = TUM.MemberType }).FirstOrDefault().TypeName : "";
                print.VipCardBalance = AccountsOrders.MarketType == Constants.KYHY ? TUM.ConsumeMoney == null ? "0" : TUM.ConsumeMoney.Value.ToString() : null;
                print.AvailablePoints = AccountsOrders.MarketType == Constants.KYHY ? TUM.RemainPoint==null ? "0" : TUM.RemainPoint.Value.ToString() : null;
                print.TotalConsumption = Convert.ToDecimal(consumption).ToString("0.00");
                print.TotalReceipts = Convert.ToDecimal(receipts).ToString("0.00");
                print.OtherTotal = "0.00";
                print.Cashier = Common.User.GetUser().Name;
                print.BookTel = User.GetHotel().ReserveTel;
                print.Address = User.GetHotel().Address;
                print.OrderRemark = AccountsOrders.Remark;
                // For MainMark "1" the total is masked as "*". Otherwise a TotalPrice already
                // present in the fetched model is kept. Only a blank one is fetched: by RelaCode
                // when GroupMark is "1", or by OrderNo otherwise.
                if (AccountsOrders.MainMark == "1") //主房间,金额用*替代
                {
                    print.TotalPrice = "*";
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(print.TotalPrice))
                    {
                        if (AccountsOrders.GroupMark == "1") //团员房间,金额用团费总和替代
                        {
                            print.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", AccountsOrders.RelaCode).ToString();
                        }
                        else
                        {
                            print.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(AccountsOrders.OrderNo, "").ToString();
                        }
                    }
                }
                // CanPrint is set only when a P-KFB constant exists for this hotel. Its FirstValue
                // must parse as an integer, or int.Parse throws into the catch block below.
                ObservableCollection<THSysConstant> SysConstants = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-KFB", HotelCode =Common.User.GetHotel().HotelCode});
                if (SysConstants.Count > 0)
                {
                    string CanPrint = SysConstants.FirstOrDefault().FirstValue;
                    print.CanPrint = int.Parse(CanPrint);
                }
                PrintDocument.CommonPrintNew.Print<DetailBillPrintModelS>(print, new PrintDocument.DocumentRenderer.DetailBillRendererNew());
                // The success code is shown only after printing has finished.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = returnCode });
            }
            catch (Exception ex)
            {
                // Any exception resets the flag so the method returns false. This includes one
                // raised while printing, after the batch was saved and the row was already added
                // to the list.
                AccountsOrders.IsVerifyPassword = false;
                // Messages equal to one of the three listed error constants are shown as they are.
                // Any other exception is logged and the user sees the generic exception text
                // instead.
                if (ex.Message.Equals(Common.Constants.ERROR0) || ex.Message.Equals(Common.Constants.ERROR3) || ex.Message.Equals(Common.Constants.ERROR6))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
                }
                else
                {
                    log.Error(ex.Message, ex);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Common.Constants.EXCEPTION });
                }    
            }
            return AccountsOrders.IsVerifyPassword;
        }
        #endregion
        #region 声明属性变量

        /// <summary>
        /// The getter lazily creates an empty AccountsOrder, so reads never return null. Assigning
        /// raises a change notification for bindings.
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get { if (_accountsOrders == null) { _accountsOrders = new AccountsOrder(); } return _accountsOrders; }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }

        /// <summary>
        ///账户集合 
        /// </summary>
        public ObservableCollection<Accounts> ThAccountsList
        {
            get {
                if (_thAccounts == null)
                {
                    _thAccounts = new ObservableCollection<Accounts>();
                }
                return _thAccounts; }
            set
            {
                _thAccounts = value;
                RaisePropertyChanged("ThAccountsList");
            }
        }
        #endregion
    }
}
