/*
 * Holds a hotel, room and month date with a decimal night total as a bindable model with plain
 * backing fields and no validation or change tracking. Only HotelCode, RoomCode, RoomNo and
 * TotalNight raise property-changed notifications; Id, DateByMonth, CreateTime and LastUpdateTime
 * assign silently.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.Models.Room
{
    [Serializable()]
    public class TRRoomSale : BaseViewModel
    {
        private long id;
        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue here and in both timestamps
        /// until assigned, and Id starts at zero.
        /// </summary>
        private DateTime date_by_month;
        private string hotel_code;
        private string room_code;
        private string room_no;
        private decimal total_night;
        private DateTime create_time;
        private DateTime last_update_time;

        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        public DateTime DateByMonth
        {
            get { return date_by_month; }
            set { date_by_month = value; }
        }
        public string HotelCode
        {
            get { return hotel_code; }
            set { hotel_code = value; RaisePropertyChanged("HotelCode"); }
        }
        public string RoomCode
        {
            get { return room_code; }
            set { room_code = value; RaisePropertyChanged("RoomCode"); }
        }
        public string RoomNo
        {
            get { return room_no; }
            set { room_no = value; RaisePropertyChanged("RoomNo"); }
        }
        /// <summary>
        /// TotalNight is a decimal, so fractional night counts are stored exactly.
        /// </summary>
        public decimal TotalNight
        {
            get { return total_night; }
            set { total_night = value; RaisePropertyChanged("TotalNight"); }
        }
        public DateTime CreateTime
        {
            get { return create_time; }
            set { create_time = value; }
        }
        public DateTime LastUpdateTime
        {
            get { return last_update_time; }
            set { last_update_time = value; }
        }
    }
}
