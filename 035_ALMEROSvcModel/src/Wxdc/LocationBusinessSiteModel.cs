/*
 * Describes a business site for display: its codes, name, address, business hours, a logo as raw
 * bytes and as a string, and WxOrderType. These auto-properties raise no change notifications,
 * even though the class derives from BaseViewModel.
 */
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Wxdc
{
    public sealed class LocationBusinessSiteModel : BaseViewModel
    {
        public string HotelCode { get; set; }
        public string SiteCode { get; set; }
        public string SiteName { get; set; }
        public string Address { get; set; }
        public string BusinessTime { get; set; }

        public byte[] LogByte { get; set; }

        public string Log { get; set; }

        /// <summary>
        /// 点餐方式 1：只支持到店点餐   2：包厢点餐 4：外卖点餐   
        /// </summary>
        public short? WxOrderType { get; set; }
    }
}
