/*
 * Cancels a payment on an order, passing returnPayNo and businessType along with the hotel,
 * orderId and key.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class cancelThirdGold
    {
        public string hotelCode { get; set; }
        public string orderId { get; set; }
        public string key { get; set; }
        public string returnPayNo { get; set; }
        public string businessType { get; set; }
    }
}
