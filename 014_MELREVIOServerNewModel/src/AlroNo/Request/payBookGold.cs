/*
 * Pays money toward an order, with a reduceMoney amount and a card number and password; every
 * value, including the password, is a string.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
   public class payBookGold
    {
        public string hotelCode { get; set; }
        public string orderId { get; set; }
        public string money { get; set; }
        public string remark { get; set; }
        public string key { get; set; }
        public string reduceMoney { get; set; }
        public string cardno { get; set; }
        public string password { get; set; }
    }
}
