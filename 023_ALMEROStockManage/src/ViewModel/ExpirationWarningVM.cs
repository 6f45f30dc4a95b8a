/*
 * Builds an expiring-goods query screen. Init loads the warehouses the current user manages, the
 * hotel's sites and the goods categories. It puts an "all" placeholder at the head of each list,
 * selects those placeholders and loads page 1. Refresh turns the current selections and search
 * text into an ExpirationWarningModel filter. It then asks StockConnect for one page of goods that
 * expire within ten days of now, and publishes that page and its rows through Page and GoodsList.
 * SearchComm reruns Refresh from page 1, so changed filters take effect only when it fires or when
 * a page index is requested.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    ///     临期预警
    /// </summary>
    public class ExpirationWarningVM : BaseViewModel
    {
        /// <summary>
        /// Loading runs in the constructor, so creating the view model makes several service calls
        /// and an initial search before the object is returned.
        /// </summary>
        public ExpirationWarningVM()
        {
            Init();
        }

        /// <summary>
        /// Order matters here: the warehouse list must be filled before Refresh runs, because
        /// Refresh stops early when that list holds only the placeholder.
        /// </summary>
        private void Init()
        {
            WarehouseList =
                StockConnect.SearchManagerWarehouseByUsidForList(
                    new WarehouseModel {HotelCode = StockUsers.GetStockUser().HotelCode},
                    StockUsers.GetStockUser().UserId).ToObservableCollection();
            // The placeholder has a null WarehouseCode, and Refresh reads a null code on the
            // selection as "search every managed warehouse".
            WarehouseList.Insert(0, new WarehouseModel {WarehouseName = "全部", WarehouseCode = null});
            SelectedWarehouse = WarehouseList.FirstOrDefault();

            BusinessSourceList =
                StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel
                {
                    Hotel = StockUsers.GetStockUser().HotelCode
                });
            // The placeholder's Code is null, so selecting it passes a null SiteCode to the
            // filter.
            BusinessSourceList.Insert(0, new BusinessSourceModel {Name = "全部", Code = null});
            BusinessSourceItem = BusinessSourceList.FirstOrDefault();

            var categoryList =
                StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel
                {
                    IsDelete = 0
                });
            // The "all" category sets no CategoryCode, so selecting it sends an unset code to the
            // query.
            categoryList.Insert(0, new GoodsCategoryModel {CategoryName = "全部"});
            GoodsCategoryList = categoryList;
            SelectedCategoryItem = GoodsCategoryList.FirstOrDefault();

            Refresh(1);
        }

        /// <summary>
        /// pageIndex goes straight to PageUtil. Init and SearchComm both pass 1, so any other page
        /// must be requested by callers of this public method.
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // One entry or fewer means only the placeholder exists, because the user manages no
            // warehouse. In that case no query runs and Page and GoodsList keep their previous
            // values.
            if (WarehouseList.Count <= 1) return;

            var where = new ExpirationWarningModel
            {
                // The BusinessSourceItem and SelectedCategoryItem getters substitute empty models
                // when nothing is selected, so these reads never dereference null.
                HotelCode = StockUsers.GetStockUser().HotelCode,
                SiteCode =  BusinessSourceItem.Code,
                CategoryCode = SelectedCategoryItem.CategoryCode,
                ExpirationDate = System.DateTime.Now.AddDays(10)
            };
            // Builds a comma-joined list of quoted codes. Codes A1 and B2 become 'A1','B2' once
            // the trailing comma is trimmed, and the placeholder is skipped by the null check.
            if (SelectedWarehouse.WarehouseCode == null)
            {
                var sbWarehouse = new StringBuilder();
                foreach (var item in WarehouseList)
                {
                    if (item.WarehouseCode != null)
                    {
                        sbWarehouse.Append("'");
                        sbWarehouse.Append(item.WarehouseCode);
                        sbWarehouse.Append("',");
                    }
                }
                where.WhereWarehouseCode = sbWarehouse.ToString().TrimEnd(',');
            }
            else
            {
                where.WhereWarehouseCode = "'" + SelectedWarehouse.WarehouseCode + "'";
            }
            // Whitespace-only text passes the IsNullOrEmpty test and is sent trimmed, as an empty
            // GoodsName.
            if (!string.IsNullOrEmpty(SearchTxt))
            {
                where.GoodsName = SearchTxt.Trim();
            }

            // Page keeps the whole DataPage result for paging, while GoodsList is bound to just
            // its rows.
            Page = StockConnect.SearchExpirationWarningForList(where,
                                                 new PageUtil(pageIndex)
                                                     {Pagesize = StockConstants.PageSize});
            GoodsList = Page.List;
        }


        #region Property

        /// <summary>
        /// The collection and selection getters below lazily create empty objects, so bindings and
        /// Refresh never read these fields as null. SearchTxt and SelectedGoodsItem are the
        /// exceptions and can stay null.
        /// </summary>
        private RelayCommand _searchComm;

        private ObservableCollection<WarehouseModel> _warehouseList;

        private WarehouseModel _selectedWarehouse;

        private ObservableCollection<BusinessSourceModel> _businessSourceList;

        private BusinessSourceModel _businessSourceItem;

        private ObservableCollection<GoodsCategoryModel> _goodsCategoryList;

        private GoodsCategoryModel _selectedCategoryItem;

        private string _searchTxt;

        private ObservableCollection<ExpirationWarningModel> _goodsList;

        private ExpirationWarningModel _selectedGoodsItem;

        private DataPage<ExpirationWarningModel> _page;

        #endregion

        #region ICommand

        /// <summary>
        /// The command is created once, on first access, and its parameter is ignored.
        /// </summary>
        public ICommand SearchComm
        {
            get
            {
                return _searchComm ?? (_searchComm = new RelayCommand(parm =>
                {
                    SearchCommFunc();
                }));
            }
        }

        /// <summary>
        /// Restarting at page 1 means the results shown are the first page of the new filter,
        /// whatever page was viewed before.
        /// </summary>
        private void SearchCommFunc()
        {
            Refresh(1);
        }

        #endregion

        #region Get/Set

        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get { return _warehouseList ?? (_warehouseList = new ObservableCollection<WarehouseModel>()); }
            set { _warehouseList = value; RaisePropertyChanged("WarehouseList"); }
        }

        public WarehouseModel SelectedWarehouse
        {
            get { return _selectedWarehouse ?? (_selectedWarehouse = new WarehouseModel()); }
            set { _selectedWarehouse = value; RaisePropertyChanged("SelectedWarehouse"); }
        }

        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get { return _businessSourceList ?? (_businessSourceList = new ObservableCollection<BusinessSourceModel>()); }
            set { _businessSourceList = value; RaisePropertyChanged("BusinessSourceList"); }
        }

        public BusinessSourceModel BusinessSourceItem
        {
            get { return _businessSourceItem ?? (_businessSourceItem = new BusinessSourceModel()); }
            set { _businessSourceItem = value; RaisePropertyChanged("BusinessSourceItem"); }
        }

        public ObservableCollection<GoodsCategoryModel> GoodsCategoryList
        {
            get { return _goodsCategoryList ?? (_goodsCategoryList = new ObservableCollection<GoodsCategoryModel>()); }
            set { _goodsCategoryList = value; RaisePropertyChanged("GoodsCategoryList"); }
        }

        public GoodsCategoryModel SelectedCategoryItem
        {
            get { return _selectedCategoryItem ?? (_selectedCategoryItem = new GoodsCategoryModel()); }
            set { _selectedCategoryItem = value; RaisePropertyChanged("SelectedCategoryItem"); }
        }

        public string SearchTxt
        {
            get { return _searchTxt; }
            set { _searchTxt = value; RaisePropertyChanged("SearchTxt"); }
        }

        public ObservableCollection<ExpirationWarningModel> GoodsList
        {
            get { return _goodsList ?? (_goodsList = new ObservableCollection<ExpirationWarningModel>()); }
            set { _goodsList = value; RaisePropertyChanged("GoodsList"); }
        }

        public ExpirationWarningModel SelectedGoodsItem
        {
            get { return _selectedGoodsItem; }
            set { _selectedGoodsItem = value; RaisePropertyChanged("SelectedGoodsItem"); }
        }

        public DataPage<ExpirationWarningModel> Page
        {
            get { return _page ?? (_page = new DataPage<ExpirationWarningModel>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        #endregion
    }
}
