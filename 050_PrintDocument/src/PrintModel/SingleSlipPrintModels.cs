// 补写：首次提交缺少前台单据打印模型中 CommonPrint 按单据类型转换的旧名（PrintDocument.PrintModel 的 DepositPrintModel 等），按调用方（CommonPrint）写出。
// 这些单据不带账单行列表，与服务端模型 *PrintModelS 是同一个东西，这里只立旧名。
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.PrintModel
{
    /// <summary>押金单（YJD）</summary>
    public class DepositPrintModel : DepositPrintModelS
    {
    }

    /// <summary>预订金单（YDJD）</summary>
    public class RightCircumstancesPrintModel : RightCircumstancesPrintModelS
    {
    }

    /// <summary>入住单（RZD、TEAMRZD、LFRZD）</summary>
    public class CheckInPrintModel : CheckInPrintModelS
    {
    }

    /// <summary>出入库单（CKD、RKD）</summary>
    public class GoodsInPrintModel : GoodsInPrintModelS
    {
    }

    /// <summary>预订单（YDD）</summary>
    public class DestinePrintModel : DestinePrintModelS
    {
    }

    /// <summary>积分兑换礼品单（JFDHLPD）</summary>
    public class PointsRedeemPrintModel : PointsRedeemPrintModelS
    {
    }

    /// <summary>会员登记单（HYDJD）</summary>
    public class VipRegistrationPrintModel : VipRegistrationPrintModelS
    {
    }

    /// <summary>会员充值单（HYCZD）</summary>
    public class VipRechargePrintModel : VipRechargePrintModelS
    {
    }

    /// <summary>预收款单（DWYSKD、ZJYSKD）</summary>
    public class PrePaymentPrintModel : PrePaymentPrintModelS
    {
    }

    /// <summary>换房单（HFD）</summary>
    public class RoomChangePrintModel : RoomChangePrintModelS
    {
    }
}
