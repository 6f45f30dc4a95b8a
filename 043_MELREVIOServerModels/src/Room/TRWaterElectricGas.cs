// 补写：首次提交缺少此类（MELREVIO.Server.Models.Room.TRWaterElectricGas，水电气抄表：一个房间的一次抄表读数），
// 按调用方（022 IROwnerRelatedRoomService、041 RoomConnect、053 WaterElerticGasVm 与 EditWaterEleGasVM）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// 水电气抄表: the readings (TotalUsage*), the usage since the last reading (Usage*) and its cost (Money*)
    /// for water, electricity and gas of one room at CheckTime. StartTime/EndTime and RoomNoLike are search
    /// conditions. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TRWaterElectricGas : BaseViewModel
    {
        /// <summary>
        /// Sticky change flag. Each setter ORs in whether its value changed, and no member in this
        /// class clears it.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private string _building_code;
        private string _building_title;
        private string _floor_code;
        private string _floor_title;
        private string _room_code;
        private string _room_no;
        private DateTime? _check_time;
        private int? _is_delete;
        private string _room_no_like;
        private DateTime? _start_time;
        private DateTime? _end_time;
        private decimal? _total_usage_water;
        private decimal? _usage_water;
        private decimal? _money_water;
        private decimal? _total_usage_electric;
        private decimal? _usage_electric;
        private decimal? _money_electric;
        private decimal? _total_usage_gas;
        private decimal? _usage_gas;
        private decimal? _money_gas;
        private string _creater;

        /// <summary>
        /// Every value field is set to null, which is already its default. _isChanged is left
        /// false, so a new object reports no change.
        /// </summary>
        public TRWaterElectricGas()
        {
            _id = null;
            _hotel_code = null;
            _building_code = null;
            _building_title = null;
            _floor_code = null;
            _floor_title = null;
            _room_code = null;
            _room_no = null;
            _check_time = null;
            _is_delete = null;
            _room_no_like = null;
            _start_time = null;
            _end_time = null;
            _total_usage_water = null;
            _usage_water = null;
            _money_water = null;
            _total_usage_electric = null;
            _usage_electric = null;
            _money_electric = null;
            _total_usage_gas = null;
            _usage_gas = null;
            _money_gas = null;
            _creater = null;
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

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // Lifted and string != are used throughout: null over null is no change, while
                // null over any value, or a value over null, flags one.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string BuildingCode
        {
            get { return _building_code; }
            set
            {
                // BuildingCode/BuildingTitle and FloorCode/FloorTitle are stored side by side with
                // no check that a title matches its code.
                _isChanged |= _building_code != value;
                _building_code = value;
                RaisePropertyChanged("BuildingCode");
            }
        }

        public string BuildingTitle
        {
            get { return _building_title; }
            set
            {
                _isChanged |= _building_title != value;
                _building_title = value;
                RaisePropertyChanged("BuildingTitle");
            }
        }

        public string FloorCode
        {
            get { return _floor_code; }
            set
            {
                _isChanged |= _floor_code != value;
                _floor_code = value;
                RaisePropertyChanged("FloorCode");
            }
        }

        public string FloorTitle
        {
            get { return _floor_title; }
            set
            {
                _isChanged |= _floor_title != value;
                _floor_title = value;
                RaisePropertyChanged("FloorTitle");
            }
        }

        public string RoomCode
        {
            get { return _room_code; }
            set
            {
                // RoomCode and RoomNo are separate strings; setting one does not update the other.
                _isChanged |= _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                _isChanged |= _room_no != value;
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        public DateTime? CheckTime
        {
            get { return _check_time; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same CheckTime instant
                // with another DateTimeKind is not a change.
                _isChanged |= _check_time != value;
                _check_time = value;
                RaisePropertyChanged("CheckTime");
            }
        }

        public int? IsDelete
        {
            get { return _is_delete; }
            set
            {
                // IsDelete is a plain int? flag. Setting it removes nothing; it is only stored,
                // flagged and notified.
                _isChanged |= _is_delete != value;
                _is_delete = value;
                RaisePropertyChanged("IsDelete");
            }
        }

        public string RoomNoLike
        {
            get { return _room_no_like; }
            set
            {
                // Setting a search condition also flips _isChanged, so an object filled in only as
                // a query reports IsChanged as true.
                _isChanged |= _room_no_like != value;
                _room_no_like = value;
                RaisePropertyChanged("RoomNoLike");
            }
        }

        public DateTime? StartTime
        {
            get { return _start_time; }
            set
            {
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
                // No check that EndTime is after StartTime; a reversed range is stored as given.
                _isChanged |= _end_time != value;
                _end_time = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public decimal? TotalUsageWater
        {
            get { return _total_usage_water; }
            set
            {
                // The reading, usage and money values are stored independently, and no setter
                // derives usage or cost. For example, readings of 120 and then 150 yield a usage
                // of 30 only if the caller stores 30 in UsageWater.
                _isChanged |= _total_usage_water != value;
                _total_usage_water = value;
                RaisePropertyChanged("TotalUsageWater");
            }
        }

        public decimal? UsageWater
        {
            get { return _usage_water; }
            set
            {
                // Decimal equality ignores trailing zeros, so setting 30.0m over 30m is not a
                // change and leaves _isChanged as it was.
                _isChanged |= _usage_water != value;
                _usage_water = value;
                RaisePropertyChanged("UsageWater");
            }
        }

        public decimal? MoneyWater
        {
            get { return _money_water; }
            set
            {
                // Any decimal is accepted, including negative amounts, and no rounding is applied
                // here.
                _isChanged |= _money_water != value;
                _money_water = value;
                RaisePropertyChanged("MoneyWater");
            }
        }

        public decimal? TotalUsageElectric
        {
            get { return _total_usage_electric; }
            set
            {
                // The electric fields follow the same pattern as water: each is set on its own,
                // with no computed link between the reading, the usage and the money.
                _isChanged |= _total_usage_electric != value;
                _total_usage_electric = value;
                RaisePropertyChanged("TotalUsageElectric");
            }
        }

        public decimal? UsageElectric
        {
            get { return _usage_electric; }
            set
            {
                _isChanged |= _usage_electric != value;
                _usage_electric = value;
                RaisePropertyChanged("UsageElectric");
            }
        }

        public decimal? MoneyElectric
        {
            get { return _money_electric; }
            set
            {
                _isChanged |= _money_electric != value;
                _money_electric = value;
                RaisePropertyChanged("MoneyElectric");
            }
        }

        public decimal? TotalUsageGas
        {
            get { return _total_usage_gas; }
            set
            {
                // The gas values are likewise independent. A caller that updates TotalUsageGas
                // must update UsageGas and MoneyGas itself.
                _isChanged |= _total_usage_gas != value;
                _total_usage_gas = value;
                RaisePropertyChanged("TotalUsageGas");
            }
        }

        public decimal? UsageGas
        {
            get { return _usage_gas; }
            set
            {
                _isChanged |= _usage_gas != value;
                _usage_gas = value;
                RaisePropertyChanged("UsageGas");
            }
        }

        public decimal? MoneyGas
        {
            get { return _money_gas; }
            set
            {
                _isChanged |= _money_gas != value;
                _money_gas = value;
                // The notification is raised on every assignment, including ones that leave the
                // value unchanged.
                RaisePropertyChanged("MoneyGas");
            }
        }

        public string Creater
        {
            get { return _creater; }
            set
            {
                // Creater is only set by callers; nothing here fills it in automatically.
                _isChanged |= _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        /// Read-only. Because nothing resets the flag, once true it stays true for this instance.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
