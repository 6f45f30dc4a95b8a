using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.KitchenPrint
{
    /// <summary>
    /// Links a stall code to a related code within one hotel and site. Nothing here checks for
    /// duplicate links.
    /// </summary>
    [Serializable]
    public sealed class YPStallDishConfig
    {
        /// <summary>
        /// ID--有厨打认领非空
        /// PK
        /// </summary>
        public long? Id { get; set; }
        /// <summary>
        /// 打印档口编码
        /// </summary>
        public string StallCode { get; set; }
        /// <summary>
        /// 关联编码
        /// </summary>
        public string RelatedCode { get; set; }
        /// <summary>
        /// 酒店编码--有厨打认领非空
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 门店编码--有厨打认领非空
        /// </summary>
        public string SiteCode { get; set; }
    }
}
