/*
 * Plain data holder for a period summary: business start and end, total rooms, room nights, total
 * revenue, rent rate and average price. It does not derive from BaseViewModel, so its setters only
 * store values, with no notification, length check or change tracking. Subclasses add one grouping
 * key each, guest source, room type or price standard, alongside these totals.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
   public  class THCheckinPeriodAnalysis
    {
        #region 基础属性

        private Nullable<DateTime> _BusinessStart;
        private Nullable<DateTime> _BusinessEnd;
        private Nullable<Int32> _TotalRooms;
        /// <summary>
        /// TotalNights is a decimal while TotalRooms is an int, so fractional room-night totals can
        /// be held.
        /// </summary>
        private Nullable<decimal> _TotalNights;
        private Nullable<decimal> _TotalRevenues;
        /// <summary>
        /// RentRate and AveragePrice are stored exactly as assigned; nothing here derives them from
        /// the totals.
        /// </summary>
        private Nullable<decimal> _RentRate;
        private Nullable<decimal> _AveragePrice;

        #endregion

        #region 对象属性
        /// <summary>
        /// 入住日期开始
        /// </summary>
        public Nullable<DateTime> BusinessStart
        {
            get
            { 
               return _BusinessStart; 
            }
            set
            {
                // No check that the start precedes BusinessEnd; either may be null independently.
                _BusinessStart = value;
            }
        }
        /// <summary>
        /// 入住日期结束
        /// </summary>
        public Nullable<DateTime> BusinessEnd
        {
            get
            {
                return _BusinessEnd; 
            }
            set
            {
                _BusinessEnd = value;
            }
        }
        /// <summary>
        /// 间数
        /// </summary>
        public Nullable<Int32> TotalRooms
        {
            get
            { 
               return _TotalRooms; 
            }
            set
            {
                _TotalRooms = value;
            }
        }
        /// <summary>
        /// 间夜
        /// </summary>
        public Nullable<decimal> TotalNights
        {
            get
            {
                return _TotalNights; 
            }
            set
            {
                _TotalNights = value;
            }
        }
        /// <summary>
        /// 总金额
        /// </summary>
        public Nullable<decimal> TotalRevenues
        {
            get
            { 
               return _TotalRevenues; 
            }
            set
            {
                _TotalRevenues = value;
            }
        }
        /// <summary>
        /// 出租率
        /// </summary>
        public Nullable<decimal> RentRate
        {
            get
            {
                return _RentRate; 
            }
            set
            {
                _RentRate = value;
            }
        }
        /// <summary>
        /// 均价
        /// </summary>
        public Nullable<decimal> AveragePrice
        {
            get
            { 
               return _AveragePrice; 
            }
            set
            {
                _AveragePrice = value;
            }
        }
        #endregion

    }
}
