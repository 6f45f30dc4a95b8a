// 补写：首次提交缺少期初应付款列表的视图模型 OpenningBalanceManagementModel，按调用方（OpenningBalanceManagementView：
// new OpenningBalanceManagementModel()、翻页时 Query(页码)）写出：分页取 StockConnect.SearchOpeningPayableForPage
// （本模块只有这里用得到它），新增时打开 AddOrEditOpeningPayablesView（本模块再没有别处打开它）。
// 032 的 OpenningPayablesModel 没有任何成员，查询条件只能给空对象；列表行的单号等无从取得，所以不写修改与删除。
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 期初应付款
    /// </summary>
    public class OpenningBalanceManagementModel : BaseViewModel
    {
        /// <summary>
        /// This holds the current page of opening payables. Query replaces it as a whole, and its
        /// pageUtil supplies the page to reload after adding.
        /// </summary>
        private Page<OpenningPayablesModel> _items;
        private ICommand _commandQuery;
        private ICommand _commandAdd;

        public OpenningBalanceManagementModel()
        {
            // The first page is loaded at construction, so Items is filled before any binding
            // reads it.
            Query(1);
        }

        public Page<OpenningPayablesModel> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged("Items");
            }
        }

        public ICommand CommandQuery
        {
            // Searching always restarts at page 1; other pages are reached by calling Query
            // directly.
            get { return _commandQuery ?? (_commandQuery = new RelayCommand(() => Query(1))); }
        }

        public ICommand CommandAdd
        {
            get { return _commandAdd ?? (_commandAdd = new RelayCommand(AddFunc)); }
        }

        /// <summary>
        /// 查询一页期初应付款（页码从 1 开始）
        /// </summary>
        public void Query(int page)
        {
            // The condition is an empty OpenningPayablesModel, so only the page number and
            // StockConstants.PageSize vary between calls.
            Items = StockConnect.SearchOpeningPayableForPage(new OpenningPayablesModel(), new PageUtil(page) { Pagesize = StockConstants.PageSize });
        }

        private void AddFunc()
        {
            var view = new AddOrEditOpeningPayablesView(null);
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
            // This reloads the page that was showing, whatever the dialog's outcome. If Items or
            // its pageUtil is null, it falls back to page 1.
            Query(Items?.pageUtil?.PageIndex ?? 1);
        }
    }
}
