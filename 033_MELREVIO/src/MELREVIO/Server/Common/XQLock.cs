/*
 * Order-check request model built as a three-level tree. QunarCheckOrderModel holds header fields
 * and a list of OrderList. Each OrderList holds an order number and a list of StayList, and each
 * StayList describes one guest's stay in a room. Every property reads and writes a private backing
 * field with no checks or conversion. Strings start as string.Empty and lists start empty, so a
 * new model returns no null until a setter stores one.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.Common
{
    public class QunarCheckOrderModel
    {
        /// <summary>
        /// Because the field starts at string.Empty, an unset header field reads as empty text;
        /// assigning null through a setter still stores null.
        /// </summary>
        private string _hmac = string.Empty;
        private string _version = string.Empty;
        private string _pmsId = string.Empty;
        private string _channelCode = string.Empty;
        private string _hotelNo = string.Empty;
        private string _channelOrderNo = string.Empty;
        private string _orderPrice = string.Empty;
        private string _customerName = string.Empty;
        private string _contactorName = string.Empty;
        private string _contactTelNo = string.Empty;
        private string _phyRoomTypeCode = string.Empty;
        private string _operatorGuid = string.Empty;
        private string _operatorName = string.Empty;
        /// <summary>
        /// Created up front so callers can Add orders straight away without assigning a list first.
        /// </summary>
        private List<OrderList> _orderList = new List<OrderList>();

        /// <summary>
        /// Plain pass-through: the value is stored exactly as given, with no trimming or
        /// validation; every property below works the same way.
        /// </summary>
        public string hmac
        {
            get
            {
                return _hmac;
            }
            set
            {
                _hmac = value;
            }
        }

        public string version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        public string pmsId
        {
            get
            {
                return _pmsId;
            }
            set
            {
                _pmsId = value;
            }
        }

        public string channelCode
        {
            get
            {
                return _channelCode;
            }
            set
            {
                _channelCode = value;
            }
        }

        public string hotelNo
        {
            get
            {
                return _hotelNo;
            }
            set
            {
                _hotelNo = value;
            }
        }

        public string channelOrderNo
        {
            get
            {
                return _channelOrderNo;
            }
            set
            {
                _channelOrderNo = value;
            }
        }

        /// <summary>
        /// The price is kept as text; nothing here checks that it parses as a number.
        /// </summary>
        public string orderPrice
        {
            get
            {
                return _orderPrice;
            }
            set
            {
                _orderPrice = value;
            }
        }

        public string customerName
        {
            get
            {
                return _customerName;
            }
            set
            {
                _customerName = value;
            }
        }

        public string contactorName
        {
            get
            {
                return _contactorName;
            }
            set
            {
                _contactorName = value;
            }
        }

        public string contactTelNo
        {
            get
            {
                return _contactTelNo;
            }
            set
            {
                _contactTelNo = value;
            }
        }

        public string phyRoomTypeCode
        {
            get
            {
                return _phyRoomTypeCode;
            }
            set
            {
                _phyRoomTypeCode = value;
            }
        }

        public string operatorGuid
        {
            get
            {
                return _operatorGuid;
            }
            set
            {
                _operatorGuid = value;
            }
        }

        public string operatorName
        {
            get
            {
                return _operatorName;
            }
            set
            {
                _operatorName = value;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so adding or removing through it changes this model;
        /// the setter replaces the list object outright.
        /// </summary>
        public List<OrderList> orderList
        {
            get
            {
                return _orderList;
            }
            set
            {
                _orderList = value;
            }
        }
    }

    /// <summary>
    /// One order inside QunarCheckOrderModel.orderList, grouping the stays recorded under its
    /// orderNo.
    /// </summary>
    public class OrderList
    {
        private string _orderNo = string.Empty;
        /// <summary>
        /// Starts empty, like the list in QunarCheckOrderModel, so stays can be appended without a
        /// null check.
        /// </summary>
        private List<StayList> _stayList = new List<StayList>();

        public string orderNo
        {
            get
            {
                return _orderNo;
            }
            set
            {
                _orderNo = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so edits made through it are seen by every holder of
        /// this OrderList.
        /// </summary>
        public List<StayList> stayList
        {
            get
            {
                return _stayList;
            }
            set
            {
                _stayList = value;
            }
        }
    }

    /// <summary>
    /// One stay: guest, actual check-in and check-out times, room type, room number, status and
    /// remark, all as strings.
    /// </summary>
    public class StayList
    {
        private string _guestName = string.Empty;
        /// <summary>
        /// Times are held as plain strings; this class imposes and checks no date format.
        /// </summary>
        private string _realCheckInTime = string.Empty;
        private string _realCheckOutTime = string.Empty;
        private string _phyRoomTypeCode = string.Empty;
        private string _roomNo = string.Empty;
        private string _stayStatus = string.Empty;
        private string _remark = string.Empty;

        public string guestName
        {
            get
            {
                return _guestName;
            }
            set
            {
                _guestName = value;
            }
        }

        public string realCheckInTime
        {
            get
            {
                return _realCheckInTime;
            }
            set
            {
                _realCheckInTime = value;
            }
        }

        public string realCheckOutTime
        {
            get
            {
                return _realCheckOutTime;
            }
            set
            {
                _realCheckOutTime = value;
            }
        }

        /// <summary>
        /// QunarCheckOrderModel also has a phyRoomTypeCode; the two are stored separately and
        /// nothing keeps them equal.
        /// </summary>
        public string phyRoomTypeCode
        {
            get
            {
                return _phyRoomTypeCode;
            }
            set
            {
                _phyRoomTypeCode = value;
            }
        }

        public string roomNo
        {
            get
            {
                return _roomNo;
            }
            set
            {
                _roomNo = value;
            }
        }

        /// <summary>
        /// Any string is accepted; the class defines no set of allowed statuses.
        /// </summary>
        public string stayStatus
        {
            get
            {
                return _stayStatus;
            }
            set
            {
                _stayStatus = value;
            }
        }

        public string remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }
    }
}
