// 补写：首次提交缺少 ALMERO.Common.EnumType 下的这两个类型（036 只有 ReasonRemarkType、ReportPageType），按调用方
// （ReserveAlterDishVM：查默认做法的状态条件；QueryShiftProjectViewVM：交班项目明细的红冲条件）写出，只含调用到的成员。
// 数值取自本部分对同一字段直接写的数（见各成员注释）。
namespace ALMERO.Common.EnumType
{
    /// <summary>
    /// 数据状态
    /// </summary>
    public class DataStateType
    {
        public enum DataState
        {
            /// <summary>
            /// 可用：AlterDishVM 做同一查询（SelectYFDishCookDetailForList）写 State = 0
            /// </summary>
            可用 = 0
        }
    }
}

namespace ALMERO.Common.EnumType.Business
{
    /// <summary>
    /// 是否冲账（账务的 Red 字段）
    /// </summary>
    public enum IsComplaintMoney
    {
        /// <summary>
        /// 未冲账：别处以 Red != 1 取未冲账的账务（AccountsOrderVM.AccountsAndProperties、QueryAccVM），未冲账记为 0
        /// </summary>
        Not = 0
    }
}
