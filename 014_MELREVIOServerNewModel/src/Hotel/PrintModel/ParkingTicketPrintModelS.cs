namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Parking ticket. All values are text that is printed as given, and none of them are checked.
    /// </summary>
    public class ParkingTicketPrintModelS : BasePrintModelS
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        public string CarNo { get; set; }
        /// <summary>
        /// 停车场门号
        /// </summary>
        public string ParkingLot { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 入店时间
        /// </summary>
        public string RegisterTime { get; set; }
        /// <summary>
        /// 计价时间
        /// </summary>
        public string PointTime { get; set; }
        /// <summary>
        /// 停车价格
        /// </summary>
        public string ParkingRate { get; set; }
        /// <summary>
        /// 营业员
        /// </summary>
        public string Cashier { get; set; }


        /// <summary>
        /// 停车单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 停车编号
        /// </summary>
        public string ParkingNo { get; set; }
    }
}
