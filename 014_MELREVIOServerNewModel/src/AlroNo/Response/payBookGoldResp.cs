/*
 * Booking result with the same order fields as orderDetail, except that it has keepDate instead of
 * keepTime. It has no gift limit and no hotel name, phone or address, and every value is a string.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class payBookGoldResp
    {
        public string hotelCode { get; set; }

        public string orderNumber { get; set; }

        public string memberCode { get; set; }

        public string roomTyperCode { get; set; }

        public string roomTypeName { get; set; }

        public string beginDate { get; set; }

        public string endDate { get; set; }

        public string keepDate { get; set; }

        public string orderCount { get; set; }

        public string roomCreditLimit { get; set; }

        public string orderSource { get; set; }

        public string orderState { get; set; }

        public string orderType { get; set; }

        public string orderTime { get; set; }
    }
}
