/*
 * Describes a refund on an order, giving a payNo, money and remark as strings, plus sincetype and
 * businesstype.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class Thirdrefund
    {
        public string hotelCode { get; set; }
        public string orderId { get; set; }
        public string money { get; set; }
        public string remark { get; set; }
        public string key { get; set; }
        public string payNo { get; set; }
        public string sincetype { get; set; }
        public string businesstype { get; set; }
    }
    
}
