using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// GuestResp
    /// </summary>
    public class GuestResp
    {
        /// <summary>
        /// 订单入住人信息
        /// </summary>
        public List<GuestItem> GuestList { get; set; }
    }
}
