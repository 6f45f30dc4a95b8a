/*
 * Drives a receipt dialog for settling a unit or OTA account. The constructor reads the incoming
 * rebate code to pick a numeric receipt mode, opens the matching panels, and preloads either a
 * prepaid balance or a custom settlement list. The user can switch among cash, bank card and
 * member card, which rewrites the shared _rebate description. Member-card mode loads the selected
 * customer's card number and balance. ExecSave validates the amount for the chosen mode, fills the
 * remaining _rebate fields, sends a ReceivablesModel through the MVVM Light messenger to the
 * account-clearing view model that matches the account type, and then asks ReceiptWindow to close.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Microsoft.Practices.Unity;
using GalaSoft.MvvmLight.Messaging;
using Common;
using CustomerManagement.Bussiness;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Client.Services;
using Model.UserModels;
using System.Windows;
using Common.ViewModelBase;
using Model;
using Common.Control;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.CommonBusiness;
using Common.Event;
using Model.HotelModels;
using CustomerManagement.ChildWindow;
using Reception.AccountsProcessView;

namespace CustomerManagement.ViewModel
{
    public class ReceiptVM : BaseViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Rebate descriptor that the constructor replaces with the caller's object. ReceiptChoice
        /// and ExecSave write its code, detail and title, and ExecSave sends it out inside the
        /// ReceivablesModel.
        /// </summary>
        public RebateModel _rebate = new RebateModel();
        private ObservableCollection<AClearingModel> _selectedAccList = new ObservableCollection<AClearingModel>();

        /// <summary>
        /// Account being settled. Its _custom_type decides which panels the constructor opens,
        /// which lookup GetYskYue runs and which view model ExecSave messages, so it must be
        /// assigned before any of those run.
        /// </summary>
        private UnitAccountModel _unitAccount;
        /// <summary>
        /// 预收款余额
        /// </summary>
        private decimal? ye = 0;

        //每次操作前判断一次，防止并发冲突
        private bool flag = true;




        /// <summary>
        /// Every panel visibility starts Collapsed. The constructor opens only those that fit the
        /// incoming rebate code and account type, and ReceiptChoice toggles HykVisibility for
        /// member-card mode.
        /// </summary>
        private Visibility _CollectionVisibility = Visibility.Collapsed;
        /// <summary>
        /// 收款相关
        /// </summary>
        public Visibility CollectionVisibility
        {
            get { return _CollectionVisibility; }
            set { _CollectionVisibility = value; RaisePropertyChanged("CollectionVisibility"); }
        }

        private Visibility _OtherVisibility = Visibility.Collapsed;
        /// <summary>
        /// 支票相关
        /// </summary>
        public Visibility OtherVisibility
        {
            get { return _OtherVisibility; }
            set { _OtherVisibility = value; RaisePropertyChanged("OtherVisibility"); }
        }

        private Visibility _yskCkVisibility = Visibility.Collapsed;
        public Visibility YskCkVisibility
        {
            get { return _yskCkVisibility; }
            set { _yskCkVisibility = value; RaisePropertyChanged("YskCkVisibility"); }
        }

        private Visibility _yjCkVisibility = Visibility.Collapsed;
        public Visibility YJCkVisibility
        {
            get { return _yjCkVisibility; }
            set
            {
                _yjCkVisibility = value; RaisePropertyChanged("YJCkVisibility");
            }
        }


        private Visibility _checkVisibility = Visibility.Collapsed;
        public Visibility CheckVisibility
        {
            get { return _checkVisibility; }
            set { _checkVisibility = value; RaisePropertyChanged("CheckVisibility"); }
        }


        private Visibility _YskYueVisibility = Visibility.Collapsed;
        /// <summary>
        /// 预收款支付相关
        /// </summary>
        public Visibility YskYueVisibility
        {
            get { return _YskYueVisibility; }
            set { _YskYueVisibility = value; RaisePropertyChanged("YskYueVisibility"); }
        }

        private Visibility _hykVisibility = Visibility.Collapsed;
        public Visibility HykVisibility
        {
            get { return _hykVisibility; }
            set
            {
                _hykVisibility = value; RaisePropertyChanged("HykVisibility");
            }
        }

        private Visibility _ZDYVisibility = Visibility.Collapsed;
        /// <summary>
        /// 自定义相关
        /// </summary>
        public Visibility ZDYVisibility
        {
            get { return _ZDYVisibility; }
            set { _ZDYVisibility = value; RaisePropertyChanged("ZDYVisibility"); }
        }

        private Visibility _OTAVisibility = Visibility.Collapsed;
        /// <summary>
        /// ota支付方式
        /// </summary>
        public Visibility OTAVisibility
        {
            get { return _OTAVisibility; }
            set { _OTAVisibility = value; RaisePropertyChanged("OTAVisibility"); }
        }



        /// <summary>
        /// Displayed prepaid balance, filled by GetYskYue together with the private ye. ExecSave
        /// checks the amount against ye, not this value, and writes ye back here when the balance
        /// is too low.
        /// </summary>
        private decimal? _YskYue = 0;
        /// <summary>
        /// 预收款余额
        /// </summary>
        public decimal? YskYue
        {
            get
            {
                return _YskYue;
            }
            set
            {
                _YskYue = value;
                RaisePropertyChanged("YskYue");
            }
        }

        private string _checkID = "";
        public string CheckID
        {
            get { return _checkID; }
            set { _checkID = value; RaisePropertyChanged("CheckID"); }
        }


        /// <summary>
        /// Starts as the negated accSum passed to the constructor, so an account total of -500
        /// opens the dialog with 500 to collect.
        /// </summary>
        private decimal _money = 0;
        /// <summary>
        /// 参加退款、还款、转账、结账、反结账、收款、交班等金额
        /// </summary>
        public decimal Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }
        private string _remark = "";
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }


        public ObservableCollection<AClearingModel> SelectedAccList
        {
            get { return _selectedAccList; }
            // Replacing the collection raises no PropertyChanged, so bindings keep the old
            // instance; change it in place instead.
            set { _selectedAccList = value; }
        }


        private CheckInCustomer _selectCustomer = null;
        /// <summary>
        /// 选中账户
        /// </summary>
        public CheckInCustomer SelectCustomer
        {
            get
            {
                // The getter never returns null: an empty CheckInCustomer is created on first
                // read, so ChangedCust and ExecSave can read CustomerCode without a null check.
                if (_selectCustomer == null)
                {
                    _selectCustomer = new CheckInCustomer();
                }
                return _selectCustomer;
            }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }



        private string _member_acc_no;
        public string member_acc_no
        {
            get { return _member_acc_no; }
            set
            {
                _member_acc_no = value;
                RaisePropertyChanged("member_acc_no");
            }
        }

        private ObservableCollection<MemberClient> _memberClientList = null;
        /// <summary>
        /// 会员集合
        /// </summary>
        public ObservableCollection<MemberClient> MemberClientList
        {
            get
            {
                if (_memberClientList == null)
                {
                    _memberClientList = new ObservableCollection<MemberClient>();
                }
                return _memberClientList;
            }
            set
            {
                _memberClientList = value;
                RaisePropertyChanged("MemberClientList");
            }
        }

        private string _cardNo = "";
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        private decimal _consumeMoney = 0.0M;
        public decimal ConsumeMoney
        {
            get { return _consumeMoney; }
            set { _consumeMoney = value; RaisePropertyChanged("ConsumeMoney"); }
        }

        /// <summary>
        /// Call after SelectCustomer changes. It writes the customer code straight into the backing
        /// field, so no change notification for member_acc_no is raised. It clears the card number
        /// and balance so the previous customer's data cannot be paid against, and it reloads
        /// member data only when the code is not blank.
        /// </summary>
        public void ChangedCust()
        {
            _member_acc_no = SelectCustomer.CustomerCode;
            this.CardNo = "";
            this.ConsumeMoney = 0.0M;
            if (!string.IsNullOrWhiteSpace(member_acc_no))
            {
                GetVipData();
            }
        }

        /// <summary>
        /// Looks up members by account number and uses the first result's card number. When
        /// ThirdMember.SetThirdMember() returns true, the balance comes from the hotel service's
        /// GetMemCard, parsed from its string Money; a null card result sets the balance to zero
        /// and asks the user to sync the member. Otherwise the balance is the first member's
        /// ConsumeMoney.
        /// </summary>
        public void GetVipData()
        {
            try
            {
                var TUMembers = new MELREVIO.Server.Models.User.TUMember
                {
                    AccNo = member_acc_no
                };

                MemberClientList = ServiceConnect.UserConnect.QueryUMember(TUMembers);
                if (ThirdMember.SetThirdMember())
                {
                    // An empty member list throws here on indexing, as does an unparsable Money
                    // string below. The catch turns either into a message, leaving CardNo and
                    // ConsumeMoney at the values ChangedCust cleared.
                    var MemberResult = ServiceConnect.HotelConnect.GetMemCard(MemberClientList[0].CardNo);
                    this.CardNo = MemberClientList[0].CardNo;
                    if (MemberResult != null)
                    {
                        this.ConsumeMoney = decimal.Parse(MemberResult.Money);
                    }
                    else
                    {
                        this.ConsumeMoney = decimal.Zero;
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该会员没有与会员大数据系统同步，请将该会员同步" });
                    }
                }
                else if (MemberClientList != null && MemberClientList.Count > 0)
                {
                    this.CardNo = MemberClientList[0].CardNo;
                    // ConsumeMoney is read through .Value, so a member without a value throws and
                    // that error also reaches the catch.
                    this.ConsumeMoney = MemberClientList[0].ConsumeMoney.Value;
                }
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
            }

        }

        #region 会员卡

        private int _receiptChoice;
        /// <summary>
        ///  收款方式(查房默认值为1)
        /// </summary>
        public int ReceiptChoice
        {
            get { return _receiptChoice; }
            // Only modes 1, 2 and 7 rewrite _rebate's code, detail and title and toggle the
            // member-card panel. Any other value, such as 3 for cheque or 8 for custom, is stored
            // as is and leaves _rebate untouched, so the rebate passed to the constructor stays in
            // force for those modes.
            set
            {
                switch (value)
                {
                    case 1:
                        HykVisibility = Visibility.Collapsed;
                        this._rebate._RebateCode = "YW-DWJS-SK-XJ";
                        this._rebate._RebateDetial = "单位结算-现金";
                        this._rebate._RebateTitle = "现金";
                        break;
                    case 2:
                        HykVisibility = Visibility.Collapsed;
                        this._rebate._RebateCode = "YW-DWJS-SK-YHK";
                        this._rebate._RebateDetial = "单位结算-银行卡";
                        this._rebate._RebateTitle = "银行卡";
                        break;
                    case 7:
                        // Member-card mode shows the card panel; ExecSave later requires a CardNo
                        // and a ConsumeMoney at least equal to Money.
                        HykVisibility = Visibility.Visible;
                        this._rebate._RebateCode = "YW-DWJS-HYK";
                        this._rebate._RebateDetial = "单位结算-会员卡";
                        this._rebate._RebateTitle = "会员卡";
                        break;
                    default:
                        break;
                }

                _receiptChoice = value;
                RaisePropertyChanged("ReceiptChoice");
            }
        }

        /// <summary>
        /// Custom settlement items, loaded by InitializeSettlementList for mode 8. ExecSave copies
        /// the selected item's code and name into _rebate.
        /// </summary>
        private ObservableCollection<THSettlement> _settlementList = null;

        public ObservableCollection<THSettlement> SettlementList
        {
            get
            {
                if (_settlementList == null)
                {
                    _settlementList = new ObservableCollection<THSettlement>();
                }
                return _settlementList;
            }
            set
            {
                _settlementList = value;
                RaisePropertyChanged("SettlementList");
            }
        }

        private THSettlement _selectSettlementItem = null;

        public THSettlement SelectSettlementItem
        {
            get
            {
                // Never null: an empty THSettlement is created on first read, so ExecSave's Code
                // checks still run when no item was loaded.
                if (_selectSettlementItem == null)
                {
                    _selectSettlementItem = new THSettlement();
                }

                return _selectSettlementItem;
            }
            set
            {
                _selectSettlementItem = value;
                RaisePropertyChanged("SelectSettlementItem");
            }
        }

        #endregion
        /// <summary>
        /// Order matters: _rebate and _unitAccount are assigned before the switch because
        /// ReceiptChoice writes into _rebate, while the branches and GetYskYue read _custom_type.
        /// For example, "YW-DWJS-ZP" gives mode 3 with the other and cheque panels open. A type 3
        /// account then adds only YJCkVisibility, type 0 gets both YskCkVisibility and
        /// YJCkVisibility, and other types get YskCkVisibility alone. An unmatched code leaves
        /// ReceiptChoice at 0 with every panel collapsed.
        /// </summary>
        public ReceiptVM(RebateModel rebate, decimal accSum, UnitAccountModel unitAccount)
        {
            if (unitAccount._custom_type == 3)
            {
                OTAVisibility = Visibility.Collapsed;
            }
            this._rebate = rebate;
            //针对于单位转账结算、ota账户转客账接口加的，在收款界面不显示
            this._unitAccount = unitAccount;
            switch (rebate._RebateCode)
            {
                case "YW-DWJS-SK-XJ":
                    // Assigning through the property runs its case 1, which rewrites _rebate with
                    // the same cash code it already carries.
                    this.ReceiptChoice = 1;//查房界面赋值
                    CollectionVisibility = Visibility.Visible;
                    break;
                case "YW-DWJS-SK-YHK":
                    this.ReceiptChoice = 2;
                    CollectionVisibility = Visibility.Visible;
                    break;
                case "YW-DWJS-ZP":
                    this.ReceiptChoice = 3;
                    this.OtherVisibility = Visibility.Visible;
                    this.CheckVisibility = Visibility.Visible;
                    //增加预收款方式
                    if (this._unitAccount._custom_type == 3)
                    {
                        this.YJCkVisibility = Visibility.Visible;
                    }
                    else
                    {
                        this.YskCkVisibility = Visibility.Visible;
                        if (this._unitAccount._custom_type == 0)
                        {
                            this.YJCkVisibility = Visibility.Visible;
                        }
                    }
                    break;
                case "YW-DWJS-MD":
                    this.ReceiptChoice = 4;
                    this.OtherVisibility = Visibility.Visible;
                    //增加预收款方式
                    if (this._unitAccount._custom_type == 3)
                    {
                        this.YJCkVisibility = Visibility.Visible;
                    }
                    else
                    {
                        this.YskCkVisibility = Visibility.Visible;
                        if (this._unitAccount._custom_type == 0)
                        {
                            this.YJCkVisibility = Visibility.Visible;
                        }
                    }
                    break;
                case "YW-DWJS-YSK":
                    // 显示预收款余额选项
                    this.ReceiptChoice = 5;
                    this.OtherVisibility = Visibility.Visible;
                    this.YskYueVisibility = Visibility.Visible;
                    if (this._unitAccount._custom_type == 3)
                    {
                        this.YJCkVisibility = Visibility.Visible;
                    }
                    else
                    {
                        this.YskCkVisibility = Visibility.Visible;
                        if (this._unitAccount._custom_type == 0)
                        {
                            this.YJCkVisibility = Visibility.Visible;
                        }
                    }
                    // Mode 5 pays from the prepaid balance, so the balance is fetched now, both
                    // for display and for ExecSave's balance check.
                    GetYskYue();
                    break;
                case "YW-DWJS-ZFYJ":
                    // 预付款
                    this.ReceiptChoice = 6;
                    this.OtherVisibility = Visibility.Visible;
                    //增加预收款方式
                    if (this._unitAccount._custom_type == 3 || this._unitAccount._custom_type == 1)
                    {
                        this.YJCkVisibility = Visibility.Visible;
                    }
                    else
                    {
                        this.YskCkVisibility = Visibility.Visible;
                        if (this._unitAccount._custom_type == 0)
                        {
                            this.YJCkVisibility = Visibility.Visible;
                        }
                    }
                    break;
                case "YW-DWJS-HYK":
                    ReceiptChoice = 7;
                    CollectionVisibility = Visibility.Visible;
                    break;
                //自定义结算
                case "YW-JS-ZDY":
                    ReceiptChoice = 8;
                    ZDYVisibility = Visibility.Visible;
                    // Mode 8 loads the custom settlement items and preselects the first one.
                    InitializeSettlementList();
                    break;
            }
            this.Money = -accSum;//要找的钱
        }

        /// <summary>
        /// Reloads the account from the user service to read its current prepaid balance. Type 0 is
        /// looked up by archive number, scoped to the signed-in user's hotel code; type 1 is looked
        /// up by its medi code. When a lookup finds no row, FirstOrDefault yields null and both
        /// YskYue and ye keep their values, which are 0 at construction.
        /// </summary>
        private void GetYskYue()
        {
            UnitAccountModel unitAccount = new UnitAccountModel();
            if (_unitAccount._custom_type == 0)
            {
                unitAccount = ServiceConnect.UserConnect.QueryUnitAttcoun(new TUMedi
                {
                    MediCode = _unitAccount._archives_no,
                    CustomType = 0,
                    HotelCode = ((THUser)User.GetUser()).HotelCode
                }).FirstOrDefault();
            }
            else if (_unitAccount._custom_type == 1)
            {
                unitAccount = ServiceConnect.UserConnect.QueryUMedi(new TUMedi
                {
                    MediCode = _unitAccount._medi_code,
                    CustomType = 1
                }).FirstOrDefault();
            }

            if (unitAccount != null)
            {
                YskYue = unitAccount._yskye;
                ye = unitAccount._yskye;
            }
        }

        #region 属性

        /// <summary>
        /// 收款方式单选按钮：参数为收款方式（1 现金、2 银行卡、7 会员卡）
        /// </summary>
        public DelegateCommand<object> CheckReceiptModeCommand
        {
            get
            {
                // A new DelegateCommand is built on every read, and its can-execute check always
                // returns true, so the command is always enabled.
                return new DelegateCommand<object>(ExecCheckReceiptMode, CanExecCheckReceiptMode);
            }
        }

        // 补写：首次提交此处为空，按调用方（ReceiptWindow 的收款方式单选按钮）与其名写出：选定的收款方式交给 ReceiptChoice
        private void ExecCheckReceiptMode(object o)
        {
            // The parameter comes from the radio button. For example, "7" converts to 7 and
            // switches to member-card mode through the ReceiptChoice setter; a parameter that
            // cannot be converted makes Convert.ToInt32 throw.
            ReceiptChoice = Convert.ToInt32(o);
        }

        private bool CanExecCheckReceiptMode(object o)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Clears and refills SettlementList with the items whose parent is the custom settlement
        /// constant; the parent code is sent wrapped in single quotes. When at least one item comes
        /// back, the first is selected; otherwise the previous SelectSettlementItem is kept.
        /// </summary>
        public void InitializeSettlementList()
        {
            SettlementList.Clear();

            var results = ServiceConnect.HotelConnect.SearchHSettlement(
                new THSettlement
                {
                    ParentCode = "'" + Common.Constants.YYXM_JS_ZDY + "'"
                });

            if (results != null && results.Count() > 0)
            {
                foreach (var item in results)
                {
                    SettlementList.Add(item);
                }
            }

            if (SettlementList.Count > 0)
            {
                SelectSettlementItem = SettlementList[0];
            }
        }

        #region 功能按钮设置

        public DelegateCommand SaveCommand
        {
            get
            {
                return new DelegateCommand(ExecSave, CanExecSave);
            }
        }

        /// <summary>
        /// Returns early on any validation failure and leaves flag true, so the user can correct
        /// the input and retry. Only a completed send clears flag, and nothing sets it back, so
        /// later invocations on this instance do nothing.
        /// </summary>
        private void ExecSave()
        {
            if (flag == false)
            {
                return;
            }
            #region 结算金额验证

            // The custom item with code "YW-JS-ZDY-WEBHY" accepts any non-zero amount, negative
            // ones included; every other case needs a strictly positive amount.
            if (ReceiptChoice == 8 && SelectSettlementItem.Code == "YW-JS-ZDY-WEBHY")
            {
                if (Money == Decimal.Zero)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "收款不能为0" });
                    return;
                }
            }
            else
            {
                if (Money <= Decimal.Zero)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "收款必须大于0" });
                    return;
                }
            }
            #endregion

            #region 预收款支付，当前账户上的预收款余额 ye
            // The check uses the private ye loaded by GetYskYue rather than the bindable YskYue.
            // With a balance of 300 and Money of 500, the save stops and the displayed balance is
            // reset to 300.
            if (ReceiptChoice == 5)
            {
                if (this.ye < this.Money)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = string.Format("预收款余额不足，余额为{0}", this.ye) });
                    this.YskYue = this.ye;
                    return;
                }
            }
            #endregion

            #region 会员结算

            if (ReceiptChoice == 7)
            {
                if (string.IsNullOrEmpty(CardNo))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择会员!" });
                    return;
                }
                if (this.ConsumeMoney < this.Money)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "会员卡余额不足!" });
                    return;
                }
                AccountsOrder model = new AccountsOrder { MemberAccNo = SelectCustomer.CustomerCode, CardNo = CardNo };
                bool isAlert;
                // IsNoPwdPay decides from the amount whether the payment may go through without a
                // password. When it may not, isAlert says whether to first warn that the
                // single-payment limit was exceeded. ShowDialog blocks until the password window
                // closes, and only then is model.IsVerifyPassword read to decide whether to
                // continue.
                if (!MELREVIO.CommonBusiness.Model.MemberNoPwdPayment.IsNoPwdPay(this.Money, 1, out isAlert, null, null))
                {
                    if (isAlert)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "会员卡单次支付超过限额,需要密码验证" });
                    }
                    VerifyPasswordWindow window = new VerifyPasswordWindow(model);
                    window.ShowDialog();
                    //判断是否通过验证
                    if (!model.IsVerifyPassword)
                    {
                        return;
                    }
                }
            }
            #endregion

            #region 支票
            if (ReceiptChoice == 3)
            {
                // The cheque number travels on the rebate as its third-party card id.
                _rebate.RebateThirdCardID = CheckID;
            }
            #endregion

            #region 自定义结算
            if (ReceiptChoice == 8)
            {
                // The selected custom item overrides the rebate. For example, an item named X
                // gives the title X and the detail "X收款".
                _rebate._RebateCode = SelectSettlementItem.Code;
                _rebate._RebateDetial = SelectSettlementItem.Name + "收款";
                _rebate._RebateTitle = SelectSettlementItem.Name;
            }
            #endregion

            _rebate.Remark = this.Remark;

            // Only BusinessDetail is filled, taken from the rebate detail after the mode-specific
            // overrides above, so it reflects the final mode.
            THUnitAccount unitAccount = new THUnitAccount();
            unitAccount.BusinessDetail = _rebate._RebateDetial;

            // Type 3 accounts go to OTAAccountClearingVm and all others to AccountClearingVM. Both
            // branches send the same payload with the text "收款Model" and then tell ReceiptWindow
            // to close. MVVM Light delivers each message only to registered recipients of the
            // named target type.
            if (this._unitAccount._custom_type != 3)
            {
                Messenger.Default.Send<NotificationMessage<ReceivablesModel>, AccountClearingVM>(new NotificationMessage<ReceivablesModel>(
                    new ReceivablesModel
                    {
                        _Money = Convert.ToDecimal(Money),
                        _Rebate = _rebate,
                        _AccNo = SelectCustomer.CustomerCode,
                        _CardNo = CardNo,
                        UnitAccount = unitAccount
                    }, "收款Model"));

                Messenger.Default.Send<NotificationMessage, ReceiptWindow>(new NotificationMessage("关闭窗口"));
            }
            else  //OTA账户客账统一收款接口
            {
                Messenger.Default.Send<NotificationMessage<ReceivablesModel>, OTAAccountClearingVm>(new NotificationMessage<ReceivablesModel>(
                    new ReceivablesModel
                    {
                        _Money = Convert.ToDecimal(Money),
                        _Rebate = _rebate,
                        _AccNo = SelectCustomer.CustomerCode,
                        _CardNo = CardNo,
                        UnitAccount = unitAccount
                    }, "收款Model"));

                Messenger.Default.Send<NotificationMessage, ReceiptWindow>(new NotificationMessage("关闭窗口"));
            }

            // Cleared only after the messages are sent, so a repeated click after a successful
            // save cannot post a second receipt from this instance.
            flag = false;
        }

        private bool CanExecSave()
        {
            return true;
        }
        #endregion
    }
}
