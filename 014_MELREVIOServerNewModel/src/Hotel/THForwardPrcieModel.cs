namespace MELREVIO.Server.NewModel.Hotel
{
   /// <summary>
   /// This carries only identifiers: the hotel code plus a room category code and name. It holds no
   /// price. Prices are carried by THForwardPriceCommonModel.
   /// </summary>
   public class THForwardPrcieModel
    {
       /// <summary>
       /// 酒店code
       /// </summary>
        public string HotelCode { get; set; }

       /// <summary>
       /// 房间类别code
       /// </summary>
       public string Code { get; set; }

       /// <summary>
       /// 房间类别名称
       /// </summary>
       public string Name { get; set; }
    }
}
