using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
   /// <summary>
   /// Flat result row for a query on charges billed to a company account.
   /// </summary>
   public class UnitGuaQueryModel
   {
       /// <summary>
       ///单位名称
       /// </summary>
       public string HotelName { get; set; }
       /// <summary>
       ///单位挂账单位名称
       /// </summary>
       public string UnitName { get; set; }
       /// <summary>
       ///单位挂账单位档案样式名称
       /// </summary>
       public string ClassifyName { get; set; }
       /// <summary>
       ///入住时间
       /// </summary>
       public DateTime? IntTme { get; set; }
       /// <summary>
       ///离店时间
       /// </summary>
       public DateTime? OutTime { get; set; }
       /// <summary>
       ///消费时间
       /// </summary>
       public DateTime? ConsumeTime { get; set; }
       /// <summary>
       ///消费人
       /// </summary>
       public string CustomerName { get; set; }
       /// <summary>
       ///房间编号
       /// </summary>
       public string RoomNo { get; set; }
       /// <summary>
       ///房型
       /// </summary>
       public string RoomType { get; set; }
       /// <summary>
       ///消费金额
       /// </summary>
       public decimal Money { get; set; }
       /// <summary>
       ///账单编号
       /// </summary>
       public string OrderNo { get; set; }
       /// <summary>
       ///单据状态
       /// </summary>
       public short? IsSettle { get; set; }
       /// <summary>
       ///操作人姓名
       /// </summary>
       public string CreaterName { get; set; }
       /// <summary>
       ///门店名称
       /// </summary>
       public string SiteName { get; set; }
       /// <summary>
       ///OTA编码
       /// </summary>
       public string Ota { get; set; }
 
   }
}
