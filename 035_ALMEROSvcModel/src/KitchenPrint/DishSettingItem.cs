using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.KitchenPrint
{
    /// <summary>
    /// 【设置档口出菜序号：菜品列表】中出菜序号列表行菜品对象
    /// </summary>
    public class DishSettingItem
    {
        /// <summary>
        /// 获取或设置 菜品编码
        /// </summary>
        public string DishNumber { get; set; }

        /// <summary>
        /// 获取或设置 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 获取或设置 菜品类别名称
        /// </summary>
        public string DishTypeName { get; set; }

        /// <summary>
        /// 获取或设置 档口名称
        /// </summary>
        public string StallName { get; set; }

        /// <summary>
        /// 获取或设置 集团编码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 获取或设置 门店编码
        /// </summary>
        public string SiteCode { get; set; }

        #region 构造函数
        /// <summary>
        /// Plain row of dish, type and stall names with no validation or change notification.
        /// </summary>
        public DishSettingItem() { }
        #endregion
    }
}
