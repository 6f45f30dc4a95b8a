/*
 * Bindable door lock model. Each property stores its value in a private field and raises
 * PropertyChanged with its own name on every set, even when the value is unchanged. DoorLock fills
 * TrRoom from the room search and reads Port, CheckInTime and DueCheckOutTime when it builds the
 * lock parameter table.
 */
using System;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.CommonWindows.Model
{
    /// <summary>
    /// 门锁模型
    /// </summary>
    public class DoorLockModel : BaseViewModel
    {

        /// <summary>
        /// Room record whose lock fields, such as DoorLockNum, LockType and the LockParameter
        /// values, DoorLock copies into its parameter table.
        /// </summary>
        private TRRoom _trRoom;
        /// <summary>
        /// 房间信息
        /// </summary>
        public TRRoom TrRoom
        {
            get { return _trRoom; }
            set
            {
                _trRoom = value;
                // The name passed must match the property name exactly, or bound views will not
                // refresh.
                RaisePropertyChanged("TrRoom");
            }
        }

        private string _readType;
        /// <summary>
        /// 读卡类型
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

        /// <summary>
        /// When this is null, DoorLock sends COM1 to the lock as the port.
        /// </summary>
        private string _port;
        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RaisePropertyChanged("Port");
            }
        }

        private string _hotelMark;
        /// <summary>
        /// 酒店标示
        /// </summary>
        public string HotelMark
        {
            get { return _hotelMark; }
            set
            {
                _hotelMark = value;
                RaisePropertyChanged("HotelMark");
            }
        }

        private string _hotelPwd;
        /// <summary>
        /// 酒店密码
        /// </summary>
        public string HotelPwd
        {
            get { return _hotelPwd; }
            set
            {
                _hotelPwd = value;
                RaisePropertyChanged("HotelPwd");
            }
        }

        private string _lockPath;
        /// <summary>
        /// dll路径
        /// </summary>
        public string LockPath
        {
            get { return _lockPath; }
            set
            {
                _lockPath = value;
                RaisePropertyChanged("LockPath");
            }
        }

        private string _cardNo;
        /// <summary>
        /// 生成卡号
        /// </summary>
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
        /// When this is null, DoorLock uses the current time as the card's begin time.
        /// </summary>
        private DateTime? _checkInTime;
        /// <summary>
        /// 入住时间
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

        /// <summary>
        /// Passed to the lock unchanged as LockEndTime, so it may be null.
        /// </summary>
        private DateTime? _dueCheckOutTime;
        /// <summary>
        /// 应离时间
        /// </summary>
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
        /// The issue and clear card permissions are plain booleans that stay false until they are
        /// set.
        /// </summary>
        private bool _issueCardFlag;
        /// <summary>
        /// 发卡权限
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

        private bool _clearCardFlag;
        /// <summary>
        /// 消卡权限
        /// </summary>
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
