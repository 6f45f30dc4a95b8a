/*
 * One system parameter for a hotel and site, identified by Code and Name. It holds up to three
 * string values at successive levels, none of which is parsed or validated here.
 */
namespace ALMERO.SvcModel.Wxdc.Data
{
    public class WxSysParaModel
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 一级值
        /// </summary>
        public string FirstValue { get; set; }
        /// <summary>
        /// 二级值
        /// </summary>
        public string SecondValue { get; set; }
        /// <summary>
        /// 三级值
        /// </summary>
        public string ThirdValue { get; set; }
        public string SiteCode { get; set; }
        public string HotelCode { get; set; }
    }
}
