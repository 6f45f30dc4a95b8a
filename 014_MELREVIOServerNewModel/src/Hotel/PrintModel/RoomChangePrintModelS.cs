/*
 * Room change print data on BasePrintModelS. It holds the guest name and address, the original and
 * current room number, type and price, the operation date, operator, reason, front-desk phone and
 * hotel address, all as strings.
 */
namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    public class RoomChangePrintModelS : BasePrintModelS
    {
        public string Name { get; set; }

        public string Address { get; set; }

        public string OriginalRoomNo { get; set; }

        public string OriginalRoomType { get; set; }

        public string CurrentRoomNo { get; set; }

        public string CurrentRoomType { get; set; }

        public string OriginalPrice { get; set; }

        public string CurrentPrice { get; set; }

        public string OperationDate { get; set; }

        public string Operator { get; set; }

        public string Reason { get; set; }

        public string FrontTel { get; set; }

        public string HotelAddress { get; set; }
    }
}
