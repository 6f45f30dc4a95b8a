// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.GuestBalanceModel，客人余额查询的一行），按调用方（022 IUOrderService.QueryGuestBalanceAcc、
// 041 UserConnect、051 GuestBalanceInquiryVm）用到的成员写出，合计项各一个属性；GuestBalanceInquiryVm 把每项金额加总到一个 decimal? 合计。
// 订单各项（订单号、房号、姓名、类型、抵离时间、入住标准、客户、备注）取 GuestBalanceInquiryVm.CreateDic 导出、GuestBalanceInquiry 显示的列，类型同订单模型（TUOrder、ProliveOrder、015 AccountsOrder）的同名字段。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// 客人余额: one order and the amounts of its account, which the inquiry totals.
    /// </summary>
    [Serializable]
    public class GuestBalanceModel : BaseViewModel
    {
        /// <summary>
        /// The eleven amount fields are decimal?, so a missing amount stays null rather than
        /// reading as zero; adding them with + gives null if any operand is null (100m + null is
        /// null), while Enumerable.Sum over decimal? skips the nulls.
        /// </summary>
        private decimal? _price;
        private decimal? _exist_deposit;
        private decimal? _ysq;
        private decimal? _zsk;
        private decimal? _zxf;
        private decimal? _ye;
        private decimal? _hydb;
        private decimal? _totalys;
        private decimal? _xj;
        private decimal? _yhk;
        private decimal? _qtsk;

        /// <summary>
        /// The constructor does not assign the order fields below; as reference and nullable fields
        /// they start as null, the same as the amounts.
        /// </summary>
        private string _order_no;
        private string _room_no;
        private string _name;
        private string _type;
        private DateTime? _check_in_time;
        private DateTime? _due_check_out_time;
        private string _standard_name;
        private string _guest_source;
        private string _remark;

        /// <summary>
        /// Sets only the amount fields to null, which is the same as their defaults, so every
        /// property of a new row reads null until a setter runs.
        /// </summary>
        public GuestBalanceModel()
        {
            _price = null;
            _exist_deposit = null;
            _ysq = null;
            _zsk = null;
            _zxf = null;
            _ye = null;
            _hydb = null;
            _totalys = null;
            _xj = null;
            _yhk = null;
            _qtsk = null;
        }

        /// <summary>订单号</summary>
        public string OrderNo
        {
            // Getters return the stored field with no fallback, so an unset OrderNo reads null,
            // not an empty string.
            get { return _order_no; }
            set
            {
                // Each setter in this class stores the value first and then raises a notification
                // named by a string literal; the assignment is unconditional, so writing an equal
                // value still notifies, and the literal must be changed along with the property
                // name on a rename.
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>房号</summary>
        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>姓名</summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>类型</summary>
        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }

        /// <summary>抵店</summary>
        public DateTime? CheckInTime
        {
            get { return _check_in_time; }
            set
            {
                // DateTime? lets a row with no arrival or departure time hold null instead of a
                // placeholder date such as DateTime.MinValue.
                _check_in_time = value;
                RaisePropertyChanged("CheckInTime");
            }
        }

        /// <summary>离店</summary>
        public DateTime? DueCheckOutTime
        {
            get { return _due_check_out_time; }
            set
            {
                _due_check_out_time = value;
                RaisePropertyChanged("DueCheckOutTime");
            }
        }

        /// <summary>入住标准</summary>
        public string StandardName
        {
            get { return _standard_name; }
            set
            {
                _standard_name = value;
                RaisePropertyChanged("StandardName");
            }
        }

        /// <summary>客户</summary>
        public string GuestSource
        {
            get { return _guest_source; }
            set
            {
                _guest_source = value;
                RaisePropertyChanged("GuestSource");
            }
        }

        /// <summary>备注</summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>房价</summary>
        public decimal? Price
        {
            // Price, like each amount here, is decimal? with no range check, so negative values
            // and any precision pass through unchanged.
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        /// <summary>押金</summary>
        public decimal? ExistDeposit
        {
            get { return _exist_deposit; }
            set
            {
                _exist_deposit = value;
                RaisePropertyChanged("ExistDeposit");
            }
        }

        /// <summary>预授权</summary>
        public decimal? Ysq
        {
            get { return _ysq; }
            set
            {
                _ysq = value;
                RaisePropertyChanged("Ysq");
            }
        }

        /// <summary>总收款</summary>
        public decimal? Zsk
        {
            get { return _zsk; }
            set
            {
                _zsk = value;
                RaisePropertyChanged("Zsk");
            }
        }

        /// <summary>总消费</summary>
        public decimal? Zxf
        {
            get { return _zxf; }
            set
            {
                _zxf = value;
                RaisePropertyChanged("Zxf");
            }
        }

        /// <summary>余额</summary>
        public decimal? Ye
        {
            // Ye is stored as given and is not derived here from Zsk and Zxf; nothing in this
            // class keeps them consistent, so a caller that changes one of them must set the
            // others itself.
            get { return _ye; }
            set
            {
                _ye = value;
                RaisePropertyChanged("Ye");
            }
        }

        /// <summary>会员担保</summary>
        public decimal? Hydb
        {
            get { return _hydb; }
            set
            {
                _hydb = value;
                RaisePropertyChanged("Hydb");
            }
        }

        /// <summary>其它应收</summary>
        public decimal? Totalys
        {
            get { return _totalys; }
            set
            {
                _totalys = value;
                RaisePropertyChanged("Totalys");
            }
        }

        /// <summary>现金</summary>
        public decimal? Xj
        {
            get { return _xj; }
            set
            {
                _xj = value;
                RaisePropertyChanged("Xj");
            }
        }

        /// <summary>银行卡</summary>
        public decimal? Yhk
        {
            get { return _yhk; }
            set
            {
                _yhk = value;
                RaisePropertyChanged("Yhk");
            }
        }

        /// <summary>其它收款</summary>
        public decimal? Qtsk
        {
            get { return _qtsk; }
            set
            {
                _qtsk = value;
                RaisePropertyChanged("Qtsk");
            }
        }

        #region 合计（不分页的汇总查询只在第一行带回各项合计，051 GuestBalanceInquiryVm 读取）
        /// <summary>
        /// The Sum* totals are auto-properties with no backing field and no RaisePropertyChanged
        /// call, so setting one does not notify bound views; on any row where they are not
        /// assigned, they stay null.
        /// </summary>
        public decimal? SumPrice { get; set; }
        public decimal? SumHydb { get; set; }
        public decimal? SumYj { get; set; }
        public decimal? SumYsq { get; set; }
        public decimal? SumQtys { get; set; }
        public decimal? SumXf { get; set; }
        public decimal? SumXj { get; set; }
        public decimal? SumYhk { get; set; }
        /// <summary>
        /// Each total is independent of the row amounts; nothing here computes SumXj from Xj or any
        /// other total from its items, so whoever fills a row sets them.
        /// </summary>
        public decimal? SumQtsk { get; set; }
        public decimal? SumSk { get; set; }
        public decimal? SumYe { get; set; }
        #endregion
    }
}
