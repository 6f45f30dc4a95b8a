/*
 * Describes one room price entry: room type, price, breakfast count and several codes. It is a
 * view model whose every setter stores the value and then calls RaisePropertyChanged from
 * BaseViewModel with that property's name.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class RoomPriceModelNew : BaseViewModel
    {
        #region Members
        private int type;
        /// <summary>
        /// Setters don't compare old and new values, so RaisePropertyChanged fires on every
        /// assignment, even when the value is the same.
        /// </summary>
        public int Type
        {
            get { return type; }
            set
            {
                type = value;
                // The name is a string literal. Renaming the property without changing this text
                // leaves notifications pointing at the old name.
                RaisePropertyChanged("Type");
            }
        }
        private string roomTypeCode;
        public string RoomTypeCode
        {
            get { return roomTypeCode; }
            set
            {
                roomTypeCode = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }
        private decimal roomPrice;
        /// <summary>
        /// decimal keeps the price exact in base ten; for example, 0.1m + 0.2m is exactly 0.3m,
        /// which float would not give.
        /// </summary>
        public decimal RoomPrice
        {
            get { return roomPrice; }
            set
            {
                roomPrice = value;
                RaisePropertyChanged("RoomPrice");
            }
        }
        /// <summary>
        /// No range check is made, so zero or negative breakfast counts are stored as given.
        /// </summary>
        private int breakFastNum;
        public int BreakFastNum
        {
            get { return breakFastNum; }
            set
            {
                breakFastNum = value;
                RaisePropertyChanged("BreakFastNum");
            }
        }

        private string checkInStandCode;
        public string CheckInStandCode
        {
            get { return checkInStandCode; }
            set
            {
                checkInStandCode = value;
                RaisePropertyChanged("CheckInStandCode");
            }
        }

        private string custormTypeCode;
        public string CustormTypeCode
        {
            get { return custormTypeCode; }
            set
            {
                custormTypeCode = value;
                RaisePropertyChanged("CustormTypeCode");
            }
        }

        private string eventCode;
        public string EventCode
        {
            get { return eventCode; }
            set
            {
                eventCode = value;
                RaisePropertyChanged("EventCode");
            }
        }

        private string roomPlan;
        public string RoomPlan
        {
            get { return roomPlan; }
            set
            {
                roomPlan = value;
                RaisePropertyChanged("RoomPlan");
            }
        }
        #endregion
    }
}
