// 补写：首次提交缺少库存预警列表的视图模型 InventoryWarningVM，按调用方写出：InventoryWarningView 以 new InventoryWarningVM(warningType)
// 建它、翻页与切换预警类型时调 Refresh(页码)，类型下拉的项是字符串（视图按 "超储库存" 切换列）；028 菜单传 0，
// 库存预警提示“查看详情”（040 LackWarning：缺货预警）传 1，所以 warningType 是类型下拉的序号：0 超储库存、1 缺货库存。
// 查询照 WarehouseViewVM 的缺货预警：GoodsWarningModel { HotelCode, LackAmount = 0, WhereWarehouseCode = 所管仓库 }。
// 032 的 GoodsWarningModel 没有表示“超储”的成员，选超储库存时不带 LackAmount 条件，服务端怎样区分超储无从得知。
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 库存预警
    /// </summary>
    public class InventoryWarningVM : BaseViewModel
    {
        /// <summary>
        /// 超储库存
        /// </summary>
        public const string OverStock = "超储库存";

        /// <summary>
        /// 缺货库存
        /// </summary>
        public const string LackStock = "缺货库存";

        /// <summary>
        /// Backing fields. The getters create the type, warehouse and goods lists, the selected
        /// warehouse and the page on first read, so bindings never see null for those;
        /// _selectedType and _selectedGoodsItem can stay null.
        /// </summary>
        private RelayCommand _searchComm;
        private ObservableCollection<string> _typeList;
        private string _selectedType;
        private ObservableCollection<WarehouseModel> _warehouseList;
        private WarehouseModel _selectedWarehouse;
        private ObservableCollection<GoodsWarningModel> _goodsList;
        private GoodsWarningModel _selectedGoodsItem;
        private DataPage<GoodsWarningModel> _page;

        /// <summary>
        /// The constructor sets the type and warehouses before the final Refresh(1), because
        /// Refresh reads both.
        /// </summary>
        public InventoryWarningVM(int warningType)
        {
            TypeList = new ObservableCollection<string> { OverStock, LackStock };
            // ElementAtOrDefault gives null for an index outside the list, so any index other than
            // 0 or 1 falls back to OverStock. For example, 1 gives LackStock and 5 gives
            // OverStock.
            SelectedType = TypeList.ElementAtOrDefault(warningType) ?? OverStock;

            WarehouseList = StockConnect.SearchManagerWarehouseByUsidForList(
                new WarehouseModel { HotelCode = StockUsers.GetStockUser().HotelCode },
                StockUsers.GetStockUser().UserId).ToObservableCollection();
            // A "全部" entry with a null code goes first. A null code means all managed warehouses
            // in GetWhereWarehouseCode, and the Count check in Refresh relies on this entry being
            // the only one when the user manages no warehouse.
            WarehouseList.Insert(0, new WarehouseModel { WarehouseName = "全部", WarehouseCode = null });
            // Selects "全部" by default, so the first query covers every managed warehouse.
            SelectedWarehouse = WarehouseList.FirstOrDefault();

            Refresh(1);
        }

        /// <summary>
        /// 查询一页预警货品（页码从 1 开始）；用户不管理任何仓库时不查
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // With only the "全部" entry present, it returns before querying and leaves GoodsList
            // and Page as they were, which is empty on first load.
            if (WarehouseList.Count <= 1) return;

            var where = new GoodsWarningModel { HotelCode = StockUsers.GetStockUser().HotelCode };
            // Compares against the constant, so the items in TypeList must be these same strings.
            // Only the lack type adds LackAmount = 0, and overstock sends no amount condition.
            if (SelectedType == LackStock)
            {
                where.LackAmount = 0;
            }
            where.WhereWarehouseCode = GetWhereWarehouseCode(WarehouseList.Select(x => x.WarehouseCode), SelectedWarehouse.WarehouseCode);

            // The page size always comes from StockConstants.PageSize, and only the page index
            // varies. Page and GoodsList are both replaced on each call.
            Page = StockConnect.SearchGoodsWaringForList(where, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
            // If Page.List is null, the GoodsList getter hands bindings a new empty collection.
            GoodsList = Page.List;
        }

        /// <summary>
        /// 仓库条件：选了一个仓库只查它，选“全部”（编码为空）查所管的全部仓库；形如 'A','B'，单引号加倍
        /// </summary>
        private static string GetWhereWarehouseCode(System.Collections.Generic.IEnumerable<string> managedCodes, string selectedCode)
        {
            // A non-null selected code gives a list of that one code. Otherwise it takes every
            // managed code and drops the null of the "全部" entry.
            var codes = selectedCode != null ? new[] { selectedCode } : managedCodes.Where(x => x != null);
            var sb = new StringBuilder();
            foreach (var code in codes)
            {
                sb.Append("'");
                // Doubling each single quote keeps a code that contains one inside its own quoted
                // literal; for example O'K becomes 'O''K'.
                sb.Append(code.Replace("'", "''"));
                sb.Append("',");
            }
            // Each code ends with a quote before its comma, so only the last comma is trimmed.
            // Managed codes A and B give 'A','B', and no codes give an empty string.
            return sb.ToString().TrimEnd(',');
        }

        #region ICommand

        public ICommand SearchComm
        {
            // The command ignores its parameter and always loads page 1, so a new search restarts
            // paging.
            get { return _searchComm ?? (_searchComm = new RelayCommand(parm => Refresh(1))); }
        }

        #endregion

        #region Get/Set

        public ObservableCollection<string> TypeList
        {
            get { return _typeList ?? (_typeList = new ObservableCollection<string>()); }
            set { _typeList = value; RaisePropertyChanged("TypeList"); }
        }

        public string SelectedType
        {
            get { return _selectedType; }
            // Setting the type does not query by itself; Refresh must be called after a change.
            set { _selectedType = value; RaisePropertyChanged("SelectedType"); }
        }

        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get { return _warehouseList ?? (_warehouseList = new ObservableCollection<WarehouseModel>()); }
            set { _warehouseList = value; RaisePropertyChanged("WarehouseList"); }
        }

        public WarehouseModel SelectedWarehouse
        {
            // Never returns null. A cleared selection becomes a new model whose null code queries
            // all managed warehouses.
            get { return _selectedWarehouse ?? (_selectedWarehouse = new WarehouseModel()); }
            set { _selectedWarehouse = value; RaisePropertyChanged("SelectedWarehouse"); }
        }

        public ObservableCollection<GoodsWarningModel> GoodsList
        {
            get { return _goodsList ?? (_goodsList = new ObservableCollection<GoodsWarningModel>()); }
            set { _goodsList = value; RaisePropertyChanged("GoodsList"); }
        }

        public GoodsWarningModel SelectedGoodsItem
        {
            get { return _selectedGoodsItem; }
            set { _selectedGoodsItem = value; RaisePropertyChanged("SelectedGoodsItem"); }
        }

        public DataPage<GoodsWarningModel> Page
        {
            get { return _page ?? (_page = new DataPage<GoodsWarningModel>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        #endregion
    }
}
