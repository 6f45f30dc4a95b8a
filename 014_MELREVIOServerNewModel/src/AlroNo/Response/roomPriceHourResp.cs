/*
 * Returns a price string for one room type and project code.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class roomPriceHourResp
    {
        public string roomType { get; set; }
        public string projectCode { get; set; }
        public string price { get; set; }
    }
}
