/*
 * Payment-transfer request for one order. It carries the confirmation number, hotel, room, total
 * cost, arrival and departure times, guest name and check-out status. Nine public fields each sit
 * behind a property that reads and writes that field directly, with no checks or conversion, so a
 * write through either the field or the property changes the same value.
 */
using System;

namespace MELREVIO.Server.NewModel.AlneRia
{
    /// <summary>
    /// 订单转账请求
    /// </summary>
    public class OrderApplyPaymentRQ
    {

        /// <summary>
        /// The fields are public as well as wrapped, so assigning _OrderID directly and then
        /// reading OrderID returns the value just assigned.
        /// </summary>
        public string _OrderID;
        public string _HtlConfirmNo;
        public string _HotelId;
        public string _RoomNo;
        /// <summary>
        /// _TotalCost is a plain decimal, not decimal?, so a total that was never set reads as 0
        /// rather than null.
        /// </summary>
        public decimal _TotalCost;
        /// <summary>
        /// Neither date field is assigned in the constructor, so both read as DateTime.MinValue
        /// until a caller sets them.
        /// </summary>
        public System.DateTime _ArriveTime;
        public System.DateTime _DepartureTime;
        public string _ClientName;
        public string _CheckedOutStatus;
        /// <summary>
        /// Leaves every string field null and the total at 0, and needs no arguments, so an empty
        /// request can be built first and filled in afterwards.
        /// </summary>
        public OrderApplyPaymentRQ()
        {
            this._OrderID = null;
            this._HtlConfirmNo = null;
            this._HotelId = null;
            this._RoomNo = null;
            this._TotalCost = new decimal();
            this._ClientName = null;
            this._CheckedOutStatus = null;
        }


        /// <summary>
        /// （原为beId）{订单编号}
        /// </summary>
        public string OrderID
        {
            set { this._OrderID = value; }
            get { return this._OrderID; }
        }


        /// <summary>
        /// 确认码
        /// </summary>
        public string HtlConfirmNo
        {
            set { this._HtlConfirmNo = value; }
            get { return this._HtlConfirmNo; }
        }


        /// <summary>
        /// {酒店id}/(酒店编码)
        /// </summary>
        public string HotelId
        {
            set { this._HotelId = value; }
            get { return this._HotelId; }
        }


        /// <summary>
        /// Like the other properties, RoomNo passes null or any string through unchanged.
        /// </summary>
        public string RoomNo
        {
            set { this._RoomNo = value; }
            get { return this._RoomNo; }
        }
        /// <summary>
        /// 总价
        /// </summary>
        public decimal TotalCost
        {
            set { this._TotalCost = value; }
            get { return this._TotalCost; }
        }

        /// <summary>
        /// 抵店时间
        /// </summary>
        public System.DateTime ArriveTime
        {
            set { this._ArriveTime = value; }
            get { return this._ArriveTime; }
        }

        /// <summary>
        /// 离店时间
        /// </summary>
        public System.DateTime DepartureTime
        {
            set { this._DepartureTime = value; }
            get { return this._DepartureTime; }
        }

        /// <summary>
        /// 客人姓名
        /// </summary>
        public string ClientName
        {
            set { this._ClientName = value; }
            get { return this._ClientName; }
        }

        /// <summary>
        /// B05
        /// </summary>
        public string CheckedOutStatus
        {
            set { this._CheckedOutStatus = value; }
            get { return this._CheckedOutStatus; }
        }
    }
}
