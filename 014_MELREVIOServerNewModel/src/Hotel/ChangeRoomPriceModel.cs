/*
 * Backs one room's price change. It holds the stay (order, hotel, room, room type, check-in and
 * due check-out times), a list of dates plus three single dates, and a selection state. It also
 * holds price settings: standard type, standard, market type, price code and name, a nullable
 * RoompriceSecrecy value, member and unit account numbers, medi code and room price code. It
 * derives from BaseViewModel, and every setter stores the new value in its field and then calls
 * RaisePropertyChanged with the property's own name, so each assignment is announced.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 改价类
    /// </summary>
    public class ChangeRoomPriceModel : BaseViewModel
    {
        private long id;

        private string order_no;

        private string hotelcode;
        private string room_no;

        /// <summary>
        /// 房型编号
        /// </summary>
        private string room_type_code;

        /// <summary>
        /// 房型名称
        /// </summary>
        private string room_type_title;

        /// <summary>
        /// 日期集合
        /// </summary>
        private List<DateModel> datelist;


        /// <summary>
        /// ProDate, ToDate and NextDate each hold a single DateModel apart from DateList; nothing
        /// in this class keeps them in step with the list or with each other.
        /// </summary>
        private DateModel prodate;


        private DateModel todate;


        private DateModel nextdate;


        /// <summary>
        /// This is false until set, and it notifies under the name IsSelected like every other
        /// setter.
        /// </summary>
        private bool isselected;

        /// <summary>
        /// 日审期间房价标准
        /// </summary>
        private int standard_type;

        /// <summary>
        /// 入住时间
        /// </summary>
        private DateTime check_in_time;

        /// <summary>
        /// 应离时间
        /// </summary>
        private DateTime due_check_out_time;

        private string standard;

        private string market_type;

        private string code;

        private string name;

        /// <summary>
        /// The value is a nullable short, so null (nothing given) is kept distinct from 0.
        /// </summary>
        private Int16? roomprice_secrecy;

        private string member_acc_no;

        private string unit_acc_no;

        private string medi_code;

        private string room_price_code;

        public long Id
        {
            get { return id; }
            set
            {
                // The field is written before RaisePropertyChanged, so a handler that reads Id
                // during the notification already sees the new value; every setter in this class
                // keeps that order.
                id = value;
                // The notification is raised on every assignment, even when the value is
                // unchanged, because no equality check comes first.
                RaisePropertyChanged("Id");
            }
        }

        public string OrderNo
        {
            get { return order_no; }
            set
            {
                order_no = value;
                // The name is a plain string literal that the compiler does not check, so renaming
                // the property means updating this "OrderNo" text by hand.
                RaisePropertyChanged("OrderNo");
            }
        }

        public string HotelCode
        {
            get { return hotelcode; }
            set
            {
                hotelcode = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string RoomNo
        {
            get { return room_no; }
            set
            {
                room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        public string RoomTypeCode
        {
            get { return room_type_code; }
            set
            {
                room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public string RoomTypeTitle
        {
            get { return room_type_title; }
            set
            {
                room_type_title = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }

        public List<DateModel> DateList
        {
            get { return datelist; }
            set
            {
                // This replaces only the list reference. Adding or removing items on the existing
                // list does not go through this setter and so raises nothing.
                datelist = value;
                RaisePropertyChanged("DateList");
            }
        }

        public DateModel ProDate
        {
            get { return prodate; }
            set
            {
                prodate = value;
                RaisePropertyChanged("ProDate");
            }
        }

        public DateModel ToDate
        {
            get { return todate; }
            set
            {
                todate = value;
                RaisePropertyChanged("ToDate");
            }
        }

        public DateModel NextDate
        {
            get { return nextdate; }
            set
            {
                nextdate = value;
                RaisePropertyChanged("NextDate");
            }
        }

        public bool IsSelected
        {
            get { return isselected; }
            set
            {
                isselected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// The public name StandType differs from the field standard_type, and the notification
        /// uses "StandType" to match the property. It is an int kept separate from the string
        /// Standard below.
        /// </summary>
        public int StandType
        {
            get { return standard_type; }
            set
            {
                standard_type = value;
                RaisePropertyChanged("StandType");
            }
        }

        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime CheckInTime
        {
            get { return check_in_time; }
            set
            {
                check_in_time = value;
                RaisePropertyChanged("CheckInTime");
            }
        }

        /// <summary>
        /// 应离时间
        /// </summary>
        public DateTime DueCheckOutTime
        {
            // Like CheckInTime, this is a non-nullable DateTime, so an unset value reads as
            // DateTime.MinValue.
            get { return due_check_out_time; }
            set
            {
                due_check_out_time = value;
                RaisePropertyChanged("DueCheckOutTime");
            }
        }

        public string Standard
        {
            get { return standard; }
            set
            {
                standard = value;
                RaisePropertyChanged("Standard");
            }
        }

        public string MarketType
        {
            get { return market_type; }
            set
            {
                market_type = value;
                RaisePropertyChanged("MarketType");
            }
        }

        /// <summary>
        /// 价格码
        /// </summary>
        public string Code
        {
            get { return code; }
            set
            {
                code = value;
                RaisePropertyChanged("Code");
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        public Int16? RoompriceSecrecy
        {
            get { return roomprice_secrecy; }
            set
            {
                // Assigning null also raises the notification, so listeners see the value being
                // cleared.
                roomprice_secrecy = value;
                RaisePropertyChanged("RoompriceSecrecy");
            }
        }

        public string MemberAccNo
        {
            get { return member_acc_no; }
            set
            {
                member_acc_no = value;
                RaisePropertyChanged("MemberAccNo");
            }
        }

        public string UnitAccNo
        {
            get { return unit_acc_no; }
            set
            {
                unit_acc_no = value;
                RaisePropertyChanged("UnitAccNo");
            }
        }

        public string MediCode
        {
            get { return medi_code; }
            set
            {
                medi_code = value;
                RaisePropertyChanged("MediCode");
            }
        }

        public string RoomPriceCode
        {
            get { return room_price_code; }
            set
            {
                // This is separate from Code; the two strings are set independently and neither
                // setter touches the other.
                room_price_code = value;
                RaisePropertyChanged("RoomPriceCode");
            }
        }
    }
}
