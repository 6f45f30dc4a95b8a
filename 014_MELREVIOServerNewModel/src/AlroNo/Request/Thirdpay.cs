/*
 * Describes a third-party payment for one hotel: business type, bar code and a money string, with
 * a key.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class Thirdpay
    {
        public string hotelCode { get; set; }
        public string business_type { get; set; }
        public string bar_code { get; set; }
        public string money { get; set; }
        public string key { get; set; }
    }
}
