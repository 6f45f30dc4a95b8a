// 补写：首次提交缺少此类（MELREVIO.Server.Models.OTA.MeiTuanModel；首次提交里没有声明这个命名空间），按调用方（022 OrderCaptureService.SaveByCatchOTAOrder、
// 041 OrderCaptureClientService）写出。调用方只把它的列表传给服务，不读它的任何成员，所以它不声明成员。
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
