/*
 * Data row for one line of a payment detail report, with each value kept in a private field behind
 * a get/set property that adds no checks. Several fields start with non-null defaults: Price,
 * PayMoney and DiscountMoney start at 0 and DayNum at 1, while the rest start null. A row that is
 * never filled in therefore still reads as a one-day, zero-money entry. Every property is
 * nullable, so callers can still set any of them to null.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class WeChatPayDetailRpt
    {
        private DateTime? _CustomTime = null;
        private string _MemberName = null;
        private string _CardNo = null;
        private string _Mobile = null;
        private string _MemberType = null;
        private string _RoomTitle = null;
        private decimal? _Price = 0;
        /// <summary>
        /// An unset day count reads as 1, not null. HasValue becomes false only if a caller assigns
        /// null explicitly.
        /// </summary>
        private int? _DayNum = 1;
        private string _PayMethod = null;
        /// <summary>
        /// PayMoney and DiscountMoney are independent, and nothing here derives one from the other
        /// or from Price.
        /// </summary>
        private decimal? _PayMoney = 0;
        private decimal? _DiscountMoney = 0;
        private string _OrderNo = null;
        private string _PayNo = null;
        private string _State = null;
        private string _HotelName = null;
        private DateTime? _BeginTime = null;
        private DateTime? _EndTime = null;
        /// <summary>
        /// The HotelCode property reads and writes this field, so a rename must update both the
        /// field and the property body.
        /// </summary>
        private string _HoteCode = null;
        /// <summary>
        /// CustomTime, BeginTime and EndTime are separate nullable values. Nothing here checks that
        /// BeginTime comes before EndTime or that CustomTime lies between them.
        /// </summary>
        public DateTime? CustomTime
        {
            get { return this._CustomTime; }
            set { this._CustomTime = value; }
        }
        public string MemberName
        {
            get { return this._MemberName; }
            set { this._MemberName = value; }
        }
        public string CardNo
        {
            get { return this._CardNo; }
            set { this._CardNo = value; }
        }
        public string Mobile
        {
            get { return this._Mobile; }
            set { this._Mobile = value; }
        }
        public string MemberType
        {
            get { return this._MemberType; }
            set { this._MemberType = value; }
        }
        public string RoomTitle
        {
            get { return this._RoomTitle; }
            set { this._RoomTitle = value; }
        }
        public decimal? Price
        {
            get { return this._Price; }
            set { this._Price = value; }
        }
        public int? DayNum
        {
            get { return this._DayNum; }
            set { this._DayNum = value; }
        }
        public string PayMethod
        {
            get { return this._PayMethod; }
            set { this._PayMethod = value; }
        }
        public decimal? PayMoney
        {
            get { return this._PayMoney; }
            set { this._PayMoney = value; }
        }
        public decimal? DiscountMoney
        {
            get { return this._DiscountMoney; }
            set { this._DiscountMoney = value; }
        }
        public string OrderNo
        {
            get { return this._OrderNo; }
            set { this._OrderNo = value; }
        }
        public string PayNo
        {
            get { return this._PayNo; }
            set { this._PayNo = value; }
        }
        public string State
        {
            get { return this._State; }
            set { this._State = value; }
        }
        public string HotelName
        {
            get { return this._HotelName; }
            set { this._HotelName = value; }
        }
        public DateTime? BeginTime
        {
            get { return this._BeginTime; }
            set { this._BeginTime = value; }
        }
        public DateTime? EndTime
        {
            get { return this._EndTime; }
            set { this._EndTime = value; }
        }
        public string HotelCode
        {
            get { return this._HoteCode; }
            set { this._HoteCode = value; }
        }
    }
}
