// 补写：首次提交缺少此类（MELREVIO.Server.Models.Room.TRSpecialRoomPrice，特殊入住标准的房型价格），按调用方（022 IRSpecialRoomPriceService、
// 041 RoomConnect、004 SpecialSettingVm、008 DestineViewModel、053 ProlongLivedModel）用到的成员写出；类型照 TRHourRoomPrice。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// One room type's prices (RoomCode) under a special plan (PlanCode of TRSpecialRoom). Setters record
    /// changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TRSpecialRoomPrice : BaseViewModel
    {
        /// <summary>
        /// Sticky change flag. Any setter that receives a differing value sets it to true, and
        /// nothing in this class resets it.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _plan_code;
        private string _room_code;
        /// <summary>
        /// The five money fields are decimal?. Decimal equality ignores scale, so setting 100.00m
        /// over 100m does not flag a change, while 100m over null does.
        /// </summary>
        private decimal? _full_price;
        private decimal? _start_price;
        private decimal? _add_unit_time_price;
        private decimal? _add_top_money;
        private decimal? _deposit;
        private string _remark;
        // 补写：首次提交缺少以下两个字段，按调用方（004 SpecialSettingVm、AddSpecialVm）写出，照 TRHourRoomPrice
        private string _hotel_code;
        private DateTime? _last_mod_time;

        /// <summary>
        /// Every field already defaults to null, and _isChanged is left at false, so a new object
        /// reports no change.
        /// </summary>
        public TRSpecialRoomPrice()
        {
            _id = null;
            _plan_code = null;
            _room_code = null;
            _full_price = null;
            _start_price = null;
            _add_unit_time_price = null;
            _add_top_money = null;
            _deposit = null;
            _remark = null;
            _hotel_code = null;
            _last_mod_time = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string PlanCode
        {
            get { return _plan_code; }
            set
            {
                // PlanCode and RoomCode are not checked for presence or existence. Both compare
                // case-sensitively, so "a" over "A" flags a change.
                _isChanged |= _plan_code != value;
                _plan_code = value;
                RaisePropertyChanged("PlanCode");
            }
        }

        public string RoomCode
        {
            get { return _room_code; }
            set
            {
                _isChanged |= _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        public decimal? FullPrice
        {
            get { return _full_price; }
            set
            {
                _isChanged |= _full_price != value;
                _full_price = value;
                RaisePropertyChanged("FullPrice");
            }
        }

        public decimal? StartPrice
        {
            get { return _start_price; }
            set
            {
                // StartPrice, AddUnitTimePrice and AddTopMoney are stored independently. Nothing
                // here derives one from another or requires non-negative amounts.
                _isChanged |= _start_price != value;
                _start_price = value;
                RaisePropertyChanged("StartPrice");
            }
        }

        public decimal? AddUnitTimePrice
        {
            get { return _add_unit_time_price; }
            set
            {
                _isChanged |= _add_unit_time_price != value;
                _add_unit_time_price = value;
                RaisePropertyChanged("AddUnitTimePrice");
            }
        }

        public decimal? AddTopMoney
        {
            get { return _add_top_money; }
            set
            {
                _isChanged |= _add_top_money != value;
                _add_top_money = value;
                RaisePropertyChanged("AddTopMoney");
            }
        }

        public decimal? Deposit
        {
            get { return _deposit; }
            set
            {
                // Deposit is held apart from the price fields; this class never adds it to them.
                _isChanged |= _deposit != value;
                _deposit = value;
                RaisePropertyChanged("Deposit");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        // 补写：首次提交缺少以下成员，按调用方（004 SpecialSettingVm、AddSpecialVm 把它们带进界面模型）写出，照 TRHourRoomPrice
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // HotelCode and LastModTime are flagged and notified like the other fields.
                // LastModTime is not refreshed when other properties change; only an explicit
                // assignment changes it.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public DateTime? LastModTime
        {
            get { return _last_mod_time; }
            set
            {
                _isChanged |= _last_mod_time != value;
                _last_mod_time = value;
                // Like every setter here, this notification fires even when the value is
                // unchanged.
                RaisePropertyChanged("LastModTime");
            }
        }

        /// <summary>
        /// Read-only, with no reset in this class. Once any setter has flagged a change, this stays
        /// true.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
