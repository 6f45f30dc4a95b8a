// 补写：首次提交缺少此类（MELREVIO.Server.Models.Room.VRRoomTypeViewModel，列表中显示的虚拟房型），按调用方（022 IRVirtualRoomTypeService.SelectVirtualRoomTypeInfor、
// 041 RoomConnect、053 VirtualRoomTypeVM 与 AddOrEditVirtualRoomTypeView）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// One row of the virtual room type list; the list edits, enables or deletes the TRVirtualRoomType
    /// with the same Id.
    /// </summary>
    [Serializable]
    public class VRRoomTypeViewModel : BaseViewModel
    {
        /// <summary>
        /// The seven backing fields are all reference or nullable types, so every column of a row
        /// can be unset, and a null Id or State stays distinct from 0.
        /// </summary>
        private long? _id;
        private string _virtual_type_code;
        private string _virtual_type_name;
        private string _room_type_code;
        private string _channel;
        private short? _state;
        private string _remark;

        /// <summary>
        /// Assigns null to each field, which matches the fields' default values, so a new row
        /// reports every property as null until a setter runs.
        /// </summary>
        public VRRoomTypeViewModel()
        {
            _id = null;
            _virtual_type_code = null;
            _virtual_type_name = null;
            _room_type_code = null;
            _channel = null;
            _state = null;
            _remark = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // Each setter stores the value and then raises a notification named by a string
                // literal, with no equality check, so assigning the same value still notifies; the
                // literal must match the property name exactly or bound views miss the update.
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string VirtualTypeCode
        {
            get { return _virtual_type_code; }
            set
            {
                _virtual_type_code = value;
                RaisePropertyChanged("VirtualTypeCode");
            }
        }

        public string VirtualTypeName
        {
            get { return _virtual_type_name; }
            set
            {
                _virtual_type_name = value;
                RaisePropertyChanged("VirtualTypeName");
            }
        }

        public string RoomTypeCode
        {
            get { return _room_type_code; }
            set
            {
                _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public string Channel
        {
            get { return _channel; }
            set
            {
                _channel = value;
                RaisePropertyChanged("Channel");
            }
        }

        /// <summary>
        /// State is short?, so an unset state (null) and a state of 0 stay distinct for anything
        /// that reads it.
        /// </summary>
        public short? State
        {
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertyChanged("State");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
    }
}
