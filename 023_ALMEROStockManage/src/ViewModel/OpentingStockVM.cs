// 补写：首次提交缺少期初库存列表的视图模型 OpentingStockVM，按调用方（OpentingStockView：new OpentingStockVM()、
// Refresh(页码)、SelectedOpentingStockItem 交给 AddOpentintStockView 查看（操作类型 3））写出；
// 新增（1）、修改（2）、删除走 AddOpentintStockView / AddOpentingStockVM 已支持的操作类型与 StockConnect 已有的期初库存服务，
// 仓库下拉与其他列表页（ExpirationWarningVM 等）一样取当前用户管理的仓库、首项“全部”。
// 原来的查询条件与列表列无从得知：032 的 OpentingStockModel 只有单号、仓库编码、备注等成员，只按仓库筛选。
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 期初库存
    /// </summary>
    public class OpentingStockVM : BaseViewModel
    {
        private RelayCommand _searchComm;
        private RelayCommand _addCommand;
        private RelayCommand _editCommand;
        private RelayCommand _deleteCommand;
        private ObservableCollection<WarehouseModel> _warehouseList;
        private WarehouseModel _selectedWarehouse;
        private ObservableCollection<OpentingStockModel> _opentingStockList;
        private OpentingStockModel _selectedOpentingStockItem;
        /// <summary>
        /// _page holds the last service result. _pageIndex remembers its page so that add, edit and
        /// delete reload the same page instead of page 1.
        /// </summary>
        private DataPage<OpentingStockModel> _page;
        private int _pageIndex = 1;

        public OpentingStockVM()
        {
            // The list is queried with the current user's hotel code and user id, then wrapped as
            // an ObservableCollection so the insert below notifies bindings.
            WarehouseList = StockConnect.SearchManagerWarehouseByUsidForList(
                new WarehouseModel { HotelCode = StockUsers.GetStockUser().HotelCode },
                StockUsers.GetStockUser().UserId).ToObservableCollection();
            // The 全部 entry has a null WarehouseCode and sits at index 0, so FirstOrDefault selects
            // it and the first Refresh sends no warehouse code.
            WarehouseList.Insert(0, new WarehouseModel { WarehouseName = "全部", WarehouseCode = null });
            SelectedWarehouse = WarehouseList.FirstOrDefault();
            Refresh(1);
        }

        /// <summary>
        /// 查询一页期初库存单（页码从 1 开始）
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // This is stored before the query so later refreshes stay on this page.
            _pageIndex = pageIndex;
            var where = new OpentingStockModel
            {
                // The SelectedWarehouse getter creates an empty WarehouseModel when unset, so a
                // cleared selection also yields a null WarehouseCode instead of a null reference.
                HotelCode = StockUsers.GetStockUser().HotelCode,
                WarehouseCode = SelectedWarehouse.WarehouseCode
            };
            Page = StockConnect.SearchOpentingStockForList(where, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
            // If the service returns null, the Page getter substitutes a new empty DataPage.
            // OpentingStockList's getter also substitutes an empty collection for a null List, so
            // bindings never see null.
            OpentingStockList = Page.List;
        }

        #region ICommand

        public ICommand SearchComm
        {
            // Searching returns to page 1 with the currently selected warehouse.
            get { return _searchComm ?? (_searchComm = new RelayCommand(parm => Refresh(1))); }
        }

        public ICommand AddCommand
        {
            // Add hands the dialog a new, empty model, so nothing from the current selection is
            // carried over.
            get { return _addCommand ?? (_addCommand = new RelayCommand(parm => OpenWindow(new OpentingStockModel(), 1))); }
        }

        public ICommand EditCommand
        {
            get
            {
                return _editCommand ?? (_editCommand = new RelayCommand(parm =>
                {
                    // Without a selection the command does nothing; otherwise the selected row
                    // object itself is passed to the dialog.
                    if (SelectedOpentingStockItem != null)
                    {
                        OpenWindow(SelectedOpentingStockItem, 2);
                    }
                }));
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand = new RelayCommand(parm =>
                {
                    // This stops when nothing is selected or the confirm box returns anything but
                    // true, so a null answer from the box also cancels.
                    if (SelectedOpentingStockItem == null || WUMessageBox.Show("提示", "确定删除选择项？") != true)
                    {
                        return;
                    }
                    string result = StockConnect.DeleteOpentingStock(SelectedOpentingStockItem);
                    // Success is recognised only by equality with StockConstants.SUCCESS. Any
                    // other string is shown as a warning and the list is left unchanged.
                    if (result == StockConstants.SUCCESS)
                    {
                        NotificationShow.ShowSuccessBox(result);
                        Refresh(_pageIndex);
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(result);
                    }
                }));
            }
        }

        private void OpenWindow(OpentingStockModel model, int operationType)
        {
            var window = new AddOpentintStockView(model, operationType);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            // ShowDialog blocks until the dialog closes. The list is reloaded only when the
            // dialog's view model reports IsOk, so a cancelled dialog leaves the page as it was.
            if (window._vm.IsOk)
            {
                Refresh(_pageIndex);
            }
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

        public ObservableCollection<OpentingStockModel> OpentingStockList
        {
            get { return _opentingStockList ?? (_opentingStockList = new ObservableCollection<OpentingStockModel>()); }
            set { _opentingStockList = value; RaisePropertyChanged("OpentingStockList"); }
        }

        public OpentingStockModel SelectedOpentingStockItem
        {
            // This is null when no row is selected; edit and delete check for that before acting.
            get { return _selectedOpentingStockItem; }
            set { _selectedOpentingStockItem = value; RaisePropertyChanged("SelectedOpentingStockItem"); }
        }

        public DataPage<OpentingStockModel> Page
        {
            get { return _page ?? (_page = new DataPage<OpentingStockModel>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        #endregion
    }
}
