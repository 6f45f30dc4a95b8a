/*
 * Has the same three fields as roomPriceHourResp, kept as a separate type.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class roomPriceSpecialResp
    {
        public string roomType { get; set; }
        public string projectCode { get; set; }
        public string price { get; set; }
    }
}
