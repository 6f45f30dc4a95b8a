using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// The amounts are non-nullable decimals, so a missing value reads as 0 and cannot be told
    /// apart from a real zero. InTime and OutTime are nullable, so null means no time was recorded.
    /// </summary>
    public class ShiftDetailByClassRpt
    {
        /// <summary>
        /// 预订号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 客源
        /// </summary>
        public string GuestSource { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo { get; set; }

        /// <summary>
        /// 房型
        /// </summary>
        public string RoomType { get; set; }     

        /// <summary>
        /// 入住类型
        /// </summary>
        public string CheckInType {get;set;}


        /// <summary>
        /// 房价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 顾客姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime? InTime { get; set; }       

        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime? OutTime { get; set; }

        /// <summary>
        /// 房费
        /// </summary>
        public decimal Ff { get; set; }

        /// <summary>
        /// 消费
        /// </summary>
        public decimal Xf { get; set; }

        /// <summary>
        /// 应收现金
        /// </summary>
        public decimal YsXJ { get; set; }


        /// <summary>
        /// 应收银行卡
        /// </summary>
        public decimal YsYhk { get; set; }


        /// <summary>
        /// 应收微信
        /// </summary>
        public decimal YsWx { get; set; }


        /// <summary>
        /// 应收支付宝
        /// </summary>
        public decimal YsAli { get; set; }


        /// <summary>
        /// 应收预授权
        /// </summary>
        public decimal YsYsq { get; set; }


        /// <summary>
        /// 应收会员
        /// </summary>
        public decimal YsHy { get; set; }


        /// <summary>
        /// 应收优惠券
        /// </summary>
        public decimal YsYhq { get; set; }

        /// <summary>
        /// 交款现金
        /// </summary>
        public decimal JsXJ { get; set; }


        /// <summary>
        /// 交款银行卡
        /// </summary>
        public decimal JsYhk { get; set; }


        /// <summary>
        /// 交款微信
        /// </summary>
        public decimal JsWx { get; set; }


        /// <summary>
        /// 交款支付宝
        /// </summary>
        public decimal JsAli { get; set; }


        /// <summary>
        /// 交款会员
        /// </summary>
        public decimal JsHy { get; set; }


        /// <summary>
        /// 交款挂账
        /// </summary>
        public decimal JsGz { get; set; }

        /// <summary>
        /// 交款免单
        /// </summary>
        public decimal JsMd { get; set; }

        /// <summary>
        /// 交款其它
        /// </summary>
        public decimal JsQt { get; set; }
    }
}
