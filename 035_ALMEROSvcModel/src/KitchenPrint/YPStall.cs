using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.KitchenPrint
{
    /// <summary>
    /// Plain stall record: its properties raise no change notification, unlike YPStallPrintConfig.
    /// </summary>
    [Serializable]
    public sealed class YPStall
    {
        /// <summary>
        /// ID--有厨打认领非空
        /// PK
        /// </summary>
        public long? Id { get; set; }
        /// <summary>
        /// 档口编码--有厨打认领非空
        /// </summary>
        public string StallCode { get; set; }
        /// <summary>
        /// 档口名称--有厨打认领非空
        /// </summary>
        public string StallName { get; set; }
        /// <summary>
        /// 档口编号--有厨打认领非空
        /// </summary>
        public string StallNumber { get; set; }
        /// <summary>
        /// 配置模式--2对菜细
        /// </summary>
        public short? ConfigMode { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creator { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 酒店编码--有厨打认领非空
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 门店编码--有厨打认领非空
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 创建者
        /// </summary>
        public string CreatorName { get; set; }
    }
}
