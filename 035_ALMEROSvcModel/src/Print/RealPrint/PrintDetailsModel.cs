namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// One printed dish line. Number and prices are strings, so they print as given and are not
    /// recalculated.
    /// </summary>
    public class PrintDetailsModel
    {
        /// <summary>
        /// 菜品分类编号
        /// </summary>
        public string DishTypeCode { get; set; }

        /// <summary>
        /// 菜品分类名称
        /// </summary>
        public string DishTypeName { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishCode { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 单位编号
        /// </summary>
        public string UnitCode { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 菜品备注（只有该菜品点菜有的备注)
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否催菜标志列
        /// </summary>
        public string IsWaiting { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public string TotalMoney { get; set; }
    }
}
