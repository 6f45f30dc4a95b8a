/*
 * Returns a refund's payNo, returnPayNo, order number and money, all as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseThirdrefund
    {
        public string payNo { get; set; }
        public string orderNo { get; set; }
        public string returnPayNo { get; set; }
        public string money { get; set; }
    }
}
