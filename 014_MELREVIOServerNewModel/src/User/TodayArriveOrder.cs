/*
 * Holds one guest arriving today: store, order and main-order numbers, mobile, check-in time,
 * name, room, room type, hold time, price, salesman, market and a meeting marker. It derives from
 * BaseViewModel. Each setter stores the value in its private field, then passes the property name
 * as a literal to RaisePropertyChanged. Nothing here filters by date, so "today" depends only on
 * what the caller assigns.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 今日抵达客人
    /// </summary>
    public class TodayArriveOrder : BaseViewModel
    {
        private string hotelcode;

        public string HotelCode
        {
            get { return hotelcode; }
            // Setters do not compare old and new values, so every assignment makes the call, even
            // when the value is the same.
            set
            {
                hotelcode = value;
                // The literal must match the property name. A renamed property with an unchanged
                // string passes the old name.
                RaisePropertyChanged("HotelCode");
            }
        }

        private string order_no;

        public string OrderNo
        {
            get { return order_no; }
            set
            {
                order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        private string mobile;

        public string Mobile
        {
            get { return mobile; }
            set
            {
                mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        /// <summary>
        /// InTime and KeepTime are not nullable, so an unset time reads DateTime.MinValue, not
        /// null.
        /// </summary>
        private DateTime in_time;

        public DateTime InTime
        {
            get { return in_time; }
            set
            {
                in_time = value;
                RaisePropertyChanged("InTime");
            }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string room_no;

        public string RoomNo
        {
            get { return room_no; }
            set
            {
                room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        private string room_type_title;

        public string RoomTypeTitle
        {
            get { return room_type_title; }
            set
            {
                room_type_title = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }

        private DateTime keep_time;

        public DateTime KeepTime
        {
            get { return keep_time; }
            set
            {
                keep_time = value;
                RaisePropertyChanged("KeepTime");
            }
        }

        /// <summary>
        /// Price is a non-nullable decimal, so it reads 0 when unset.
        /// </summary>
        private decimal price;

        public decimal Price
        {
            get { return price; }
            set
            {
                price = value;
                RaisePropertyChanged("Price");
            }
        }

        private string salesman;

        public string SalesMan
        {
            get { return salesman; }
            set
            {
                salesman = value;
                RaisePropertyChanged("SalesMan");
            }
        }

        private string market_name;

        public string MarketName
        {
            get { return market_name; }
            set
            {
                market_name = value;
                RaisePropertyChanged("MarketName");
            }
        }

        /// <summary>
        /// MainOrderNo and OrderNo are separate fields with no link enforced here, so they may be
        /// equal or differ.
        /// </summary>
        private string main_order_no;

        public string MainOrderNo
        {
            get { return main_order_no; }
            set
            {
                main_order_no = value;
                RaisePropertyChanged("MainOrderNo");
            }
        }

        /// <summary>
        /// IsMeeting is a nullable short, so null (unknown) is distinct from 0. Any number is
        /// stored unchanged.
        /// </summary>
        private short? is_meeting;
        /// <summary>
        /// 是否会议
        /// </summary>
        public short? IsMeeting
        {
            get { return is_meeting; }
            set
            {
                is_meeting = value;
                RaisePropertyChanged("IsMeeting");
            }
        }

    }
}
