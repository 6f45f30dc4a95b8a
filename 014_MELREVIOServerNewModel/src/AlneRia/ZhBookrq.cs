using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlneRia
{
    /// <summary>
    /// 总表   订单信息
    /// </summary>
    public class ZhBookrq
    {
        /// <summary>
        /// 序列号  
        /// </summary>
        public string serialVersion { get; set; }
        /// <summary>
        /// id 原为 beId
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 酒店ID
        /// </summary>
        public string zhHotelCode { get; set; }
        /// <summary>
        /// 酒店编号
        /// </summary>
        public string hotelCode { get; set; }
        /// <summary>
        /// 渠道
        /// </summary>
        public string channel { get; set; }
        /// <summary>
        ///  中软订单id
        /// </summary>
        public string zhOrderId { get; set; }
        /// <summary>
        /// 本方订单Id
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 支付方式 
        /// </summary>
        public string payType { get; set; }
        /// <summary>
        /// 房型编号
        /// </summary>
        public string zhRoomTypeCode { get; set; }
        /// <summary>
        /// 房价编号 
        /// </summary>
        public string ratePlanCode { get; set; }
        /// <summary>
        /// 成人数
        /// </summary>
        public int adultCount { get; set; }
        /// <summary>
        /// 儿童数
        /// </summary>
        public int childrenCount { get; set; }
        /// <summary>
        /// 担保方式
        /// </summary>
        public string guaranteeType { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public decimal amountAfterTax { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string currencyCode { get; set; }
        /// <summary>
        /// 最晚到店时间
        /// </summary>
        public DateTime latestArriveTime { get; set; }
        /// <summary>
        /// 入店日期
        /// </summary>
        public DateTime checkIn { get; set; }
        /// <summary>
        /// 离店日期
        /// </summary>
        public DateTime checkOut { get; set; }
        /// <summary>
        /// 预定房间数
        /// </summary>
        public int roomNum { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        public string passFlag { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime passTime { get; set; }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        public DateTime createTime { get; set; }
        /// <summary>
        /// 总表1 关联人员表
        /// </summary>
        public List<ZhBookrqPerson> zhBookrqPersons { get; set; }
        /// <summary>
        /// 总表1 关联 日明细表
        /// </summary>
        public List<ZhOrderDetails> zhOrderDetailses { get; set; }
    }
}
