/*
 * Asks for an hour price by project, room and room type; roomPriceHourResp carries the matching
 * fields.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class roomHourPrice
    {
        public string hotelCode { get; set; }
        public string projectCode { get; set; }
        public string roomNo { get; set; }
        public string roomTypeCode { get; set; }
        public string key { get; set; }
    }
}
