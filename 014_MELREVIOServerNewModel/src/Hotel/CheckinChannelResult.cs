/*
 * Carries one result row per channel: the channel name, the FF and XF amounts, nights, room count,
 * and the hotel name and code. Every property passes straight through to its field without checks.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class CheckinChannelResult
    {
        private string channel;
        private decimal ff;
        private decimal xf;
        /// <summary>
        /// Nights is a float while RoomCount is an int, so a row can hold a fractional night total
        /// such as 2.5 beside a whole room count.
        /// </summary>
        private float nights;
        private int roomcount;

        private string hotelname;
        private string hotel_code;

        public string Channel
        {
            get { return channel; }
            set { channel = value; }
        }
        public decimal FF
        {
            get { return ff; }
            set { ff = value; }
        }
        public decimal XF
        {
            get { return xf; }
            set { xf = value; }
        }
        public float Nights
        {
            get { return nights; }
            set { nights = value; }
        }
        public int RoomCount
        {
            get { return roomcount; }
            set { roomcount = value; }
        }

        public string HotelName
        {
            get { return hotelname; }
            set { hotelname = value; }
        }

        public string HotelCode
        {
            get { return hotel_code; }
            set { hotel_code = value; }
        }

    }
}
