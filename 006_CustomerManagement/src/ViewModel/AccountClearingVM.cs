/*
 * Settles a company's or intermediary's hung accounts. The constructor registers for receivable
 * messages and picks a mode from the account book it is given: mode 1 for unsettled rows, mode 2
 * for a saved account book. Init and GetAccount then load the hung rows into _UnitAccountList from
 * HotelConnect. The payment, refund and adjustment commands open dialog windows and append
 * ReceivablesModel rows to _ReceivablesList, and messages tagged "收款Model" merge into rows already
 * there. Save checks the rows, turns them into THUnitAccount records through SettlementList, sends
 * them to the service for the current mode and prints a settlement slip on success. The fields
 * code, AccountBookCode, UnitAccountsorder and UnitAccounts are shared state that several commands
 * read after others have written it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.ViewModelBase;

using Common.Command;
using System.Collections.ObjectModel;
using System.Windows;
using Model.UserModels;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using System.Windows.Input;
using CustomerManagement.Bussiness;
using Common.Event;
using PrintDocument.DocumentRenderer;
using PrintDocument;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Reception.AccountsProcessView;
using Reception.ViewModel;
using CustomerManagement.ChildWindow;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// 账务结算VM
    /// </summary>
    public class AccountClearingVM : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The account book must be non-null because its code is read without a check. A book with
        /// a code starts the view in mode 2 bound to that book; a book without one starts it in
        /// mode 1.
        /// </summary>
        public AccountClearingVM(UnitAccountModel unitaccount, THAccountBook accountbook)
        {
            // Messages are registered with this instance as recipient and passed to action, which
            // merges incoming receivable rows into _ReceivablesList.
            Messenger.Default.Register<NotificationMessage<ReceivablesModel>>(this, obj => action(obj));

            // Kept for the whole session: Init, GetAccount, SettlementList and GetYskYue all
            // branch on its _custom_type and read its codes from it.
            _UnitAccount = unitaccount;

            // AccountSourceCode is set before InvoiceType and AccSet because GetAccount fills the
            // count, sum and difference only when AccountSourceCode is non-empty.
            if (accountbook.AccountBookCode != null)
            {
                AccountSourceCode = accountbook.AccountBookCode;
                AccountSetSource = false;
                // The InvoiceType setter resets the three totals, so it runs before AccSet is
                // assigned and before Init reloads the rows.
                InvoiceType = 2;
                AccSet = accountbook;

            }
            else
            {
                // Setting mode 1 also runs the setter's branch, which clears AccSet and
                // AccountBookCode and shows the row checkboxes.
                InvoiceType = 1;
            }

            // Runs last, after the mode and book are fixed, because GetAccount decides what to
            // query from InvoiceType and AccSet.
            Init();
        }

        /// <summary>
        /// 单位账务结算model
        /// </summary>
        private UnitAccountModel _UnitAccount;

        #region  账务设置

        /// <summary>
        /// 账务设置编码
        /// </summary>
        private string AccountBookCode;

        /// <summary>
        /// 会员卡无卡号时已填入账号的应收款项
        /// </summary>
        private readonly HashSet<ReceivablesModel> hykAccNoRows = new HashSet<ReceivablesModel>();

        #endregion

        #region 视图数据绑定
        #region 账务信息
        /// <summary>
        /// 账务编码
        /// </summary>
        private string AccountSourceCode;

        /// <summary>
        /// 中介或公司名称
        /// </summary>
        private string name;

        /// <summary>
        /// 账务账条数
        /// </summary>
        private int accountcount;

        /// <summary>
        /// 单位/中介账务总额
        /// </summary>
        private decimal accountsum;

        /// <summary>
        /// 账差
        /// </summary>
        private decimal mean;

        /// <summary>
        /// 账务设置
        /// </summary>
        private THAccountBook _AccSet;
        #endregion

        #region 结算总账
        /// <summary>
        /// 结算总账项目
        /// </summary>
        private AClearingModel unitaccountitem;

        /// <summary>
        /// 应收款项目
        /// </summary>
        private ReceivablesModel receaivblesitem;

        #endregion

        #endregion

        #region 变量
        /// <summary>
        /// Shared order object. Init fills DayNight and Name, the receivable getter fills Id,
        /// GetAccount fills MediCode, and the WeChat and Alipay commands add CustomAccNo and
        /// Hotelcode before handing it to their windows.
        /// </summary>
        AccountsOrder UnitAccountsorder = new AccountsOrder();
        /// <summary>
        /// Filled as a side effect of reading _ReceivablesItem. ExecRichCommand checks its AccAttr
        /// and BusinessType and passes it to RichWindow.
        /// </summary>
        private Accounts UnitAccounts = new Accounts();
        /// <summary>
        /// A fresh instance that is passed to the adjustment, WeChat and Alipay windows; nothing in
        /// this class assigns its fields.
        /// </summary>
        MELREVIO.Server.Models.Hotel.THAccounts UnitAddHAccounts = new MELREVIO.Server.Models.Hotel.THAccounts();
        #endregion
        #region 界面绑定的属性
        #region 界面是否编辑

        /// <summary>
        /// 界面控件的根据条件显示或隐藏
        /// </summary>
        string code = "";

        /// <summary>
        /// 中介公司名称
        /// </summary>
        private string _UnitOrInter;

        /// <summary>
        /// 结算类型（1-未结算；2-账务设置）
        /// </summary>
        private int _InvoiceType;

        /// <summary>
        /// 是否显示CheckBox
        /// </summary>
        private bool _IsCheckBoxVisibility;

        /// <summary>
        /// 是否显示预授权标签
        /// </summary>
        private Visibility _YJVisibility;

        /// <summary>
        /// 账务设置选择文本框
        /// </summary>
        private Visibility _IsAccountSet;

        /// <summary>
        /// 账务设置图标
        /// </summary>
        private Visibility _IsSetVisible;
        #endregion
        #region 集合属性
        /// <summary>
        /// 未清账务集合
        /// </summary>
        private ObservableCollection<AClearingModel> unitaccountlist = new ObservableCollection<AClearingModel>();

        /// <summary>
        /// 应收款项集合
        /// </summary>
        private ObservableCollection<ReceivablesModel> receivableslist = new ObservableCollection<ReceivablesModel>();

        #endregion
        #endregion
        #region 界面属
        /// <summary>
        /// 中介或公司名称
        /// </summary>
        public string _Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                RaisePropertyChanged("_Name");
            }
        }

        /// <summary>
        /// 账务条数
        /// </summary>
        public int _AccountCount
        {
            get
            {
                return accountcount;
            }
            set
            {
                accountcount = value;
                RaisePropertyChanged("_AccountCount");
            }
        }

        /// <summary>
        /// 账务总额
        /// </summary>
        public decimal _AccountSum
        {
            get
            {
                return accountsum;
            }
            set
            {
                accountsum = value;
                RaisePropertyChanged("_AccountSum");
            }
        }

        /// <summary>
        /// 账差
        /// </summary>
        public decimal _Mean
        {
            get
            {
                return mean;
            }
            set
            {
                mean = value;
                RaisePropertyChanged("_Mean");
            }
        }

        /// <summary>
        /// 账务设置
        /// </summary>
        public THAccountBook AccSet
        {
            // Reading the book has a side effect. In mode 2 with no book selected, the getter
            // empties both lists and zeroes the totals, so a binding that reads it after the book
            // is cleared also clears the screen.
            get
            {


                if (_AccSet == null && InvoiceType == 2)
                {
                    _UnitAccountList.Clear();
                    _ReceivablesList.Clear();
                    _AccountCount = 0;
                    _AccountSum = 0;
                    _Mean = 0;
                }
                return _AccSet;
            }
            set
            {
                // Clearing the book also drops AccountBookCode, so later refunds and
                // SettlementList do not carry the previous book's code.
                _AccSet = value;
                if (value == null) AccountBookCode = null;
                RaisePropertyChanged("AccSet");
            }
        }

        /// <summary>
        /// 结算总账
        /// </summary>
        public ObservableCollection<AClearingModel> _UnitAccountList
        {
            get { return unitaccountlist; }
            set
            {
                unitaccountlist = value;
                RaisePropertyChanged("_UnitAccountList");
            }
        }

        /// <summary>
        /// 结算总账选中项
        /// </summary>
        public AClearingModel _UnitAccountItem
        {
            get { return unitaccountitem; }
            set
            {
                unitaccountitem = value;
                RaisePropertyChanged("_UnitAccountItem");
            }
        }

        /// <summary>
        /// 应收款项集合
        /// </summary>
        public ObservableCollection<ReceivablesModel> _ReceivablesList
        {
            get { return receivableslist; }
            set
            {
                receivableslist = value;
                RaisePropertyChanged("_ReceivablesList");
            }
        }

        /// <summary>
        /// 应收款项选中项
        /// </summary>
        public ReceivablesModel _ReceivablesItem
        {
            // Reading the selected row copies its id, attribute, rebate code, detail, title,
            // amount, settle time and card number into UnitAccounts, and its id into
            // UnitAccountsorder. ExecRichCommand depends on this, because it reads
            // _ReceivablesItem before it reads UnitAccounts.
            get
            {
                if (receaivblesitem != null)
                {
                    UnitAccounts.Id = receaivblesitem.UnitAccount.Id;

                    UnitAccounts.AccAttr = receaivblesitem.UnitAccount.AccAttr;
                    UnitAccounts.BusinessType = receaivblesitem._Rebate._RebateCode;
                    UnitAccounts.BusinessDetail = receaivblesitem._Rebate._RebateDetial;
                    UnitAccounts.Money = receaivblesitem._Money;
                    UnitAccounts.CreateTime = receaivblesitem.UnitAccount.SettleTime;
                    UnitAccounts.BusinessName = receaivblesitem._Rebate._RebateTitle;
                    UnitAccounts.ArchivesNo = receaivblesitem._CardNo;
                    UnitAccountsorder.Id = receaivblesitem.UnitAccount.Id;
                }
                return receaivblesitem;
            }
            set
            {
                receaivblesitem = value;
                RaisePropertyChanged("_ReceivablesItem");
            }
        }

        /// <summary>
        /// 中介或公司
        /// </summary>
        public string UnitOrInter
        {
            get
            {
                return _UnitOrInter;
            }
            set
            {
                _UnitOrInter = value;
                RaisePropertyChanged("UnitOrInter");
            }
        }

        /// <summary>
        /// 结算类型（1-未结算；2-账务设置）
        /// </summary>
        public int InvoiceType
        {
            get { return _InvoiceType; }
            // The setter only switches visibility and resets the totals. It does not reload rows;
            // InvoiceTypeCommand calls GetAccount for that.
            set
            {
                _InvoiceType = value;
                RaisePropertyChanged("InvoiceType");
                // Mode 1 drops any selected book through the AccSet setter and shows per-row
                // checkboxes. Mode 2 hides the checkboxes and shows the book selector and icon.
                if (InvoiceType == 1)
                {
                    AccSet = null;
                    IsCheckBoxVisibility = true;
                    IsAccountSet = Visibility.Hidden;
                    IsSetVisible = Visibility.Collapsed;
                }
                else if (InvoiceType == 2)
                {
                    IsCheckBoxVisibility = false;
                    IsAccountSet = Visibility.Visible;
                    IsSetVisible = Visibility.Visible;
                }
                // Every mode change, including a value other than 1 or 2, zeroes the count, the
                // sum and the difference.
                _AccountCount = 0;
                _AccountSum = 0;
                _Mean = 0;
            }
        }

        /// <summary>
        /// 是否显示CheckBox
        /// </summary>
        public bool IsCheckBoxVisibility
        {
            get { return _IsCheckBoxVisibility; }
            set
            {
                _IsCheckBoxVisibility = value;
                RaisePropertyChanged("IsCheckBoxVisibility");
            }
        }

        /// <summary>
        /// 是否显示预授权标签
        /// </summary>
        public Visibility YJVisibility
        {
            get { return _YJVisibility; }
            set
            {
                _YJVisibility = value;
                RaisePropertyChanged("YJVisibility");
            }
        }

        /// <summary>
        /// 账务设置选择文本框
        /// </summary>
        public Visibility IsAccountSet
        {
            get { return _IsAccountSet; }
            set
            {
                _IsAccountSet = value;
                RaisePropertyChanged("IsAccountSet");
            }
        }

        /// <summary>
        /// 账务设置图标
        /// </summary>
        public Visibility IsSetVisible
        {
            get { return _IsSetVisible; }
            set
            {
                _IsSetVisible = value;
                RaisePropertyChanged("IsSetVisible");
            }
        }


        /// <summary>
        /// 账务设置是否默认变量
        /// </summary>
        private bool _AccountSetSource = true;

        /// <summary>
        /// 账务设置是否默认
        /// </summary>
        public bool AccountSetSource
        {
            get
            {
                return _AccountSetSource;
            }
            set
            {
                _AccountSetSource = value;
                RaisePropertyChanged("AccountSetSource");
            }
        }

        #endregion

        #region 界面事件
        #region 清除已选定账务设置

        /// <summary>
        /// 清除指定对象账务设置
        /// </summary>
        public DelegateCommand AccSetClearCommand
        {
            // Each read creates a new command, and it can always execute.
            get { return new DelegateCommand(ExecAccSetClearCommand, CanExecAccSetClearCommand); }
        }

        private bool CanExecAccSetClearCommand(object obj)
        {
            return true;
        }

        private void ExecAccSetClearCommand(object obj)
        {
            AccSet = null;
        }
        #endregion
        #region 选择已保存账务设置

        ICommand _selectAccSetCommand;
        public ICommand SelectAccSetCommand
        {
            get
            {
                // Created on first read and cached, unlike the DelegateCommand properties, which
                // create a new instance on every get.
                if (_selectAccSetCommand == null)
                {
                    _selectAccSetCommand = new RelayCommand(
                        param => SelectAccSetCom()
                        );
                }
                return _selectAccSetCommand;
            }
        }

        /// <summary>
        /// 选择已保存账务设置
        /// </summary>
        private void SelectAccSetCom()
        {
            // The book dialog receives the customer code, the name and the label text, in that
            // order.
            List<string> list = new List<string>()
            {
                code,
                _Name,
                UnitOrInter
            };

            var window = new AccountBook(list);
            window.ShowDialog();
            if (window != null)
            {
                var datacontext = window.DataContext as AccountBookVM;
                if (datacontext.SelectedAccountBook != null)
                {
                    // Assigning the selected book before GetAccount lets the mode 2 branch query
                    // by its AccountBookCode.
                    AccSet = datacontext.SelectedAccountBook;
                    GetAccount();
                    _AccountCount = _UnitAccountList.Count;
                    // After choosing a book the difference is the checked amount minus the hung
                    // total.
                    _AccountSum = Convert.ToDecimal(AccSet.GuaMoeny);
                    // Example: GuaMoeny 1000 and CheckMoney 800 give a sum of 1000 and a
                    // difference of -200. A null CheckMoney counts as 0, which gives -1000.
                    _Mean = Convert.ToDecimal(AccSet.CheckMoney ?? (decimal)0.00) - _AccountSum;
                    
                }
            }
        }
        #endregion

        #region 选中已保存账务设置
        ICommand _InvoiceTypeCommand;
        public ICommand InvoiceTypeCommand
        {
            get
            {
                if (_InvoiceTypeCommand == null)
                {
                    _InvoiceTypeCommand = new RelayCommand(
                        param => InvoiceTypeCom()

                        );
                }
                return _InvoiceTypeCommand;
            }
        }

        private void InvoiceTypeCom()
        {
            // Reloads the rows for the current mode. GetAccount clears both lists first, so any
            // unsaved receivable rows are dropped.
            GetAccount();
        }

        #endregion
        #region 退款command

        /// <summary>
        /// 退款command
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand RefundCommand
        {
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecRefundCommand); }
        }

        /// <summary>
        /// 退款command
        /// </summary>
        private void ExecRefundCommand()
        {
            // Each channel total is receipts minus refunds over the current receivable rows.
            // Example: cash receipts of 500 and 200 and a cash refund of 100 give a cash total of
            // 600.
            decimal cashMoney = 0;//现金
            decimal yhkMoney = 0;//银行卡

            decimal wxinMoney = 0;//微信
            decimal aliMoney = 0;//支付宝

            //退款权限验证 
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0027))
            {
                // The refund permission is checked before anything else; the verification call
                // handles feedback when it fails.
                return;
            }

            //退款项不为空
            if (_ReceivablesList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "退款项不允许为空！" });
                return;
            }

            // Rows are matched by exact rebate code. Rows with any other code, such as
            // free-of-charge or prepaid items, do not enter these channel totals.
            _ReceivablesList.Where(r => "YW-DWJS-SK-XJ".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { cashMoney = cashMoney + x._Money; });
            _ReceivablesList.Where(r => "YW-DWJS-SK-YHK".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { yhkMoney = yhkMoney + x._Money; });
            _ReceivablesList.Where(r => "YW-DWJS-TK-XJ".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { cashMoney = cashMoney - x._Money; });
            _ReceivablesList.Where(r => "YW-DWJS-TK-YHK".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { yhkMoney = yhkMoney - x._Money; });

            _ReceivablesList.Where(r => "YW-DWJS-SK-WeChatPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { wxinMoney = wxinMoney + x._Money; });
            _ReceivablesList.Where(r => "YW-DWJS-SK-AliPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { aliMoney = aliMoney + x._Money; });
            _ReceivablesList.Where(r => "YW-DWJS-TK-WeChatPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { wxinMoney = wxinMoney - x._Money; });
            _ReceivablesList.Where(r => "YW-DWJS-TK-AliPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(x => { aliMoney = aliMoney - x._Money; });

            // The refund order carries the current book code and customer code, the current
            // difference as Ye, and the per-channel net amounts, so the refund window sees what
            // has already been paid through each channel.
            Model.UserModels.AccountsOrder refundOrder = new Model.UserModels.AccountsOrder() {
                MediCode=AccountBookCode,
                CustomAccNo=code ,
                Ye=_Mean,
                Xj=cashMoney,
                Yhk=yhkMoney,
                DayNight=UnitAccountsorder.DayNight,
                Hotelcode= Common.User.GetUser().HotelCode,
                WxPAY=wxinMoney,
                ZfbPay=aliMoney
        };

            // The window gets an empty accounts collection and the two mode strings "3" as given.
            // Its result is read back from its DataContext after the dialog closes.
            RefundManageWindow window = new RefundManageWindow(refundOrder, new ObservableCollection<Accounts>(), "3", "3");
            window.ShowDialog(); //显示退款窗口

            if (window != null)
            {
                //自动执行退款操作  
                var refundManageVM = window.DataContext as RefundManageVm;
                // A row is added only when the window produced at least one account line and
                // password verification succeeded. Only the first line is used.
                if (refundManageVM != null && refundManageVM.UnitAddAccountsList.Any() && refundManageVM.AccountsOrders.IsVerifyPassword)
                {

                    ReceivablesModel receivables = new ReceivablesModel();
                    RebateModel re = new RebateModel();
                    receivables.UnitAccount = refundManageVM.UnitAddAccountsList.FirstOrDefault();
                    receivables._Rebate = re;
                    // Alipay and WeChat refund rows are created with isCanEnable false, like the
                    // rows the WeChat and Alipay commands add.
                    if (receivables.UnitAccount.BusinessType == "YW-DWJS-TK-AliPay" || receivables.UnitAccount.BusinessType == "YW-DWJS-TK-WeChatPay")
                    {
                        receivables.isCanEnable = false;
                    }
                    // The rebate code and title come from the account line the window returned, so
                    // refund rows match the channel codes the refund totals above sum by.
                    receivables._Rebate._RebateCode = receivables.UnitAccount.BusinessType;
                    receivables._Rebate._RebateTitle = receivables.UnitAccount.BusinessDetail;
                    receivables._Money = (decimal)receivables.UnitAccount.Money;

                    // 添加进入应收款项集合
                    _ReceivablesList.Add(receivables);
                }
            }
        }

        #endregion
        #region 冲调command

        /// <summary>
        /// 冲调command
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand RichCommand
        {
            // Each read creates a new Prism command with no CanExecute check.
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecRichCommand); }
        }



        /// <summary>
        /// 冲调command
        /// </summary>
        private void ExecRichCommand()
        {
            //冲调权限验证 
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0013))
            {
                return;
            }


            // This read goes through the _ReceivablesItem getter, which refreshes UnitAccounts
            // from the selected row before the checks below use it.
            if (_ReceivablesItem == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择被冲调账务" });
                return;
            }
            // Rows built locally without a server id cannot be adjusted.
            if (_ReceivablesItem.UnitAccount.Id == null)//id都为空
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }

            // In ConvertAttr's terms, attribute "4" is DEL and "0" is cancelled; both are
            // rejected.
            if ("4".Equals(UnitAccounts.AccAttr) || "0".Equals(UnitAccounts.AccAttr))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }

            // Alipay and WeChat receipts and refunds, and the YYXM_JS_YJ_AliYSQ item, are all
            // refused before the adjustment window opens.
            if (UnitAccounts.BusinessType == "YW-DWJS-SK-AliPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝收款暂不允许冲调" });
                return;
            }

            if (UnitAccounts.BusinessType == "YW-DWJS-SK-WeChatPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信收款暂不允许冲调" });
                return;
            }
            if (UnitAccounts.BusinessType == "YW-DWJS-TK-AliPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝退款暂不允许冲调" });
                return;
            }

            if (UnitAccounts.BusinessType == "YW-DWJS-TK-WeChatPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信退款暂不允许冲调" });
                return;
            }
            if (UnitAccounts.BusinessType == Common.Constants.YYXM_JS_YJ_AliYSQ)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            // The window receives the shared order, the empty hung account, the copied
            // UnitAccounts, an empty list and mode "2".
            RichWindow window = new RichWindow(UnitAccountsorder, UnitAddHAccounts, UnitAccounts, new ObservableCollection<Accounts>(), "2");
            window.ShowDialog();
            if (window != null)
            {
                var use = window.DataContext as RichVM;
                // As with refunds, only the first returned line becomes a receivable row. It is
                // added only when the window returned at least one line.
                if (use != null && use.UnitAddAccountsList.Any())
                {
                    ReceivablesModel receivables = new ReceivablesModel();

                    RebateModel re = new RebateModel();

                    receivables.UnitAccount = use.UnitAddAccountsList.FirstOrDefault();
                    receivables._CardNo = receivables.UnitAccount.CardNo;
                    receivables._Rebate = re;
                    receivables._Rebate._RebateCode = receivables.UnitAccount.BusinessType;
                    // The adjusted row's title is the original row's title with "-冲调" appended,
                    // for example "现金" becomes "现金-冲调".
                    receivables._Rebate._RebateTitle = _ReceivablesItem._Rebate._RebateTitle + "-冲调";
                    receivables._Money = (decimal)receivables.UnitAccount.Money;

                    _ReceivablesList.Add(receivables);
                }
            }
        }
        #endregion
        #region 结算command

        /// <summary>
        /// 结算command
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand<object> JSCommand
        {
            // The command parameter is a button label from the view; its ToString result selects
            // the rebate item.
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExecJSCommand); }
        }

        /// <summary>
        /// 结算command
        /// </summary>
        private void ExecJSCommand(object o)
        {

            string js = o.ToString();

            RebateModel re = new RebateModel();
            // Each known label sets the rebate code, detail and title used for the new receivable
            // row. Other labels leave all three unset.
            switch (js)
            {
                case "收款":
                    re._RebateCode = "YW-DWJS-SK-XJ";
                    re._RebateDetial = "单位结算-现金";
                    re._RebateTitle = "现金";
                    break;
                case "免单":
                    re._RebateCode = "YW-DWJS-MD";
                    re._RebateDetial = "单位结算-免单";
                    re._RebateTitle = "免单";
                    break;
                case "预收款":
                    re._RebateCode = "YW-DWJS-YSK";
                    re._RebateDetial = "单位结算-预收款";
                    re._RebateTitle = "预收款";
                    break;
                case "佣金":
                    re._RebateCode = "YW-DWJS-ZFYJ";
                    re._RebateDetial = "单位结算-佣金";
                    re._RebateTitle = "佣金";
                    break;
                case "支票":
                    re._RebateCode = "YW-DWJS-ZP";
                    re._RebateDetial = "单位结算-支票";
                    re._RebateTitle = "支票";
                    break;
                // "其他" sets only the custom code and leaves the detail and title to the receipt
                // window.
                case "其他":
                    re._RebateCode = "YW-JS-ZDY";
                    break;

            }


            // Control passes to the receipt dialog; this command adds no row itself.
            AddReceivable(re);
        }

        #endregion
        #region 微信command

        /// <summary>
        /// 微信收款command
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand WXinCommand
        {
            // Each read creates a new command instance.
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecWXinCommand); }
        }
        /// <summary>
        /// 微信收款command
        /// </summary>
        private void ExecWXinCommand()
        {

            // The customer code and hotel code are written into the shared order right before it
            // is handed to the payment window.
            UnitAccountsorder.CustomAccNo = code;
            UnitAccountsorder.Hotelcode = Common.User.GetUser().HotelCode;
            WXinWindow window = new WXinWindow(UnitAccountsorder, UnitAddHAccounts, new ObservableCollection<Accounts>(), "1");
            window.ShowDialog();
            // A row is added only when the window returned an account line and password
            // verification passed.
            if (window != null && window.UnitAddAccountsList != null && window.AccountsOrders.IsVerifyPassword)
            {
                ReceivablesModel receivables = new ReceivablesModel();
                RebateModel re = new RebateModel();
                receivables.UnitAccount = window.UnitAddAccountsList;
                // The row is locked with isCanEnable false. Save's prepaid total only counts
                // enabled rows, and the adjustment command rejects WeChat items.
                receivables.isCanEnable = false;
                receivables._Rebate = re;
                receivables._Rebate._RebateCode = receivables.UnitAccount.BusinessType;
                receivables._Rebate._RebateTitle = receivables.UnitAccount.BusinessDetail;
                receivables._Money = (decimal)receivables.UnitAccount.Money;

                // 添加进入应收款项集合
                _ReceivablesList.Add(receivables);
            }
        }
        #endregion
        #region 支付宝command

        /// <summary>
        /// 支付宝收款command
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand AliCommand
        {
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecAliCommand); }
        }
        /// <summary>
        /// 支付宝收款command
        /// </summary>
        private void ExecAliCommand()
        {

            // Same flow as the WeChat command, using the Alipay window. The result is a single
            // account line, not a list.
            UnitAccountsorder.CustomAccNo = code;
            UnitAccountsorder.Hotelcode = Common.User.GetUser().HotelCode;
            AliPayWindow window = new AliPayWindow(UnitAccountsorder, UnitAddHAccounts, new ObservableCollection<Accounts>(), "1");
            window.ShowDialog();
            // The row is added only when an account line exists and the password check passed. It
            // is then locked like the WeChat row.
            if (window != null && window.UnitAddAccountsList != null && window.AccountsOrders.IsVerifyPassword)
            {
                ReceivablesModel receivables = new ReceivablesModel();

                RebateModel re = new RebateModel();

                receivables.UnitAccount = window.UnitAddAccountsList;
                receivables.isCanEnable = false;
                receivables._Rebate = re;
                receivables._Rebate._RebateCode = receivables.UnitAccount.BusinessType;
                receivables._Rebate._RebateTitle = receivables.UnitAccount.BusinessDetail;
                receivables._Money = (decimal)receivables.UnitAccount.Money;

                // 添加进入应收款项集合
                _ReceivablesList.Add(receivables);
            }
        }
        #endregion
        #endregion

        #region 业务逻辑
        /// <summary>
        /// 账务属性编码转换为名称
        /// </summary>
        /// <param name="item">账务属性编码</param>
        /// <returns>账务属性名称</returns>
        private static string ConvertAttr(string item)
        {
            string str = "";
            // Maps attribute codes to display names. Code "3", null and any unlisted code all fall
            // to the default and read as normal.
            switch (item)
            {
                case "0":
                    str = "取消";
                    break;
                case "1":
                    str = "正常";
                    break;
                case "2":
                    str = "挂账";
                    break;
                case "4":
                    str = "DEL";
                    break;
                case "5":
                    str = "调整";
                    break;
                default:
                    str = "正常";
                    break;
            }
            return str;
        }

        /// <summary>
        /// 接收收款消息，相同结算项合并金额
        /// </summary>
        /// <param name="obj">收款消息</param>
        private void action(NotificationMessage<ReceivablesModel> obj)
        {
            // Only messages tagged "收款Model" are handled; others are ignored.
            if (obj.Notification.Equals("收款Model"))
            {
                // A row merges only when its rebate code and card number match and its
                // UnitAccount.AccAttr is null. Rows with an attribute set are never merged into.
                ReceivablesModel res = _ReceivablesList.FirstOrDefault(r => r._Rebate._RebateCode == obj.Content._Rebate._RebateCode && r._CardNo == obj.Content._CardNo && r.UnitAccount.AccAttr == null);
                if (res == null)
                {
                    _ReceivablesList.Add(obj.Content);
                    return;
                }
                // Example: an existing cash row of 300 and an incoming cash message of 200 leave
                // one row of 500. When nothing matches, the incoming object itself is added.
                res._Money = res._Money + obj.Content._Money;
            }
        }

        /// <summary>
        /// 初始化账务结算单位相关计算
        /// </summary>
        private void Init()
        {
            #region 显示公司或者中介信息，初始化账务，账差

            //显示公司或者中介信息
            if (_UnitAccount._custom_type == 0)
            {
                // Type 0 is treated as a company: its archive number becomes the customer code and
                // DayNight is 0. Any other type is treated as an intermediary: its medi code
                // becomes the code and DayNight is 1.
                UnitOrInter = "单位名称：";
                YJVisibility = Visibility.Collapsed;
                code = _UnitAccount._archives_no;
                _Name = _UnitAccount._unit_name;
                UnitAccountsorder.DayNight = 0;
                UnitAccountsorder.Name = _Name;
            }
            else
            {
                // Only intermediaries show the pre-authorisation label.
                YJVisibility = Visibility.Visible;
                UnitOrInter = "中介名称：";
                code = _UnitAccount._medi_code;
                _Name = _UnitAccount._medi_name;
                UnitAccountsorder.DayNight = 1;
                UnitAccountsorder.Name = _Name;
            }

            // Totals start at zero. In mode 2 with an account source code, GetAccount then fills
            // them from the book.
            _AccountCount = 0;
            _AccountSum = 0;
            _Mean = 0;

            #endregion

            GetAccount();
        }

        /// <summary>
        /// 获取未清账务
        /// </summary>
        private void GetAccount()
        {
            // Both lists are rebuilt from the service on every call, so locally added receivable
            // rows are lost on reload.
            _UnitAccountList.Clear();
            _ReceivablesList.Clear();

            THUnitAccount unitchecks = new THUnitAccount();
            unitchecks.CustomAcc = code;

            // The hung business type depends on the customer type: "YW-JS-GZ-DW" for type 0 and
            // "YW-JS-GZ-ZJ" otherwise. Both modes use it to pick the rows for the upper list.
            var business_type = _UnitAccount._custom_type == 0 ? "YW-JS-GZ-DW" : "YW-JS-GZ-ZJ";

            // The hotel filter is applied only when the user has a hotel code.
            if (!string.IsNullOrEmpty(Common.User.GetUser().HotelCode))
            {
                unitchecks.HotelCode = Common.User.GetUser().HotelCode;
            }

            if (InvoiceType == 1)
            {
                // Mode 1 asks the server for unsettled rows of the hung type. It keeps only those
                // not yet assigned to an account book.
                unitchecks.IsSettle = 0;
                unitchecks.BusinessType = business_type;
                // Each row is copied into a new unchecked AClearingModel, so checkbox state starts
                // cleared after every reload.
                foreach (AClearingModel X in ServiceConnect.HotelConnect.SelectUnitAccount(unitchecks).Where(X => string.IsNullOrWhiteSpace(X._UnitAccount.AccountBookCode)))
                {
                    AClearingModel clear = new AClearingModel()
                    {
                        _IsChecked = false,
                        _UnitAccount = X._UnitAccount,
                        _room_no = X._room_no,
                        _name = X._name,
                        _business_name = X._business_name,
                        _third_order_no = X._third_order_no
                    };

                    // Rows with a Source show the business detail joined with the order number in
                    // the room column. Example: detail "A" and order "100" display "A100".
                    if (!string.IsNullOrEmpty(X._UnitAccount.Source))
                    {
                        clear._room_no = X._UnitAccount.BusinessDetail + X._UnitAccount.OrderNo;
                    }
                    _UnitAccountList.Add(clear);
                }
            }
            else if (InvoiceType == 2)
            {
                // Sends the string "IsCheck" to AccountClearing recipients before loading a book.
                Messenger.Default.Send<string, AccountClearing>("IsCheck");
                // With no book selected, mode 2 loads nothing and both lists stay empty.
                if (AccSet != null)
                {
                    // The book's code is also kept in AccountBookCode and in the shared order, so
                    // later saves and refunds reuse it.
                    unitchecks.AccountBookCode = AccSet.AccountBookCode;
                    AccountBookCode = unitchecks.AccountBookCode;
                    UnitAccountsorder.MediCode = AccountBookCode;
                    // The book query sets neither BusinessType nor IsSettle, so it returns every
                    // row in the book. Hung rows and settlement rows are then separated on the
                    // client.
                    var accObserbList = ServiceConnect.HotelConnect.SelectUnitAccount(unitchecks);
                    // Only rows of the hung business type go to the upper list; the settlement
                    // rows are handled by IsSettleAccount.
                    foreach (var item in accObserbList.Where(x => x._UnitAccount.BusinessType == business_type).ToList())
                    {
                        AClearingModel clear = new AClearingModel()
                        {
                            _IsChecked = false,
                            _UnitAccount = item._UnitAccount,
                            _room_no = item._room_no,
                            _name = item._name,
                            _business_name = item._business_name,
                            _third_order_no = item._third_order_no
                        };
                        if (!string.IsNullOrEmpty(item._UnitAccount.Source))
                        {
                            clear._room_no = item._UnitAccount.BusinessDetail + item._UnitAccount.OrderNo;
                        }
                        _UnitAccountList.Add(clear);
                    }

                    // Totals are filled here only when the view was opened with a book code.
                    // SelectAccSetCom sets them itself after choosing a book.
                    if (!string.IsNullOrWhiteSpace(AccountSourceCode))
                    {
                        _AccountCount = _UnitAccountList.Count;
                        _AccountSum = Convert.ToDecimal(AccSet.GuaMoeny);
                        // A null CheckMoney is set to 0 on the book object itself. Example:
                        // GuaMoeny 500 and no check amount give a difference of -500.
                        AccSet.CheckMoney = AccSet.CheckMoney ?? (decimal)0.00;
                        _Mean = (decimal)AccSet.CheckMoney - (decimal)AccSet.GuaMoeny;

                    }
                    // The unfiltered result is passed on, so the same book's settlement rows
                    // become receivable rows.
                    IsSettleAccount(accObserbList);
                }
            }
        }

        /// <summary>
        /// 应收款项添加预结算单位账务
        /// </summary>
        /// <param name="acclist">所有未清账务集合</param>
        private void IsSettleAccount(ObservableCollection<AClearingModel> acclist)
        {
            //结算项
            foreach (var item in acclist.Where(x => x._UnitAccount.BusinessType.Contains("YW-DWJS") || x._UnitAccount.BusinessType.Contains("YW-JS-ZDY")).ToList())
            {
                // Any row whose business type contains "YW-DWJS" or "YW-JS-ZDY" becomes a
                // receivable row. The row's type is the rebate code and its business name is the
                // title.
                RebateModel re = new RebateModel();
                re._RebateCode = item._UnitAccount.BusinessType;

                re._RebateDetial = item._UnitAccount.BusinessDetail;

                re._RebateTitle = item._business_name;
                // The title is also written back onto the loaded account object.
                item._UnitAccount.BusinessDetailLike1 = re._RebateTitle;

                // Rows loaded from a book are created with isCanEnable false. They keep their
                // server account object, so SettlementList updates that object in place.
                ReceivablesModel receivables = new ReceivablesModel()
                {
                    UnitAccount = item._UnitAccount,
                    _Money = Convert.ToDecimal(item._UnitAccount.Money),
                    _AccNo = item._UnitAccount.CustomAcc,
                    _CardNo = item._UnitAccount.CardNo,
                    _Rebate = re,
                    isCanEnable = false

                };

                _ReceivablesList.Add(receivables);
            }
        }

        /// <summary>
        /// 打开收款窗口
        /// </summary>
        /// <param name="rebate">结算项</param> 
        public void AddReceivable(RebateModel rebate)
        {

            // Free-of-charge items need an extra permission; every other item goes straight to the
            // receipt window.
            if (rebate._RebateCode.Equals("YW-DWJS-MD"))
            {
                //验证账务调整是否有权限
                if (!Common.User.VerifyAuthority(Common.Constants.TSQX0020))
                {
                    return;
                }
            }

            // The receipt window gets the current difference and the unit, so it can work with the
            // outstanding amount. This method adds no row itself.
            new ReceiptWindow(rebate, _Mean, _UnitAccount).ShowDialog();
        }

        /// <summary>
        /// 保存账务设置
        /// </summary>
        public bool SaveAddAccount()
        {

            //结算项为空
            if (_ReceivablesList.Count <= 0)
            {
                // An empty receivable list is refused before the service is called.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结算项不允许为空" });
                return false;
            }

            //账务设置保存结算项            
            var settList = SettlementList();


            //账务设置-操作账务台
            var ret = ServiceConnect.HotelConnect.SaveUnitAccountSet(settList, 0, Common.User.GetUser().UserId);

            // The service reply is always shown. Success requires an exact match with SUCCESS,
            // while Save only checks that the reply starts with it.
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ret });
            if (ret.Equals(Common.Constants.SUCCESS))
            {
                return true;//账务设置保存成功
            }

            return false;//账务设置保存失败

        }

        /// <summary>
        /// 结算列表
        /// </summary>
        /// <returns>结算集合</returns>
        private List<THUnitAccount> SettlementList()
        {
            // The shift number is fetched once for the main rows. The extra membership card rows
            // fetch it again on their own.
            ObservableCollection<THUnitAccount> list = new ObservableCollection<THUnitAccount>();
            var shiftNo = ServiceConnect.HotelConnect.SearchHShiftNo();//班次

            foreach (var item in _ReceivablesList)
            {

                // A membership card row gets special handling when its account has no card number,
                // or when an earlier call has already recorded it. The record matters because the
                // first call fills CardNo, so without it a second save would not recognise the
                // row.
                bool hykNoCard = (string.IsNullOrWhiteSpace(item.UnitAccount.CardNo) || hykAccNoRows.Contains(item)) && item._Rebate._RebateCode == "YW-DWJS-HYK";
                if (hykNoCard)
                {
                    hykAccNoRows.Add(item);
                    // The extra row has CustomType 2, uses the row's account number as CustomAcc
                    // and carries the membership card receipt type. Its detail text depends on
                    // whether the customer type is 1, 0 or another value.
                    THUnitAccount unit = new THUnitAccount()
                    {
                        CustomType = 2,
                        CustomAcc = item._AccNo,
                        OrderNo = _UnitAccount._order_no,
                        BusinessType = Common.Constants.YYXM_JS_SK_HYK,
                        BusinessDetail = _UnitAccount._custom_type == 1 ? "中介账务结算-会员卡收款" : _UnitAccount._custom_type == 0 ? "单位账务结算-会员卡收款" : "账务结算-会员卡收款",
                        Money = item._Money,
                        Creater = Common.User.GetUser().UserId,
                        CardNo = item._CardNo,
                        Remark = item._Rebate.Remark,
                        ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo(),
                        AccountBookCode = AccountBookCode,
                        SiteCode = Common.User.GetUser().HotelCode,
                        HotelCode = Common.User.GetUser().HotelCode,
                        BusinessSource = 1
                    };

                    list.Add(unit);
                }

                THUnitAccount unitAccount = new THUnitAccount();

                // This replaces the new instance with the row's own UnitAccount, so the
                // assignments below change the object held in _ReceivablesList, and a second save
                // sees the rewritten values (hykAccNoRows keeps the membership card lines whose
                // card number is filled in here).
                unitAccount = item.UnitAccount;


                // Type 1 uses the medi code; every other type uses the archive number.
                unitAccount.CustomAcc = _UnitAccount._custom_type == 1 ? _UnitAccount._medi_code : _UnitAccount._archives_no;
                unitAccount.CustomType = _UnitAccount._custom_type;
                unitAccount.OrderNo = _UnitAccount._order_no;
                // Card number precedence: for a membership card row without a card, the account
                // number is used. Otherwise the row's card number is used, or the rebate's
                // third-party card id when that is null.
                unitAccount.CardNo = hykNoCard ? item._AccNo : item._CardNo == null ? item._Rebate.RebateThirdCardID : item._CardNo;
                // An existing business type on the account is kept; only rows without one take the
                // rebate code. Remark follows the same rule below.
                unitAccount.BusinessType = item.UnitAccount.BusinessType == null ? item._Rebate._RebateCode : item.UnitAccount.BusinessType;
                unitAccount.Money = item._Money;
                // Every outgoing row is marked settled and stamped with the user, hotel, shift and
                // the current book code. The code is null in mode 1 unless a book was loaded.
                unitAccount.IsSettle = 1;
                unitAccount.Creater = Common.User.GetUser().UserId;
                unitAccount.Remark = item.UnitAccount.Remark == null ? item._Rebate.Remark : item.UnitAccount.Remark;
                unitAccount.ClassNo = shiftNo;
                unitAccount.AccountBookCode = AccountBookCode;
                unitAccount.HotelCode = Common.User.GetUser().HotelCode;
                unitAccount.Creater = Common.User.GetUser().UserId;
                unitAccount.SiteCode = Common.User.GetUser().HotelCode;
                unitAccount.BusinessSource = 1;

                list.Add(unitAccount);
            }

            // Returns the extra membership card rows followed by their main rows, in list order.
            return list.ToList();
        }

        /// <summary>
        /// 获取预收款余额
        /// </summary>
        /// <returns></returns>
        private decimal GetYskYue()
        {
            decimal ysk = 0;
            UnitAccountModel yuemodel = new UnitAccountModel();
            // Type 0 looks up the company balance and type 1 the intermediary balance. Any other
            // type keeps the newly created model and reads its _yskye.
            if (_UnitAccount._custom_type == 0)
            {
                //查询预授权账户余额
                yuemodel =
                    ServiceConnect.UserConnect.QueryUnitAttcoun(new TUMedi()
                    {
                        MediCode = _UnitAccount._archives_no,
                        CustomType = 0
                    }).FirstOrDefault();
            }
            else if (_UnitAccount._custom_type == 1)
            {
                //查询预授权账户余额
                yuemodel =
                    ServiceConnect.UserConnect.QueryUMedi(new TUMedi()
                    {
                        MediCode = _UnitAccount._medi_code,
                        CustomType = 1
                    }).FirstOrDefault();
            }



            // When the service returns no model, the balance is 0, so any enabled prepaid row then
            // fails Save's check.
            if (yuemodel != null)
            {
                ysk = yuemodel._yskye;//预收款余额
            }
            return ysk;
        }




        /// <summary>
        /// 保存账务
        /// </summary>
        public bool Save()
        {
            try
            {
                decimal ysk = 0;
                string ret = "";
                decimal yue = 0;

                //结算项为空
                if (_ReceivablesList.Count <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结算项不允许为空！" });
                    return false;
                }

                // The difference must be exactly zero. A book with CheckMoney 800 and GuaMoeny
                // 1000 gives -200 and blocks saving.
                if (_Mean != 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "所选账务未平" });
                    return false;
                }
                // Only enabled prepaid rows count, so locked rows loaded from a book are excluded.
                // Example: enabled prepaid rows of 300 and 200 against a balance of 400 are
                // refused with the balance shown.
                _ReceivablesList.Where(x => "YW-DWJS-YSK".Equals(x._Rebate._RebateCode) && x.isCanEnable).ToList().ForEach(y => { ysk = ysk + y._Money; });
                yue = GetYskYue();
                if (ysk > yue)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预收款余额不足，余额为：" + yue });
                    return false;
                }

                var checkList = new List<THUnitAccount>();
                var saveList = new List<THUnitAccount>();




                //保存结算项列表
                saveList = SettlementList();

                // Mode 1 sends the checked hung rows together with the settlement rows to
                // AccountsClear. Any other mode saves the rows into the account book with flag 1,
                // where SaveAddAccount uses 0.
                if (InvoiceType == 1)
                {
                    // Only checked rows are cleared; unchecked hung rows stay open.
                    foreach (var item in _UnitAccountList)
                    {
                        //界面账务被选中项
                        if (item._IsChecked)
                        {
                            checkList.Add(item._UnitAccount);
                        }
                    }

                    ret = ServiceConnect.HotelConnect.AccountsClear(checkList, saveList, Common.User.GetUser().UserId);
                }
                else
                {
                    ret = ServiceConnect.HotelConnect.SaveUnitAccountSet(saveList, 1, Common.User.GetUser().UserId);
                }



                List<string> retlist = new List<string>();



                // The reply is comma-separated: the first segment is the status and the rest are
                // collected as ids. Example: "<status>,A,B" gives ["A","B"] for the print model's
                // DataID.
                string[] list = ret.Split(new char[] { ',' });


                for (int i = 1; i < list.Length; i++)
                {
                    retlist.Add(list[i]);
                }

                if (ret.StartsWith(Common.Constants.SUCCESS))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结算成功！" });

                    //结算项
                    List<BillInfoS> billInfoList = new List<BillInfoS>();
                    // Each receivable row becomes one slip line with count "1", its title, its
                    // amount and today's date.
                    _ReceivablesList.ToList().ForEach(a =>
                     {
                         BillInfoS b = new BillInfoS()
                         {
                             BusinessItem = a._Rebate._RebateTitle,
                             Count = "1",
                             Payment = a._Money,
                             Time = DateTime.Now.Date.ToString()
                         };

                         billInfoList.Add(b);
                     });

                    // The slip data is requested with the customer code, hotel, customer type, row
                    // count, hung sum and the bill lines.
                    int customType = Convert.ToInt32(_UnitAccount._custom_type);
                    SettlementPrintModelS model = ServiceConnect.HotelConnect.GetSettlementDataSource(code, Common.User.GetUser().HotelCode, customType, _AccountCount, _AccountSum, billInfoList);
                    // Save has already required a difference of 0, so the printed receivable
                    // equals the hung sum. Example: 1000 plus 0 gives "1000".
                    model.Receivable = (_Mean + _AccountSum).ToString();


                    model.DataID = retlist;

                    // Printing runs only on success, after the success message.
                    CommonPrintNew.Print<SettlementPrintModelS>(model, new SettlementRenderer());
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ret });
                    return false;
                }





                // True is returned only when the service reported success.
                return true;
            }
            catch (Exception ex)
            {

                // Any exception raised in the steps above goes back to the caller.
                throw ex;
            }
        }
        #endregion
    }
}
