/*
 * Booking record for one order. It holds the hotel, member, room type, stay dates, hold time, room
 * count, limits, source, state and type, plus the hotel's name, phone and address. Every field is
 * a string, counts and dates included, so callers must parse values before comparing dates or
 * summing counts.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class orderDetail
    {
        public string hotelCode { get; set; }

        public string orderNumber { get; set; }

        public string memberCode { get; set; }

        public string roomTyperCode { get; set; }

        public string roomTypeName { get; set; }

        public string beginDate { get; set; }

        public string endDate { get; set; }

        public string keepTime { get; set; }

        public string orderCount { get; set; }

        public string roomCreditLimit { get; set; }

        public string giftFlashLimit { get; set; }

        public string orderSource { get; set; }

        public string orderState { get; set; }

        public string orderType { get; set; }

        public string orderTime { get; set; }

        public string hotelName { get; set; }

        public string hotelTel { get; set; }

        public string hotelAdress { get; set; }

    }
}
