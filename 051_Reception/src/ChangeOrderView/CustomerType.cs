// 补写：首次提交缺少客户类型枚举 CustomerType，按调用方（FakeGuaWindow、FakePayDepositWindow 选客户时的
// GuestState.State/StateList）写出；值取 Common.CommonViewModel.SelectCustomerVm 的编号：2 单位、3 中介、4 会员。
namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 客户类型
    /// </summary>
    public enum CustomerType
    {
        /// <summary>
        /// 单位
        /// </summary>
        Company = 2,
        /// <summary>
        /// 中介
        /// </summary>
        Medium = 3,
        /// <summary>
        /// 会员
        /// </summary>
        Member = 4
    }
}
