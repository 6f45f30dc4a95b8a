/*
 * Snapshot of a member account in which every field is text, including balance, points and gift
 * money, so any sum or comparison needs parsing first. Alongside the hotel and card data it
 * carries identity fields such as name, ID number, mobile, sex and openid, plus an order id.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class memberinfoResp
    {
        public string hotelCode { get; set; }

        public string cardNumber { get; set; }

        public string password { get; set; }

        public string mobile { get; set; }

        public string integral { get; set; }

        public string money { get; set; }

        public string memberTypeCode { get; set; }

        public string memberTypeName { get; set; }

        public string memberCode { get; set; }

        public string name { get; set; }

        public string idNumber { get; set; }

        public string orderid { get; set; }

        public string openid { get; set; }

        public string sex { get; set; }

        public string giftMoney { get; set; }
    }
}
