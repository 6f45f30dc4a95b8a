/*
 * Backs a refund window for a unit account, letting the user refund by cash, bank card, Alipay or
 * WeChat Pay. The constructor takes the summary account, the total amount and the account book
 * code, then starts in cash mode. Each payment command recomputes the refund limit and the
 * proposed amount; the two online commands query the service for payment entries and list those
 * with money left to refund. SaveAccounts checks the amount and, for cash or bank card, builds
 * CollectionAccount at once; for online modes it starts a BackgroundWorker that calls the payment
 * service, fills CollectionAccount on success and sends a close message to the view.
 * SelectRefundAccounts, ActualRefundMoney and the mode flags are shared between SaveAccounts and
 * the worker.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.Hotel;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.Model;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using GalaSoft.MvvmLight.Messaging;
using System.ComponentModel;
using System;


namespace MELREVIO.UnitManagement.ViewModel
{
    public class ProUnitRefundVM : BaseViewModel
    {
        /// <summary>
        /// Copy of the selected refund item, updated every time the SelectAccountItems getter runs;
        /// the background worker reads this field instead of the bound property.
        /// </summary>
        private RefundAccounts SelectRefundAccounts;
        /// <summary>
        /// Upper limit for the refund; SaveAccounts rejects any RefundMoney above it.
        /// </summary>
        private decimal? CanRefundMoney;//可退余额
        /// <summary>
        /// Total passed to the constructor; cash and bank modes propose it as the refund amount,
        /// and online modes cap their proposal at it.
        /// </summary>
        private decimal? AccMoney;//总额
        /// <summary>
        /// Amount captured in SaveAccounts for online modes, then passed to the payment service and
        /// stored in the resulting CollectionAccount.
        /// </summary>
        private decimal? ActualRefundMoney;
        /// <summary>
        /// Set to the success text by the worker only when an online refund succeeds.
        /// </summary>
        public string resu;
        /// <summary>
        /// Holds the RelationId returned by the payment service, converted to long; it keeps its
        /// old value when the service call throws.
        /// </summary>
        public long? id;

        /// <summary>
        /// Account book code from the constructor, used to filter the online payment queries.
        /// </summary>
        private string AccBookCode;//账类Code





        #region Command

        private RelayCommand _CashCommand;
        private RelayCommand _BankCommand;
        private RelayCommand _AliCommand;
        private RelayCommand _WXinCommand;

        /// <summary>
        /// 现金 选中
        /// </summary>
        public ICommand CashCommand
        {
            get
            {
                // The command is created on first read and the same instance is returned
                // afterwards.
                return _CashCommand ?? (_CashCommand = new RelayCommand(param => _CashCom()));
            }
        }
        /// <summary>
        /// Cash mode hides the account list and resets the amounts from the summary account;
        /// clearing RefundResult removes any text left by an earlier online attempt.
        /// </summary>
        private void _CashCom()
        {
            UnitVisibility = Visibility.Collapsed;
            CashRefresh();
            RefundResult = null;
        }

        /// <summary>
        /// 银行卡 选中
        /// </summary>
        public ICommand BankCommand
        {
            get
            {
                return _BankCommand ?? (_BankCommand = new RelayCommand(param => _BankCom()));
            }
        }
        /// <summary>
        /// Works like cash mode, but the limit is the bank card balance only.
        /// </summary>
        private void _BankCom()
        {
            UnitVisibility = Visibility.Collapsed;
            BankRefresh();
            RefundResult = null;
        }

        /// <summary>
        /// 支付宝 选中
        /// </summary>
        public ICommand AliCommand
        {
            get
            {
                return _AliCommand ?? (_AliCommand = new RelayCommand(param => _AliCom()));
            }
        }
        /// <summary>
        /// Lists the Alipay payment entries that still have money to refund and preselects the
        /// first one.
        /// </summary>
        private void _AliCom()
        {
            UnitVisibility = Visibility.Visible;
            WinHeight = 340;
            // The list is cleared first, so switching modes again and again never mixes entries
            // from different queries.
            RefundAccountList.Clear();
            RefundResult = null;

            List<RefundAccounts> RefundAccountsList = new List<RefundAccounts>();

            // The query filters by account book, the summary account's archive number and the
            // current user's hotel; the result holds both payments and the entries linked back to
            // them.
            var UnitAccountList = ServiceConnect.SelectUnitAcc(new HUnitAccount()
            {
                AccountBookCode = AccBookCode
,
                CustomAcc = Accounts.ArchivesNo,
                HotelCode = StockUsers.GetStockUser().HotelCode
            });
            // Only Alipay payments become candidates, but every entry in UnitAccountList still
            // counts below as a possible linked entry.
            var AliPayUnitAccountList = UnitAccountList.ToList().Where(x => x.BusinessType == "YW-DWJS-SK-AliPay").ToList();
            foreach (var item in AliPayUnitAccountList.ToList())
            {
                RefundAccounts refundAccount = new RefundAccounts();
                refundAccount.ThUnitAccount = item;
                RefundAccountsList.Add(refundAccount);
            }

            foreach (var item in RefundAccountsList.ToList())
            {
                decimal? collectionMoney = 0;
                // Entries whose RichId equals this payment's Id are linked to it; the worker's
                // refund record sets RichId the same way. Their Money is subtracted, e.g. payment
                // 100 with linked entries of 30 and 20 gives CanRefund 50.
                var CloList = UnitAccountList.Where(x => x.RichId == item.ThUnitAccount.Id).ToList();
                if (CloList.Any())
                {
                    CloList.ForEach(x =>
                    {
                        collectionMoney = collectionMoney + x.Money;

                    });
                    item.CanRefund = item.ThUnitAccount.Money - collectionMoney;
                    item.CanRefund = Math.Round((decimal)item.CanRefund, 2);

                }
                else
                {
                    // With no linked entries, the whole payment Money, rounded to two places, is
                    // refundable.
                    item.CanRefund = item.ThUnitAccount.Money;
                    item.CanRefund = Math.Round((decimal)item.ThUnitAccount.Money, 2);
                }


                // Payments with a balance of zero or less are left out of the list.
                if (item.CanRefund > 0)
                {
                    RefundAccountList.Add(item);
                }
            }
            if (RefundAccountList.Count > 0)
            {
                SelectAccountItems = RefundAccountList[0];
                // The proposal is the smaller of the item's balance and the total, e.g. balance 50
                // with total 40 proposes 40, while CanRefundMoney becomes the item's balance of
                // 50.
                RefundMoney = _SelectAccountItems.CanRefund >= AccMoney ? AccMoney : _SelectAccountItems.CanRefund;
                RefundMoney = Math.Round((decimal)RefundMoney, 2);
                CanRefundMoney = Math.Round((decimal)_SelectAccountItems.CanRefund, 2);
            }
            else
            {
                // With nothing to refund, the list is hidden, the window shrinks and both amounts
                // become 0, so SaveAccounts will refuse the refund.
                WinHeight = 210;
                UnitVisibility = Visibility.Collapsed;
                RefundMoney = 0;
                CanRefundMoney = RefundMoney;
            }
        }


        /// <summary>
        /// 微信 选中
        /// </summary>
        public ICommand WXinCommand
        {
            get
            {
                return _WXinCommand ?? (_WXinCommand = new RelayCommand(param => _WXinCom()));
            }
        }
        /// <summary>
        /// Mirrors the Alipay command but selects WeChat Pay payments; the same subtraction of
        /// linked entries and the same cap on the proposal apply.
        /// </summary>
        private void _WXinCom()
        {
            List<RefundAccounts> RefundAccountsList = new List<RefundAccounts>();
            UnitVisibility = Visibility.Visible;
            WinHeight = 340;
            RefundAccountList.Clear();
            RefundResult = null;


            List<HUnitAccount> UnitAccountList = ServiceConnect.SelectUnitAcc(new HUnitAccount()
            {
                AccountBookCode = AccBookCode
,
                CustomAcc = Accounts.ArchivesNo,
                HotelCode = StockUsers.GetStockUser().HotelCode
            }).ToList();

            // Candidates are WeChat Pay payments only; linked entries are still searched in the
            // full list.
            var WXinUnitAccountList = UnitAccountList.ToList().Where(x => x.BusinessType == "YW-DWJS-SK-WeChatPay").ToList();
            foreach (var item in WXinUnitAccountList.ToList())
            {
                RefundAccounts refundAccount = new RefundAccounts();
                refundAccount.ThUnitAccount = item;
                RefundAccountsList.Add(refundAccount);
            }

            foreach (var item in RefundAccountsList.ToList())
            {
                decimal? collectionMoney = 0;
                var CloList = UnitAccountList.ToList().Where(x => x.RichId == item.ThUnitAccount.Id).ToList();
                if (CloList.Any())
                {
                    CloList.ForEach(x =>
                    {
                        collectionMoney = collectionMoney + x.Money;

                    });
                    item.CanRefund = item.ThUnitAccount.Money - collectionMoney;
                    item.CanRefund = Math.Round((decimal)item.CanRefund, 2);

                }
                else
                {

                    item.CanRefund = item.ThUnitAccount.Money;
                    item.CanRefund = Math.Round((decimal)item.ThUnitAccount.Money, 2);
                }


                if (item.CanRefund > 0)
                {
                    RefundAccountList.Add(item);
                }
            }
            if (RefundAccountList.Count > 0)
            {
                SelectAccountItems = RefundAccountList[0];
                RefundMoney = _SelectAccountItems.CanRefund >= AccMoney ? AccMoney : _SelectAccountItems.CanRefund;
                RefundMoney = Math.Round((decimal)RefundMoney, 2);
                CanRefundMoney = Math.Round((decimal)_SelectAccountItems.CanRefund, 2);
            }
            else
            {
                WinHeight = 210;
                UnitVisibility = Visibility.Collapsed;
                RefundMoney = 0;
                CanRefundMoney = RefundMoney;
            }
        }


        #endregion

        #region 属性
        /// <summary>
        /// Accounts and AccMoney must be set before CashRefresh, which reads both; the window
        /// therefore opens in cash mode with IsCash true.
        /// </summary>
        public ProUnitRefundVM(UnitSumAccModel accountlist, decimal accSum, string accBookCode)
        {
            Accounts = accountlist;
            AccMoney = accSum;
            AccBookCode = accBookCode;
            IsCash = true;
            CashRefresh();
        }

        private bool _isCash;
        public bool IsCash
        {
            get { return _isCash; }
            set { _isCash = value; RaisePropertyChanged("IsCash"); }
        }
        private bool _isBank;
        public bool IsBank
        {
            get { return _isBank; }
            set { _isBank = value; RaisePropertyChanged("IsBank"); }
        }
        private bool _isAli;
        public bool IsAli
        {
            get { return _isAli; }
            set { _isAli = value; RaisePropertyChanged("IsAli"); }
        }
        private bool _isWXin;
        public bool IsWXin
        {
            get { return _isWXin; }
            set { _isWXin = value; RaisePropertyChanged("IsWXin"); }
        }

        //集团退款结果
        private string _RefundResult;
        public string RefundResult
        {
            get { return _RefundResult; }
            set { _RefundResult = value; RaisePropertyChanged("RefundResult"); }
        }

        private decimal? _refundMoney;
        public decimal? RefundMoney
        {
            // Reading clamps zero or negative values to 0 and stores that back, so a negative
            // entry reads as 0; a null value stays null because a comparison with null is false.
            get
            {
                if (_refundMoney <= 0)
                {
                    _refundMoney = 0;
                }
                return _refundMoney;
            }
            set { _refundMoney = value; RaisePropertyChanged("RefundMoney"); }
        }

        /// <summary>
        /// Starting height before any mode sets it; the modes use 210 without the list and 340 with
        /// it.
        /// </summary>
        private double? _WinHeight = 277;
        public double? WinHeight
        {
            get { return _WinHeight; }
            set { _WinHeight = value; RaisePropertyChanged("WinHeight"); }
        }

        private string _remark;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private UnitSumAccModel _accounts;
        /// <summary>
        /// 集团汇总账户
        /// </summary>
        public UnitSumAccModel Accounts
        {
            get
            {
                // Created on demand, so the refresh methods and queries can read its fields before
                // any account is assigned.
                if (_accounts == null)
                {
                    _accounts = new UnitSumAccModel();
                }
                return _accounts;
            }
            set { _accounts = value; RaisePropertyChanged("Accounts"); }
        }

        private Visibility _unitVisibility = Visibility.Collapsed;

        public Visibility UnitVisibility
        {
            get { return _unitVisibility; }
            set { _unitVisibility = value; RaisePropertyChanged("UnitVisibility"); }
        }

        private ObservableCollection<RefundAccounts> _RefundAccountList;
        /// <summary>
        /// 需要退款的Auth码账项
        /// </summary>
        public ObservableCollection<RefundAccounts> RefundAccountList
        {
            get
            {
                // Created on first read, so the commands can Clear and Add without a null check.
                if (_RefundAccountList == null)
                {
                    _RefundAccountList = new ObservableCollection<RefundAccounts>();
                }
                return _RefundAccountList;
            }
            set
            {
                _RefundAccountList = value; RaisePropertyChanged("RefundAccountList");
            }
        }

        private RefundAccounts _SelectAccountItems;
        /// <summary>
        /// 选中的需要退账的账项集合
        /// </summary>
        public RefundAccounts SelectAccountItems
        {
            // Each read recomputes RefundMoney and CanRefundMoney from the item, so selecting
            // another list item resets the proposal; e.g. balance 80 with total 100 sets
            // RefundMoney to 80. The read also copies the item into SelectRefundAccounts for the
            // worker.
            get
            {
                if (_SelectAccountItems != null)
                {
                    if (_SelectAccountItems.CanRefund != null)
                    {
                        RefundMoney = _SelectAccountItems.CanRefund >= AccMoney ? AccMoney : _SelectAccountItems.CanRefund;
                        RefundMoney = Math.Round((decimal)RefundMoney, 2);
                        CanRefundMoney = Math.Round((decimal)_SelectAccountItems.CanRefund, 2);
                    }
                }
                SelectRefundAccounts = _SelectAccountItems;
                return _SelectAccountItems;
            }
            set
            {
                _SelectAccountItems = value; RaisePropertyChanged("SelectAccountItems");
            }
        }

        public THUnitAccount _collectionAccount;
        /// <summary>
        /// Record handed back after a refund; it stays null until SaveAccounts or the worker builds
        /// it.
        /// </summary>
        public THUnitAccount CollectionAccount
        {
            get
            {
                return _collectionAccount;
            }
            set
            {
                _collectionAccount = value; RaisePropertyChanged("CollectionAccount");
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 验证是否保存成功
        /// </summary>
        public bool SaveAccounts()
        {
            // The amount must first be positive and then not above the limit; e.g. limit 80 with
            // amount 100 shows the balance warning and returns false. A null limit makes the
            // comparison false, so that check passes.
            if (RefundMoney == null || RefundMoney <= 0)
            {
                NotificationShow.ShowWarningBox("可退金额要大于0！");
                return false;
            }
            if (CanRefundMoney < RefundMoney)
            {
                NotificationShow.ShowWarningBox("余额不足,不允许退款！");

                return false;
            }

            // Rounded to cents before it is copied into any record.
            RefundMoney = Math.Round((decimal)RefundMoney, 2);
            #region 加载保存
            if (IsAli || IsWXin)
            {

                // Reading SelectAccountItems below rewrites RefundMoney from the item's balance,
                // so the user's amount is saved first and restored after; e.g. a typed 50 with
                // balance 80 would otherwise become 80. That read also sets SelectRefundAccounts,
                // which the worker needs.
                ActualRefundMoney = RefundMoney;
                if (SelectAccountItems == null)
                {
                    NotificationShow.ShowWarningBox("选中项不能为空！");
                    return false;
                }
                RefundMoney = ActualRefundMoney;
            }

            string businessType = "";//业务类型
            string businessDetail = "";//业务明细
            string ReceivablesType = "";//款项类型

            // The flags are checked in the order cash, bank card, Alipay, WeChat Pay, and the
            // first true one decides; cash and bank card return here with CollectionAccount
            // already built.
            if (IsCash)
            {
                businessType = "YW-DWJS-TK-XJ";
                businessDetail = "现金退款";
                ReceivablesType = "现金退款";

                CollectionAccount = new THUnitAccount
                {
                    CustomType = 0,
                    BusinessType = businessType,
                    BusinessDetail = businessDetail,
                    ReceivablesType = ReceivablesType,
                    Money = RefundMoney,
                    Remark = Remark,
                    Creater = StockUsers.GetStockUser().UserId,
                    Name = StockUsers.GetStockUser().Name,
                    Time = DateTime.Now
                };
                return true;
            }

            if (IsBank)
            {
                businessType = "YW-DWJS-TK-YHK";
                businessDetail = "银行卡退款";
                ReceivablesType = "银行卡退款";
                CollectionAccount = new THUnitAccount
                {
                    CustomType = 0,
                    BusinessType = businessType,
                    BusinessDetail = businessDetail,
                    ReceivablesType = ReceivablesType,
                    Money = RefundMoney,
                    Remark = Remark,
                    Creater = StockUsers.GetStockUser().UserId,
                    Name = StockUsers.GetStockUser().Name,
                    Time = DateTime.Now
                };
                return true;
            }


            // Online modes return true at once while the refund runs on a worker thread; the
            // outcome arrives later through RefundResult, CollectionAccount and the close message.
            if (IsAli)
            {


                RefundResult = "退款中，请稍等。。。";
                var bg = new BackgroundWorker();
                bg.DoWork += OnBackgroundWorkerDoWork;
                bg.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                bg.RunWorkerAsync();

            }
            else if (IsWXin)
            {
                RefundResult = "退款中，请稍等。。。";
                var bg = new BackgroundWorker();
                bg.DoWork += OnBackgroundWorkerDoWork;
                bg.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                bg.RunWorkerAsync();

            }



            #endregion



            return true;
        }

        /// <summary>
        /// 现金刷新
        /// </summary>
        private void CashRefresh()
        {
            WinHeight = 210;
            // The proposal is the total when it is positive, otherwise 0.
            decimal? refund = AccMoney > 0 ? AccMoney : 0;
            // The cash limit is the sum of all four balances, with missing ones counted as 0; e.g.
            // cash 100 and bank card 50 with the others empty gives 150.
            CanRefundMoney = (Accounts.Xj ?? 0) + (Accounts.Yhk ?? 0) + (Accounts.Wxin ?? 0) + (Accounts.Ali ?? 0);
            RefundMoney = refund;

            RefundMoney = RefundMoney >= refund ? RefundMoney : refund;

            RefundMoney = Math.Round((decimal)RefundMoney, 2);
            CanRefundMoney = Math.Round((decimal)CanRefundMoney, 2);
        }

        /// <summary>
        /// 银行卡刷新
        /// </summary>
        private void BankRefresh()
        {
            WinHeight = 210;
            decimal? refund = AccMoney > 0 ? AccMoney : 0;
            // Bank card mode limits the refund to the bank card balance alone.
            CanRefundMoney = Accounts.Yhk ?? 0;
            RefundMoney = refund;
            RefundMoney = RefundMoney >= refund ? RefundMoney : refund;

            RefundMoney = Math.Round((decimal)RefundMoney, 2);
            CanRefundMoney = Math.Round((decimal)CanRefundMoney, 2);
        }

        #endregion

        #region 自动完成Methods

        /// <summary>
        /// Detaches both handlers, so the finished worker no longer references this view model,
        /// then rethrows any exception that escaped DoWork.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            if (e.Error != null)
            {
                throw e.Error;
            }
        }
        /// <summary>
        /// Runs on the worker thread: builds the request from the selected payment, calls the
        /// Alipay or WeChat Pay refund service with ActualRefundMoney, and on success records
        /// CollectionAccount; UI actions go through the dispatcher.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            string msg = "";
            // A new THAccounts is attached on each run, carrying the current user and hotel.
            SelectRefundAccounts.ThAccount = new THAccounts();
            SelectRefundAccounts.ThAccount.Creater = StockUsers.GetStockUser().UserId;
            SelectRefundAccounts.ThAccount.HotelCode = StockUsers.GetStockUser().HotelCode;

            var he = SelectRefundAccounts.ThUnitAccount;
            // Only these fields of the selected payment are copied into the request; Red is
            // converted to Int16.
            THUnitAccount account = new THUnitAccount()
            {
                Id = he.Id,
                CustomAcc = he.CustomAcc,
                OrderNo = he.OrderNo,
                CustomType = 0,
                Red = Convert.ToInt16(he.Red),
                IsSettle = he.IsSettle,
                AccountBookCode = he.AccountBookCode,
                HotelCode = he.HotelCode,
                Money = he.Money
            };

            //带入当前的SiteCode
            string currSiteCode = StockUsers.GetStockUser().SiteCode;
            //带入当前BusinessSource 没有值用默认值1
            int currBusinessSource = StockUsers.GetStockUser().BusinessSource ?? 1;

            SelectRefundAccounts.ThAccount.HUnitAccount = account;

            if (IsAli)
            {
                try
                {
                    // The service gets ActualRefundMoney from SaveAccounts rather than
                    // RefundMoney, which the SelectAccountItems getter can rewrite.
                    var rai = ServiceConnect.AliPayRefund(SelectRefundAccounts.ThAccount, (decimal)ActualRefundMoney, Remark, currBusinessSource, currSiteCode);
                    id = Convert.ToInt64(rai.RelationId);
                    msg = rai.Msg;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    // msg holds the exception message here, so the error box shows it.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        NotificationShow.ShowErrorBox(msg);
                    }));
                }

                // The refund counts as done only when the service message starts with "退款成功" and
                // ends with "元"; any other text, including an exception message, is
                // shown in RefundResult and the window stays open.
                if (msg.StartsWith("退款成功") && (msg.EndsWith("元")))
                {

                    // The refund record links back to the paid entry through RichId, which is what
                    // the Alipay command's balance calculation subtracts.
                    CollectionAccount = new THUnitAccount
                    {
                        Id = 0,
                        CustomType = 0,
                        BusinessType = "YW-DWJS-TK-AliPay",
                        BusinessDetail = "支付宝退款",
                        ReceivablesType = "支付宝退款",
                        Money = ActualRefundMoney,
                        RichId = SelectRefundAccounts.ThUnitAccount.Id,
                        Remark = Remark,
                        Creater = StockUsers.GetStockUser().UserId,
                        Name = StockUsers.GetStockUser().Name,
                        Time = DateTime.Now
                    };
                    RefundResult = "退款成功！";
                    resu = "退款成功！";
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The close request goes through the dispatcher, so the view handles it on
                        // the UI thread; the return skips setting the failure text.
                        Messenger.Default.Send<string, ProUnitRefundView>("CloseProUnitRefund");
                    }));
                    return;
                }
                // Any other message, including an exception message, becomes the visible result.
                RefundResult = msg;
            }
            else if (IsWXin)
            {
                try
                {
                    // Same call pattern as the Alipay branch, using the WeChat Pay refund service.
                    var rw = ServiceConnect.WeChatPayRefund(SelectRefundAccounts.ThAccount, (decimal)ActualRefundMoney, Remark, currBusinessSource, currSiteCode);
                    id = Convert.ToInt64(rw.RelationId);
                    msg = rw.Msg;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        NotificationShow.ShowErrorBox(msg);
                    }));
                }
                // Same success test as Alipay: the text must start with "退款成功" and end with "元".
                if (msg.StartsWith("退款成功") && (msg.EndsWith("元")))
                {
                    RefundResult = "退款成功！";
                    resu = "退款成功！";
                    // Recorded with the WeChat Pay business type and with RichId pointing at the
                    // paid entry, so the WeChat command subtracts it from that payment's balance.
                    CollectionAccount = new THUnitAccount
                    {
                        Id = 0,
                        CustomType = 0,
                        BusinessType = "YW-DWJS-TK-WeChatPay",
                        BusinessDetail = "微信退款",
                        ReceivablesType = "微信退款",
                        Money = ActualRefundMoney,
                        RichId = SelectRefundAccounts.ThUnitAccount.Id,
                        Remark = Remark,
                        Creater = StockUsers.GetStockUser().UserId,
                        Name = StockUsers.GetStockUser().Name,
                        Time = DateTime.Now
                    };
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Messenger.Default.Send<string, ProUnitRefundView>("CloseProUnitRefund");
                    }));
                    return;
                }
                RefundResult = msg;
            }

        }




        #endregion
    }
}
