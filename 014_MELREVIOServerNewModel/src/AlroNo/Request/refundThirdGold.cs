/*
 * Refunds money on an order, giving both payNo and returnPayNo and a returnDiscountMoney amount;
 * its type field is spelled bussinessType, unlike businessType elsewhere.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class refundThirdGold
    {
        public string hotelCode { get; set; }
        public string orderId { get; set; }
        public string money { get; set; }
        public string remark { get; set; }
        public string bussinessType { get; set; }
        public string key { get; set; }
        public string payNo { get; set; }
        public string returnPayNo { get; set; }
        public string returnDiscountMoney { get; set; }

    }
}
