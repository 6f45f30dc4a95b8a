/*
 * Loads the deposit ledger of one reservation, totals it by payment kind, and backs the
 * authorization, reversal and print actions on it. The constructor stores the reservation model
 * and then calls DepositAccount, which fills the list, picks its first entry and recomputes the
 * six totals. The authorization and reversal actions each open a modal window, then reload the
 * ledger and call DefaultMediHandle. DefaultMediHandle reads PreAuDeposit, so the reload has to
 * come first. The selected entry is the state that reversal and printing act on.
 */
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using DestineManagement.ChildWindow;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DestineManagement.ViewModel
{
    public class DepositManagementVm : BaseViewModel
    {

        #region 构造函数

        /// <summary>
        /// The model must be assigned before DepositAccount runs, because DepositAccount reads
        /// DestineModel._Reserve for the order number and hotel code.
        /// </summary>
        public DepositManagementVm(DestineManagementBusModel model)
        {
            DestineModel = model;
            DepositAccount();
        }

        #endregion

        #region 命令

        #region 预定授权
        /// <summary>
        /// Created lazily on the first get and reused afterwards, so bindings always receive the
        /// same command instance.
        /// </summary>
        private RelayCommand _CreditLimitCommand;
        /// <summary>
        /// 预订授权入口
        /// </summary>
        public ICommand CreditLimitCommand
        {
            get
            {
                return _CreditLimitCommand ?? (_CreditLimitCommand = new RelayCommand(param =>
                {
                    _CreditLimitCom();
                }));
            }
        }
        /// <summary>
        /// ShowDialog blocks until the window closes, so the reload sees what the window saved.
        /// DefaultMediHandle then judges the agency order type from the refreshed PreAuDeposit.
        /// </summary>
        private void _CreditLimitCom()
        {
            new PayReservationWindow(DestineModel).ShowDialog();
            DepositAccount();
            DefaultMediHandle(DestineModel._Reserve);
        }
        #endregion

        #region 冲调
        private RelayCommand _RichCommand;
        /// <summary>
        /// 冲调
        /// </summary>
        public ICommand RichCommand
        {
            get
            {
                return _RichCommand ?? (_RichCommand = new RelayCommand(param =>
                {
                    _RichCom();
                }));
            }
        }
        /// <summary>
        /// Checks run in this order: authority, then a selection, then payment type, then entry
        /// state. AccattrName cannot be null for loaded entries because DepositAccount replaces
        /// null with "正常".
        /// </summary>
        private void _RichCom()
        {
            if (!User.VerifyAuthority(Constants.TSQX0013))
            {
                return;
            }

            if (SelectDepositAccountList == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "无可冲调数据，请至少选择一项！" });
                return;
            }
            if ((SelectDepositAccountList as THAccounts).BusinessType.Equals("YW-JS-DJ-WXinPay") || (SelectDepositAccountList as THAccounts).BusinessType.Equals("YW-JS-DJ-AliPay"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "微信或支付宝暂不允许冲调！" });
                return;
            }
            if (SelectDepositAccountList.AccattrName.Equals("取消") || SelectDepositAccountList.AccattrName.Equals("DEL"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据不能冲调！" });
                return;
            }
            // After the reversal window closes, the ledger and totals are reloaded and the order
            // type is re-evaluated, as in the authorization flow.
            new DepositRich(SelectDepositAccountList).ShowDialog();
            DepositAccount();
            DefaultMediHandle(DestineModel._Reserve);
        }
        #endregion

        #region 打印单据
        private RelayCommand _PrintCommand;
        /// <summary>
        /// 打印单据
        /// </summary>
        public ICommand PrintCommand
        {
            get
            {
                return _PrintCommand ?? (_PrintCommand = new RelayCommand(param =>
                {
                    _PrintCom();
                }));
            }
        }
        /// <summary>
        /// Unlike reversal, this makes no authority check and blocks only "DEL" entries. "取消"
        /// entries and the two mobile payment types can be printed.
        /// </summary>
        private void _PrintCom()
        {
            if (SelectDepositAccountList == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "无可打印数据，请至少选择一项！" });
                return;
            }
            if (SelectDepositAccountList.AccattrName.Equals("DEL"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据不能打印！" });
                return;
            }
            Print();
        }
        #endregion

        #endregion

        #region 方法

        #region 显示押金账
        /// <summary>
        /// Rebuilds the ledger from the server. All totals are reset and the list is cleared first,
        /// so an empty query result leaves every total at 0 and the list empty.
        /// </summary>
        public void DepositAccount()
        {
            CashDeposit = 0;
            BankDeposit = 0;
            PreAuDeposit = 0;
            AliDeposit = 0;
            WXinDeposit = 0;
            YhqDeposit = 0;
            DepositAccountList.Clear();
            // The query is filtered by the reservation's order number and hotel code.
            var dtAccounts = ServiceConnect.HotelConnect.QueryHAccounts(new THAccounts() { No = DestineModel._Reserve.OrderNo, HotelCode = DestineModel._Reserve.Hotelcode });
            if (dtAccounts.Any())
            {
                // Entries with no state get "正常". This keeps the later AccattrName.Equals checks
                // in the reversal and print actions from failing on null.
                dtAccounts.ToList().ForEach(x => { x.AccattrName = x.AccattrName ?? "正常"; });//类型为空的,默认为正常
                DepositAccountList = dtAccounts;
                // The first entry becomes the default selection, so reversal and printing have a
                // target without a click.
                SelectDepositAccountList = DepositAccountList[0];
                // Each total adds Money.Value over the entries of its business types, in list
                // order. Each += goes through the property setter and raises a change
                // notification.
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-DJ-XJ").ToList().ForEach(x =>
                {
                    CashDeposit += (x as THAccounts).Money.Value;
                });
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-DJ-YHK").ToList().ForEach(x =>
                {
                    BankDeposit += (x as THAccounts).Money.Value;
                });
                // Two business types are pooled into the pre-authorization total. "YW-JS-DJ-DJQ"
                // and "YW-JS-DJ-FQ" are pooled into YhqDeposit below.
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-DJ-YSQ" || (p as THAccounts).BusinessType == "YW-JS-DJ-AliYSQ").ToList().ForEach(x =>
                {
                    PreAuDeposit += (x as THAccounts).Money.Value;
                });
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-DJ-AliPay").ToList().ForEach(x =>
                {
                    AliDeposit += (x as THAccounts).Money.Value;
                });
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-DJ-WXinPay").ToList().ForEach(x =>
                {
                    WXinDeposit += (x as THAccounts).Money.Value;
                });
                // Refund types subtract from the matching Alipay and WeChat totals. For example,
                // an AliPay entry of 200 and a TK-AliPay entry of 50 leave AliDeposit at 150.
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-TK-AliPay").ToList().ForEach(x =>
                {
                    AliDeposit -= (x as THAccounts).Money.Value;
                });
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-TK-WeChatPay").ToList().ForEach(x =>
                {
                    WXinDeposit -= (x as THAccounts).Money.Value;
                });
                DepositAccountList.ToList().Where(p => (p as THAccounts).BusinessType == "YW-JS-DJ-DJQ" || (p as THAccounts).BusinessType == "YW-JS-DJ-FQ").ToList().ForEach(x =>
                {
                    YhqDeposit += (x as THAccounts).Money.Value;
                });
                //合计
                CashDeposit = Math.Round(CashDeposit, 2);
                // Every total is rounded to two places. Math.Round uses banker's rounding by
                // default, so 10.125 becomes 10.12 and 10.135 becomes 10.14.
                BankDeposit = Math.Round(BankDeposit, 2);
                PreAuDeposit = Math.Round(PreAuDeposit, 2);
                AliDeposit = Math.Round(AliDeposit, 2);
                WXinDeposit = Math.Round(WXinDeposit, 2);
                YhqDeposit = Math.Round(YhqDeposit, 2);
            }

            //创建人/操作人 界面显示name
            foreach (var item in dtAccounts)
            {
                // Creator IDs are swapped for user names for display. "System" entries and IDs
                // with no matching hotel user keep their raw value. The user list is fetched once
                // per entry.
                if ((item as THAccounts).Creater != "System")
                {
                    var user = Common.CommonFun.GetAllUserByHotel().Where(x => (x.UserId == (item as THAccounts).Creater)).FirstOrDefault();
                    if (user != null)
                    {
                        (item as THAccounts).Creater = user.Name;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 默认中介处理：默认中介加押金产生预授权（除OTA渠道)
        /// </summary>
        private void DefaultMediHandle(TUReserve reserve)
        {
            // All four conditions must hold. OrderSource "0", OrderType not "8", market type "中介",
            // and a non-empty agency code.
            if (reserve.OrderSource == "0" && reserve.OrderType != "8" && reserve.MarketType == "中介" && !String.IsNullOrEmpty(reserve.MediCode))
            {
                // The agency is looked up by code and hotel. Only the first match is used.
                var medi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = reserve.MediCode, HotelCode = reserve.Hotelcode });
                if (medi.Count > 0)
                {
                    // Only the eight listed identifications are handled. Any other agency leaves
                    // the reservation untouched.
                    string MediIdentification = medi.FirstOrDefault().MediIdentification;
                    //支持的渠道
                    if (MediIdentification == "QUNAR-CASH" ||
                        MediIdentification == "QUNAR-PRE" ||
                        MediIdentification == "CTRIP-CASH" ||
                        MediIdentification == "CTRIP-PRE" ||
                        MediIdentification == "ELONG-PRE" ||
                        MediIdentification == "ELONG-CASH" || 
                        MediIdentification == "MEITUAN-PRE" || 
                        MediIdentification == "MEITUAN-CASH")
                    {
                        //有预授权
                        if (PreAuDeposit > 0)
                        {
                            // Set and saved whenever PreAuDeposit is positive, even if the order
                            // type is already "10". For example, a 300 pre-authorization sets
                            // OrderType to "10" and persists it.
                            reserve.OrderType = "10";
                            ServiceConnect.UserConnect.UpdateorAddUReserve(reserve);
                        }
                        else
                        {
                            //现金/刷新的数据未保存时
                            if (reserve.OrderType == "10")
                            {
                                // Reset only when no pre-authorization remains and the type is
                                // still "10". A reversal that brings PreAuDeposit to 0 clears it
                                // and saves, and any other order type is left as it was.
                                reserve.OrderType = "";
                                ServiceConnect.UserConnect.UpdateorAddUReserve(reserve);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 押金打印
        /// </summary>
        public void Print()
        {
            // The receipt data is fetched by order number, hotel code and the selected entry's Id,
            // so the selection decides which deposit is printed.
            var model1 = ServiceConnect.HotelConnect.GetRightCircumstancesDataSource(DestineModel._Reserve.OrderNo, DestineModel._Reserve.Hotelcode, (SelectDepositAccountList as THAccounts).Id.Value.ToString());
            // The transaction number, taken from CustomAccNo, is shown only for the Alipay and
            // WeChat deposit types. For every other type it is collapsed.
            if ((SelectDepositAccountList as THAccounts).BusinessType == "YW-JS-DJ-AliPay" || (SelectDepositAccountList as THAccounts).BusinessType == "YW-JS-DJ-WXinPay")
            {
                model1.TransactionId = (SelectDepositAccountList as THAccounts).CustomAccNo;
                model1.TransactionVisibility = System.Windows.Visibility.Visible;
            }
            else
            {
                model1.TransactionVisibility = System.Windows.Visibility.Collapsed;
            }
            //金额+大写
            model1.Deposit = model1.Deposit + " " + MELREVIO.Shared.Utils.MoneyToString.GetCnString(model1.Deposit);
            // The deposit text gets its Chinese uppercase amount appended after a space. model1 is
            // fetched fresh on each call, so repeated prints do not append twice.
            CommonPrintNew.Print(model1, new RightCircumstancesRenderer());
        }
        #endregion

        #region 属性
        /// <summary>
        /// Holds the reservation whose ledger is shown. DepositAccount, DefaultMediHandle and Print
        /// all read DestineModel._Reserve.
        /// </summary>
        private DestineManagementBusModel _DestineModel;
        /// <summary>
        /// 当前预定信息
        /// </summary>
        public DestineManagementBusModel DestineModel
        {
            get
            {
                return _DestineModel;
            }
            set
            {
                _DestineModel = value;
                RaisePropertyChanged("DestineModel");
            }
        }


        /// <summary>
        /// Created lazily on first read, so the Clear in DepositAccount never meets null. A
        /// non-empty query replaces the collection, and the setter's notification lets bound views
        /// pick up the new instance.
        /// </summary>
        private ObservableCollection<Accounts> _depositAccountList;
        /// <summary>
        /// 押金账
        /// </summary>
        public ObservableCollection<Accounts> DepositAccountList
        {
            get
            {
                if (_depositAccountList == null)
                {
                    _depositAccountList = new ObservableCollection<Accounts>();
                }
                return _depositAccountList;
            }
            set
            {
                _depositAccountList = value;
                RaisePropertyChanged("DepositAccountList");
            }
        }


        /// <summary>
        /// The reversal and print actions work on this entry. DepositAccount resets it to the first
        /// entry when the query returns rows.
        /// </summary>
        private Accounts _selectDepositAccountList;
        /// <summary>
        /// 选择原始账单
        /// </summary>
        public Accounts SelectDepositAccountList
        {
            get { return _selectDepositAccountList; }
            set
            {
                _selectDepositAccountList = value;
                RaisePropertyChanged("SelectDepositAccountList");
            }
        }


        /// <summary>
        /// This total and the ones below it raise a change notification on every assignment,
        /// including the reset to 0 and each += during accumulation.
        /// </summary>
        private decimal _CashDeposit;
        /// <summary>
        /// 现金金额
        /// </summary>
        public decimal CashDeposit
        {
            get { return _CashDeposit; }
            set
            {
                _CashDeposit = value;
                RaisePropertyChanged("CashDeposit");
            }
        }


        private decimal _BankDeposit;
        /// <summary>
        /// 银行卡金额
        /// </summary>
        public decimal BankDeposit
        {
            get { return _BankDeposit; }
            set
            {
                _BankDeposit = value;
                RaisePropertyChanged("BankDeposit");
            }
        }
        /// <summary>
        /// 预授权金额
        /// </summary>
        private decimal _PreAuDeposit;
        /// <summary>
        /// Counts both pre-authorization business types. DefaultMediHandle compares it with zero to
        /// decide the agency order type.
        /// </summary>
        public decimal PreAuDeposit
        {
            get { return _PreAuDeposit; }
            set
            {
                _PreAuDeposit = value;
                RaisePropertyChanged("PreAuDeposit");
            }
        }
        /// <summary>
        /// 支付宝金额
        /// </summary>
        private decimal _AliDeposit;
        /// <summary>
        /// Can end up negative if Alipay refunds exceed Alipay deposits, because refunds are
        /// subtracted from the same total.
        /// </summary>
        public decimal AliDeposit
        {
            get { return _AliDeposit; }
            set
            {
                _AliDeposit = value;
                RaisePropertyChanged("AliDeposit");
            }
        }
        /// <summary>
        /// 微信金额
        /// </summary>
        private decimal _WXinDeposit;

        /// <summary>
        /// Same as AliDeposit: WeChat refunds are subtracted, so the value can drop below zero.
        /// </summary>
        public decimal WXinDeposit
        {
            get { return _WXinDeposit; }
            set { _WXinDeposit = value;
            RaisePropertyChanged("WXinDeposit");
            }
        }
        /// <summary>
        /// 优惠券金额
        /// </summary>
        private decimal _YhqDeposit;

        public decimal YhqDeposit
        {
            get { return _YhqDeposit; }
            set { 
                _YhqDeposit = value;
                RaisePropertyChanged("YhqDeposit");
            }
        }

        #endregion

    }
}
