/*
 * Cancels an order by hotel and orderId, giving the in date and cancel time as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class cancelBookrq
    {
        public string hotelCode { get; set; }
        public string orderId { get; set; }
        public string indate { get; set; }
        public string cancelTime { get; set; }
        public string key { get; set; }
    }
}
