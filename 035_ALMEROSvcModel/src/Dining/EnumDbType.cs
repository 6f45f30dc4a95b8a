// 补写：首次提交缺少 ALMERO.SvcModel.Dining.EnumDbType（031 的附加费明细报表查区域时用）。
// YNFlag.N 用作 IsDelete 的“未删除”，与各调用方直接写的 IsDelete = 0 一致。
namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 餐饮库字段取值
    /// </summary>
    public class EnumDbType
    {
        /// <summary>
        /// 是否标记
        /// </summary>
        public enum YNFlag
        {
            /// <summary>
            /// 否（如 IsDelete 未删除）
            /// </summary>
            N = 0,
        }
    }
}
