/*
 * Collects what a door-lock card operation needs: the room, how the card reader is attached, hotel
 * identification values, a lock file path, the card number, the stay's check-in and due check-out
 * times, and flags for issuing or clearing a card. Each setter stores its value and calls
 * RaisePropertyChanged with its property name. This class only holds state; the code that drives a
 * lock reads these values.
 */
using MELREVIO.Server.Models.Room;
using Model;
using System;

namespace Model.RoomModels
{
    /// <summary>
    /// 门锁开房model
    /// </summary>
    public class DoorLockModel : ModelsBase
    {
        /// <summary>
        /// 房间状态
        /// </summary>
        private TRRoom _trRoom;
        /// <summary>
        /// 读卡方式（1为USB读卡，2为模拟串口读卡）
        /// </summary>
        private string _readType;
        /// <summary>
        /// A plain string. Nothing here checks that it names an available port or that it agrees
        /// with ReadType.
        /// </summary>
        private string _port;

        /// <summary>
        /// HotelMark and HotelPwd are kept as plain strings and passed through unchanged.
        /// </summary>
        private string _hotelMark;

        private string _hotelPwd;
        /// <summary>
        /// 开门所跟随文件（包含路径名文件名）
        /// </summary>
        private string _lockPath;

        /// <summary>
        /// 卡号
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// 入住时间
        /// </summary>
        private DateTime? _checkInTime;
        /// <summary>
        /// 离店时间
        /// </summary>
        private DateTime? _dueCheckOutTime;

        /// <summary>
        /// Two independent booleans, both false by default. Nothing here stops both from being true
        /// at once.
        /// </summary>
        private bool _issueCardFlag;
        private bool _clearCardFlag;
        /// <summary>
        /// Unlike the lazy properties in other models, TrRoom has no default and is null until
        /// assigned.
        /// </summary>
        public TRRoom TrRoom
        {
            get { return _trRoom; }
            set
            {
                _trRoom = value;
                RaisePropertyChanged("TrRoom");
            }
        }

        /// <summary>
        /// The reader mode is a string, so comparisons must use "1" or "2" as text, not numbers.
        /// </summary>
        public string ReadType
        {
            get { return _readType; }
            set
            {
                _readType = value;
                RaisePropertyChanged("ReadType");
            }
        }

        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        public string HotelMark
        {
            get { return _hotelMark; }
            set
            {
                _hotelMark = value;
                RaisePropertyChanged("HotelMark");
            }
        }

        public string HotelPwd
        {
            get { return _hotelPwd; }
            set
            {
                _hotelPwd = value;
                RaisePropertyChanged("HotelPwd");
            }
        }

        public string LockPath
        {
            get { return _lockPath; }
            set
            {
                _lockPath = value;
                RaisePropertyChanged("LockPath");
            }
        }

        public string CardNo
        {
            get { return _cardNo; }
            set
            {
                _cardNo = value;
                RaisePropertyChanged("CardNo");
            }
        }
        /// <summary>
        /// Both times are nullable, and no check ensures DueCheckOutTime falls after CheckInTime.
        /// </summary>
        public DateTime? CheckInTime
        {
            get { return _checkInTime; }
            set
            {
                _checkInTime = value;
                RaisePropertyChanged("CheckInTime");
            }
        }
        public DateTime? DueCheckOutTime
        {
            get { return _dueCheckOutTime; }
            set
            {
                _dueCheckOutTime = value;
                RaisePropertyChanged("DueCheckOutTime");
            }
        }

        /// <summary>
        /// The setter announces each assignment, including one that repeats the current value.
        /// </summary>
        public bool IssueCardFlag
        {
            get { return _issueCardFlag; }
            set
            {
                _issueCardFlag = value;
                RaisePropertyChanged("IssueCardFlag");
            }
        }

        public bool ClearCardFlag
        {
            get { return _clearCardFlag; }
            set
            {
                _clearCardFlag = value;
                RaisePropertyChanged("ClearCardFlag");
            }
        }
    }
}
