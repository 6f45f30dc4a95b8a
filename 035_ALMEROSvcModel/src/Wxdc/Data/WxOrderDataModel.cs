using System;

namespace ALMERO.SvcModel.Wxdc.Data
{
  /// <summary>
  /// Order list row. WxTotalConsume is a preformatted string here, unlike the int totals in the
  /// request models.
  /// </summary>
  public class WxOrderDataModel
  {    
        /// <summary>
        /// 门店编号
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 连锁号
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public String WxDiningType { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string SiteName { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string StateName { get; set; }

        /// <summary>
        ///门店图片
        /// </summary>
        public byte[] PhotoByte { get; set; }

        public string WxTotalConsume { get; set; }

        /// <summary>
        /// 取消类型     true 用户端取消   false 门店取消
        /// </summary>
        public int CancleType { get; set; }

  }
}
