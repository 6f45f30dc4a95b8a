// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.MemberConsumeTotalModel，会员卡消费统计报表的一行），
// 按调用方（022 IHUnitAccountService.SelectMemberConsumeTotal、041 HotelConnect、052 MemberConsumeTotal 与 LinkMemberConsumeTotal）用到的成员写出。
// 报表只显示这些值，所以名称为文本，金额为 decimal?。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 会员卡消费统计: one member card (CustomAcc) at one hotel, with its lifetime totals and the
    /// Period* amounts of the queried period. LinkMemberConsumeTotal adds a 全部 row per card.
    /// </summary>
    [Serializable]
    public class MemberConsumeTotalModel : BaseViewModel
    {
        /// <summary>
        /// All eight text fields are plain strings, so codes, names and states are shown as
        /// delivered and are never parsed or checked here.
        /// </summary>
        private string _custom_acc;
        private string _hotel_code;
        private string _hotel_name;
        private string _card_no;
        private string _name;
        private string _tel;
        private string _type_name;
        private string _member_state;
        /// <summary>
        /// Amounts are nullable, so a missing value stays null (an empty cell) and does not become
        /// 0; C# arithmetic on two of them gives null if either one is null.
        /// </summary>
        private decimal? _total_recharge;
        private decimal? _total_consume;
        private decimal? _total_money;
        private decimal? _present;
        private decimal? _overage;
        /// <summary>
        /// No field in this class is derived from another; each holds only what the query put
        /// there.
        /// </summary>
        private decimal? _period_balance;
        private decimal? _period_charge;
        private decimal? _period_gift;
        private decimal? _period_pay;
        private decimal? _period_sum;

        /// <summary>
        /// Sets every field to null, the same value the runtime would give. The fields are written
        /// directly, so no notification is raised while the row is built.
        /// </summary>
        public MemberConsumeTotalModel()
        {
            _custom_acc = null;
            _hotel_code = null;
            _hotel_name = null;
            _card_no = null;
            _name = null;
            _tel = null;
            _type_name = null;
            _member_state = null;
            _total_recharge = null;
            _total_consume = null;
            _total_money = null;
            _present = null;
            _overage = null;
            _period_balance = null;
            _period_charge = null;
            _period_gift = null;
            _period_pay = null;
            _period_sum = null;
        }

        /// <summary>会员账户</summary>
        public string CustomAcc
        {
            get { return _custom_acc; }
            // Each setter writes the field and then raises a change notification that names the
            // property by a string literal, so renaming a property means editing that literal too.
            set
            {
                _custom_acc = value;
                // The notification is raised on every assignment, even an unchanged one. Unlike
                // the change-tracked rows in this folder, this class keeps no dirty flag.
                RaisePropertyChanged("CustomAcc");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string HotelName
        {
            get { return _hotel_name; }
            set
            {
                _hotel_name = value;
                RaisePropertyChanged("HotelName");
            }
        }

        public string CardNo
        {
            get { return _card_no; }
            set
            {
                _card_no = value;
                RaisePropertyChanged("CardNo");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Tel
        {
            get { return _tel; }
            set
            {
                _tel = value;
                RaisePropertyChanged("Tel");
            }
        }

        /// <summary>会员类型</summary>
        public string TypeName
        {
            get { return _type_name; }
            set
            {
                _type_name = value;
                RaisePropertyChanged("TypeName");
            }
        }

        /// <summary>会员状态</summary>
        public string MemberState
        {
            get { return _member_state; }
            set
            {
                _member_state = value;
                RaisePropertyChanged("MemberState");
            }
        }

        /// <summary>累计充值</summary>
        public decimal? TotalRecharge
        {
            // TotalRecharge, TotalConsume and TotalMoney are set independently; this class does
            // not check that they agree with each other.
            get { return _total_recharge; }
            set
            {
                _total_recharge = value;
                RaisePropertyChanged("TotalRecharge");
            }
        }

        /// <summary>累计消费</summary>
        public decimal? TotalConsume
        {
            get { return _total_consume; }
            set
            {
                _total_consume = value;
                RaisePropertyChanged("TotalConsume");
            }
        }

        /// <summary>累计金额</summary>
        public decimal? TotalMoney
        {
            get { return _total_money; }
            set
            {
                _total_money = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>赠送余额</summary>
        public decimal? Present
        {
            // Present and Overage are separate amounts; setting one leaves the other as it was.
            get { return _present; }
            set
            {
                _present = value;
                RaisePropertyChanged("Present");
            }
        }

        /// <summary>余额</summary>
        public decimal? Overage
        {
            get { return _overage; }
            set
            {
                _overage = value;
                RaisePropertyChanged("Overage");
            }
        }

        /// <summary>期间余额</summary>
        public decimal? PeriodBalance
        {
            get { return _period_balance; }
            set
            {
                _period_balance = value;
                RaisePropertyChanged("PeriodBalance");
            }
        }

        /// <summary>期间充值</summary>
        public decimal? PeriodCharge
        {
            get { return _period_charge; }
            set
            {
                _period_charge = value;
                RaisePropertyChanged("PeriodCharge");
            }
        }

        /// <summary>期间赠送</summary>
        public decimal? PeriodGift
        {
            get { return _period_gift; }
            set
            {
                _period_gift = value;
                RaisePropertyChanged("PeriodGift");
            }
        }

        /// <summary>期间消费</summary>
        public decimal? PeriodPay
        {
            get { return _period_pay; }
            set
            {
                _period_pay = value;
                RaisePropertyChanged("PeriodPay");
            }
        }

        /// <summary>期间合计</summary>
        public decimal? PeriodSum
        {
            // PeriodSum is stored as given, not computed from PeriodCharge, PeriodGift and
            // PeriodPay, so changing any of those neither updates it nor raises its notification.
            get { return _period_sum; }
            set
            {
                _period_sum = value;
                RaisePropertyChanged("PeriodSum");
            }
        }
    }
}
