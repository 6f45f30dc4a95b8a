// 补写：首次提交缺少 ALMERO.SvcModel.Dining.EnumDbType（031 的附加费明细报表查区域、列附加费类型时用）。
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

        /// <summary>
        /// 账单菜品标记（附加费类型，SurchargeDetailModel.DishFlag）。打包费 3、配送费 4 同 027 FoodEntity.FoodFlag；
        /// 服务费、补最低消费无出处，取其余被点菜列表剔除的 1、2（027 AddChangeOrderVM 只列 DishFlag 0 或大于 4 的菜）
        /// </summary>
        public enum DishBillTypeFlag
        {
            ServeCharge = 1,
            LeastMonRepair = 2,
            PackingFlag = 3,
            DistributionFlag = 4,
        }
    }
}
