using System.Collections.Generic;
namespace ALMERO.SvcModel.KitchenPrint
{
    /// <summary>
    /// 厨打账单菜品信息
    /// </summary>
    public class KitchenPrintDishInfoModel
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishCode { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public short? DishFlag { get; set; }
        /// <summary>
        /// 菜品名
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNumber { get; set; }
        /// <summary>
        /// 菜品数量
        /// </summary>
        public decimal? Amount { get; set; }
        /// <summary>
        /// 菜品单价
        /// </summary>
        public int? Price { get; set; }
        /// <summary>
        /// 菜品备注
        /// </summary>
        public string CookingRemark { get; set; }
        /// <summary>
        /// 是否是等叫菜品 0：非等叫菜品 1：等叫菜品
        /// </summary>
        public short? IsWaiting { get; set; }
        /// <summary>
        /// 菜品类型编码
        /// </summary>
        public string DishTypeCode { get; set; }
        /// <summary>
        /// 菜品类型名称
        /// </summary>
        public string DishTypeName { get; set; }
        /// <summary>
        /// 出菜序号
        /// </summary>
        public string UnitTitle { get; set; }
        /// <summary>
        /// 菜品的合计价格
        /// </summary>
        public int? SumMoney { get; set; }
        /// <summary>
        /// 退菜原因
        /// </summary>
        public string ReturnReason { get; set; }
        /// <summary>
        /// 菜品的套餐详情
        /// </summary>
        private List<KitchenPrintDishInfoModel> _menuDish_detail;
        /// <summary>
        /// 菜品的套餐详情
        /// </summary>
        public List<KitchenPrintDishInfoModel> MenuDishDetail
        {
            // May be null; a null value is stored and returned as is. Each entry uses this same
            // type, so set-menu details can nest.
            get { return _menuDish_detail; }
            set { _menuDish_detail = value; }
        }
        /// <summary>
        /// 菜品口味列表
        /// </summary>
        private List<KitchenPrintDishInfoModel> _cookList;
        /// <summary>
        /// 菜品口味列表
        /// </summary>
        public List<KitchenPrintDishInfoModel> CookList
        {
            // Uses the same dish type as the outer row and may be null.
            get { return _cookList; }
            set { _cookList = value; }
        }
        /// <summary>
        /// 是否是赠菜 0：非赠菜 1：赠菜
        /// </summary>
        public short? IsGiving { get; set; }
        /// <summary>
        /// 前端显示的数量
        /// </summary>
        public decimal? ViewAmount { get; set; }
        /// <summary>
        /// 剩余的数量
        /// </summary>
        public decimal? SurplusAmount { get; set; }
    }
}
