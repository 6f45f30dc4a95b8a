// Stand-in: MeiTuanModel was missing from the first commit (namespace MELREVIO.Server.Models.OTA,
// which nothing declared). Its callers (022 OrderCaptureService.SaveByCatchOTAOrder, 041
// OrderCaptureClientService) only pass a list of it to the service and read none of its members,
// so it declares none.
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.OTA
{
    /// <summary>
    /// 美团订单: one OTA order captured from Meituan, saved through SaveByCatchOTAOrder.
    /// </summary>
    [Serializable]
    public class MeiTuanModel : BaseViewModel
    {
    }
}
