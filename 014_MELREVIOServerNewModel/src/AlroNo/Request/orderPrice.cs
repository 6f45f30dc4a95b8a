/*
 * Asks for prices on an order or room type over a beginDate to endDate range, with typeCode and
 * type as separate string filters.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class orderPrice
    {
        public string hotelCode { get; set; }
        public string orderNo { get; set; }
        public string beginDate { get; set; }
        public string endDate { get; set; }
        public string typeCode { get; set; }
        public string roomTypeCode { get; set; }
        public string type { get; set; }
        public string key { get; set; }
    }
}
