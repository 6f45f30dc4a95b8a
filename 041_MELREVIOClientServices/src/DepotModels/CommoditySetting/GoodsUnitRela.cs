/*
 * A bindable row pairing a goods code with one unit's code and name. Each setter stores its value
 * and raises a change notification under the property's own name. OutWarehouseSetting keeps a list
 * of these rows and one selected row for the unit drop-down.
 */
using MELREVIO.Shared.BaseModel;


namespace MELREVIO.Client.Services.DepotModels.CommoditySetting
{
    /// <summary>
    /// 物品单位关系
    /// </summary>
    public class GoodsUnitRela : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// 物品编码
        /// </summary>
        private string _goods_code;
        /// <summary>
        /// 单位编码
        /// </summary>
        private string _unit_code;
        /// <summary>
        /// 单位名称
        /// </summary>
        private string _unit_name;

        /// <summary>
        /// 物品编码
        /// </summary>
        public string GoodsCode
        {
            get { return this._goods_code; }
            // The setters raise the notification on every assignment, even when the new value
            // equals the old one.
            set
            {
                this._goods_code = value;
                base.RaisePropertyChanged("GoodsCode");
            }
        }

        /// <summary>
        /// 单位编码
        /// </summary>
        public string UnitCode
        {
            get { return this._unit_code; }
            // UnitCode and UnitName are independent fields; setting one leaves the other
            // unchanged.
            set
            {
                this._unit_code = value;
                base.RaisePropertyChanged("UnitCode");
            }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get { return this._unit_name; }
            set
            {
                this._unit_name = value;
                base.RaisePropertyChanged("UnitName");
            }
        }

        #endregion
    }
}
