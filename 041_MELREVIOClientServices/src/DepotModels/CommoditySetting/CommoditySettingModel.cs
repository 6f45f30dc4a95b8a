/*
 * Holds the form state for creating or editing a commodity: a working TWCommodity, drop-down lists
 * for category, sale point and business point, and the selected item in each list. Both
 * constructors call Init first. Init loads the category and sale point lists from the warehouse
 * and hotel services, builds the business point list locally, and puts a blank-code placeholder at
 * index 0 of all three lists. The constructors then set the selections. After that, changing a
 * selection through its property writes the chosen code into Commodity, so Commodity carries the
 * choices out of the form. GoodsInfo holds a separate outbound-goods setting that Init creates
 * fresh.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.Client.Services.DepotModels.CommoditySetting
{
    /// <summary>
    /// Code/name pair shown in the business point drop-down; the list Init builds starts with an
    /// entry whose code is an empty string.
    /// </summary>
    public class BusinessPoint //经营网点下拉选项
    {
        public string code { get; set; } //编码
        public string name { get; set; } //名称
    }
    /// <summary>
    /// 商品类
    /// </summary>
    public class CommoditySettingModel : BaseViewModel
    {
        #region 变量
        /// <summary>
        /// 商品分类集合
        /// </summary>
        private ObservableCollection<TWCommodityCategory> _CommodityCategoryList;
        /// <summary>
        /// 选中的商品分类
        /// </summary>
        private TWCommodityCategory _SelectedCommodityCategory;
        /// <summary>
        /// 选中的经营网点
        /// </summary>
        private BusinessPoint _SelectBusinessPoint;
        /// <summary>
        /// 经营网点集合
        /// </summary>
        private ObservableCollection<BusinessPoint> _BusinessPointList;
        /// <summary>
        /// 选中的销售点
        /// </summary>
        private THSettlement _SelectSalePoint;
        /// <summary>
        /// 销售点集合
        /// </summary>
        private ObservableCollection<THSettlement> _SalePointList;
        /// <summary>
        /// 商品
        /// </summary>
        private TWCommodity _Commodity;
        /// <summary>
        /// 出库商品设置
        /// </summary>
        private OutWarehouseSetting _goodsInfo;
        #endregion

        #region 属性
        /// <summary>
        /// 错误提示消息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Init must run before the selections below, because they index [0] and depend on the
        /// placeholder that Init inserts at the head of each list.
        /// </summary>
        public CommoditySettingModel()
        {
            Init();

            // Defaults for a new commodity: listed on shelf (IsHitShelve 1), every other flag 0,
            // and a sale price of 0.
            this._Commodity = new TWCommodity() { IsBargainingPrice = 0, IsHitShelve = 1, IsEmptyStock = 0, Sort = 0, IsEmployeePrice = 0, SalePrice = 0 };
            // The selections are written to the backing fields, not the properties, so the setters
            // never copy codes into Commodity here; the new commodity's category, sale point and
            // business point codes keep their TWCommodity defaults until the user picks something.
            this._SelectedCommodityCategory = this._CommodityCategoryList[0];
            this._SelectSalePoint = this._SalePointList[0];
            this._SelectBusinessPoint = this._BusinessPointList[0];
        }

        /// <summary>
        /// Edits made on the form go to a new TWCommodity built from updateCommodity's values, so
        /// they don't reach updateCommodity's own properties.
        /// </summary>
        public CommoditySettingModel(TWCommodity updateCommodity)
        {
            Init();

            this._Commodity = new TWCommodity()
            {
                Id = updateCommodity.Id,
                CommodityCode = updateCommodity.CommodityCode,
                CommodityName = updateCommodity.CommodityName,
                HotelCode = updateCommodity.HotelCode,
                Barcode = updateCommodity.Barcode,
                Spell = updateCommodity.Spell,
                CommodityUnitName = updateCommodity.CommodityUnitName,
                CategoryCode = updateCommodity.CategoryCode,
                BusinessPointCode = updateCommodity.BusinessPointCode,
                SalePointCode = updateCommodity.SalePointCode,
                SalePrice = updateCommodity.SalePrice,
                EmployeePrice = updateCommodity.EmployeePrice,
                IsBargainingPrice = updateCommodity.IsBargainingPrice,
                IsHitShelve = updateCommodity.IsHitShelve,
                GoodsCode = updateCommodity.GoodsCode,
                GoodsUnitCode = updateCommodity.GoodsUnitCode,
                OutWarehouseCode = updateCommodity.OutWarehouseCode,
                OutNumber = updateCommodity.OutNumber,
                Remark = updateCommodity.Remark,
                IsEmptyStock = updateCommodity.IsEmptyStock,
                Creater = updateCommodity.Creater,
                CreateTime = updateCommodity.CreateTime,
                Modifier = updateCommodity.Modifier,
                ModifyTime = updateCommodity.ModifyTime,
                Sort = updateCommodity.Sort,
                IsEmployeePrice = updateCommodity.IsEmployeePrice
            };

            // Init loads only categories with IsDelete 0. A commodity whose CategoryCode isn't
            // among them, or is null, falls back to the placeholder at index 0.
            this._SelectedCommodityCategory = this._CommodityCategoryList.FirstOrDefault(p => p.CategoryCode == this._Commodity.CategoryCode) ?? this._CommodityCategoryList[0];
            // These two lookups use First, not FirstOrDefault, so a sale point or business point
            // code that isn't in its list throws InvalidOperationException. A null code never
            // matches, because the placeholder's code is an empty string.
            this._SelectSalePoint = this._SalePointList.First(p => p.Code == this._Commodity.SalePointCode);
            this._SelectBusinessPoint = this._BusinessPointList.First(p => p.code == this._Commodity.BusinessPointCode);

        }

        /// <summary>
        /// 初始化下拉
        /// </summary>
        public void Init()
        {
            //表初始化
            this._CommodityCategoryList = ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new TWCommodityCategory() { IsDelete = 0 });
            // Placeholder at index 0 with an empty code; the constructors rely on it being first,
            // and selecting it writes "" into the commodity.
            this._CommodityCategoryList.Insert(0, new TWCommodityCategory() { CategoryCode = "", CategoryName = "请选择" });

            // The filter value is passed with its single quotes as part of the string.
            this._SalePointList = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { ParentCode = "'YW-SR-XF'" });
            this._SalePointList.Insert(0, new THSettlement() { Code = "", Name = "请选择" });

            // Unlike the other two lists, business points are built in code rather than fetched,
            // and they always start with the placeholder and one fixed entry.
            this._BusinessPointList = new ObservableCollection<BusinessPoint>();
            this._BusinessPointList.Add(new BusinessPoint() { code = "", name = "请选择" });
            this._BusinessPointList.Add(new BusinessPoint() { code = "YYD171220000000010002", name = "客房" });

            // First throws if no constant with this code is returned; the two extra business
            // points are added only when its FirstValue is exactly "1".
            if (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "CK-QT" }).First().FirstValue == "1") //跟随酒店出库设置变化(酒店类型PMS)
            {
                this._BusinessPointList.Add(new BusinessPoint() { code = "YYD171220000000010001", name = "客房及前厅" });
                this._BusinessPointList.Add(new BusinessPoint() { code = "YYD171220000000010003", name = "前厅" });
            }

            // Calling Init again replaces all three lists and GoodsInfo through their fields, so
            // no change notifications are raised and the current selections are not re-picked.
            _goodsInfo = new OutWarehouseSetting();
        }


        /// <summary>
        /// 商品分类
        /// </summary>
        public ObservableCollection<TWCommodityCategory> CommodityCategoryList
        {
            get { return this._CommodityCategoryList; }
            // Replacing the list leaves SelectedCommodityCategory as it was, even if that item is
            // not in the new list.
            set
            {
                this._CommodityCategoryList = value;
                base.RaisePropertyChanged("CommodityCategoryList");
            }
        }

        /// <summary>
        /// 选中的商品分类
        /// </summary>
        public TWCommodityCategory SelectedCommodityCategory
        {
            get
            {
                return this._SelectedCommodityCategory;
            }
            set
            {
                // The notification is raised before Commodity is updated, so a handler reacting to
                // it still sees the old CategoryCode.
                this._SelectedCommodityCategory = value;
                base.RaisePropertyChanged("SelectedCommodityCategory");
                if (this.Commodity != null)
                {
                    // Keeps Commodity.CategoryCode in step with the selection; picking the
                    // placeholder sets it to "".
                    this.Commodity.CategoryCode = this._SelectedCommodityCategory.CategoryCode;

                }
            }
        }

        /// <summary>
        /// 获取或设置经营网点
        /// </summary>
        public BusinessPoint SelectBusinessPoint
        {
            get
            {
                return this._SelectBusinessPoint;
            }
            set
            {
                this._SelectBusinessPoint = value;
                base.RaisePropertyChanged("SelectBusinessPoint");
                if (this.Commodity != null)
                {
                    // Reads back through the getter just assigned, so this is the same value as
                    // the one passed in.
                    this.Commodity.BusinessPointCode = this.SelectBusinessPoint.code;
                }
            }
        }

        /// <summary>
        /// 经营网点集合
        /// </summary>
        public ObservableCollection<BusinessPoint> BusinessPointList
        {
            get
            {
                // The constructors fill this list through Init, so it is created empty here only
                // if it was set to null afterwards.
                if (_BusinessPointList == null)
                {
                    _BusinessPointList = new ObservableCollection<BusinessPoint>();
                }

                return this._BusinessPointList;
            }
            set
            {
                this._BusinessPointList = value;
                base.RaisePropertyChanged("BusinessPointList");
            }
        }

        /// <summary>
        /// 选中的销售点
        /// </summary>
        public THSettlement SelectSalePoint
        {
            get
            {
                return this._SelectSalePoint;
            }
            set
            {
                this._SelectSalePoint = value;
                base.RaisePropertyChanged("SelectSalePoint");
                if (this.Commodity != null)
                {
                    // Copies the THSettlement's Code into the commodity; the placeholder gives "".
                    this.Commodity.SalePointCode = this._SelectSalePoint.Code;
                }
            }
        }

        /// <summary>
        /// 销售点集合
        /// </summary>
        public ObservableCollection<THSettlement> SalePointList
        {
            get
            {
                if (_SalePointList == null)
                {
                    _SalePointList = new ObservableCollection<THSettlement>();
                }

                return this._SalePointList;
            }
            set
            {
                this._SalePointList = value;
                base.RaisePropertyChanged("SalePointList");
            }
        }

        /// <summary>
        /// 商品
        /// </summary>
        public TWCommodity Commodity
        {
            get
            {
                return this._Commodity;
            }
            set
            {
                // Assigning a new commodity leaves the three selections unchanged, and nothing
                // copies their codes into it until a selection is set again.
                this._Commodity = value;
                base.RaisePropertyChanged("Commodity");
            }
        }

        /// <summary>
        /// 出库商品设置
        /// </summary>
        public OutWarehouseSetting GoodsInfo
        {
            get
            {
                return _goodsInfo;
            }
            set
            {
                // Replaces the whole setting object; the view is told the property changed so
                // bindings pick up the new instance.
                _goodsInfo = value;
                RaisePropertyChanged("GoodsInfo");
            }
        }
        #endregion
    }
}
