/*
 * Holds bindable state for the payment screens: each property keeps its value in a private field
 * and raises a change notification under its own name, so bound views refresh. AddAccountForPay
 * carries one account line (names, times, amounts, card numbers) that the pay window shows as a
 * grid row. OrderAccountsSet tracks an order's consumption figures and payment-method totals, and
 * the three smaller classes carry table status and table info for display. Only OrderAccountsSet
 * derives values: setting Consume, DiscountedConsume, ServiceCharge, BillingCharge,
 * BalanceMinCharge or SystemAutoML reruns GetConsumeStat, which rewrites Discounts, SumConsume and
 * Ye from the current field values.
 */
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.FrontManage.Model
{
    /// <summary>
    /// 添加账务时使用的Model
    /// </summary>
    public class AddAccountForPay : BaseViewModel
    {
        /// <summary>
        /// Every property in this class is a plain stored value, so the caller must fill in each
        /// field; nothing is validated or derived from another value. The string passed to
        /// RaisePropertyChanged must match the property name, because the pay window's grid columns
        /// bind by these exact names (Name, Money, CardNo, CreateTime and so on) and would not
        /// refresh on a mismatch.
        /// </summary>
        private string _Name;

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Kept as text, so any date format is shown exactly as supplied. The pay window binds this
        /// one property under two headers: "预订时间" for reservation deposits and "开台时间" for order
        /// payments.
        /// </summary>
        private string _CreateTime;
        /// <summary>
        /// 开台时间
        /// </summary>
        public string CreateTime
        {
            get { return _CreateTime; }
            set
            {
                _CreateTime = value;
                RaisePropertyChanged("CreateTime");
            }
        }

        /// <summary>
        /// Kept as a string, so no numeric check is made on the head count before it is displayed.
        /// </summary>
        private string _Num;
        /// <summary>
        /// 人数
        /// </summary>
        public string Num
        {
            get { return _Num; }
            set
            {
                _Num = value;
                RaisePropertyChanged("Num");
            }
        }

        private string _TableNum;
        /// <summary>
        /// 台位
        /// </summary>
        public string TableNum
        {
            get { return _TableNum; }
            set
            {
                _TableNum = value;
                RaisePropertyChanged("TableNum");
            }
        }

        /// <summary>
        /// Only the reservation-deposit layout of the pay window shows this value.
        /// </summary>
        private string _ArrivalTime;
        /// <summary>
        /// 预抵时间
        /// </summary>
        public string ArrivalTime
        {
            get { return _ArrivalTime; }
            set
            {
                _ArrivalTime = value;
                RaisePropertyChanged("ArrivalTime");
            }
        }

        /// <summary>
        /// Every account-type layout in the pay window binds an amount column to this property, so
        /// it is the main figure on each row.
        /// </summary>
        private decimal _Money;
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal Money
        {
            get
            {
                return _Money;
            }
            set
            {
                _Money = value;
                RaisePropertyChanged("Money");
            }
        }

        private string _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        private string _CardNo;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo
        {
            get { return _CardNo; }
            set
            {
                _CardNo = value;
                this.RaisePropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// Stored on its own; changing it does not update TotalMoney.
        /// </summary>
        private decimal _GiftMoney;
        /// <summary>
        /// 赠送
        /// </summary>
        public decimal GiftMoney
        {
            get { return _GiftMoney; }
            set
            {
                _GiftMoney = value;
                RaisePropertyChanged("GiftMoney");
            }
        }

        /// <summary>
        /// Not computed from Money and GiftMoney. For example, with Money 100 and GiftMoney 20,
        /// TotalMoney keeps its old value until the caller assigns 120 itself.
        /// </summary>
        private decimal _TotalMoney;
        /// <summary>
        /// 合计
        /// </summary>
        public decimal TotalMoney
        {
            get { return _TotalMoney; }
            set
            {
                _TotalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// A separate field from CardNo even though both carry the same doc text, so setting one
        /// leaves the other unchanged. None of the grid columns built in the pay window bind AccNo.
        /// </summary>
        private string _acc_no;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string AccNo
        {
            get
            {
                return _acc_no;
            }

            set
            {
                _acc_no = value;
                this.RaisePropertyChanged("AccNo");
            }
        }


    }

    /// <summary>
    /// 订单帐务设置MODEL
    /// </summary>
    public class OrderAccountsSet : BaseViewModel
    {
        /// <summary>
        /// The getter creates an empty YUOrder on first read without raising a change notification,
        /// so readers never see null. Assigning null and then reading yields a fresh empty
        /// instance.
        /// </summary>
        private YUOrder _UOrder;

        /// <summary>
        /// 当前订单信息
        /// </summary>
        public YUOrder UOrder
        {
            get { return _UOrder ?? (_UOrder = new YUOrder()); }
            set
            {
                _UOrder = value;
                RaisePropertyChanged("UOrder");
            }
        }

        private ALMERO.SvcModel.Member.MemberModel _Member;

        /// <summary>
        /// 会员信息
        /// </summary>
        public ALMERO.SvcModel.Member.MemberModel Member
        {

            // Lazily creates an empty MemberModel in the same way as UOrder, so bindings can read
            // nested member fields before a real member is assigned.
            get { return _Member ?? (_Member = new ALMERO.SvcModel.Member.MemberModel()); }
            set
            {
                _Member = value;
                RaisePropertyChanged("Member");
            }
        }

        /// <summary>
        /// 是否结算
        /// </summary>
        private bool _isCheckOut;

        /// <summary>
        /// Only stored and announced; nothing in this class reads it.
        /// </summary>
        public bool IsCheckOut
        {
            get { return _isCheckOut; }
            set
            {
                _isCheckOut = value;
                RaisePropertyChanged("IsCheckOut");
            }
        }

        /// <summary>
        /// 是否启用会员折扣
        /// </summary>
        private bool _isDiscount;
        /// <summary>
        /// Read by GetConsumeStat to decide whether Discounts is computed or forced to 0. Changing
        /// it does not trigger a recalculation, so it must be set before one of the recalculating
        /// properties is assigned, or its effect appears only on the next such assignment.
        /// </summary>
        public bool isDiscount
        {
            get { return _isDiscount; }
            set
            {
                _isDiscount = value;
                RaisePropertyChanged("isDiscount");
            }
        }

        #region 消费成绩
        /// <summary>
        /// 总消费
        /// </summary>
        private int? _sumConsume = 0;

        /// <summary>
        /// Overwritten by every run of GetConsumeStat, so a value assigned here directly lasts only
        /// until the next recalculation.
        /// </summary>
        public int? SumConsume
        {
            get { return _sumConsume; }
            set
            {
                _sumConsume = value;
                RaisePropertyChanged("SumConsume");
            }
        }

        /// <summary>
        /// 消费额
        /// </summary>
        private int? _consume = 0;

        /// <summary>
        /// Raises its own notification first, then recomputes Discounts, SumConsume and Ye from the
        /// new value.
        /// </summary>
        public int? Consume
        {
            get { return _consume; }
            set
            {
                _consume = value;
                RaisePropertyChanged("Consume");
                GetConsumeStat();
            }
        }

        /// <summary>
        /// 打折后消费
        /// </summary>
        private int? _discountedConsume;
        /// <summary>
        /// Unlike its neighbours, this field has no initializer and starts as null. Under lifted
        /// nullable arithmetic, if isDiscount is true while this is still null, Discounts becomes
        /// null, and that null carries through to SumConsume and Ye.
        /// </summary>
        public int? DiscountedConsume
        {
            get
            {
                return _discountedConsume;
            }

            set
            {
                _discountedConsume = value;
                RaisePropertyChanged("DiscountedConsume");
                GetConsumeStat();
            }
        }

        /// <summary>
        /// 服务费
        /// </summary>
        private int? _serviceCharge = 0;

        /// <summary>
        /// Added into SumConsume; assigning it recomputes the totals immediately.
        /// </summary>
        public int? ServiceCharge
        {
            get { return _serviceCharge; }
            set
            {
                _serviceCharge = value;
                RaisePropertyChanged("ServiceCharge");
                GetConsumeStat();
            }
        }

        /// <summary>
        /// 计费
        /// </summary>
        private int? _billingCharge = 0;

        /// <summary>
        /// Added into SumConsume; assigning it recomputes the totals immediately.
        /// </summary>
        public int? BillingCharge
        {
            get
            {
                return _billingCharge;
            }

            set
            {
                _billingCharge = value;
                RaisePropertyChanged("BillingCharge");
                GetConsumeStat();
            }
        }

        /// <summary>
        /// 最低消费
        /// </summary>
        private int? _minCharge = 0;

        /// <summary>
        /// Not part of the GetConsumeStat formula, and its setter does not recompute anything.
        /// </summary>
        public int? MinCharge
        {
            get { return _minCharge; }
            set
            {
                _minCharge = value;
                RaisePropertyChanged("MinCharge");
            }
        }

        /// <summary>
        /// 配送费
        /// </summary>
        private int? _dispatchfee = 0;
        /// <summary>
        /// Part of the SumConsume sum, but this setter does not recompute, so a change is reflected
        /// only after the next recalculating assignment. PackageFee below behaves the same way.
        /// </summary>
        public int? DispatchFee
        {
            get
            {
                return _dispatchfee;
            }

            set
            {
                _dispatchfee = value;
                RaisePropertyChanged("DispatchFee");
            }
        }

        /// <summary>
        /// 打包费
        /// </summary>
        private int? _packagefee = 0;
        public int? PackageFee
        {
            get
            {
                return _packagefee;
            }

            set
            {
                _packagefee = value;
                RaisePropertyChanged("PackageFee");
            }
        }

        /// <summary>
        /// 差额最低
        /// </summary>
        private int? _balanceMinCharge = 0;

        /// <summary>
        /// Added into SumConsume; assigning it recomputes the totals immediately.
        /// </summary>
        public int? BalanceMinCharge
        {
            get { return _balanceMinCharge; }
            set
            {
                _balanceMinCharge = value;
                RaisePropertyChanged("BalanceMinCharge");
                GetConsumeStat();
            }
        }

        /// <summary>
        /// 优免金额 = 消费 - (打折后消费 + 赠送) 
        /// </summary>
        private int? _discounts = 0;

        /// <summary>
        /// Written by GetConsumeStat. A direct assignment is replaced on the next recalculation and
        /// does not itself update SumConsume.
        /// </summary>
        public int? Discounts
        {
            get { return _discounts; }
            set
            {
                _discounts = value;
                RaisePropertyChanged("Discounts");
            }
        }

        /// <summary>
        /// 赠送
        /// </summary>
        private int? _giving = 0;

        /// <summary>
        /// Read twice by GetConsumeStat: subtracted inside Discounts and subtracted again from
        /// SumConsume. With isDiscount true the two uses cancel, so SumConsume drops by Consume
        /// minus DiscountedConsume. With isDiscount false, Discounts is 0 and SumConsume drops by
        /// Giving. Its setter does not recompute.
        /// </summary>
        public int? Giving
        {
            get { return _giving; }
            set
            {
                _giving = value;
                RaisePropertyChanged("Giving");
            }
        }

        /// <summary>
        /// 系统抹零
        /// </summary>
        private int? _systemAutoML = 0;

        /// <summary>
        /// Subtracted from SumConsume; assigning it recomputes the totals immediately.
        /// </summary>
        public int? SystemAutoML
        {
            get { return _systemAutoML; }
            set
            {
                _systemAutoML = value;
                RaisePropertyChanged("SystemAutoML");
                GetConsumeStat();
            }
        }

        /// <summary>
        /// 其他
        /// </summary>
        private int? _others = 0;

        /// <summary>
        /// Added to SumConsume after the subtractions, but its setter does not recompute.
        /// </summary>
        public int? Others
        {
            get { return _others; }
            set
            {
                _others = value;
                RaisePropertyChanged("Others");
            }
        }

        #endregion

        #region 实收统计

        /// <summary>
        /// 现金
        /// </summary>
        private int? _xj = 0;

        /// <summary>
        /// The payment-method fields in this region are stored values only; none of them is summed
        /// into SumSK by this class.
        /// </summary>
        public int? XJ
        {
            get { return _xj; }
            set
            {
                _xj = value;
                RaisePropertyChanged("XJ");
            }
        }

        /// <summary>
        /// 银行卡
        /// </summary>
        private int? _yhk = 0;

        public int? YHK
        {
            get { return _yhk; }
            set
            {
                _yhk = value;
                RaisePropertyChanged("YHK");
            }
        }

        /// <summary>
        /// 会员卡
        /// </summary>
        private int? _hyk = 0;

        public int? HYK
        {
            get { return _hyk; }
            set
            {
                _hyk = value;
                RaisePropertyChanged("HYK");
            }
        }

        /// <summary>
        /// 支付宝
        /// </summary>
        private int? _aliPay = 0;
        public int? AliPay
        {
            get
            {
                return _aliPay;
            }

            set
            {
                _aliPay = value;
                RaisePropertyChanged("AliPay");
            }
        }

        /// <summary>
        /// 微信
        /// </summary>
        private int? _wechatPay = 0;
        public int? WechatPay
        {
            get
            {
                return _wechatPay;
            }

            set
            {
                _wechatPay = value;
                RaisePropertyChanged("WechatPay");
            }
        }

        /// <summary>
        /// 微信加支付宝
        /// </summary>
        private int? _weChatAndAliPay = 0;
        public int? WeChatAndAliPay
        {
            get
            {
                return _weChatAndAliPay;
            }
            set
            {
                _weChatAndAliPay = value;
                RaisePropertyChanged("WeChatAndAliPay");
            }
        }

        /// <summary>
        /// 单位挂账
        /// </summary>
        private int? _unitGZ = 0;

        public int? UnitGZ
        {
            get { return _unitGZ; }
            set
            {
                _unitGZ = value;
                RaisePropertyChanged("UnitGZ");
            }
        }

        /// <summary>
        /// 个人挂账
        /// </summary>
        private int? _ffGZ = 0;

        public int? FfGZ
        {
            get { return _ffGZ; }
            set
            {
                _ffGZ = value;
                RaisePropertyChanged("FfGZ");
            }
        }

        /// <summary>
        /// 美凌
        /// </summary>
        private int? _ml = 0;

        public int? ML
        {
            get { return _ml; }
            set
            {
                _ml = value;
                RaisePropertyChanged("ML");
            }
        }

        /// <summary>
        /// 美德
        /// </summary>
        private int? _md = 0;

        public int? MD
        {
            get { return _md; }
            set
            {
                _md = value;
                RaisePropertyChanged("MD");
            }
        }

        /// <summary>
        /// 代金券
        /// </summary>
        private int? _djq = 0;

        public int? DJQ
        {
            get { return _djq; }
            set
            {
                _djq = value;
                RaisePropertyChanged("DJQ");
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        private int? _zp = 0;

        public int? ZP
        {
            get { return _zp; }
            set
            {
                _zp = value;
                RaisePropertyChanged("ZP");
            }
        }

        /// <summary>
        /// 自定义
        /// </summary>
        private int? _zdy = 0;

        public int? ZDY
        {
            get { return _zdy; }
            set
            {
                _zdy = value;
                RaisePropertyChanged("ZDY");
            }
        }

        /// <summary>
        /// 其他
        /// </summary>
        private int? _otherSk = 0;

        public int? OtherSK
        {
            get { return _otherSk; }
            set
            {
                _otherSk = value;
                RaisePropertyChanged("OtherSK");
            }
        }

        /// <summary>
        /// 收款合计
        /// </summary>
        private int? _sumSk = 0;

        /// <summary>
        /// Filled by the caller, not totalled from the payment fields here. GetConsumeStat reads it
        /// to compute Ye, but assigning it does not rerun that calculation.
        /// </summary>
        public int? SumSK
        {
            get { return _sumSk; }
            set
            {
                _sumSk = value;
                RaisePropertyChanged("SumSK");
            }
        }

        /// <summary>
        /// 差额
        /// </summary>
        private int? _ye = 0;
        /// <summary>
        /// Written by GetConsumeStat as SumConsume minus SumSK. A direct assignment lasts only
        /// until the next recalculation.
        /// </summary>
        public int? Ye
        {
            get { return _ye; }
            set
            {
                _ye = value;
                RaisePropertyChanged("Ye");
            }
        }

        #endregion

        #region 计算

        //计算优免金额
        private void GetConsumeStat()
        {
            // The setters of Discounts, SumConsume and Ye do not call back into this method, so
            // the three assignments cannot recurse. Example: isDiscount true, Consume 100,
            // DiscountedConsume 80, Giving 5 gives Discounts (100 - 80) - 5 = 15.
            Discounts = (!isDiscount ? 0 : (Consume - DiscountedConsume) - Giving);

            // Continuing the example with ServiceCharge 10 and the other terms 0: (100 + 10) - 15
            // - 5 - 0 + 0 = 90.
            SumConsume = (Consume + BillingCharge + ServiceCharge + BalanceMinCharge + DispatchFee + PackageFee) - Discounts - Giving - SystemAutoML + Others;
            // With SumSK 0 this gives Ye = 90. Because it uses the SumSK value already stored, Ye
            // becomes stale once SumSK changes until another recalculating property is set.
            Ye = SumConsume - SumSK;
        }

        #endregion


    }

    /// <summary>
    /// 显示台位状态
    /// </summary>
    public class ShowTableStateModel : BaseViewModel
    {
        private string _title;
        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Dining.TableStateModel> _TableList;

        public System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Dining.TableStateModel> TableList
        {
            // Lazily creates an empty collection on first read, so bindings never receive null;
            // replacing the whole collection raises TableList.
            get { return _TableList ?? (_TableList = new System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Dining.TableStateModel>()); }
            set { _TableList = value; RaisePropertyChanged("TableList"); }
        }


    }

    /// <summary>
    /// 显示台位状态类型
    /// </summary>
    public class TableStateTypeModel : BaseViewModel
    {
        private string _color;
        /// <summary>
        /// Nullable, so a state type can be created without a state value; nothing here maps the
        /// value to Color or TableStateTitle.
        /// </summary>
        private short? _TableState;
        private string _TableStateTitle;
        public string Color
        {
            get { return _color; }
            set
            {
                _color = value;
                RaisePropertyChanged("Color");
            }
        }

        public short? TableState
        {
            get { return _TableState; }
            set
            {
                _TableState = value;
                RaisePropertyChanged("TableState");
            }
        }

        public string TableStateTitle
        {
            get { return _TableStateTitle; }
            set
            {
                _TableStateTitle = value;
                RaisePropertyChanged("TableStateTitle");
            }
        }
    }

    /// <summary>
    /// 显示台位信息
    /// </summary>
    public class ShowTableInfoModel : BaseViewModel
    {
        /// <summary>
        /// Only stored and announced, for views to bind a selection checkbox.
        /// </summary>
        private bool _ischecked;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked
        {
            get { return _ischecked; }
            set
            {
                _ischecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        private string _Code;
        /// <summary>
        /// 编号
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set
            {
                _Code = value;
                RaisePropertyChanged("Code");
            }
        }

        private string _Title;
        /// <summary>
        /// 名称
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                RaisePropertyChanged("Title");
            }
        }

    }
}
