/*
 * Edits, per warehouse, which business sources are linked to outbound stock, and saves every
 * warehouse's choices in one call. Init loads the auto-outbound list, the business sources and the
 * warehouses for the current user's hotel. It may keep only the warehouses the user manages, then
 * selects the first one. BusinessList is one shared set of checkbox items reused for every
 * warehouse. The SelectedWarehouseItem setter moves the checked codes into the warehouse being
 * left, then re-checks the codes stored on the new one, so each warehouse's BusinessSourceList
 * holds its state while hidden. SaveCommand flushes the shown checkboxes the same way before
 * sending the whole list.
 */
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace ALMERO.StockManage.ViewModel
{
    public class OutWarehouseSettingVM : BaseViewModel
    {
        private RelayCommand _saveCommand;
        private ObservableCollection<OutWarehouseSettingModel> _warehouseList;
        private OutWarehouseSettingModel _selectedWarehouseItem;
        private ObservableCollection<BusinessSourceModel> _businessList;
        private BusinessSourceModel _selectedBusinessitem;
        private ObservableCollection<BusinessSourceModel> _selectedBusinessList;
        /// <summary>
        /// Warehouses whose listed business sources are shown in the editor but locked against
        /// toggling; always read through the property so a null is replaced by an empty list.
        /// </summary>
        private List<OutWarehouseSettingModel> _autoOutWarehouseList;
        private bool _businessIsEnable;

        public OutWarehouseSettingVM()
        {
            Init();
        }

        /// <summary>
        /// The order of loads matters: AutoOutWarehouseList and BusinessList must be filled before
        /// SelectedWarehouseItem is set at the end, because its setter reads both.
        /// </summary>
        private void Init()
        {
            AutoOutWarehouseList = StockConnect.GetAutoOutWarehouseList(StockUsers.GetStockUser().HotelCode);
            BusinessList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel() { Hotel = StockUsers.GetStockUser().HotelCode });
            var warehouses = StockConnect.SearchOutWarehouseSettingForList(new OutWarehouseSettingModel()
            {
                HotelCode = StockUsers.GetStockUser().HotelCode
            });
            // Single throws unless the parameter lookup returns exactly one row; the ownership
            // filter below applies only when that row's first value is the text 1.
            bool isChoose = StockConnect.SearchSysParameterForList(new StockModels.ModelSet.StockSysParaModel()
            {
                Code = "W-EJCK",
                HotelCode = StockUsers.GetStockUser().HotelCode
            }).Single().FirstValue == "1";
            //只显示自己拥有权限的仓库
            if (isChoose && StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                //搜索出自己拥有的权限仓库
                var ownWarehouses = StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    UserId = StockUsers.GetStockUser().UserId
                });
                // A user id equal to admin in any letter case skips the filter. Otherwise a
                // warehouse is kept only when some manager row for this user has the same
                // warehouse code; e.g. warehouses A, B and C with a manager row for B leave a list
                // of just B.
                var newList = new ObservableCollection<OutWarehouseSettingModel>();
                foreach (var item in warehouses)
                {
                    var hasRight = ownWarehouses.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault();
                    if (hasRight != null)
                    {
                        newList.Add(item);
                    }
                }
                WarehouseList = newList;
            }
            else
            {
                WarehouseList = warehouses;
            }
            // A null list makes the lifted comparison false, so nothing is selected; otherwise the
            // first warehouse goes through the setter, which checks its stored sources.
            if (WarehouseList?.Count() > 0)
            {
                SelectedWarehouseItem = WarehouseList.FirstOrDefault();
            }
        }

        public RelayCommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(parm => SaveCommandFunc())); }
        }

        /// <summary>
        /// The setter only writes checkbox state into a warehouse when leaving it, so the warehouse
        /// on screen is flushed here first, copying only Code into fresh models. Unlike the setter,
        /// the checkboxes are left as they are, so the view does not change after saving.
        /// </summary>
        private void SaveCommandFunc()
        {
            //仓库变化了
            if (_selectedWarehouseItem != null)
            {
                var list = BusinessList.Where(x => x.IsChecked);
                _selectedWarehouseItem.BusinessSourceList.Clear();
                foreach (var sourceModel in list)
                {
                    BusinessSourceModel source = new BusinessSourceModel();
                    source.Code = sourceModel.Code;
                    _selectedWarehouseItem.BusinessSourceList.Add(source);
                }
            }
            if (WarehouseList.Count <= 0)
            {
                NotificationShow.ShowWarningBox("没有可保存的仓库");
                return;
            }
            // Sends every warehouse, not only the selected one; any reply other than the expected
            // success text is shown as a failure.
            var result = StockConnect.SaveOutWarehousesSetting(WarehouseList.ToList());
            if (result != "成功")
            {
                NotificationShow.ShowWarningBox(StockConstants.Failure);
                return;
            }
            NotificationShow.ShowSuccessBox(StockConstants.SUCCESS);
        }

        public ObservableCollection<OutWarehouseSettingModel> WarehouseList
        {
            get { return _warehouseList; }
            set
            {
                _warehouseList = value;
                RaisePropertyChanged("WarehouseList");
            }
        }

        public OutWarehouseSettingModel SelectedWarehouseItem
        {
            get { return _selectedWarehouseItem; }
            // Works in three steps: write the checked codes into the old selection and clear the
            // boxes, store the new selection, then rebuild IsChecked and IsEnabledCheck from the
            // new warehouse's stored codes and from the auto-outbound entry with the same
            // warehouse code.
            set
            {
                /*
                 * 说明:
                 * 当切换仓库的时候把旧的仓库的业务来源集合保存到自己内存里
                 * 再把新的仓库业务来源集合跟下拉框的所有数据做对比
                 * 然后ischeck状态的选中
                 */

                //当点击修改的时候
                if (_selectedWarehouseItem != null)
                {
                    var list = BusinessList.Where(x => x.IsChecked);
                    _selectedWarehouseItem.BusinessSourceList.Clear();//重新保存
                    foreach (var sourceModel in list)
                    {
                        BusinessSourceModel source = new BusinessSourceModel();
                        source.Code = sourceModel.Code;
                        sourceModel.IsChecked = false;
                        sourceModel.IsEnabledCheck = true;//不要进去设置值ischeck状态会变
                        _selectedWarehouseItem.BusinessSourceList.Add(source);
                    }
                    // Re-enables every checkbox, including unchecked ones locked by an
                    // auto-outbound entry, so locks from one warehouse never carry over to the
                    // next.
                    foreach (var item in BusinessList)
                    {
                        item.IsEnabledCheck = true;
                    }
                }
                _selectedWarehouseItem = value;///*必写*/
                RaisePropertyChanged("SelectedWarehouseItem");
                if (value != null)
                {
                    foreach (var item in _selectedWarehouseItem.BusinessSourceList)
                    {
                        // Stored codes that have no match in BusinessList are ignored.
                        var all = BusinessList.Where(x => x.Code == item.Code).FirstOrDefault();
                        if (all != null)
                        {
                            all.IsChecked = true;
                        }
                    }
                    //特殊的仓库不给修改
                    var sourceModel = AutoOutWarehouseList.Where(x => x.WarehouseCode == _selectedWarehouseItem.WarehouseCode).FirstOrDefault();
                    // Sources fixed by the auto-outbound entry cannot be toggled; e.g. if that
                    // entry lists code X, the checkbox for X is disabled, and it shows checked
                    // only if this warehouse's own list also has X.
                    if (sourceModel != null)
                    {
                        foreach (var item in sourceModel.BusinessSourceList)
                        {
                            var all = BusinessList.Where(x => x.Code == item.Code).FirstOrDefault();
                            if (all != null)
                            {
                                all.IsEnabledCheck = false;
                            }
                        }
                    }

                }
            }
        }

        public ObservableCollection<BusinessSourceModel> BusinessList
        {
            get { return _businessList; }
            set
            {
                _businessList = value;
                RaisePropertyChanged("BusinessList");
            }
        }

        public BusinessSourceModel SelectedBusinessItem
        {
            get { return _selectedBusinessitem; }
            set
            {
                _selectedBusinessitem = value;
                RaisePropertyChanged("SelectedBusinessItem");
            }
        }

        public ObservableCollection<BusinessSourceModel> SelectedBusinessList
        {
            get { return _selectedBusinessList; }
            set
            {
                _selectedBusinessList = value;
                RaisePropertyChanged("SelectedBusinessList");
            }
        }

        public List<OutWarehouseSettingModel> AutoOutWarehouseList
        {
            // Creates an empty list on the first read after a null, so the lookups in the
            // SelectedWarehouseItem setter never see null.
            get { return _autoOutWarehouseList ?? (_autoOutWarehouseList = new List<OutWarehouseSettingModel>()); }
            set
            {
                _autoOutWarehouseList = value;
            }
        }



        public bool BusinessIsEnable
        {
            get { return _businessIsEnable; }
            set
            {
                _businessIsEnable = value;
                RaisePropertyChanged("BusinessIsEnable");
            }
        }
    }
}
