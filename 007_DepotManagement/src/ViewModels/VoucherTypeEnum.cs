// 补写：首次提交缺少 VoucherTypeEnum，按调用方（OverDeatilViewModel：VoucherTypeEnum.盘盈 / 盘亏 转 int 存入 LossOverClient.VoucherType）写出。
// 取值照 LossOverDetailViewModel 对同一字段的写法：入（In 选中）为 1，出（Out 选中）为 2；OverDeatilViewModel 入为盘盈、出为盘亏，故盘盈 = 1、盘亏 = 2。
namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 报损报溢单据类型
    /// </summary>
    public enum VoucherTypeEnum
    {
        盘盈 = 1,
        盘亏 = 2
    }
}
