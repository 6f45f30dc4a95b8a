// 补写：首次提交缺少此类（MELREVIO.Server.Models.Room.TRSpecialRoom，特殊房价方案/特殊入住标准），按调用方（022 IRSpecialRoomService、041 RoomConnect、
// 004 AddSpecialVm/SpecialStandardVm、003、008、019、039、050、051、053）用到的成员写出；类型照 TRHourRoom 与 THStandard。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// 特殊入住标准: a plan (PlanCode/Planname) with its charge way, the times it applies and the
    /// half/full-price hour limits. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TRSpecialRoom : BaseViewModel
    {
        /// <summary>
        /// Sticky change flag. Each setter ORs in whether its new value differs from the old one,
        /// and no member here sets it back to false.
        /// </summary>
        private bool _isChanged;
        private string _hotel_code;
        private string _plan_code;
        private string _planname;
        private string _charge_way;
        private string _limit_logo;
        private DateTime? _start_time;
        private DateTime? _end_time;
        private DateTime? _out_time;
        private int? _half_price_time;
        private int? _full_price_time;
        private int? _ore_than_price;
        private short? _is_disable;
        private int? _is_top_flag;
        private int? _breakfast_num;

        /// <summary>
        /// Assigns null to fields that already default to null, so the result matches a
        /// default-constructed object. _isChanged keeps its default of false.
        /// </summary>
        public TRSpecialRoom()
        {
            _hotel_code = null;
            _plan_code = null;
            _planname = null;
            _charge_way = null;
            _limit_logo = null;
            _start_time = null;
            _end_time = null;
            _out_time = null;
            _half_price_time = null;
            _full_price_time = null;
            _ore_than_price = null;
            _is_disable = null;
            _is_top_flag = null;
            _breakfast_num = null;
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string PlanCode
        {
            get { return _plan_code; }
            set
            {
                // PlanCode is a plain string. This class does not check that it is set or unique.
                _isChanged |= _plan_code != value;
                _plan_code = value;
                RaisePropertyChanged("PlanCode");
            }
        }

        public string Planname
        {
            get { return _planname; }
            set
            {
                _isChanged |= _planname != value;
                _planname = value;
                RaisePropertyChanged("Planname");
            }
        }

        public string ChargeWay
        {
            get { return _charge_way; }
            set
            {
                // ChargeWay and LimitLogo are free strings compared by content and case, so
                // replacing "A" with "a" flags a change.
                _isChanged |= _charge_way != value;
                _charge_way = value;
                RaisePropertyChanged("ChargeWay");
            }
        }

        public string LimitLogo
        {
            get { return _limit_logo; }
            set
            {
                _isChanged |= _limit_logo != value;
                _limit_logo = value;
                RaisePropertyChanged("LimitLogo");
            }
        }

        public DateTime? StartTime
        {
            get { return _start_time; }
            set
            {
                // StartTime, EndTime and OutTime are independent: no order among them is enforced.
                // Their equality ignores DateTimeKind because DateTime compares ticks.
                _isChanged |= _start_time != value;
                _start_time = value;
                RaisePropertyChanged("StartTime");
            }
        }

        public DateTime? EndTime
        {
            get { return _end_time; }
            set
            {
                _isChanged |= _end_time != value;
                _end_time = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public DateTime? OutTime
        {
            get { return _out_time; }
            set
            {
                _isChanged |= _out_time != value;
                _out_time = value;
                RaisePropertyChanged("OutTime");
            }
        }

        public int? HalfPriceTime
        {
            get { return _half_price_time; }
            set
            {
                // HalfPriceTime and FullPriceTime have no bounds. A half-price limit above the
                // full-price limit, or a negative value, is stored as given.
                _isChanged |= _half_price_time != value;
                _half_price_time = value;
                RaisePropertyChanged("HalfPriceTime");
            }
        }

        public int? FullPriceTime
        {
            get { return _full_price_time; }
            set
            {
                _isChanged |= _full_price_time != value;
                _full_price_time = value;
                RaisePropertyChanged("FullPriceTime");
            }
        }

        public int? OreThanIn
        {
            // OreThanIn reads and writes _ore_than_price, and its notification uses the name
            // "OreThanIn", which is the name bindings see.
            get { return _ore_than_price; }
            set
            {
                _isChanged |= _ore_than_price != value;
                _ore_than_price = value;
                RaisePropertyChanged("OreThanIn");
            }
        }

        public short? IsDisable
        {
            get { return _is_disable; }
            set
            {
                // IsDisable is short? while the other flags are int?. A literal such as 1 converts
                // implicitly, but an int variable must be cast to short before it can be assigned.
                _isChanged |= _is_disable != value;
                _is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }

        public int? IsTopFlag
        {
            get { return _is_top_flag; }
            set
            {
                // Setting IsTopFlag to null over 0 counts as a change, because lifted != treats
                // null as unequal to any number.
                _isChanged |= _is_top_flag != value;
                _is_top_flag = value;
                RaisePropertyChanged("IsTopFlag");
            }
        }

        /// <summary>早餐数</summary>
        public int? BreakfastNum
        {
            get { return _breakfast_num; }
            set
            {
                _isChanged |= _breakfast_num != value;
                _breakfast_num = value;
                // The notification fires even when the value is unchanged, so listeners can
                // receive BreakfastNum events that carry no new value.
                RaisePropertyChanged("BreakfastNum");
            }
        }

        /// <summary>
        /// Only a getter exists. Nothing in this class clears the flag, so to start clean, build a
        /// new instance.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
