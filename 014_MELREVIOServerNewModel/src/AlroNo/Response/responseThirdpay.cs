/*
 * Returns the payNo, order number and money of a payment.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseThirdpay
    {
        public string payNo { get; set; }
        public string orderNo { get; set; }
        public string money { get; set; }
    }
}
