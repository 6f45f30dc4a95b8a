/*
 * Holds one day's pricing for a date: a new, an original and a standard price, plus a weekday
 * number, two integer flags and an id. Each setter stores its value and then calls
 * RaisePropertyChanged from BaseViewModel with the property's name as a literal string. It
 * notifies on every assignment, even when the new value equals the old one.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class DateModel : BaseViewModel
    {
        DateTime date;
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Date
        {
            get { return date; }
            set
            {
                date = value;
                // The literal must match the property name exactly; if a property is renamed
                // without updating its string, listeners keyed on the new name get no
                // notification.
                RaisePropertyChanged("Date");
            }
        }

        decimal newprice;
        public decimal NewPrice
        {
            get { return newprice; }
            set
            {
                newprice = value;
                RaisePropertyChanged("NewPrice");
            }
        }

        decimal oriprice;
        public decimal OriPrice
        {
            get { return oriprice; }
            set
            {
                oriprice = value;
                RaisePropertyChanged("OriPrice");
            }
        }

        decimal standprice;
        public decimal StandPrice
        {
            get { return standprice; }
            set
            {
                standprice = value;
                RaisePropertyChanged("StandPrice");
            }
        }

        /// <summary>
        /// Plain int, so no range is enforced; callers decide which numbering of weekdays is used.
        /// </summary>
        int weekday;
        /// <summary>
        /// 周几
        /// </summary>
        public int WeekDay
        {
            get { return weekday; }
            set
            {
                weekday = value;
                RaisePropertyChanged("WeekDay");
            }
        }

        /// <summary>
        /// This field is spelled useflag, but it backs the property UserFlag, and the notification
        /// name is "UserFlag".
        /// </summary>
        int useflag;
        /// <summary>
        /// 是否为周末
        /// </summary>
        public int UserFlag
        {
            get { return useflag; }
            set
            {
                useflag = value;
                RaisePropertyChanged("UserFlag");
            }
        }

        /// <summary>
        /// Stored as an int rather than a bool, so any integer is accepted, not only 0 and 1.
        /// </summary>
        int ishandprice;
        /// <summary>
        /// 是否手动修改
        /// </summary>
        public int IsHandPrice
        {
            get { return ishandprice; }
            set
            {
                ishandprice = value;
                RaisePropertyChanged("IsHandPrice");
            }
        }

        long id;
        public long Id
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged("Id");
            }
        }
    }
}
