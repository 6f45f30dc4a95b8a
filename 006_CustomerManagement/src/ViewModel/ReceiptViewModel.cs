/*
 * Backs a receipt dialog that takes a payment against a unit's account and hands it to an
 * account-clearing view model. The constructor turns the incoming RebateModel code into a numeric
 * ReceiptChoice. That choice, with the account's _custom_type, decides which panels are visible
 * and which balance checks run. The card-payment mode relies on ChangedCust and GetVipData to fill
 * CardNo and ConsumeMoney from the member service first. ExecSave validates the amount, writes the
 * chosen code onto a fresh RebateModel through SetRebateCode, sends a ReceivablesModel through the
 * MvvmLight Messenger to one of two recipients picked by _custom_type, and then sends the close
 * message to ReceiptWnd.
 */
using CustomerManagement.Bussiness;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.UserModels;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model.HotelModels;
using MELREVIO.CommonBusiness.Model;
using MELREVIO.Server.NewModel.ThirdMember;
using Telerik.Windows.Controls;
using Reception.AccountsProcessView;
using Common.Event;
using Common.Control;
using System.Collections.ObjectModel;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// 收款ViewModel
    /// </summary>
    public class ReceiptViewModel : BaseViewModel
    {
        /// <summary>
        /// 优惠类Model
        /// </summary>
        public RebateModel _rebate = new RebateModel();

        /// <summary>
        /// 当前选中账务列表
        /// </summary>
        private ObservableCollection<AClearingModel> _selectedAccList = new ObservableCollection<AClearingModel>();

        /// <summary>
        /// 单位挂账子账户
        /// </summary>
        private UnitAccountModel _unitAccount;

        /// <summary>
        /// 显示支票界面标志
        /// </summary>
        private Visibility _checkVisibility = Visibility.Collapsed;

        /// <summary>
        /// 显示预收款现金界面标志
        /// </summary>
        private Visibility _yskCkVisibility = Visibility.Collapsed;

        /// <summary>
        /// 显示预缴现金界面标志
        /// </summary>
        private Visibility _yjCkVisibility = Visibility.Collapsed;

        /// <summary>
        /// 会员卡收款
        /// </summary>
        private Visibility _hykVisibility = Visibility.Collapsed;

        /// <summary>
        /// 显示预收款余额界面标志
        /// </summary>
        private Visibility _YskYueVisibility = Visibility.Collapsed;

        /// <summary>
        /// Backing field for SelectCustomer. The getter creates an empty CheckInCustomer on first
        /// read, so code reading SelectCustomer.CustomerCode never sees a null customer from the
        /// getter.
        /// </summary>
        private CheckInCustomer _selectCustomer;

        /// <summary>
        /// Backing field for member_acc_no. ChangedCust writes it directly, so that path raises no
        /// change notification for member_acc_no.
        /// </summary>
        private string _member_acc_no;
        /// <summary>
        /// rebate picks the starting mode by its _RebateCode, and unitAccount supplies _custom_type
        /// plus the keys for balance lookups. A code not listed in the switch leaves ReceiptChoice
        /// at 0 and every panel at its Collapsed default. Money starts as the negated balance:
        /// accSum -350 gives Money 350, and accSum 120 gives Money -120.
        /// </summary>
        public ReceiptViewModel(RebateModel rebate,decimal accSum, UnitAccountModel unitAccount)
        {
            _rebate = rebate;
            // _unitAccount must be assigned before the switch, because the ReceiptChoice setter
            // and GetYskYue both read _unitAccount._custom_type. Swapping these lines would hit a
            // null field on every recognized code.
            _unitAccount = unitAccount;
            // Each case sets ReceiptChoice, whose setter already applies the visibility rules, and
            // then sets the same panels again explicitly. This mapping is the inverse of
            // SetRebateCode: "YW-DWJS-ZFYJ" gives 6, and 6 maps back to "YW-DWJS-ZFYJ".
            switch (rebate._RebateCode)
            {
                case "YW-DWJS-SK-XJ":
                    ReceiptChoice = 1;
                    CheckVisibility = Visibility.Collapsed;
                    YskYueVisibility = Visibility.Collapsed;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Visible;
                        YskCkVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Visible;
                        YJCkVisibility = Visibility.Collapsed;
                    }
                    break;
                case "YW-DWJS-SK-YHK":
                    ReceiptChoice = 2;
                    CheckVisibility = Visibility.Collapsed;
                    YskYueVisibility = Visibility.Collapsed;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Visible;
                        YskCkVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Visible;
                        YJCkVisibility = Visibility.Collapsed;
                    }
                    break;
                // The cheque mode (3) is the only one that shows CheckVisibility, both here and in
                // the ReceiptChoice setter.
                case "YW-DWJS-ZP":
                    ReceiptChoice = 3;
                    CheckVisibility = Visibility.Visible;
                    YskYueVisibility = Visibility.Collapsed;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Visible;
                        YskCkVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Visible;
                        YJCkVisibility = Visibility.Collapsed;
                    }
                    break;
                case "YW-DWJS-MD":
                    ReceiptChoice = 4;
                    CheckVisibility = Visibility.Collapsed;
                    YskYueVisibility = Visibility.Collapsed;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Visible;
                        YskCkVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Visible;
                        YJCkVisibility = Visibility.Collapsed;
                    }
                    break;
                case "YW-DWJS-ZFYJ":
                    ReceiptChoice = 6;
                    CheckVisibility = Visibility.Collapsed;
                    YskYueVisibility = Visibility.Collapsed;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Visible;
                        YskCkVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Visible;
                        YJCkVisibility = Visibility.Collapsed;
                    }
                    break;
                // Setting ReceiptChoice to 5 already calls GetYskYue through the setter, so
                // opening in this mode runs the balance lookup twice.
                case "YW-DWJS-YSK":
                    ReceiptChoice = 5;
                    CheckVisibility = Visibility.Collapsed;
                    YskYueVisibility = Visibility.Visible;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Visible;
                        YskCkVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Visible;
                        YJCkVisibility = Visibility.Collapsed;
                    }
                    GetYskYue();
                    break;
                // In the card mode both cash panels are hidden whatever _custom_type is, so the
                // two branches below end in the same state, with HykVisibility the only panel
                // shown.
                case "YW-DWJS-HYK":
                    ReceiptChoice = 7;
                    CheckVisibility = Visibility.Collapsed;
                    YskYueVisibility = Visibility.Collapsed;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Collapsed;
                        YskCkVisibility = Visibility.Collapsed;
                        HykVisibility = Visibility.Visible;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Collapsed;
                        YJCkVisibility = Visibility.Collapsed;
                        HykVisibility = Visibility.Visible;
                    }
                    break;
            }
            //当前账户累计余额
            Money = -accSum;
        }

        /// <summary>
        /// Loads the advance-receipt balance into YskYue. Type 0 is looked up by archive number and
        /// type 1 by medi code. Any other type leaves YskYue unchanged. If the lookup finds no row,
        /// or Balance is null, YskYue shows 0.
        /// </summary>
        private void GetYskYue()
        {
            //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
            if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 0)
            {
                // FirstOrDefault takes the first protocol unit that matches the archive number and
                // ignores any further matches. The medi-code lookup below works the same way.
                var list = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = _unitAccount._archives_no }).FirstOrDefault();
                YskYue = list != null ? (list.Balance ?? 0) : 0;
            }
            else
            {
                if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 1)
                {
                    var list = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = _unitAccount._medi_code }).FirstOrDefault();
                    YskYue = list != null ? (list.Balance ?? 0) : 0;
                }
            }
        }

        #region 属性
        /// <summary>
        /// 显示支票界面标志
        /// </summary>
        public Visibility CheckVisibility
        {
            get { return _checkVisibility; }
            set
            {
                _checkVisibility = value;
                // The string passed to RaisePropertyChanged must match the property name for
                // bindings to refresh. Every setter in this class raises the notification even
                // when the value is unchanged.
                RaisePropertyChanged("CheckVisibility");
            }
        }

        /// <summary>
        /// 显示预收款现金界面标志
        /// </summary>
        public Visibility YskCkVisibility
        {
            get { return _yskCkVisibility; }
            set
            {
                _yskCkVisibility = value;
                RaisePropertyChanged("YskCkVisibility");
            }
        }

        /// <summary>
        /// 显示预缴现金界面标志
        /// </summary>
        public Visibility YJCkVisibility
        {
            get { return _yjCkVisibility; }
            set
            {
                _yjCkVisibility = value;
                RaisePropertyChanged("YJCkVisibility");
            }
        }

        /// <summary>
        /// Driven by ReceiptChoice: collapsed for modes 1 to 6 and made visible only for mode 7.
        /// Values outside 1 to 7 leave it unchanged.
        /// </summary>
        public Visibility HykVisibility
        {
            get { return _hykVisibility; }
            set
            {
                _hykVisibility = value;
                RaisePropertyChanged("HykVisibility");
            }
        }

        /// <summary>
        /// 显示预收款余额界面标志
        /// </summary>
        public Visibility YskYueVisibility
        {
            get { return _YskYueVisibility; }
            set
            {
                _YskYueVisibility = value;
                RaisePropertyChanged("YskYueVisibility");
            }
        }

        public CheckInCustomer SelectCustomer
        {
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); }
            set { _selectCustomer = value; RaisePropertyChanged("SelectCustomer"); }
        }

        /// <summary>
        /// GetVipData uses this value as the AccNo filter for QueryUMember.
        /// </summary>
        public string member_acc_no
        {
            get { return _member_acc_no; }
            set { _member_acc_no = value; RaisePropertyChanged("member_acc_no"); }
        }
        #region 会员卡
        /// <summary>
        /// 会员客户列表
        /// </summary>
        private ObservableCollection<MemberClient> _memberClientList;

        /// <summary>
        /// The getter never returns null. After null is assigned, the next read creates a new empty
        /// collection. GetVipData replaces the whole collection, which raises a single
        /// notification.
        /// </summary>
        public ObservableCollection<MemberClient> MemberClientList
        {
            get
            {
                if (_memberClientList == null)
                    _memberClientList = new ObservableCollection<MemberClient>();
                return _memberClientList;
            }
            set
            {
                _memberClientList = value;
                RaisePropertyChanged("MemberClientList");
            }
        }
        private string _cardNo;

        /// <summary>
        /// This is the card used for payment. ExecSave refuses mode 7 while it is null or empty,
        /// and ChangedCust clears it before each member lookup.
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        private decimal _consumeMoney;

        /// <summary>
        /// This card balance is compared with Money in mode 7. ConsumeMoney 80 against Money 100
        /// stops the save, while 100 against 100 passes because the test is strictly less-than.
        /// </summary>
        public decimal ConsumeMoney
        {
            get { return _consumeMoney; }
            set { _consumeMoney = value; RaisePropertyChanged("ConsumeMoney"); }
        }
        #endregion
        //预收款余额
        private decimal? _YskYue = 0;

        /// <summary>
        /// Although the type is nullable, every assignment here falls back to 0, so it holds 0
        /// rather than null when no balance is found.
        /// </summary>
        public decimal? YskYue
        {
            get { return _YskYue; }
            set { _YskYue = value; RaisePropertyChanged("YskYue"); }
        }

        //收款方式
        private int _receiptChoice;
        /// <summary>
        /// 收款方式
        /// </summary>
        public int ReceiptChoice
        {
            get { return _receiptChoice; }
            set
            {
                // Modes 1 to 6 first hide the card panel and pick the cash panel by _custom_type.
                // Type 3 shows YJCkVisibility; any other type, including null, shows
                // YskCkVisibility.
                if (value >= 1 && value <= 6)
                {
                    HykVisibility = Visibility.Collapsed;
                    //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                    {
                        YJCkVisibility = Visibility.Visible;
                        YskCkVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        YskCkVisibility = Visibility.Visible;
                        YJCkVisibility = Visibility.Collapsed;
                    }
                }
                // A value outside 1 to 7 changes no panel but is still stored and announced below.
                switch (value)
                {
                    case 1:
                        CheckVisibility = Visibility.Collapsed;
                        YskYueVisibility = Visibility.Collapsed;
                        break;
                    case 2:
                        CheckVisibility = Visibility.Collapsed;
                        YskYueVisibility = Visibility.Collapsed;
                        break;
                    case 3:
                        CheckVisibility = Visibility.Visible;
                        YskYueVisibility = Visibility.Collapsed;
                        break;
                    case 4:
                        CheckVisibility = Visibility.Collapsed;
                        YskYueVisibility = Visibility.Collapsed;
                        break;
                    // Each switch into mode 5 calls the server through GetYskYue, so the displayed
                    // balance is refreshed every time this mode is selected.
                    case 5:
                        CheckVisibility = Visibility.Collapsed;
                        YskYueVisibility = Visibility.Visible;
                        GetYskYue();
                        break;
                    // Mode 6 repeats the cash-panel choice already made above for modes 1 to 6, so
                    // the end state is the same as that block.
                    case 6:
                        CheckVisibility = Visibility.Collapsed;
                        YskYueVisibility = Visibility.Collapsed;
                        //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                        if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                        {
                            YJCkVisibility = Visibility.Visible;
                            YskCkVisibility = Visibility.Collapsed;
                        }
                        else
                        {
                            YskCkVisibility = Visibility.Visible;
                            YJCkVisibility = Visibility.Collapsed;
                        }
                        break;
                    case 7:
                        CheckVisibility = Visibility.Collapsed;
                        YskYueVisibility = Visibility.Collapsed;
                        //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                        if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 3)
                        {
                            YJCkVisibility = Visibility.Collapsed;
                            YskCkVisibility = Visibility.Collapsed;
                            HykVisibility = Visibility.Visible;
                        }
                        else
                        {
                            YJCkVisibility = Visibility.Collapsed;
                            YskCkVisibility = Visibility.Collapsed;
                            HykVisibility = Visibility.Visible;
                        }
                        break;
                }
                // The new value is stored only after the panel notifications are raised, so a
                // handler reacting to those notifications still reads the previous ReceiptChoice.
                _receiptChoice = value;
                RaisePropertyChanged("ReceiptChoice");
            }
        }

        //单位/客人名称
        private string _unitName;

        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; RaisePropertyChanged("UnitName"); }
        }
        //支票ID
        private string _checkID;
        /// <summary>
        /// 支票ID
        /// </summary>
        public string CheckID
        {
            get { return _checkID; }
            set { _checkID = value; RaisePropertyChanged("CheckID"); }
        }
        //金额
        private decimal _money;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }
        //备注
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }
        #endregion

        #region 命令
        /// <summary>
        /// 切换收款方式命令
        /// </summary>
        public DelegateCommand<object> CheckReceiptModeCommand
        {
            get
            {
                // Each read of this property builds a new DelegateCommand. CanExecCheckReceiptMode
                // always returns true, so the command is always enabled.
                return new DelegateCommand<object>(ExecCheckReceiptMode, CanExecCheckReceiptMode);
            }
        }

        private void ExecCheckReceiptMode(object o)
        {
            
        }

        private bool CanExecCheckReceiptMode(object o)
        {
            return true;
        }

        /// <summary>
        /// 保存命令
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SaveCommand
        {
            get
            {
                // Each read builds a new command. CanExecSave always returns true, so every rule
                // that blocks saving lives inside ExecSave itself.
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecSave, CanExecSave);
            }
        }

        private void ExecSave()
        {
            // Only zero is rejected here; a negative Money is not stopped by this check.
            if(Money==0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "收款不能为0" });
                return;
            }
            // The advance-receipt check asks the server again rather than using YskYue, so a
            // balance that changed after the dialog opened is still caught. Example: Balance 200
            // with Money 250 shows the shortfall, sets YskYue to 200 and stops, while Money 200 is
            // allowed. A _custom_type other than 0 or 1 skips this check.
            if (ReceiptChoice == 5)
            {
                //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
                if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 0)
                {
                    var list = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = _unitAccount._archives_no }).FirstOrDefault();

                    // A null Balance counts as 0, so any positive Money is refused, while the
                    // message prints the raw Balance value.
                    if ((list.Balance ?? 0) < Money)
                    {
                        CustomShowMessage.ShowMessage(null,
                            new EventHandlerArgs { Message = string.Format("预收款余额不足，余额为{0}", list.Balance) });
                        YskYue = list.Balance ?? 0;
                        return;
                    }
                }
                else
                {
                    if (_unitAccount._custom_type != null && (int) _unitAccount._custom_type == 1)
                    {
                        var list = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = _unitAccount._medi_code }).FirstOrDefault();

                        if ((list.Balance ?? 0) < Money)
                        {
                            CustomShowMessage.ShowMessage(null,
                                new EventHandlerArgs { Message = string.Format("预收款余额不足，余额为{0}", list.Balance) });
                            YskYue = list.Balance ?? 0;
                            return;
                        }
                    }
                }
            }
            // The mode 7 checks run in order: a card must be selected, its ConsumeMoney must cover
            // Money, and then the password rule applies.
            if (ReceiptChoice == 7)//会员卡余额支付
            {
                #region 验证
                if (string.IsNullOrEmpty(CardNo))
                {

                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请选择会员!" });
                    return;
                }
                if (ConsumeMoney < Money)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "会员卡余额不足!" });
                    return;
                }
                //验证密码
                var temp = new AccountsOrder { MemberAccNo = SelectCustomer.CustomerCode, CardNo = CardNo };
                bool flag;
                // IsNoPwdPay decides whether Money may be paid without a password. When it returns
                // false, flag decides whether the over-limit message is shown first, and in both
                // cases the password dialog opens.
                if (!MemberNoPwdPayment.IsNoPwdPay(Money, (short)MemberPwdPayment.WechatPayType.OfflineConsumption, out flag, null, null))
                {
                    if (flag)
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "会员卡单次支付超过限额,需要密码验证" });
                    // ShowDialog blocks until the window closes. The window receives temp, and
                    // saving goes on only if temp.IsVerifyPassword is true afterwards.
                    new VerifyPasswordWindow(temp).ShowDialog();
                    if (!temp.IsVerifyPassword)
                    {

                        return;
                    }
                }
                #endregion

            }
            // The cheque ID is taken only in mode 3. In other modes RebateThirdCardID keeps
            // whatever the passed-in model already held.
            if (ReceiptChoice == 3)
            {
                _rebate.RebateThirdCardID = CheckID;
            }
            // CheckID and Remark are written onto the caller's RebateModel before the copy below
            // is made, so these two values reach that object as well as the copy.
            _rebate.Remark = Remark;
            // The code of the chosen method goes on a copy, so the caller's RebateModel, which
            // earlier receipts may share, keeps its own code.
            _rebate = new RebateModel { _RebateCode = _rebate._RebateCode, _RebateDetial = _rebate._RebateDetial, _RebateTitle = _rebate._RebateTitle, RebateThirdCardID = _rebate.RebateThirdCardID, Remark = _rebate.Remark };
            // SetRebateCode writes into the copy, so the code sent reflects the mode chosen at
            // save time. A dialog opened with "YW-DWJS-SK-XJ" and switched to mode 3 sends
            // "YW-DWJS-ZP".
            SetRebateCode();
            //[客户类别]0,个人;1,协议单位;2,旅游社;3,散客协议单位
            if (_unitAccount._custom_type != null && (int)_unitAccount._custom_type == 3)
            {
                // With _custom_type 3 the payment goes to OTAAccountClearingVm; any other value,
                // including null, goes to AccountClearingViewModel. The second generic argument
                // makes the Messenger deliver only to recipients of that type, and both branches
                // use the same "收款Model" notification.
                Messenger.Default.Send<NotificationMessage<ReceivablesModel>, OTAAccountClearingVm>(new NotificationMessage<ReceivablesModel>(new ReceivablesModel()
                {
                    _Money = Convert.ToDecimal(Money),
                    _Rebate = _rebate,
                    _AccNo = SelectCustomer.CustomerCode,
                    _CardNo = CardNo
                }, "收款Model"));
                // The close message follows the payment message, so the window is asked to close
                // only after the payment has been sent. Every earlier return leaves the dialog
                // open for correction.
                Messenger.Default.Send<NotificationMessage, CustomerManagement.ChildWindow.ReceiptWnd>(new NotificationMessage("关闭窗口"));
            }
            else
            {
                var rece = new ReceivablesModel()
                {
                    _Money = Convert.ToDecimal(Money),
                    _Rebate = _rebate,
                    _AccNo = SelectCustomer.CustomerCode,
                    _CardNo = CardNo
                };
                // rece carries the same fields as in the branch above; only the recipient type
                // differs.
                Messenger.Default.Send<NotificationMessage<ReceivablesModel>, AccountClearingViewModel>(new NotificationMessage<ReceivablesModel>(rece, "收款Model"));
                Messenger.Default.Send<NotificationMessage, CustomerManagement.ChildWindow.ReceiptWnd>(new NotificationMessage("关闭窗口"));
            }
        }

        /// <summary>
        /// 根据界面显示确认支付方式代码
        /// </summary>
        private void SetRebateCode()
        {
            // A ReceiptChoice outside 1 to 7 matches no case and leaves the copied code, detail
            // and title as they were.
            switch (ReceiptChoice)
            {
                case 1:
                    _rebate._RebateCode = "YW-DWJS-SK-XJ";
                    _rebate._RebateDetial = "单位结算-现金";
                    _rebate._RebateTitle = "现金";
                    break;
                case 2:
                    _rebate._RebateCode = "YW-DWJS-SK-YHK";
                    _rebate._RebateDetial = "单位结算-银行卡";
                    _rebate._RebateTitle = "银行卡";
                    break;
                case 3:
                    _rebate._RebateCode = "YW-DWJS-ZP";
                    _rebate._RebateDetial = "单位结算-支票";
                    _rebate._RebateTitle = "支票";
                    break;
                case 4:
                    _rebate._RebateCode = "YW-DWJS-MD";
                    _rebate._RebateDetial = "单位结算-免单";
                    _rebate._RebateTitle = "免单";
                    break;
                case 5:
                    _rebate._RebateCode = "YW-DWJS-YSK";
                    _rebate._RebateDetial = "单位结算-预收款";
                    _rebate._RebateTitle = "预收款";
                    break;
                case 6:
                    _rebate._RebateCode = "YW-DWJS-ZFYJ";
                    _rebate._RebateDetial = "中介返佣";
                    _rebate._RebateTitle = "佣金";
                    break;
                case 7:
                    _rebate._RebateCode = "YW-DWJS-HYK";
                    _rebate._RebateDetial = "单位结算-会员卡";
                    _rebate._RebateTitle = "会员卡";
                    break;
            }
        }

        private bool CanExecSave()
        {
            return true;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 主单位客人改变执行操作
        /// </summary>
        public void ChangedCust()
        {
            // This writes the field and bypasses the member_acc_no setter, so no change
            // notification is raised. The previous CardNo and ConsumeMoney are cleared first; a
            // blank code skips loading the member.
            _member_acc_no = SelectCustomer.CustomerCode;
            CardNo = null;
            ConsumeMoney = 0;
            if (!string.IsNullOrWhiteSpace(member_acc_no))
            {
                GetVipData();
            }

        }

        /// <summary>
        /// 获取会员数据
        /// </summary>
        private void GetVipData()
        {
            try
            {
                // Members are queried by account number alone, and the result replaces
                // MemberClientList as a whole.
                var member = new TUMember { AccNo = member_acc_no };
                MemberClientList = ServiceConnect.UserConnect.QueryUMember(member);
                // When SetThirdMember returns true, the balance comes from HotelConnect.GetMemCard
                // for the first member's card, and its Money text is parsed with decimal.Parse.
                // Otherwise the balance is the first member's own ConsumeMoney.
                if (ThirdMember.SetThirdMember())
                {
                    var memberInfo = ServiceConnect.HotelConnect.GetMemCard(MemberClientList[0].CardNo);
                    // CardNo is set only after GetMemCard returns. If that call throws, the catch
                    // leaves CardNo null, and a later mode 7 save stops at the missing-card check.
                    CardNo = MemberClientList[0].CardNo;
                    if (memberInfo != null)
                        ConsumeMoney = decimal.Parse(memberInfo.Money);
                    else
                    {
                        // The card number is still kept when the hotel service has no record. With
                        // ConsumeMoney at 0, any positive Money then fails the mode 7 balance
                        // check.
                        ConsumeMoney = 0;
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "该会员没有与会员大数据系统同步，请将该会员同步" });
                    }
                }
                else
                {
                    // When no member is found, CardNo stays null and ConsumeMoney stays 0, as
                    // ChangedCust left them.
                    if (MemberClientList != null && MemberClientList.Count > 0)
                    {
                        CardNo = MemberClientList[0].CardNo;
                        ConsumeMoney = MemberClientList[0].ConsumeMoney.Value;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure in the lookup, including a parse error from decimal.Parse, is shown
                // as its exception message and not rethrown. Values assigned before the failure
                // are kept.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = ex.Message });

            }
        }
        #endregion
    }
}
