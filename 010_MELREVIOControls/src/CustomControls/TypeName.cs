// 补写：首次提交缺少排序选项类 TypeName，按调用方（018 DishManageVM、DishCookingManageViewVM，020 DiscountSetManagementViewVM，
// 023 AllotVM、GoodsManageVM、ReturnGoodsVM、SaleOutWarehouseVM 的 SortList，以 new TypeName { Name = ..., Id = ... } 填排序列表，
// 各调用方都引入本命名空间）写出。Id 为排序列绑定的属性名，Name 为显示名；是否另有成员无从得知。
namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 排序选项
    /// </summary>
    public class TypeName
    {
        /// <summary>
        /// 排序列（属性名）
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 显示名
        /// </summary>
        public string Name { get; set; }
    }
}
