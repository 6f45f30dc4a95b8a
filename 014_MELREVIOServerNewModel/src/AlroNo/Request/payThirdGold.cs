/*
 * Records a payment on an order, identified by payNo and tagged with businessType and source;
 * money and reduceMoney are kept as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class payThirdGold
    {
        public string hotelCode { get; set; }
        public string orderId { get; set; }
        public string money { get; set; }
        public string remark { get; set; }
        public string key { get; set; }
        public string reduceMoney { get; set; }
        public string payNo { get; set; }
        public string businessType { get; set; }
        public string source { get; set; }
    }
}
