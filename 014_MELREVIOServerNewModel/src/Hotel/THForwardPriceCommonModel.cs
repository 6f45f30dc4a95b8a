using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 预定同步价格Model
    /// </summary>
   public class THForwardPriceCommonModel
    {
       /// <summary>
       /// 价格
       /// </summary>
       public decimal? Price { get; set; }

       /// <summary>
       /// 房间类型Code
       /// </summary>
       public string TypeCode { get; set; }

       /// <summary>
       /// 房型Code
       /// </summary>
       public string RoomTypeCode { get; set; }
    }
}
