using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// This is one store activity in memeberStoreActiveResp.Active.
    /// </summary>
    public class MemberActive
    {
        /// <summary>
        /// 活动编号
        /// </summary>
        public string actCode { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string actName { get; set; }
        /// <summary>
        /// 活动开始时间
        /// </summary>
        public DateTime startTime { get; set; }
        /// <summary>
        /// 活动结束时间
        /// </summary>
        public DateTime endTime { get; set; }
        /// <summary>
        /// 活动状态:通过网络返回的活动状态，分为插入行、选择、修改、删除4种状态。例：0(1通过服务器更新)
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 送积分数量
        /// </summary>
        public int pointNum { get; set; }
        /// <summary>
        /// 是否赠送积分:0赠送积分
        /// </summary>
        public bool isPointSend { get; set; }
        /// <summary>
        /// 是否赠送费用:0是1否
        /// </summary>
        public bool isMoneySend { get; set; }
        /// <summary>
        /// 赠送每一次消费金额:赠送费用与百分比两个不能同时为0
        /// </summary>
        public decimal moneyPerConsume { get; set; }
        /// <summary>
        /// 赠送消费金额百分比（%）
        /// </summary>
        public string moneyPercent { get; set; }
        /// <summary>
        /// 该活动赠送金额的账户
        /// </summary>
        public string moneyAccount { get; set; }
    }
    
    /// <summary>
    /// This is the store activity reply. Active lists the activities for the VIP card type shown.
    /// </summary>
    public class memeberStoreActiveResp
    {
        /// <summary>
        /// 酒店编码
        /// </summary>
        public string hotelCode
        {
            // The hotel code and name are plain strings from the reply.
            get;
            set;

        }
        /// <summary>
        /// 酒店名称
        /// </summary>
        public string hotelName
        {
            get;
            set;

        }
        /// <summary>
        /// 会员卡类型
        /// </summary>
        public string VIP
        {
            // VIP is the card type, and VIPacc is the card id.
            get;
            set;

        }
        /// <summary>
        /// 会员卡id
        /// </summary>
        public string VIPacc
        {
            get;
            set;

        }
        //活动信息单
        public List<MemberActive> Active { get; set; }
    }
}
