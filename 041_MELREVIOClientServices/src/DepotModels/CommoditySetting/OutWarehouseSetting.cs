/*
 * Bindable holder for how a commodity draws stock out of a warehouse: the goods' code and name,
 * the outbound warehouse's code and name, the goods' available units, and the chosen unit. Every
 * setter stores its value and raises a change notification under the property's name, so a bound
 * form refreshes field by field. The constructor creates an empty unit list, so bindings and
 * callers can add units before any list is assigned. CommoditySettingModel exposes one instance as
 * GoodsInfo and creates a new one each time its Init runs.
 */
using GalaSoft.MvvmLight.CommandWpf;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using System.Windows;

namespace MELREVIO.Client.Services.DepotModels.CommoditySetting
{
    /// <summary>
    /// 出库商品设置
    /// </summary>
    public class OutWarehouseSetting : BaseViewModel
    {
        #region 构造方法
        public OutWarehouseSetting()
        {
            // Created empty here so GoodsUnitList is not null on a fresh instance; the setter
            // below can still replace it with any value, null included.
            _goodsUnitlist = new ObservableCollection<GoodsUnitRela>();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 物品名称
        /// </summary>
        private string _goodsName;

        /// <summary>
        /// 物品编码
        /// </summary>
        private string _goodsCode;

        /// <summary>
        /// 出库仓库编码
        /// </summary>
        private string _outWarehouseCode;

        /// <summary>
        /// 出库仓库名称
        /// </summary>
        private string _outWarehouseName;

        /// <summary>
        /// 单位名称集合
        /// </summary>
        private ObservableCollection<GoodsUnitRela> _goodsUnitlist;

        /// <summary>
        /// 选中的单位名称
        /// </summary>
        private GoodsUnitRela _SelectGoodsUnit;

        /// <summary>
        /// 物品名称
        /// </summary>
        public string GoodsName
        {
            get { return this._goodsName; }
            set
            {
                this._goodsName = value;
                base.RaisePropertyChanged("GoodsName");
            }
        }

        /// <summary>
        /// 物品编码
        /// </summary>
        public string GoodsCode
        {
            get { return this._goodsCode; }
            set
            {
                // GoodsCode and GoodsName are stored independently; setting the code does not look
                // up or change the name, and the same holds for the warehouse code and name.
                this._goodsCode = value;
                base.RaisePropertyChanged("GoodsCode");
            }
        }

        /// <summary>
        /// 出库仓库编码
        /// </summary>
        public string OutWarehouseCode
        {
            get { return this._outWarehouseCode; }
            set
            {
                this._outWarehouseCode = value;
                base.RaisePropertyChanged("OutWarehouseCode");
            }
        }

        /// <summary>
        /// 出库仓库名称
        /// </summary>
        public string OutWarehouseName
        {
            get { return this._outWarehouseName; }
            set
            {
                this._outWarehouseName = value;
                base.RaisePropertyChanged("OutWarehouseName");
            }
        }

        /// <summary>
        /// 单位名称集合
        /// </summary>
        public ObservableCollection<GoodsUnitRela> GoodsUnitList
        {
            get
            {
                return this._goodsUnitlist;
            }
            set
            {
                // Replacing the list does not clear or check SelectGoodsUnit, so the selection can
                // refer to a row that is not in the new list.
                this._goodsUnitlist = value;
                base.RaisePropertyChanged("GoodsUnitList");
            }
        }

        /// <summary>
        /// 选中的单位名称
        /// </summary>
        public GoodsUnitRela SelectGoodsUnit
        {
            get
            {
                return _SelectGoodsUnit;
            }
            set
            {
                // The selected unit is not checked for membership in GoodsUnitList.
                _SelectGoodsUnit = value;
                RaisePropertyChanged("SelectGoodsUnit");
            }
        }
        #endregion
    }
}
