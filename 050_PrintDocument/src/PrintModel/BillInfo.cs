// 补写：首次提交缺少前台单据打印模型的账单行旧名（PrintDocument.PrintModel.BillInfo），按调用方（CommonPrint 及其调用方 006、039、051）写出。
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
