/*
 * Booking response for a single room type; the order id, date, code and name are all strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class bookrqResp
    {
        public string orderId { get; set; }

        public string inDate { get; set; }

        public string roomTypeCode { get; set; }

        public string roomTypeName { get; set; }
    }
}
