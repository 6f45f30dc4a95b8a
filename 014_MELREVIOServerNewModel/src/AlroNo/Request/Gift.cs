/*
 * Describes a gift redemption for a member account: the gift's name and code, the points used and
 * money, all as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class Gift
    {
        public string hotelCode { get; set; }
        public string memberAccNo { get; set; }
        public string giftName { get; set; }
        public string giftCode { get; set; }
        public string usePoint { get; set; }
        public string money { get; set; }
        public string key { get; set; }
    }
}
