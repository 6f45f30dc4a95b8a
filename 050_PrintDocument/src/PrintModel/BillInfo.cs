// 前台单据打印模型（PrintDocument.PrintModel）：CommonPrint 及其调用方（006、039、051）用的旧名。
// 账单行与服务端模型 BillInfoS 是同一个东西，这里只立旧名。
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.PrintModel
{
    /// <summary>
    /// 账单行（消费时间、房号、项目、金额、打印格式……），成员见 BillInfoS
    /// </summary>
    public class BillInfo : BillInfoS
    {
    }
}
