// 补写：首次提交缺少此类（MELREVIO.Server.Models.Room.TRVirtualRoomType，虚拟房型：在某个销售渠道上以另一名称出售的房型），
// 按调用方（022 IRVirtualRoomTypeService、041 RoomConnect、053 VirtualRoomTypeVM 与 AddOrEditVirtualRoomTypeVM）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// 虚拟房型: VirtualTypeCode/VirtualTypeName shown on Channel for the real RoomTypeCode; State 1 is in
    /// use. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TRVirtualRoomType : BaseViewModel
    {
        /// <summary>
        /// Set to true by any setter whose new value differs from the current one, and never set
        /// back to false within this class.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private string _virtual_type_code;
        private string _virtual_type_name;
        private string _room_type_code;
        private string _channel;
        private short? _state;
        private string _remark;
        private string _creater;

        /// <summary>
        /// Fields already default to null, so these assignments change nothing. _isChanged stays
        /// false until a setter sees a new value.
        /// </summary>
        public TRVirtualRoomType()
        {
            _id = null;
            _hotel_code = null;
            _virtual_type_code = null;
            _virtual_type_name = null;
            _room_type_code = null;
            _channel = null;
            _state = null;
            _remark = null;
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
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string VirtualTypeCode
        {
            get { return _virtual_type_code; }
            set
            {
                // VirtualTypeCode is stored without checking that it differs from RoomTypeCode or
                // is unique.
                _isChanged |= _virtual_type_code != value;
                _virtual_type_code = value;
                RaisePropertyChanged("VirtualTypeCode");
            }
        }

        public string VirtualTypeName
        {
            get { return _virtual_type_name; }
            set
            {
                _isChanged |= _virtual_type_name != value;
                _virtual_type_name = value;
                RaisePropertyChanged("VirtualTypeName");
            }
        }

        public string RoomTypeCode
        {
            get { return _room_type_code; }
            set
            {
                // RoomTypeCode is not checked against any existing room type here.
                _isChanged |= _room_type_code != value;
                _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public string Channel
        {
            get { return _channel; }
            set
            {
                // Channel is free text compared by content and case, so "A" and "a" count as
                // different values and flag a change.
                _isChanged |= _channel != value;
                _channel = value;
                RaisePropertyChanged("Channel");
            }
        }

        public short? State
        {
            get { return _state; }
            set
            {
                // State is short?. A literal 1 converts implicitly, but an int variable must be
                // cast to short. Setting null over 1 flags a change.
                _isChanged |= _state != value;
                _state = value;
                RaisePropertyChanged("State");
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

        public string Creater
        {
            get { return _creater; }
            set
            {
                _isChanged |= _creater != value;
                // Nothing here fills Creater in automatically; only a caller's assignment sets it.
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        /// Getter only. A caller that needs a clean change state must use a fresh instance.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
