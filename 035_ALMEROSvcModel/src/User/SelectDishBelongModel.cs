// 补写：首次提交缺少此类（ALMERO.SvcModel.User.SelectDishBelongModel），按调用方（027 DishBelongToView、DishBelongToViewVM，035 YUOrderDishes）写出。
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 菜品所属选项（补写：原工程缺此类；团餐外 Value 为 null，团餐内 Value 为 1）
    /// </summary>
    [Serializable]
    public class SelectDishBelongModel
    {
        public Nullable<Int16> Value { get; set; }

        public string Name { get; set; }
    }
}
