/*
 * Runs a clearing window for one OTA unit account. It loads that unit's account entries into a
 * left-hand list and settlement, receipt and refund rows into a right-hand receivables list, then
 * posts the rows to the hotel service. InvoiceType picks the mode: 1 lists unsettled entries that
 * belong to no account book and lets the user tick which ones to clear. Mode 2 works against a
 * chosen THAccountBook and loads that book's entries and saved receipts. Rows join the right list
 * from the Messenger, refund, reversal, WeChat and Alipay flows. Save only proceeds when the
 * balance _Mean is zero, and then prints a settlement slip.
 */
using Common;
using Common.Command;
using Common.Event;
using CustomerManagement.Bussiness;
using CustomerManagement.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Reception.AccountsProcessView;
using Reception.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// View model behind the OTA clearing window; its properties raise change notifications by name
    /// for the bound view.
    /// </summary>
    public class OTAAccountClearingVm : Common.ViewModelBase.BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The OTA unit passed in. Its _medi_code is the customer account used in every service
        /// query, saved row and payment dialog here. Init sets its _custom_type to 3, and
        /// SettlementList copies that into every row.
        /// </summary>
        private UnitAccountModel _UnitAccount;

        #region 构造方法
        public OTAAccountClearingVm(UnitAccountModel unitaccount, THAccountBook accountbook)
        {
            // Any ReceivablesModel sent with the notification "收款Model" is merged into the
            // right-hand list. It is matched on rebate code among rows whose UnitAccount.AccAttr
            // is null, so it keeps one row per code. For example, cash notifications of 100 and
            // then 50 end as one cash row of 150, while a code not yet present adds a new row.
            Messenger.Default.Register<NotificationMessage<CustomerManagement.Bussiness.ReceivablesModel>>(this,
               a =>
               {
                   if (a.Notification.Equals("收款Model"))
                   {
                       var receivablesModel = _ReceivablesList.FirstOrDefault(r => r._Rebate._RebateCode == a.Content._Rebate._RebateCode && r.UnitAccount.AccAttr == null);
                       if (receivablesModel == null)
                       {
                           _ReceivablesList.Add(a.Content);
                       }
                       else
                       {
                           // Only the amount is merged; the existing row keeps its own UnitAccount
                           // and rebate fields. The incoming content is otherwise dropped.
                           receivablesModel._Money += a.Content._Money;
                       }
                   }
               });


            _UnitAccount = unitaccount;
            // accountbook must not be null. A book that carries a code switches the window to mode
            // 2 and records its code in AccountSourceCode, which later makes GetAccount fill the
            // totals from the book. A book without a code leaves the window in mode 1.
            if (accountbook.AccountBookCode != null)
            {
                AccountSourceCode = accountbook.AccountBookCode;//账户（主单）编码
                AccountSetSource = false;
                InvoiceType = 2;
                AccSet = accountbook;//账户主单实体
            }
            else
            {
                // Mode 1 runs the InvoiceType setter, which nulls AccSet, shows the row check
                // boxes and hides the book controls.
                InvoiceType = 1;
            }

            // Init ends in GetAccount, which branches on InvoiceType, so the mode must be chosen
            // before this call.
            Init();
        }
        #endregion

        #region 字段

        // 临时变量
        Model.UserModels.AccountsOrder UnitAccountsorder = new Model.UserModels.AccountsOrder();
        /// <summary>
        /// Refreshed by each read of _ReceivablesItem from the selected receivable. ExecRichCommand
        /// checks its AccAttr and BusinessType and hands it to RichWindow.
        /// </summary>
        Model.HotelModels.Accounts UnitAccounts = new Model.HotelModels.Accounts();//记账
        /// <summary>
        /// The same instance is handed to the reversal, WeChat and Alipay dialogs.
        /// </summary>
        THAccounts UnitAddHAccounts = new MELREVIO.Server.Models.Hotel.THAccounts();//记账
        /// <summary>
        /// Set only by GetAccount in mode 2, from the chosen book. It goes into every saved row and
        /// into the refund order as MediCode.
        /// </summary>
        private string AccountBookCode;// 账户（主单）编码
        /// <summary>
        /// Set only by the constructor; a non-empty value makes GetAccount compute the totals from
        /// the book.
        /// </summary>
        private string AccountSourceCode;// 账户编码
        private string name;// 单位名称
        private int accountcount;// 账务笔数
        private decimal accountsum;// 账务金额
        private decimal mean;// 所剩余额
        private bool _AccountSetSource = true;// 账户（主单）是否从数据库进来
        private THAccountBook _AccSet;
        private ObservableCollection<CustomerManagement.Bussiness.AClearingModel> unitaccountlist = new ObservableCollection<Bussiness.AClearingModel>();
        private CustomerManagement.Bussiness.AClearingModel unitaccountitem;
        private ObservableCollection<CustomerManagement.Bussiness.ReceivablesModel> receivableslist = new ObservableCollection<Bussiness.ReceivablesModel>();
        private CustomerManagement.Bussiness.ReceivablesModel receaivblesitem;
        /// <summary>
        /// Holds 1 or 2 in practice; any other value takes neither branch of the setter or of
        /// GetAccount.
        /// </summary>
        private int _InvoiceType;
        private bool _IsCheckBoxVisibility;
        private Visibility _IsAccountSet = Visibility.Visible; ///< 是否选中账户
        private Visibility _IsSetVisible = Visibility.Visible;//选中账户时显示选择账户按钮
        private RelayCommand _selectAccSetCommand;
        private RelayCommand _InvoiceTypeCommand;
        #endregion

        #region 属性

        /// <summary>
        /// 姓名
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
        /// 账务笔数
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
        /// 账务金额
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
        /// 所剩余额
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

        public bool AccountSetSource
        {
            get { return _AccountSetSource; }
            set
            {
                _AccountSetSource = value;
                RaisePropertyChanged("AccountSetSource");
            }
        }

        /// <summary>
        /// Reading AccSet in mode 2 while no book is set has side effects: it empties both lists
        /// and zeroes count, sum and balance. Clearing the book therefore also clears the view on
        /// the next read, including GetAccount's own null check.
        /// </summary>
        public THAccountBook AccSet
        {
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
                _AccSet = value;
                RaisePropertyChanged("AccSet");
            }
        }

        ///左边Grid列表
        public System.Collections.ObjectModel.ObservableCollection<CustomerManagement.Bussiness.AClearingModel> _UnitAccountList
        {
            get
            {
                return unitaccountlist;
            }
            set
            {
                unitaccountlist = value;
                RaisePropertyChanged("_UnitAccountList");
            }
        }
        public CustomerManagement.Bussiness.AClearingModel _UnitAccountItem
        {
            get
            {
                return unitaccountitem;
            }
            set
            {
                unitaccountitem = value;
                RaisePropertyChanged("_UnitAccountItem");


            }
        }
        /// <summary>
        /// 右边Grid列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<CustomerManagement.Bussiness.ReceivablesModel> _ReceivablesList
        {
            get
            {
                return receivableslist;
            }
            set
            {
                receivableslist = value;
                RaisePropertyChanged("_ReceivablesList");
            }
        }
        /// <summary>
        /// Reading the selected receivable has side effects. It copies the row's id, AccAttr,
        /// rebate code, title, detail, amount and settle time into UnitAccounts, and its id into
        /// UnitAccountsorder. Code that inspects UnitAccounts must read this property first.
        /// </summary>
        public CustomerManagement.Bussiness.ReceivablesModel _ReceivablesItem
        {
            get
            {
                if (receaivblesitem != null)
                {

                    UnitAccounts.Id = receaivblesitem.UnitAccount.Id;
                    UnitAccounts.AccAttr = receaivblesitem.UnitAccount.AccAttr;
                    // BusinessType comes from the rebate code and Money from the row amount, so a
                    // row merged by the Messenger handler reports its summed amount.
                    UnitAccounts.BusinessType = receaivblesitem._Rebate._RebateCode;
                    UnitAccounts.BusinessDetail = receaivblesitem._Rebate._RebateDetial;
                    UnitAccounts.Money = receaivblesitem._Money;
                    UnitAccounts.CreateTime = receaivblesitem.UnitAccount.SettleTime;
                    UnitAccounts.BusinessName = receaivblesitem._Rebate._RebateTitle;
                    UnitAccountsorder.Id = receaivblesitem.UnitAccount.Id;
                    return receaivblesitem;
                }
                else
                {
                    return receaivblesitem;
                }
            }
            set
            {
                receaivblesitem = value;
                RaisePropertyChanged("_ReceivablesItem");
            }
        }
        /// <summary>
        /// 账户清退类型
        /// </summary>
        public int InvoiceType
        {
            get { return _InvoiceType; }
            // Mode 1 drops the chosen book and shows row check boxes. Mode 2 hides them and shows
            // the book picker. In every case the count, sum and balance go to zero, but the lists
            // are left as they are until InvoiceTypeCommand reloads them.
            set
            {
                _InvoiceType = value;
                RaisePropertyChanged("InvoiceType");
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
                _AccountCount = 0;
                _AccountSum = 0;
                _Mean = 0;
            }
        }

        /// <summary>
        /// 账务列表是否显示复选框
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
        ///　是否选中账户复选框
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
        ///　选中账户时显示选择账户按钮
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
        #endregion

        #region 命令
        public Telerik.Windows.Controls.DelegateCommand AccSetClearCommand
        {
            get
            {
                // A new command object is built on every read; it can always execute.
                return new Telerik.Windows.Controls.DelegateCommand(ExecAccSetClearCommand, CanExecAccSetClearCommand);
            }
        }

        private bool CanExecAccSetClearCommand(object obj)
        {
            return true;
        }

        private void ExecAccSetClearCommand(object obj)
        {
            // In mode 2 this empties both lists through the AccSet getter the next time AccSet is
            // read.
            AccSet = null;
        }

        //选择账户
        public ICommand SelectAccSetCommand
        {
            get
            {
                // Created once and reused on later reads.
                if (_selectAccSetCommand == null)
                {
                    _selectAccSetCommand = new RelayCommand(param => SelectAccSetCom());
                }
                return _selectAccSetCommand;
            }
        }
        /// <summary>
        /// Opens the account book picker with the unit code, the unit name and a fixed label. After
        /// the dialog closes, it reads the choice from the dialog's AccountBookVM.
        /// </summary>
        private void SelectAccSetCom()
        {
            ///< 账户结算界面传参
            List<string> list = new List<string>();
            list.Add(_UnitAccount._medi_code);
            list.Add(_Name);
            list.Add("OTA名称");
            AccountBook ab = new AccountBook(list);
            ab.ShowDialog();
            if (ab != null)
            {
                AccountBookVM abvm = (ab.DataContext as AccountBookVM);
                // A null selection means nothing was picked, and the current book, lists and
                // totals stay as they were.
                if (abvm.SelectedAccountBook != null)
                {
                    // The book must be assigned before GetAccount, because GetAccount reads
                    // AccSet's code for the query.
                    AccSet = abvm.SelectedAccountBook;
                    GetAccount();
                    // A newly picked book starts with the guaranteed amount owed, less its saved
                    // receipts (refunds counted back, as in the window). For example, GuaMoeny 800
                    // with no saved receipts gives a balance of -800.
                    _AccountCount = _UnitAccountList.Count;
                    _AccountSum = Convert.ToDecimal(AccSet.GuaMoeny);
                    // Second example: GuaMoeny 800 with a saved cash receipt of 500 and a saved
                    // refund of 100 gives 500 - 100 - 800 = -400.
                    _Mean = _ReceivablesList.Sum(r => r._Rebate._RebateCode.Contains("YW-DWJS-TK") ? -r._Money : r._Money) - _AccountSum;
                }
            }
        }


        //账务类型
        public ICommand InvoiceTypeCommand
        {
            get
            {
                if (_InvoiceTypeCommand == null)
                {
                    _InvoiceTypeCommand = new RelayCommand(param => InvoiceTypeCom());
                }
                return _InvoiceTypeCommand;
            }
        }
        /// <summary>
        /// Reloads both lists for the mode now set; the InvoiceType setter has already zeroed the
        /// totals.
        /// </summary>
        private void InvoiceTypeCom()
        {
            GetAccount();
        }
        #region 退款
        public DelegateCommand RefundCommand
        {
            get
            {
                return new DelegateCommand(ExecRefundCommand);
            }
        }
        /// <summary>
        /// Needs authority TSQX0027 and at least one row in the right-hand list. It totals the rows
        /// per payment channel and opens the refund dialog with those totals and the current
        /// balance.
        /// </summary>
        private void ExecRefundCommand()
        {

            if (!User.VerifyAuthority(Common.Constants.TSQX0027)) return;
            if (_ReceivablesList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "退款项不允许为空！" });
                return;
            }
            // Each channel total adds its receipt rows and subtracts its refund rows, matching the
            // codes exactly. Cash receipts of 300 and a cash refund row of -50 give cashMoney 350.
            // Rows with other codes, such as free, commission or cheque, count in no channel.
            decimal cashMoney = default(decimal);
            decimal yhkMoney = default(decimal);
            decimal wxinMoney = default(decimal);
            decimal aliMoney = default(decimal);
            _ReceivablesList.Where(r => "YW-DWJS-SK-XJ".Equals(r._Rebate._RebateCode)).ToList().ForEach(
    x =>
    {
        cashMoney += x._Money;
    });

            _ReceivablesList.Where(r => "YW-DWJS-SK-YHK".Equals(r._Rebate._RebateCode)).ToList().ForEach(
                x =>
                {
                    yhkMoney += x._Money;
                });

            _ReceivablesList.Where(r => "YW-DWJS-TK-XJ".Equals(r._Rebate._RebateCode)).ToList().ForEach(
                    x =>
                    {
                        //退款在结算窗口中显示,实际不需要计算结算币种，只需要算出结算总金额即可
                        //退款项的币种是负数，该操作是减币种，所以要颠倒负数
                        cashMoney -= x._Money;
                    });
            _ReceivablesList.Where(r => "YW-DWJS-TK-YHK".Equals(r._Rebate._RebateCode)).ToList().ForEach(
    x =>
    {
        //退款在结算窗口中显示,实际不需要计算结算币种，只需要算出结算总金额即可
        //退款项的币种是负数，该操作是减币种，所以要颠倒负数
        yhkMoney -= x._Money;
    });
            _ReceivablesList.Where(r => "YW-DWJS-SK-WeChatPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(
                x =>
                {
                    wxinMoney += x._Money;
                });
            _ReceivablesList.Where(r => "YW-DWJS-SK-AliPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(
                x =>
                {
                    aliMoney += x._Money;
                });
            _ReceivablesList.Where(r => "YW-DWJS-TK-WeChatPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(
                x =>
                {
                    wxinMoney -= x._Money;
                });
            _ReceivablesList.Where(r => "YW-DWJS-TK-AliPay".Equals(r._Rebate._RebateCode)).ToList().ForEach(
                x =>
                {
                    aliMoney -= x._Money;
                });
            // DayNight is 1, as in Init. CustomAccNo ties the refund to this unit, and MediCode is
            // the book code, which is null until a mode 2 load has run.
            AccountsOrder ao = new AccountsOrder
            {
                Ye = _Mean,
                Xj = cashMoney,
                Yhk = yhkMoney,
                WxPAY = wxinMoney,
                ZfbPay = aliMoney,
                MediCode = AccountBookCode,
                CustomAccNo = _UnitAccount._medi_code,
                DayNight = 1,
                Hotelcode = (User.GetUser() as THUser).HotelCode
            };
            // Fixed mode strings are passed, along with an empty accounts collection.
            RefundManageWindow refundManage = new RefundManageWindow(ao, new ObservableCollection<Accounts>(), "3", "3");
            refundManage.ShowDialog();
            //判断是否点击提交，确定退账 
            if (refundManage != null)
            {
                RefundManageVm rrm = refundManage.DataContext as RefundManageVm;
                // A row is only added when the dialog produced at least one entry. Only the first
                // produced entry is used.
                if (rrm != null && rrm.UnitAddAccountsList.Any())
                {

                    // A failed password check in the dialog discards the produced entries.
                    if (!rrm.AccountsOrders.IsVerifyPassword)
                    {
                        return;
                    }
                    ReceivablesModel receivablesModel = new ReceivablesModel();
                    RebateModel rebate = new RebateModel();
                    receivablesModel.UnitAccount = rrm.UnitAddAccountsList.FirstOrDefault();
                    receivablesModel._Rebate = rebate;
                    // Alipay and WeChat refund rows are locked (isCanEnable false); other refund
                    // rows stay editable.
                    if (receivablesModel.UnitAccount.BusinessType == "YW-DWJS-TK-AliPay"
|| receivablesModel.UnitAccount.BusinessType == "YW-DWJS-TK-WeChatPay")
                    {
                        receivablesModel.isCanEnable = false;
                    }
                    receivablesModel._Rebate._RebateCode = receivablesModel.UnitAccount.BusinessType;
                    receivablesModel._Rebate._RebateTitle = receivablesModel.UnitAccount.BusinessDetail;
                    receivablesModel._Rebate._RebateDetial = receivablesModel.UnitAccount.BusinessDetail;
                    // Money must hold a value; reading Value of an empty nullable throws.
                    receivablesModel._Money = receivablesModel.UnitAccount.Money.Value;
                    this._ReceivablesList.Add(receivablesModel);




                }
            }
        }
        #endregion
        #region 冲调
        public DelegateCommand RichCommand
        {
            get
            {
                return new DelegateCommand(ExecRichCommand);
            }
        }
        /// <summary>
        /// Needs authority TSQX0013. It then checks the selected receivable against a series of
        /// refusals before opening the reversal dialog.
        /// </summary>
        private void ExecRichCommand()
        {
            if (!User.VerifyAuthority(Common.Constants.TSQX0013))
            {
                return;
            }
            // This read also refreshes UnitAccounts from the selection, which the AccAttr and
            // BusinessType checks below depend on.
            if (_ReceivablesItem == null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请先选择被冲调账务" });
                return;
            }

            if (_ReceivablesItem.UnitAccount.Id == null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            // Rows whose AccAttr is "4" or "0" are refused.
            if ("4".Equals(UnitAccounts.AccAttr) || "0".Equals(UnitAccounts.AccAttr))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            // Alipay and WeChat receipts and refunds, and the YYXM_JS_YJ_AliYSQ type, cannot be
            // reversed; each gets its own message.
            if (UnitAccounts.BusinessType == "YW-DWJS-SK-AliPay")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "支付宝收款暂不允许冲调" });
                return;
            }
            if (UnitAccounts.BusinessType == "YW-DWJS-SK-WeChatPay")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "微信收款暂不允许冲调" });
                return;
            }
            if (UnitAccounts.BusinessType == "YW-DWJS-TK-AliPay")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "支付宝退款暂不允许冲调" });
                return;
            }
            if (UnitAccounts.BusinessType == "YW-DWJS-TK-WeChatPay")
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "微信退款暂不允许冲调" });
                return;
            }
            if (UnitAccounts.BusinessType == Common.Constants.YYXM_JS_YJ_AliYSQ)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "该数据不能冲调" });
                return;
            }
            // The order, the shared account, the refreshed UnitAccounts, an empty collection and
            // mode "2" are handed to the dialog.
            RichWindow richWindow = new RichWindow(UnitAccountsorder, UnitAddHAccounts, UnitAccounts, new ObservableCollection<Accounts>(), "2");
            richWindow.ShowDialog();
            //判断是否点击提交，确定入账 
            if (richWindow != null)
            {
                RichVM rvm = richWindow.DataContext as RichVM;
                if (rvm != null && rvm.UnitAddAccountsList.Any())
                {
                    // The reversal row takes its code and amount from the dialog's first entry.
                    // Its title and detail are the reversed row's title plus "-冲调", so a "现金" row
                    // yields "现金-冲调".
                    ReceivablesModel receivablesModel = new ReceivablesModel();
                    RebateModel rebate = new RebateModel();
                    receivablesModel.UnitAccount = rvm.UnitAddAccountsList.FirstOrDefault();
                    receivablesModel._Rebate = rebate;
                    receivablesModel._Rebate._RebateCode = receivablesModel.UnitAccount.BusinessType;
                    receivablesModel._Rebate._RebateTitle = _ReceivablesItem._Rebate._RebateTitle + "-冲调";
                    receivablesModel._Rebate._RebateDetial = _ReceivablesItem._Rebate._RebateTitle + "-冲调";
                    receivablesModel._Money = receivablesModel.UnitAccount.Money.Value;

                    this._ReceivablesList.Add(receivablesModel);



                }
            }
        }
        #endregion

        #region//结算按钮---YW-DWJS(单位结算)
        public DelegateCommand<Object> JSCommand
        {
            get
            {
                return new DelegateCommand<Object>(ExecJSCommand);
            }
        }
        /// <summary>
        /// The command parameter text picks the rebate code, title and detail; o must not be null.
        /// "其他" sets only the code YW-JS-ZDY. Every case then goes to AddReceivable.
        /// </summary>
        private void ExecJSCommand(object o)
        {
            string rebateName = o.ToString();

            var RebateModel = new RebateModel();
            switch (rebateName)
            {
                case "收款":
                    RebateModel._RebateCode = "YW-DWJS-SK-XJ";
                    RebateModel._RebateDetial = "单位结算-现金";
                    RebateModel._RebateTitle = "现金";
                    break;
                case "免单":
                    RebateModel._RebateCode = "YW-DWJS-MD";
                    RebateModel._RebateDetial = "单位结算-免单";
                    RebateModel._RebateTitle = "免单";
                    break;
                case "佣金":
                    RebateModel._RebateCode = "YW-DWJS-ZFYJ";
                    RebateModel._RebateDetial = "单位结算-佣金";
                    RebateModel._RebateTitle = "佣金";
                    break;
                case "支票":
                    RebateModel._RebateCode = "YW-DWJS-ZP";
                    RebateModel._RebateDetial = "单位结算-支票";
                    RebateModel._RebateTitle = "支票";
                    break;
                case "其他":
                    RebateModel._RebateCode = "YW-JS-ZDY";
                    break;
                default:
                    break;
            }
            AddReceivable(RebateModel);
        }
        #endregion
        #region//微信收款
        public DelegateCommand WXinCommand
        {
            get
            {
                return new DelegateCommand(ExecWXinCommand);
            }
        }
        /// <summary>
        /// Puts this unit's code and the user's hotel on the shared order before the WeChat payment
        /// dialog opens.
        /// </summary>
        private void ExecWXinCommand()
        {
            UnitAccountsorder.CustomAccNo = _UnitAccount._medi_code;
            UnitAccountsorder.Hotelcode = (User.GetUser() as THUser).HotelCode;
            WXinWindow walkInWind = new WXinWindow(UnitAccountsorder, UnitAddHAccounts, new ObservableCollection<Accounts>(), "1");
            walkInWind.ShowDialog();
            // A row is added only when the dialog produced an entry and its password check passed.
            // The row is locked and built from the entry's type, detail and amount.
            if (walkInWind != null && walkInWind.UnitAddAccountsList != null && walkInWind.AccountsOrders.IsVerifyPassword)
            {
                ReceivablesModel receivablesModel = new ReceivablesModel();
                RebateModel rebate = new RebateModel();
                receivablesModel.UnitAccount = walkInWind.UnitAddAccountsList;
                receivablesModel.isCanEnable = false;
                receivablesModel._Rebate = rebate;
                receivablesModel._Rebate._RebateCode = receivablesModel.UnitAccount.BusinessType;
                receivablesModel._Rebate._RebateTitle = receivablesModel.UnitAccount.BusinessDetail;
                receivablesModel._Rebate._RebateDetial = receivablesModel.UnitAccount.BusinessDetail;
                receivablesModel._Money = receivablesModel.UnitAccount.Money.Value;
                this._ReceivablesList.Add(receivablesModel);


            }
        }
        #endregion

        #region//支付宝收款
        public DelegateCommand AliCommand
        {
            get
            {
                return new DelegateCommand(ExecAliCommand);
            }
        }
        /// <summary>
        /// Same flow as the WeChat command, using AliPayWindow and the same shared order.
        /// </summary>
        private void ExecAliCommand()
        {
            UnitAccountsorder.CustomAccNo = _UnitAccount._medi_code;
            UnitAccountsorder.Hotelcode = (User.GetUser() as THUser).HotelCode;
            AliPayWindow walkInWind = new AliPayWindow(UnitAccountsorder, UnitAddHAccounts, new ObservableCollection<Accounts>(), "1");
            walkInWind.ShowDialog();
            if (walkInWind != null && walkInWind.UnitAddAccountsList != null && walkInWind.AccountsOrders.IsVerifyPassword)
            {
                ReceivablesModel receivablesModel = new ReceivablesModel();
                RebateModel rebate = new RebateModel();
                receivablesModel.UnitAccount = walkInWind.UnitAddAccountsList;
                receivablesModel.isCanEnable = false;
                receivablesModel._Rebate = rebate;
                receivablesModel._Rebate._RebateCode = receivablesModel.UnitAccount.BusinessType;
                receivablesModel._Rebate._RebateTitle = receivablesModel.UnitAccount.BusinessDetail;
                receivablesModel._Rebate._RebateDetial = receivablesModel.UnitAccount.BusinessDetail;
                receivablesModel._Money = receivablesModel.UnitAccount.Money.Value;
                this._ReceivablesList.Add(receivablesModel);

            }
        }
        #endregion


        #endregion

        #region 方法

        /// <summary>
        /// Zeroes the totals, sets the unit's custom type to 3 and copies its name into _Name and
        /// the shared order. It then runs the first load for the mode chosen in the constructor.
        /// </summary>
        private void Init()
        {
            _Mean = 0M;
            _AccountCount = 0;
            _AccountSum = 0M;
            this._UnitAccount._custom_type = (short)3;
            _Name = _UnitAccount._medi_name;
            UnitAccountsorder.Name = _Name;
            UnitAccountsorder.DayNight = 1;

            GetAccount();
        }

        /// <summary>
        /// 获取账务
        /// </summary>
        private void GetAccount()
        {
            // The query filter holds the unit code, the user's hotel code when it is non-empty,
            // and the business type YYXM_JS_GZ_ZJ.
            string business_type = Common.Constants.YYXM_JS_GZ_ZJ;
            THUnitAccount accassing = new THUnitAccount();
            accassing.CustomAcc = _UnitAccount._medi_code;
            if (!string.IsNullOrEmpty((User.GetUser() as THUser).HotelCode))
            {
                accassing.HotelCode = (User.GetUser() as THUser).HotelCode;
            }
            // Both lists are emptied on every load. Rows added to the right list but not yet saved
            // are lost when the mode or book changes.
            _UnitAccountList.Clear();
            _ReceivablesList.Clear();

            // Mode 1 asks for unsettled entries (IsSettle 0) of the business type. It keeps only
            // those with no AccountBookCode and wraps them unticked for the left list; the right
            // list stays empty.
            if (InvoiceType == 1)
            {
                //结算账务可通过跨结
                accassing.IsSettle = (short)0;//未结算
                accassing.BusinessType = business_type;
                //账务记录信息 
                foreach (var X in ServiceConnect.HotelConnect.SelectUnitAccountNew(accassing).Where(X => string.IsNullOrWhiteSpace(X._UnitAccount.AccountBookCode)))
                {
                    Bussiness.AClearingModel aclear = new Bussiness.AClearingModel
                    {
                        _IsChecked = false,
                        _UnitAccount = X._UnitAccount,
                        _room_no = X._room_no,
                        _name = X._name,
                        _third_order_no = X._third_order_no
                    };
                    _UnitAccountList.Add(aclear);
                }
                return;
            }
            if (InvoiceType == 2)
            {
                // Sends "IsCheck" only to recipients of type AccountClearing.
                Messenger.Default.Send<string, AccountClearing>("IsCheck");
                // With no book in mode 2 this read clears both lists and the totals through the
                // getter, and nothing is loaded.
                if (AccSet != null)
                {
                    accassing.AccountBookCode = AccSet.AccountBookCode;
                    AccountBookCode = accassing.AccountBookCode;
                    UnitAccountsorder.MediCode = AccountBookCode;
                    // One query, filtered by book code, feeds both lists. Entries of the business
                    // type go to the left list, and settlement rows go to the right list through
                    // IsSettleAccount.
                    var unitAccounts = ServiceConnect.HotelConnect.SelectUnitAccountNew(accassing);
                    //账务记录信息
                    foreach (var X in unitAccounts.Where(x => x._UnitAccount.BusinessType == business_type).ToList())
                    {
                        Bussiness.AClearingModel aclear = new Bussiness.AClearingModel
                        {
                            _UnitAccount = X._UnitAccount,
                            _room_no = X._room_no,
                            _name = X._name,
                            _business_name = X._business_name,
                            _IsChecked = false,
                            _third_order_no = X._third_order_no
                        };
                        // Entries with a Source show their business detail plus order number in
                        // the room column instead of the room number.
                        if (!string.IsNullOrEmpty(X._UnitAccount.Source))
                        {
                            aclear._room_no = X._UnitAccount.BusinessDetail + X._UnitAccount.OrderNo;
                        }

                        _UnitAccountList.Add(aclear);
                    }

                    //根据主单汇总同一账户
                    if (!string.IsNullOrWhiteSpace(AccountSourceCode))
                    {
                        _AccountCount = _UnitAccountList.Count;
                        _AccountSum = Convert.ToDecimal(AccSet.GuaMoeny);
                        AccSet.CheckMoney = AccSet.CheckMoney ?? default(decimal);
                        _Mean = AccSet.CheckMoney.Value - AccSet.GuaMoeny.Value;
                    }

                    IsSettleAccount(unitAccounts);
                }
            }
        }

        /// <summary>
        /// Turns saved settlement entries into locked right-hand rows. It keeps entries whose type
        /// contains "YW-DWJS" or "YW-JS-ZDY". The rebate title comes from _business_name and is
        /// also written to BusinessDetailLike1, and a null Money converts to 0.
        /// </summary>
        private void IsSettleAccount(System.Collections.ObjectModel.ObservableCollection<CustomerManagement.Bussiness.AClearingModel> acclist)
        {
            var list = acclist.Where(x => x._UnitAccount.BusinessType.Contains("YW-DWJS") || x._UnitAccount.BusinessType.Contains("YW-JS-ZDY")).ToList();
            foreach (var X in list)
            {
                CustomerManagement.Bussiness.RebateModel rebate = new CustomerManagement.Bussiness.RebateModel();
                rebate._RebateCode = X._UnitAccount.BusinessType;
                rebate._RebateDetial = X._UnitAccount.BusinessDetail;
                rebate._RebateTitle = X._business_name;
                X._UnitAccount.BusinessDetailLike1 = rebate._RebateTitle;
                CustomerManagement.Bussiness.ReceivablesModel receivablesmodel = new CustomerManagement.Bussiness.ReceivablesModel()
                {
                    UnitAccount = X._UnitAccount,
                    _Money = Convert.ToDecimal(X._UnitAccount.Money),
                    _AccNo = X._UnitAccount.CustomAcc,
                    _CardNo = X._UnitAccount.CardNo,
                    _Rebate = rebate,
                    isCanEnable = false
                };
                this._ReceivablesList.Add(receivablesmodel);
            }
        }
        #region 右键方法
        /// <summary>
        /// 转挂账
        /// </summary>
        public void AddReceivable(RebateModel rebate)
        {
            // A free (YW-DWJS-MD) entry needs the extra authority TSQX0020; other codes open the
            // dialog directly.
            if (rebate._RebateCode.Equals("YW-DWJS-MD"))
            {
                if (!User.VerifyAuthority(Common.Constants.TSQX0020)) return;
            }
            // The receipt dialog gets the rebate, the current balance and the unit.
            ReceiptWindow receipt = new ReceiptWindow(rebate, _Mean, _UnitAccount);
            receipt.ShowDialog();
        }
        #endregion
        /// <summary>
        /// 保存账户清退
        /// </summary>
        /// <returns></returns>
        public bool SaveAddAccount()
        {
            // Posts the right-hand rows with flag 0 and shows the server's reply. It returns true
            // only when the reply equals SUCCESS exactly, unlike Save, which accepts a reply that
            // starts with it.
            if (_ReceivablesList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结算项不允许为空！" });
                return false;
            }
            #region 卖房信息列表数据

            string account_result = ServiceConnect.HotelConnect.SaveUnitAccountSet(SettlementList(), 0, (User.GetUser() as THUser).UserId);
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = account_result });
            if (account_result.Equals(Common.Constants.SUCCESS)) return true;
            else return false;

            #endregion
        }

        /// <summary>
        /// Builds one row per receivable for saving. The shift number is fetched once per call and
        /// stamped on every row.
        /// </summary>
        private List<THUnitAccount> SettlementList()
        {
            var collUAcc = new ObservableCollection<THUnitAccount>();
            string shiftno = ServiceConnect.HotelConnect.SearchHShiftNo();
            foreach (var X in _ReceivablesList)
            {
                var tUAcc = new THUnitAccount();
                tUAcc = X.UnitAccount;
                tUAcc.CustomAcc = _UnitAccount._medi_code;//单位结算号
                tUAcc.CustomType = _UnitAccount._custom_type;//单位结算类型
                tUAcc.OrderNo = _UnitAccount._order_no;//来源单号
                // Type, detail and amount come from the rebate and the row amount, so a row summed
                // by the Messenger handler is saved with its total.
                tUAcc.BusinessType = X._Rebate._RebateCode;
                tUAcc.BusinessDetail = X._Rebate._RebateDetial;
                tUAcc.Money = X._Money;
                tUAcc.Creater = (User.GetUser() as THUser).UserId;
                tUAcc.CardNo = X._Rebate.RebateThirdCardID;
                tUAcc.Remark = X._Rebate.Remark;
                tUAcc.ClassNo = shiftno;//班次号
                // Null in mode 1 unless an earlier mode 2 load set it.
                tUAcc.AccountBookCode = AccountBookCode;
                tUAcc.HotelCode = (User.GetUser() as THUser).HotelCode;
                tUAcc.Creater = (User.GetUser() as THUser).UserId;
                tUAcc.SiteCode = (User.GetUser() as THUser).HotelCode;
                tUAcc.BusinessSource = (short)1;
                collUAcc.Add(tUAcc);
            }
            return collUAcc.ToList();
        }
        /// <summary>
        /// 保存（结清账单）
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                // Refuses an empty list, then any non-zero balance; even -0.01 blocks the save.
                if (_ReceivablesList.Count <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结算项不允许为空！" });
                    return false;
                }
                if (_Mean != 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "所选账务未平" });
                    return false;
                }
                List<THUnitAccount> selectedAccList = new List<THUnitAccount>();
                List<THUnitAccount> billInfoList = new List<THUnitAccount>();
                billInfoList = SettlementList();
                string result = string.Empty;

                // Mode 1 clears the ticked left rows together with the settlement rows through
                // AccountsClear. With nothing ticked, it sends an empty selection.
                if (this.InvoiceType == 1)
                {
                    #region 正常账户清退
                    //选择要清退的账务
                    foreach (var X in _UnitAccountList)
                    {
                        if (X._IsChecked)
                            selectedAccList.Add(X._UnitAccount);
                    }

                    //保存与UpDate
                    result = ServiceConnect.HotelConnect.AccountsClear(selectedAccList, billInfoList, (User.GetUser() as THUser).UserId);
                    #endregion
                }
                else
                {
                    // Mode 2 saves the settlement rows against the book with flag 1.
                    result = ServiceConnect.HotelConnect.SaveUnitAccountSet(billInfoList, 1, (User.GetUser() as THUser).UserId);
                }
                List<string> orderCodeList = new List<string>();
                // The first part of the reply is the status, and the rest are order codes. A reply
                // of the form status,A1,A2 gives orderCodeList A1 and A2, which is why success is
                // tested with StartsWith.
                string[] _ResultStr = result.Split(',');//返回结果 0代表成功，1代表修改失败，3代表插入失败
                for (int i = 1; i < _ResultStr.Length; i++)
                {
                    orderCodeList.Add(_ResultStr[i]);
                }
                if (result.StartsWith(Common.Constants.SUCCESS))//成功
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结算成功！" });

                    List<BillInfoS> billInfosList = new List<BillInfoS>();
                    // One print line per receivable, with count "1", its title and amount, and
                    // today's date.
                    _ReceivablesList.ToList().ForEach(
                        a =>
                        {
                            BillInfoS billInfos = new BillInfoS
                            {
                                BusinessItem = a._Rebate._RebateTitle,
                                Count = "1",
                                Payment = a._Money,
                                Time = DateTime.Now.Date.ToString()
                            };
                            billInfosList.Add(billInfos);
                        });
                    // Count and sum are the totals currently shown, which are zero in mode 1
                    // because nothing here fills them there.
                    var settlement = ServiceConnect.HotelConnect.GetSettlementDataSource(_UnitAccount._medi_code, (User.GetUser() as THUser).HotelCode, 1, _AccountCount, _AccountSum, billInfosList);
                    // The balance is zero at this point, so Receivable equals _AccountSum; for
                    // example, 0 + 800 prints "800".
                    settlement.Receivable = (_Mean + _AccountSum).ToString();
                    // Attaches the order codes parsed from the reply before printing.
                    settlement.DataID = orderCodeList;
                    CommonPrintNew.Print(settlement, new SettlementRenderer());
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                    return false;
                }
                // Returns true only when the server reported success.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

    }

}
