/*
 * Holds one in-house guest row: name, store, room number and room code, phone, order number,
 * check-in time, vehicle number, a flag, a remark, name initials and archive number. It derives
 * from BaseViewModel. Each setter stores the value, then passes its own property name as a literal
 * to RaisePropertyChanged. There is no validation or equality check, so every assignment, even of
 * the same value, makes that call. Only CheckInTime is a value type, and it is nullable, so every
 * property can be null.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 旅客信息(分页查询)
    /// </summary>
    public class LivingGuest : BaseViewModel
    {
        /// <summary>
        /// 旅客姓名
        /// </summary>
        private string _name;

        public string Name
        {
            get { return _name; }
            // The field is set before the call, so any code reached through RaisePropertyChanged
            // that reads Name sees the new value.
            set
            {
                _name = value;
                // The literal must match the property name. If Name is renamed, this string must
                // be changed too.
                RaisePropertyChanged("Name");
            }
        }

        private string _hotelcode;

        public string HotelCode
        {
            get { return _hotelcode; }
            set
            {
                _hotelcode = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// 房号
        /// </summary>
        private string _roomno;

        public string RoomNo
        {
            get { return _roomno; }
            set
            {
                _roomno = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// 房号code
        /// </summary>
        private string _roomcode;

        /// <summary>
        /// RoomCode is kept apart from RoomNo. Nothing here derives one from the other or keeps
        /// them in step.
        /// </summary>
        public string RoomCode
        {
            get { return _roomcode; }
            set
            {
                _roomcode = value;
                RaisePropertyChanged("RoomCode");
            }
        }
        /// <summary>
        /// 手机号码
        /// </summary>
        private string _telno;

        public string TelNo
        {
            get { return _telno; }
            set
            {
                _telno = value;
                RaisePropertyChanged("TelNo");
            }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        private string _orderno;

        public string OrderNo
        {
            get { return _orderno; }
            set
            {
                _orderno = value;
                RaisePropertyChanged("OrderNo");
            }
        }
        /// <summary>
        /// 入住时间
        /// </summary>
        private DateTime? _checkintime;

        /// <summary>
        /// Null means no check-in time was given. It is not turned into a default date.
        /// </summary>
        public DateTime? CheckInTime
        {
            get { return _checkintime; }
            set
            {
                _checkintime = value;
                RaisePropertyChanged("CheckInTime");
            }
        }

        private string _carno;

        public string CarNo
        {
            get { return _carno; }
            set
            {
                _carno = value;
                RaisePropertyChanged("CarNo");
            }
        }

        /// <summary>
        /// 标识
        /// </summary>
        private string _flag;

        /// <summary>
        /// Flag is free text, and no values are checked or enumerated here.
        /// </summary>
        public string Flag
        {
            get { return _flag; }
            set
            {
                _flag =value;
                RaisePropertyChanged("Flag");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        /// <summary>
        /// 姓名首拼
        /// </summary>
        private string _spell;

        /// <summary>
        /// Spell is stored as given and is not worked out from Name. Changing Name leaves Spell
        /// unchanged.
        /// </summary>
        public string Spell
        {
            get { return _spell; }
            set
            {
                _spell = value;
                RaisePropertyChanged("Spell");
            }
        }
        /// <summary>
        /// 档案号
        /// </summary>
        private string _archivesNo;

        /// <summary>
        /// As with every property here, ArchivesNo is passed through unchanged and may be null.
        /// </summary>
        public string ArchivesNo
        {
            get { return _archivesNo; }
            set
            {
                _archivesNo = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }
    }
}
