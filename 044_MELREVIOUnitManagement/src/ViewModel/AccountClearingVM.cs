/*
 * Backs a settlement screen for one unit's account. It loads the unit's postings from the server,
 * gathers payment, refund and reversal lines into ReceivablesList through dialogs, and sends the
 * result back to the server. Mean is the running difference between those lines and the amount
 * owed. SettleType picks the mode: 1 works on unsettled postings that have no account book, chosen
 * by check box, and 2 works on the postings of one account book. GetAccount resets all shown state
 * and reloads it after SettleType or AccBook changes, while BalanceMoney and CalcMean recompute
 * Mean after ReceivablesList changes. Save requires Mean to be zero, builds outgoing records
 * through SettlementList, calls the server and prints a receipt on success; SaveAddAccount stores
 * the lines without the balance check.
 */
namespace MELREVIO.UnitManagement.ViewModel
{
    using ALMERO.Common;
    using ALMERO.SvcModel.Hotel;
    using ALMERO.SvcModel.User;
    using MELREVIO.Controls.NotificationShowMessage;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.NewModel.Hotel.PrintModel;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.UserCommon;
    using MELREVIO.UnitManagement.ChildWindow;
    using MELREVIO.UnitManagement.ServerConnect;
    using MELREVIO.UnitManagement.UnitPrint;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class AccountClearingVM : BaseViewModel
    {
        private HAccountBook _AccBook;
        private bool _AccountSetSource = true;
        /// <summary>
        /// Set only by the constructor; when it is non-empty, GetAccount in mode 2 takes count, sum
        /// and Mean from the book's own totals.
        /// </summary>
        private string AccountSourceCode;
        private int accountcount;
        private decimal accountsum;
        private RelayCommand _ClearAccBookComm;
        private string _name;
        private RelayCommand _RefundComm;
        private RelayCommand _RichComm;
        private RelayCommand _SelectAccBookComm;
        private ObservableCollection<object> _selectGuaItems;
        private ObservableCollection<HUnitAccount> _selectUnitAccount;
        private bool _selectAll;
        private RelayCommand _SettleTypeComm;
        private int _SettleType;
        private Visibility _isByAccountSet;
        private DataGridHeadersVisibility _checkBoxVisibility;
        private Visibility _IsSetVisible;
        private ObservableCollection<HUnitAccount> _unitAccountList;
        /// <summary>
        /// Lines with an Id were loaded from the server by IsSettleAccount; lines without one were
        /// added this session by dialogs. BalanceMoney, SettlementList and RichMethod all branch on
        /// that difference.
        /// </summary>
        private ObservableCollection<THUnitAccount> receivableslist;
        private THUnitAccount receaivblesitem;
        /// <summary>
        /// Received minus refunded minus AccountSum; see the Mean property.
        /// </summary>
        private decimal mean;
        /// <summary>
        /// Its ArchivesNo keys every query, refund model and outgoing record here; the constructor
        /// replaces this default instance.
        /// </summary>
        private UnitSumAccModel ProUnit = new UnitSumAccModel();
        private ObservableCollection<HUnitAccount> selectItems = new ObservableCollection<HUnitAccount>();

        /// <summary>
        /// accountbook must not be null because its AccountBookCode is read. A book with a null
        /// code leaves the screen in mode 1 with no book; a book with a code switches it to mode 2
        /// on that book.
        /// </summary>
        public AccountClearingVM(UnitSumAccModel prounit, HAccountBook accountbook)
        {
            this.ProUnit = prounit;
            this.Name = this.ProUnit.Name;
            this.SettleType = 1;
            if (accountbook.AccountBookCode != null)
            {
                this.AccountSourceCode = accountbook.AccountBookCode;
                this.AccountSetSource = false;
                this.SettleType = 2;
                this.AccBook = accountbook;
            }
            // Runs last so it sees the SettleType and AccBook set above.
            this.GetAccount();
        }

        /// <summary>
        /// Stores the current lines through SaveUnitAccountSet with flag 0, without the zero-Mean
        /// and prepaid-balance checks that Save applies. Returns true only when the server reply
        /// equals the success constant exactly.
        /// </summary>
        public bool SaveAddAccount()
        {
            if (this.ReceivablesList.Count <= 0)
            {
                NotificationShow.ShowWarningBox("结算项不允许为空！");
                return false;
            }
            // SettlementList returns rewritten copies of the shown lines for sending.
            string str = ServiceConnect.SaveUnitAccountSet(this.SettlementList().ToArray<THUnitAccount>(), 0, StockUsers.GetStockUser().UserId);
            // An exact match counts as success; a reply containing the failure constant is shown
            // as an error, and any other reply is shown as a warning.
            if (str.Equals(Constants.SUCCESS))
            {
                NotificationShow.ShowSuccessBox(str);
                return true;
            }
            if (str.Contains(Constants.Failure))
            {
                NotificationShow.ShowErrorBox(str);
                return false;
            }
            NotificationShow.ShowWarningBox(str);
            return false;
        }

        /// <summary>
        /// Adds a line returned by a payment, refund or other dialog and then recomputes Mean the
        /// same way CalcMean does.
        /// </summary>
        private void BalanceMoney(THUnitAccount acc)
        {
            // Merges only into an unsaved line (no Id, no AccAttr) with the same BusinessType and
            // CardNo, so two cash receipts of 200 and 300 on the same card become one line of 500.
            // Lines loaded from the server are never merged into.
            THUnitAccount _item = this.ReceivablesList.FirstOrDefault<THUnitAccount>(r => (((r.BusinessType == acc.BusinessType) && (r.CardNo == acc.CardNo)) && (r.AccAttr == null)) && !r.Id.HasValue);
            if (_item == null)
            {
                this.ReceivablesList.Add(acc);
            }
            else
            {
                _item.Money = _item.Money + acc.Money;
            }
            decimal num = 0M;
            // Any type whose text contains the refund marker counts as outflow; every other line
            // counts as inflow. Each line's Money and BusinessType must be set, or Value and
            // Contains throw.
            decimal num2 = this.ReceivablesList.Where<THUnitAccount>(x => !x.BusinessType.Contains("YW-DWJS-TK")).Sum<THUnitAccount>(y => y.Money.Value);
            decimal num3 = this.ReceivablesList.Where<THUnitAccount>(x => x.BusinessType.Contains("YW-DWJS-TK")).Sum<THUnitAccount>(y => y.Money.Value);
            num = num2 - num3;
            // Example: receipts 500, refunds 100, AccountSum 300 gives 500 - 100 - 300 = 100.
            this.Mean = num - this.AccountSum;
        }

        /// <summary>
        /// Turns ReceivablesList into the records the server receives: one unit-side record per
        /// line, plus one card-side record for each qualifying new membership-card line. So n lines
        /// with k such card lines give n + k records.
        /// </summary>
        private List<THUnitAccount> SettlementList()
        {
            // Fetched once before the loop; if the shift number comes back empty, GetClassNo
            // throws and nothing is built or sent.
            string classNo = this.GetClassNo();
            ObservableCollection<THUnitAccount> collection = new ObservableCollection<THUnitAccount>();
            foreach (THUnitAccount account in this.ReceivablesList)
            {
                // Qualifies only for a new line (no Id) with exactly this card type that is not
                // marked Red = 1. The HasValue check comes first so the cast never runs on a null
                // Red.
                if (((account.Id == null) && (account.BusinessType == "YW-DWJS-HYK")) && (!account.Red.HasValue || (((int) account.Red) != 1)))
                {
                    THUnitAccount _item = new THUnitAccount {
                        CustomType = 2,
                        CustomAcc = account.CustomAcc,
                        BusinessType = Constants.JS_SK_HYK,
                        BusinessDetail = "单位账务结算-会员卡收款",
                        Money = account.Money,
                        Creater = StockUsers.GetStockUser().UserId,
                        CardNo = account.CardNo,
                        Remark = account.Remark,
                        Red = account.Red,
                        RichId = account.RichId,
                        Flag = account.Flag,
                        IsSettle = account.IsSettle,
                        Info = account.Info,
                        ClassNo = classNo,
                        AccountBookCode = (this.AccBook == null) ? null : this.AccBook.AccountBookCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode,
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        BusinessSource = StockUsers.GetStockUser().BusinessSource
                    };
                    collection.Add(_item);
                }
                // A copy of the line held in ReceivablesList, so the field changes below stay off
                // the screen and a second call, such as a retry after a failed save, still sees
                // the original CardNo and CustomAcc values.
                THUnitAccount item = account.Copy();
                // For a qualifying card line, the unit-side record takes the line's CustomAcc as
                // its CardNo, because CustomAcc below is overwritten with the unit's number; other
                // lines keep their own CardNo.
                item.CardNo = (((account.Id == null) && (account.BusinessType == "YW-DWJS-HYK")) && (!account.Red.HasValue || (((int) account.Red) != 1))) ? account.CustomAcc : account.CardNo;
                // Every unit-side record is booked to this unit as settled (CustomType 0, IsSettle
                // 1), whatever the dialog put there.
                item.CustomAcc = this.ProUnit.ArchivesNo;
                item.CustomType = 0;
                item.IsSettle = 1;
                item.Creater = StockUsers.GetStockUser().UserId;
                item.AccountBookCode = (this.AccBook == null) ? null : this.AccBook.AccountBookCode;
                item.HotelCode = StockUsers.GetStockUser().HotelCode;
                item.SiteCode = StockUsers.GetStockUser().SiteCode;
                item.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                item.ClassNo = classNo;
                collection.Add(item);
            }
            return collection.ToList<THUnitAccount>();
        }

        /// <summary>
        /// Same calculation as the tail of BalanceMoney; used where a line is appended directly, as
        /// RichMethod does.
        /// </summary>
        public void CalcMean()
        {
            decimal num = 0M;
            decimal num2 = this.ReceivablesList.Where<THUnitAccount>(x => !x.BusinessType.Contains("YW-DWJS-TK")).Sum<THUnitAccount>(y => y.Money.Value);
            decimal num3 = this.ReceivablesList.Where<THUnitAccount>(x => x.BusinessType.Contains("YW-DWJS-TK")).Sum<THUnitAccount>(y => y.Money.Value);
            num = num2 - num3;
            this.Mean = num - this.AccountSum;
        }

        /// <summary>
        /// Drops the book and all loaded and collected lines and zeroes the totals. SettleType and
        /// the selection collections are left as they are.
        /// </summary>
        public void ClearAccBookMethod()
        {
            this.AccBook = null;
            this.UnitAccountList.Clear();
            this.ReceivablesList.Clear();
            this.AccountCount = 0;
            this.AccountSum = 0M;
            this.Mean = 0M;
        }

        /// <summary>
        /// Asks the server for this unit's summary in the current hotel and returns its prepaid
        /// balance, or 0 when no summary row comes back. Save uses it to cap prepaid-type lines.
        /// </summary>
        private decimal GetYskYue()
        {
            decimal num = 0M;
            UnitSumAccModel model = ServiceConnect.SelectSumUnitAttcount(new HUnitAccount {
                CustomAcc = this.ProUnit.ArchivesNo,
                HotelCode = StockUsers.GetStockUser().HotelCode
            }, null).List.FirstOrDefault<UnitSumAccModel>();
            if (model != null)
            {
                // Yskye must have a value when a summary row exists, or Value throws.
                num = model.Yskye.Value;
            }
            return num;
        }

        /// <summary>
        /// Resets every list, selection and total, then reloads for the current SettleType; values
        /// other than 1 and 2 only reset. The query always filters on this unit, the current hotel
        /// and CustomType 0.
        /// </summary>
        private void GetAccount()
        {
            this.UnitAccountList.Clear();
            this.SelectUnitAccount.Clear();
            this.ReceivablesList.Clear();
            this.SelectAll = false;
            this.SelectGuaItems.Clear();
            this.AccountCount = 0;
            this.AccountSum = 0M;
            this.Mean = 0M;
            HUnitAccount executed = new HUnitAccount();
            executed.CustomAcc = this.ProUnit.ArchivesNo;
            string businessType = Constants.JS_GZ_DW;
            executed.HotelCode = StockUsers.GetStockUser().HotelCode;
            executed.CustomType = 0;
            // Mode 1: unsettled postings of the JS_GZ_DW type that belong to no book, selectable
            // by check box. Any chosen book is dropped.
            if (this.SettleType == 1)
            {
                this.CheckBoxVisibility = DataGridHeadersVisibility.All;
                this.AccBook = null;
                this.IsByAccountSet = Visibility.Hidden;
                this.IsSetVisible = Visibility.Collapsed;
                executed.IsSettle = 0;
                executed.BusinessType = businessType;
                executed.BookCodeIsNull = "true";
                // Replaces the whole collection with the server's result rather than filling the
                // existing one.
                this.UnitAccountList = ServiceConnect.SelectUnitAccForShow(executed);
            }
            else if (this.SettleType == 2)
            {
                // Mode 2: the book's postings are shown without per-row check boxes and can only
                // be settled as a whole.
                this.CheckBoxVisibility = DataGridHeadersVisibility.Column;
                this.IsByAccountSet = Visibility.Visible;
                this.IsSetVisible = Visibility.Visible;
                // With no book chosen, mode 2 leaves both lists empty until SearchAccBookMethod
                // picks one.
                if (this.AccBook != null)
                {
                    executed.AccountBookCode = this.AccBook.AccountBookCode;
                    ObservableCollection<HUnitAccount> source = ServiceConnect.SelectUnitAccForShow(executed);
                    // The query is not filtered by type, so one call feeds both lists: JS_GZ_DW
                    // postings go to UnitAccountList here, and settlement-type lines go to
                    // ReceivablesList through IsSettleAccount.
                    source.Where<HUnitAccount>(x => x.BusinessType == businessType).ToList<HUnitAccount>().ForEach(x => this.UnitAccountList.Add(x));
                    if (!string.IsNullOrWhiteSpace(this.AccountSourceCode))
                    {
                        this.AccountCount = this.UnitAccountList.Count;
                        this.AccountSum = Convert.ToDecimal(this.AccBook.GuaMoeny);
                        // Writes the 0 default back onto the book object itself, so later readers
                        // of AccBook.CheckMoney see 0 instead of null.
                        this.AccBook.CheckMoney = this.AccBook.CheckMoney.HasValue ? this.AccBook.CheckMoney : 0M;
                        decimal? checkMoney = this.AccBook.CheckMoney;
                        decimal num = checkMoney.HasValue ? checkMoney.GetValueOrDefault() : 0M;
                        decimal? guaMoney = this.AccBook.GuaMoeny;
                        // Example: CheckMoney 600 and GuaMoeny 1000 give Mean = 600 - 1000 = -400,
                        // meaning 400 is still to be collected.
                        this.Mean = num - (guaMoney.HasValue ? guaMoney.GetValueOrDefault() : 0M);
                    }
                    this.IsSettleAccount(source);
                }
            }
        }

        /// <summary>
        /// Returns the current shift number for this cashier, site and hotel; a missing
        /// BusinessSource is sent as 1. SettlementList stamps it on every record as ClassNo.
        /// </summary>
        private string GetClassNo()
        {
            YUShift executed = new YUShift();
            executed.HotelCode = StockUsers.GetStockUser().HotelCode;
            executed.SiteCode = StockUsers.GetStockUser().SiteCode;
            executed.Cashier = StockUsers.GetStockUser().UserId;
            string str = ServiceConnect.StrShiftNo(executed, StockUsers.GetStockUser().BusinessSource.GetValueOrDefault(1));
            if (str == "")
            {
                throw new Exception("班次号获取失败");
            }
            return str;
        }

        /// <summary>
        /// Copies the book's settlement-type postings into a fresh ReceivablesList, so the grid
        /// gets a new collection and a change notification.
        /// </summary>
        private void IsSettleAccount(ObservableCollection<HUnitAccount> acclist)
        {
            ObservableCollection<THUnitAccount> collection = new ObservableCollection<THUnitAccount>();
            // Keeps a posting whose type contains the settlement prefix or the JS_ZDY constant;
            // BusinessType must not be null.
            List<HUnitAccount> list = (from x in acclist
                where x.BusinessType.Contains("YW-DWJS") || x.BusinessType.Contains(Constants.JS_ZDY)
                select x).ToList<HUnitAccount>();
            foreach (HUnitAccount account in list)
            {
                // These lines keep their server Id, which blocks BalanceMoney from merging into
                // them and lets RichMethod reverse them. isCanEnable false keeps them out of
                // Save's prepaid-balance sum.
                THUnitAccount item = new THUnitAccount {
                    Id = account.Id,
                    HotelCode = account.HotelCode,
                    CustomType = account.CustomType,
                    CustomAcc = account.CustomAcc,
                    CardNo = account.CardNo,
                    BusinessType = account.BusinessType,
                    BusinessDetail = account.BusinessDetail,
                    OrderNo = account.OrderNo,
                    AccAttr = account.AccAttr,
                    Third = account.Third,
                    Time = account.Time,
                    Money = account.Money,
                    Creater = account.Creater,
                    ReceivablesType = account.BusinessDetail,
                    ClassNo = account.ClassNo,
                    Remark = account.Remark,
                    VoucherNo = account.VoucherNo,
                    IsSettle = account.IsSettle,
                    SettleTime = account.SettleTime,
                    Source = account.Source,
                    AccountBookCode = account.AccountBookCode,
                    Name = account.CreaterName,
                    isCanEnable = false
                };
                collection.Add(item);
            }
            this.ReceivablesList = collection;
        }

        /// <summary>
        /// The command parameter is the button's key string; keys not listed below do nothing. Each
        /// dialog's result line goes through BalanceMoney only when the dialog reports success and
        /// returns a line.
        /// </summary>
        private void JSMethod(object obj)
        {
            string str = obj.ToString();
            string accountBookCode = (this.AccBook == null) ? null : this.AccBook.AccountBookCode;
            switch (str)
            {
                case "collection":
                {
                    // Gets the signed Mean, while the WeChat and Alipay views below get -Mean.
                    SettleReceiptView view = new SettleReceiptView(this.Mean);
                    view.ShowDialog();
                    if (view.Result && (view._vm.CollectionAccount != null))
                    {
                        this.BalanceMoney(view._vm.CollectionAccount);
                    }
                    break;
                }
                case "wxin":
                {
                    // Mean is negative while money is still owed, so -Mean is the positive amount
                    // to collect: Mean -400 asks for 400.
                    WXinView view2 = new WXinView(this.ProUnit.ArchivesNo, accountBookCode, -this.Mean);
                    view2.ShowDialog();
                    if (view2.Result && (view2.UnitAddAccountsList != null))
                    {
                        view2.UnitAddAccountsList.isCanEnable = false;
                        this.BalanceMoney(view2.UnitAddAccountsList);
                    }
                    break;
                }
                case "ali":
                {
                    AliPayView view3 = new AliPayView(this.ProUnit.ArchivesNo, accountBookCode, -this.Mean);
                    view3.ShowDialog();
                    if (view3.Result && (view3.UnitAddAccountsList != null))
                    {
                        view3.UnitAddAccountsList.isCanEnable = false;
                        this.BalanceMoney(view3.UnitAddAccountsList);
                    }
                    break;
                }
                // These four kinds share one dialog, which receives the key to tell them apart.
                case "md":
                case "ysk":
                case "zp":
                case "other":
                {
                    OtherSettleReceiptView view4 = new OtherSettleReceiptView(str, this.Mean, this.ProUnit.ArchivesNo);
                    view4.ShowDialog();
                    if (view4.Result && (view4._vm.CollectionAccount != null))
                    {
                        this.BalanceMoney(view4._vm.CollectionAccount);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Validates, builds records, sends them and prints a receipt. It returns true only when
        /// the reply starts with the success constant, and exceptions from SettlementList or
        /// printing reach the caller.
        /// </summary>
        public bool Save()
        {
            try
            {
                string str = "";
                decimal num = 0M;
                decimal num2 = 0M;
                if (this.ReceivablesList.Count <= 0)
                {
                    NotificationShow.ShowWarningBox("结算项不允许为空！");
                    return false;
                }
                // The lines must exactly cover the owed amount; any non-zero Mean blocks the save.
                if (this.Mean != 0M)
                {
                    NotificationShow.ShowWarningBox("所选账务未平");
                    return false;
                }
                // Only prepaid lines still marked isCanEnable count; lines loaded from the server
                // were marked false in IsSettleAccount.
                this.ReceivablesList.Where<THUnitAccount>(x => "YW-DWJS-YSK".Equals(x.BusinessType) && x.isCanEnable).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount y) {
                    num += y.Money.Value;
                });
                num2 = this.GetYskYue();
                // Example: prepaid lines of 300 and 200 against a balance of 450 give 500 > 450,
                // so the save stops.
                if (num > num2)
                {
                    NotificationShow.ShowWarningBox("预收款余额不足，余额为：" + num2);
                    return false;
                }
                List<THUnitAccount> list = new List<THUnitAccount>();
                // SettlementList rewrites copies of the shown lines; it runs after the checks
                // above and before the branch, and a failed save leaves the shown lines as they were.
                List<THUnitAccount> source = this.SettlementList();
                // Key for the receipt query: mode 1 fills its Id, mode 2 its book fields.
                THUnitAccount account = new THUnitAccount();
                // Mode 1 sends the checked postings to be cleared together with the settlement
                // records.
                if (this.SettleType == 1)
                {
                    foreach (HUnitAccount account2 in this.UnitAccountList)
                    {
                        // 未勾过的行没有勾选状态（null），按未勾选算
                        if (account2.IsChecked == true)
                        {
                            THUnitAccount item = new THUnitAccount {
                                Id = account2.Id,
                                HotelCode = account2.HotelCode,
                                CustomAcc = account2.CustomAcc,
                                CustomType = 0,
                                CardNo = account2.CardNo,
                                BusinessType = account2.BusinessType,
                                BusinessDetail = account2.BusinessDetail,
                                OrderNo = account2.OrderNo,
                                AccAttr = account2.AccAttr,
                                Third = account2.Third,
                                Time = account2.Time,
                                Money = account2.Money,
                                Creater = account2.Creater,
                                ClassNo = account2.ClassNo,
                                Remark = account2.Remark,
                                Red = new short?(Convert.ToInt16(account2.Red)),
                                RichId = new long?(Convert.ToInt64(account2.RichId)),
                                VoucherNo = account2.VoucherNo,
                                IsSettle = account2.IsSettle,
                                SettleTime = account2.SettleTime,
                                Source = account2.Source,
                                AccountBookCode = account2.AccountBookCode,
                                SiteCode = account2.SiteCode,
                                BusinessSource = account2.BusinessSource
                            };
                            list.Add(item);
                        }
                        // Keeps the first checked row's Id, which the receipt query uses in mode
                        // 1.
                        if (list.Count > 0)
                        {
                            account.Id = list[0].Id;
                        }
                    }
                    str = ServiceConnect.AccountsClear(list, source, StockUsers.GetStockUser().UserId);
                }
                else
                {
                    // Copies book and hotel fields from the first record; with no records, the key
                    // keeps only the CustomAcc set after success.
                    if (source.Count > 0)
                    {
                        account.CustomAcc = source[0].CustomAcc;
                        account.IsSettle = 1;
                        account.AccountBookCode = source[0].AccountBookCode;
                        account.HotelCode = source[0].HotelCode;
                    }
                    // Mode 2 sends only the settlement records, with flag 1, as opposed to
                    // SaveAddAccount's 0.
                    str = ServiceConnect.SaveUnitAccountSet(source.ToArray(), 1, StockUsers.GetStockUser().UserId);
                }
                // A prefix match counts as success here, unlike the exact match in SaveAddAccount.
                if (str.StartsWith(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox("结算成功！");
                    // Set after the branch so the receipt is always keyed to this unit, whatever
                    // the first record held.
                    account.CustomAcc = this.ProUnit.ArchivesNo;
                    this.PrintSettle(account);
                    return true;
                }
                if (str.Contains(Constants.Failure))
                {
                    NotificationShow.ShowErrorBox(str);
                    return false;
                }
                NotificationShow.ShowWarningBox(str);
                return false;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// In business source 2 (missing counts as 1), no bill printer setting means a warning and
        /// no print. Otherwise the receipt data is fetched and filled in, then printed on the UI
        /// thread.
        /// </summary>
        public void PrintSettle(THUnitAccount ua)
        {
            if ((StockUsers.GetStockUser().BusinessSource.GetValueOrDefault(1) == 2) && string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
            {
                NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
            }
            else
            {
                SettlementPrintModelS printobj = ServiceConnect.GetDwSettlementDataSource(ua);
                printobj.Cashier = StockUsers.GetStockUser().Name;
                // The current hotel code must appear in the hotel list, or FirstOrDefault returns
                // null and reading Name throws.
                printobj.HotelName = ServiceConnect.SearchHHotelList(new THHotel()).Where<THHotel>(x => x.HotelCode == StockUsers.GetStockUser().HotelCode).FirstOrDefault<THHotel>().Name;
                printobj.CanPrint = 2;
                // Only exceptions from the print call itself are caught and shown; errors while
                // fetching data reach Save's caller after the success message.
                Application.Current.Dispatcher.Invoke(new Action(delegate {
                    try
                    {
                        UnitRealPrint.UnitPrint<SettlementPrintModelS>(printobj, "SettlementRenderer", false);
                    }
                    catch (Exception exception)
                    {
                        NotificationShow.ShowWarningBox(exception.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// Nets each payment channel across ReceivablesList (receipts minus refunds, by exact type)
        /// and passes those amounts with Mean and the book code to the refund dialog. The returned
        /// refund line goes through BalanceMoney.
        /// </summary>
        private void RefundMethod()
        {
            decimal num = 0M;
            decimal num2 = 0M;
            decimal wxinMoney = 0M;
            decimal aliMoney = 0M;
            if (this.ReceivablesList.Count <= 0)
            {
                NotificationShow.ShowWarningBox("退款项不允许为空！");
            }
            else
            {
                // Example: cash receipts 500 and a cash refund 100 give Xj = 400. Types outside
                // these eight, such as card or prepaid, are not counted.
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-SK-XJ".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    num += x.Money.Value;
                });
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-SK-YHK".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    num2 += x.Money.Value;
                });
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-TK-XJ".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    num -= x.Money.Value;
                });
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-TK-YHK".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    num2 -= x.Money.Value;
                });
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-SK-WeChatPay".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    wxinMoney += x.Money.Value;
                });
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-SK-AliPay".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    aliMoney += x.Money.Value;
                });
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-TK-WeChatPay".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    wxinMoney -= x.Money.Value;
                });
                this.ReceivablesList.Where<THUnitAccount>(r => "YW-DWJS-TK-AliPay".Equals(r.BusinessType)).ToList<THUnitAccount>().ForEach(delegate (THUnitAccount x) {
                    aliMoney -= x.Money.Value;
                });
                UnitSumAccModel model = new UnitSumAccModel {
                    Xj = new decimal?(num),
                    Yhk = new decimal?(num2),
                    Wxin = new decimal?(wxinMoney),
                    Ali = new decimal?(aliMoney),
                    ArchivesNo = this.ProUnit.ArchivesNo,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                };
                string accountBookCode = (this.AccBook == null) ? null : this.AccBook.AccountBookCode;
                ProUnitRefundView view = new ProUnitRefundView(model, this.Mean, accountBookCode);
                view.ShowDialog();
                if (view.Result && (view._vm.CollectionAccount != null))
                {
                    // WeChat and Alipay refund lines are marked false here; other refund types
                    // keep whatever the dialog set.
                    if ((view._vm.CollectionAccount.BusinessType == "YW-DWJS-TK-AliPay") || (view._vm.CollectionAccount.BusinessType == "YW-DWJS-TK-WeChatPay"))
                    {
                        view._vm.CollectionAccount.isCanEnable = false;
                    }
                    this.BalanceMoney(view._vm.CollectionAccount);
                }
            }
        }

        /// <summary>
        /// Opens the reversal dialog for the selected line, after refusing any line with no Id, any
        /// line whose AccAttr is "4" or "0", and any WeChat or Alipay receipt or refund.
        /// </summary>
        private void RichMethod()
        {
            THUnitAccount receaivblesitem = this.ReceaivblesItem;
            if (receaivblesitem == null)
            {
                NotificationShow.ShowWarningBox("请先选择被冲调账务！");
            }
            else
            {
                // Only lines loaded from the server carry an Id, so lines added this session
                // cannot be reversed.
                if (!this.ReceaivblesItem.Id.HasValue)
                {
                    NotificationShow.ShowWarningBox("该数据不能冲调！");
                }
                else
                {
                    string accAttr = this.ReceaivblesItem.AccAttr;
                    if ((accAttr == "4") || (accAttr == "0"))
                    {
                        NotificationShow.ShowWarningBox("该数据不能冲调！");
                    }
                    else if (this.ReceaivblesItem.BusinessType == "YW-DWJS-SK-AliPay")
                    {
                        NotificationShow.ShowWarningBox("支付宝收款暂不允许冲调！");
                    }
                    else if (this.ReceaivblesItem.BusinessType == "YW-DWJS-SK-WeChatPay")
                    {
                        NotificationShow.ShowWarningBox("微信收款暂不允许冲调！");
                    }
                    else if (this.ReceaivblesItem.BusinessType == "YW-DWJS-TK-AliPay")
                    {
                        NotificationShow.ShowWarningBox("支付宝退款暂不允许冲调！");
                    }
                    else if (this.ReceaivblesItem.BusinessType == "YW-DWJS-TK-WeChatPay")
                    {
                        NotificationShow.ShowWarningBox("微信退款暂不允许冲调！");
                    }
                    else
                    {
                        RichView view = new RichView(this.ReceaivblesItem);
                        view.ShowDialog();
                        if (view.Result && (view._vm.CollectionAccount != null))
                        {
                            // Appended as its own line even when a matching line exists, unlike
                            // BalanceMoney, and Mean is then recomputed.
                            this.ReceivablesList.Add(view._vm.CollectionAccount);
                            this.CalcMean();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each command is created on first read and cached in its field.
        /// </summary>
        public ICommand ClearAccBookComm
        {
            get
            {
                return this._ClearAccBookComm ?? (this._ClearAccBookComm = new RelayCommand(param => this.ClearAccBookMethod()));
            }
        }

        public ICommand RefundCommand
        {
            get
            {
                return this._RefundComm ?? (this._RefundComm = new RelayCommand(param => this.RefundMethod()));
            }
        }

        public ICommand RichCommand
        {
            get
            {
                return this._RichComm ?? (this._RichComm = new RelayCommand(param => this.RichMethod()));
            }
        }

        public ICommand SelectAccBookCommand
        {
            get
            {
                return this._SelectAccBookComm ?? (this._SelectAccBookComm = new RelayCommand(param => this.SearchAccBookMethod()));
            }
        }

        /// <summary>
        /// Lets the user pick one of this unit's account books, then reloads and sets the totals
        /// from the book. Mean is set to -AccountSum, so GuaMoeny 1000 gives Mean -1000, overriding
        /// the value GetAccount computed.
        /// </summary>
        public void SearchAccBookMethod()
        {
            SelectAccountBook book = new SelectAccountBook(new ProtocolUnitModel {
                Name = this.ProUnit.Name,
                ArchivesNo = this.ProUnit.ArchivesNo
            });
            book.ShowDialog();
            if (book.Result)
            {
                SelectAccountBookVM vm = book.DataContext as SelectAccountBookVM;
                if (vm.SelectedAccountBook != null)
                {
                    this.AccBook = vm.SelectedAccountBook;
                    // GetAccount resets AccountCount, AccountSum and Mean, so they are set again
                    // after it.
                    this.GetAccount();
                    this.AccountCount = this.UnitAccountList.Count;
                    this.AccountSum = Convert.ToDecimal(this.AccBook.GuaMoeny);
                    this.Mean = -this.AccountSum;
                }
            }
        }

        /// <summary>
        /// Unlike the cached commands above, a new command object is built on every read.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> JSCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(new Action<object>(this.JSMethod));
            }
        }

        public ICommand SettleTypeCommand
        {
            get
            {
                return this._SettleTypeComm ?? (this._SettleTypeComm = new RelayCommand(param => this.SettleTypeMethod()));
            }
        }

        /// <summary>
        /// Reloads using SettleType as it stands when the command runs.
        /// </summary>
        public void SettleTypeMethod()
        {
            this.GetAccount();
        }

        public HAccountBook AccBook
        {
            get
            {
                return this._AccBook;
            }
            set
            {
                this._AccBook = value;
                this.RaisePropertyChanged("AccBook");
            }
        }

        /// <summary>
        /// false when the constructor received a book with a code; nothing else here changes it.
        /// </summary>
        public bool AccountSetSource
        {
            get
            {
                return this._AccountSetSource;
            }
            set
            {
                this._AccountSetSource = value;
                this.RaisePropertyChanged("AccountSetSource");
            }
        }

        public int AccountCount
        {
            get
            {
                return this.accountcount;
            }
            set
            {
                this.accountcount = value;
                this.RaisePropertyChanged("AccountCount");
            }
        }

        /// <summary>
        /// The book's GuaMoeny in mode 2, or 0 after a reset; it is subtracted from the collected
        /// total to form Mean.
        /// </summary>
        public decimal AccountSum
        {
            get
            {
                return this.accountsum;
            }
            set
            {
                this.accountsum = value;
                this.RaisePropertyChanged("AccountSum");
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        public ObservableCollection<object> SelectGuaItems
        {
            get
            {
                if (this._selectGuaItems == null)
                {
                    this._selectGuaItems = new ObservableCollection<object>();
                }
                return this._selectGuaItems;
            }
            set
            {
                this._selectGuaItems = value;
                this.RaisePropertyChanged("SelectGuaItems");
            }
        }

        public bool SelectAll
        {
            get
            {
                return this._selectAll;
            }
            set
            {
                this._selectAll = value;
                this.RaisePropertyChanged("SelectAll");
            }
        }

        /// <summary>
        /// 1 = postings without a book, chosen by check box; 2 = one account book; see GetAccount.
        /// </summary>
        public int SettleType
        {
            get
            {
                return this._SettleType;
            }
            set
            {
                this._SettleType = value;
                this.RaisePropertyChanged("SettleType");
            }
        }

        public Visibility IsByAccountSet
        {
            get
            {
                return this._isByAccountSet;
            }
            set
            {
                this._isByAccountSet = value;
                this.RaisePropertyChanged("IsByAccountSet");
            }
        }

        /// <summary>
        /// All in mode 1 and Column in mode 2, set by GetAccount.
        /// </summary>
        public DataGridHeadersVisibility CheckBoxVisibility
        {
            get
            {
                return this._checkBoxVisibility;
            }
            set
            {
                this._checkBoxVisibility = value;
                this.RaisePropertyChanged("CheckBoxVisibility");
            }
        }

        public Visibility IsSetVisible
        {
            get
            {
                return this._IsSetVisible;
            }
            set
            {
                this._IsSetVisible = value;
                this.RaisePropertyChanged("IsSetVisible");
            }
        }

        /// <summary>
        /// Never returns null: a null field is replaced by an empty collection on read. The setter
        /// swaps the whole collection and notifies.
        /// </summary>
        public ObservableCollection<HUnitAccount> UnitAccountList
        {
            get
            {
                return this._unitAccountList ?? (this._unitAccountList = new ObservableCollection<HUnitAccount>());
            }
            set
            {
                this._unitAccountList = value;
                this.RaisePropertyChanged("UnitAccountList");
            }
        }

        /// <summary>
        /// Never null on read, like UnitAccountList. Totals and Mean come from here, so after
        /// changing its contents call BalanceMoney or CalcMean.
        /// </summary>
        public ObservableCollection<THUnitAccount> ReceivablesList
        {
            get
            {
                return this.receivableslist ?? (this.receivableslist = new ObservableCollection<THUnitAccount>());
            }
            set
            {
                this.receivableslist = value;
                this.RaisePropertyChanged("ReceivablesList");
            }
        }

        /// <summary>
        /// The grid's selected line, which RichMethod reverses.
        /// </summary>
        public THUnitAccount ReceaivblesItem
        {
            get
            {
                return this.receaivblesitem;
            }
            set
            {
                this.receaivblesitem = value;
                this.RaisePropertyChanged("ReceaivblesItem");
            }
        }

        public ObservableCollection<HUnitAccount> SelectUnitAccount
        {
            get
            {
                if (this._selectUnitAccount == null)
                {
                    this._selectUnitAccount = new ObservableCollection<HUnitAccount>();
                }
                return this._selectUnitAccount;
            }
            set
            {
                this._selectUnitAccount = value;
                this.RaisePropertyChanged("SelectUnitAccount");
            }
        }

        /// <summary>
        /// Received minus refunded minus AccountSum. Zero means balanced and is required by Save,
        /// and negative means money is still owed. JSMethod and the refund dialog receive it to
        /// propose amounts.
        /// </summary>
        public decimal Mean
        {
            get
            {
                return this.mean;
            }
            set
            {
                this.mean = value;
                this.RaisePropertyChanged("Mean");
            }
        }
    }
}
