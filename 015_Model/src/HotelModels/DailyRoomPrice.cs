/*
 * Holds one date's room price as a bindable object: a Date, a nullable NewPrice beside non-null
 * OriPrice and StandPrice, and weekday, flag and id values. Every setter stores the value and then
 * calls RaisePropertyChanged from BaseViewModel with the property's name as a literal string. It
 * does so on every assignment, even when the value is unchanged. No property is computed from
 * another, so callers must keep WeekDay consistent with Date themselves.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace Model.HotelModels
{
    public class DailyRoomPrice : BaseViewModel
    {
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Date
        {
            get { return date; }
            set { date = value; RaisePropertyChanged("Date"); }
        }

        private DateTime date;
        /// <summary>
        /// 新价格
        /// </summary>
        public decimal? NewPrice
        {
            get { return newprice; }
            set { newprice = value; RaisePropertyChanged("NewPrice"); }
        }
        /// <summary>
        /// Nullable unlike the other prices, so a missing value stays distinct from a price of
        /// zero.
        /// </summary>
        private decimal? newprice;
        /// <summary>
        /// 原价格
        /// </summary>
        public decimal OriPrice
        {
            get { return oriprice; }
            set { oriprice = value; RaisePropertyChanged("OriPrice"); }
        }
        private decimal oriprice;
        /// <summary>
        /// 标准价格
        /// </summary>
        public decimal StandPrice
        {
            get { return standprice; }
            set { standprice = value; RaisePropertyChanged("StandPrice"); }
        }
        private decimal standprice;
        /// <summary>
        /// 星期几
        /// </summary>
        public int WeekDay
        {
            get { return weekday; }
            set { weekday = value; RaisePropertyChanged("WeekDay"); }
        }

        private int weekday;
        /// <summary>
        /// 使用状态
        /// </summary>
        public int UserFlag
        {
            get { return useflag; }
            // Backed by a field spelled useflag but announced as "UserFlag", so anything listening
            // must use the property name, not the field's.
            set { useflag = value; RaisePropertyChanged("UserFlag"); }
        }
        private int useflag;
        /// <summary>
        /// 手工价
        /// </summary>
        public int IsHandPrice
        {
            get { return ishandprice; }
            set { ishandprice = value; RaisePropertyChanged("IsHandPrice"); }
        }
        private int ishandprice;

        public bool IsUpGrade
        {
            get { return isUpGrade; }
            set { isUpGrade = value; RaisePropertyChanged("IsUpGrade"); }
        }
        /// <summary>
        /// Starts true, while every other field in this class starts at its type default, such as
        /// null, 0 or DateTime.MinValue.
        /// </summary>
        private bool isUpGrade = true;
        /// <summary>
        /// 标识
        /// </summary>
        public long Id
        {
            get { return id; }
            set { id = value; RaisePropertyChanged("Id"); }
        }
        private long id;
    }
}
