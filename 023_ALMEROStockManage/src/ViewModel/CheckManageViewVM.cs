/*
 * Drives a paged list of stock-check sheets with filters for state, warehouse, business site and
 * date range, plus edit, cancel and confirm actions on one sheet. Init fills the filter lists from
 * the stock service and picks the default selections, and the constructor then loads the first
 * page through Refresh. Refresh builds a CheckModel query from the current filters, runs it
 * through AsyncLoadData and stores the result in Page and CheckList, setting IsBusy true before
 * the load and false in the completion callback. The edit, cancel and confirm commands act on the
 * CheckModel passed as the command parameter and call Refresh with the remembered page index in
 * the cases described at each method. Whether the warehouse filter becomes a list of codes depends
 * on _isUsingWarehouseManager, which is set once in Init from a system parameter.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.Thread;
using MahApps.Metro.Controls;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    public class CheckManageViewVM : BaseViewModel
    {
        #region 变量
        /// <summary>
        /// Last page number passed to Refresh, so the edit, cancel and confirm actions can reload
        /// the same page instead of jumping back to the first.
        /// </summary>
        private int pageIndex;
        //是否打开仓库权限管理 true：开启 false:未开启
        private bool _isUsingWarehouseManager;
        //库房管理员权限list集合
        private List<WarehouseManagerModel> _managerList = new List<WarehouseManagerModel>();

        #region 命令
        /// <summary>
        /// Command fields are created on first access of their property and then reused, so each
        /// binding gets the same instance.
        /// </summary>
        private RelayCommand _SearchCommand;
        private RelayCommand _updateCommand;
        private RelayCommand _cancleCommand;
        private RelayCommand _confirmCommand;
        #endregion
        #endregion

        #region 构造函数
        public CheckManageViewVM()
        {
            // Init must run first, because Refresh reads WarehouseList, BusinessSourceItem and
            // StateItem, which Init fills.
            Init();
            Refresh(StockConstants.PageIndex);//默认第1页
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void Init()
        {
            // The order of these entries is the order shown in the state filter, and the first
            // entry becomes the default selection.
            StateList.Add(StockConstants.All);
            StateList.Add(StockConstants.Confirmed);
            StateList.Add(StockConstants.Unconfirmed);
            StateList.Add(StockConstants.Cancle);
            StateItem = StateList.First();

            #region 是否开启仓库权限管理
            // Single() throws unless the parameter query returns exactly one row, so construction
            // fails if the W-EJCK parameter is missing or duplicated for the hotel.
            StockSysParaModel sysMode = ServiceConnect.StockConnect.SearchSysParameterForList(new StockSysParaModel() { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single();
            // The flag is set only when the parameter is "1" and the user id is not admin in any
            // letter case. In every other case it stays false.
            if (sysMode.FirstValue == "1" && !StockUsers.GetStockUser().UserId.ToLower().Equals("admin"))//菜单权限启用
            {
                this._isUsingWarehouseManager = true;
            }
            // The warehouse list is fetched whatever the flag's value. Only Refresh's handling of
            // the "all" entry depends on the flag.
            var mlist = ServiceConnect.StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel { HotelCode = StockUsers.GetStockUser().HotelCode }, StockUsers.GetStockUser().UserId);
            // The "all" placeholder has no WarehouseCode, and Refresh treats a null code as "no
            // single warehouse selected".
            mlist.Insert(0, new WarehouseModel { WarehouseName = StockConstants.All });
            #endregion

            WarehouseList = mlist.ToObservableCollection();
            SelectedWarehouse = mlist.FirstOrDefault();
            // The date range defaults to midnight on the first day of the current month through
            // the current moment.
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            EndTime = DateTime.Now;
            //加载营业点
            BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel() { Hotel = StockUsers.GetStockUser().HotelCode, });
            // The "全部" site has a null Code, which makes Refresh leave SiteCode unset so no site
            // filter is applied.
            BusinessSourceList.Insert(0, new BusinessSourceModel() { Name = "全部", Code = null, });
            BusinessSourceItem = BusinessSourceList.First();
        }
        #endregion

        #region 方法
        public void Refresh(int pageIndex)
        {
            // WarehouseList always contains the inserted "all" entry, so a count of 1 means the
            // service returned no warehouses. In that case nothing is queried, IsBusy is not
            // touched and the previous CheckList stays as it was.
            if (WarehouseList.Count <= 1)//当没有任何库房的时候，盘点单数据集就无需查询了
                return;
            IsBusy = true;
            // Stored before the load starts so later actions can refresh the page being shown.
            this.pageIndex = pageIndex;
            CheckModel checkModel = new CheckModel();
            checkModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            // BusinessSourceItem is never null because its getter creates an empty model. An item
            // with a null Code means "all sites".
            if (BusinessSourceItem.Code != null)
            {
                checkModel.SiteCode = BusinessSourceItem.Code;
            }
            AsyncLoadData asyload = new AsyncLoadData();
            // HotelCode and SiteCode are set before this delegate, while state, dates and
            // warehouse are read inside it, so those filter values are read only when the task
            // actually runs.
            asyload.LoadData(delegate//执行任务
            {
                // Every state entry other than "全部" is converted with Enum.Parse as a
                // StateTypeEnum member name. A name with no matching member makes Enum.Parse throw
                // ArgumentException. "全部" sends a null state, which applies no state filter.
                checkModel.CheckState = StateItem != "全部" ? (short)(StateTypeEnum)Enum.Parse(typeof(StateTypeEnum), StateItem) : (short?)null;
                checkModel.BeginTime = BeginTime;
                // Formatting to 23:59:59 extends the end to the last second of the chosen day, so
                // a time of 14:30 becomes 23:59:59 on that same day and sheets from the rest of
                // that day are included.
                checkModel.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59"));

                //当仓库权限打开，并且选择的仓库为全部时，需要特殊处理
                if (this._isUsingWarehouseManager && this.SelectedWarehouse.WarehouseCode == null)
                {
                    // The list becomes quoted and comma separated, with embedded single quotes
                    // doubled. For example, the codes A and B'C give 'A','B''C' once the trailing
                    // comma is trimmed.
                    StringBuilder warehouseCodes = new StringBuilder();
                    foreach (var item in this.WarehouseList)
                    {
                        // Skips the "all" placeholder, which is the entry with a null code.
                        if (item.WarehouseCode != null)
                        {
                            warehouseCodes.Append("'");
                            warehouseCodes.Append(item.WarehouseCode.Replace("'", "''"));
                            warehouseCodes.Append("',");
                        }
                    }
                    checkModel.WhereCheckWarehouseCode = warehouseCodes.ToString().TrimEnd(new char[] { ',' });
                }
                else
                {
                    // When the flag is off, or when a real warehouse is selected, a single code is
                    // sent. With the flag off and "all" selected, that code is null.
                    checkModel.CheckWarehouseCode = this.SelectedWarehouse.WarehouseCode;
                }


                // Page holds the paging data returned by the service, and CheckList is taken from
                // its List so the grid and the pager come from the same result.
                Page = ServiceConnect.StockConnect.SearchCheckForPage(checkModel, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
                CheckList = Page.List;
            },
            delegate//完成回调
            {
                // IsBusy is cleared only here, in the completion delegate.
                IsBusy = false;
            });
        }
        #endregion

        #region 方法绑定
        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ?? (_SearchCommand = new RelayCommand((param) =>
                {
                    SearchCom();
                }));
            }
        }
        public void SearchCom()
        {
            // A new search always restarts from StockConstants.PageIndex, because the filters may
            // have changed how many pages there are.
            Refresh(StockConstants.PageIndex);
        }
        #endregion

        #region 方法绑定
        public ICommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand = new RelayCommand((param) =>
                {
                    // The "as" cast turns any parameter that is not a CheckModel into null.
                    UpdateCom(param as CheckModel);
                }));
            }
        }
        /// <summary>
        /// 打开修改窗口，修改成功后刷新当前页
        /// </summary>
        private void UpdateCom(CheckModel checkItem)
        {
            // The clicked sheet is opened in mode 1. The list is reloaded only when the window
            // reports success.
            AddCheckManage addCheckManage = new AddCheckManage(checkItem, 1);
            addCheckManage.ShowDialog();
            if (addCheckManage.result)
            {
                Refresh(this.pageIndex);
            }
        }
        #endregion

        #region 方法绑定
        public ICommand CancleCommand
        {
            get
            {
                return _cancleCommand ?? (_cancleCommand = new RelayCommand((param) =>
                {
                    CancleCom(param as CheckModel);
                }));
            }
        }
        /// <summary>
        /// Cancels a sheet after asking the user for a remark in a dialog.
        /// </summary>
        private void CancleCom(CheckModel checkItem)
        {
            if (checkItem == null)
            {
                return;
            }
            //弹出窗口，输入备注信息
            CancelAllotView cancelAllotView = new CancelAllotView("注：取消后将无法“恢复”和“修改”该盘存单");
            // ShowDialog blocks until the remark window closes. Its view model then reports the
            // outcome through Flag and Remark.
            cancelAllotView.ShowDialog();

            var remark = cancelAllotView._vm.Remark;
            #region 操作流水保存
            // The operation record is built even when the user does not confirm. It is sent only
            // together with the edit below.
            YWOperateRecordModel operateModel = new YWOperateRecordModel()
            {
                RecordNo = checkItem.CheckNo,
                OperateType = (int)OperateTypeEnum.CancelOperate,
                Operator = StockUsers.GetStockUser().UserId,
                Remark = remark
            };
            #endregion

            // Only Flag == 1 performs the cancellation. Any other value leaves the sheet
            // unchanged.
            if (cancelAllotView._vm.Flag == 1)
            {
                // The update model carries the sheet number, the cancelled state and the modifier,
                // with both totals set to null.
                CheckModel model = new CheckModel()
                {
                    CheckNo = checkItem.CheckNo,
                    TotalItems = null,
                    TotalMoney = null,
                    CheckState = (short)StateTypeEnum.取消,
                    Modifier = StockUsers.GetStockUser().UserId
                };

                if (StockConnect.EditCheck(model, operateModel))
                {
                    NotificationShow.ShowSuccessBox("成功！");
                }
            }
            // Runs after every outcome that gets past the null check: saved, failed or dismissed.
            Refresh(pageIndex);//重刷当前页
        }
        #endregion

        #region 方法绑定
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand((param) =>
                {
                    ConfirmCom(param as CheckModel);
                }));
            }
        }

        /// <summary>
        /// 单据确认，验证是否有单据确认权限，获取单据的明细，
        /// 同时修改单据的审核状态，审核人
        /// </summary>
        private void ConfirmCom(CheckModel checkItem)
        {
            #region 权限管理
            //营业点为前厅时
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0082))
                {
                    // When the user lacks the right, the VerifyAuthority dialog is shown for that
                    // right code and the hotel. The confirmation goes ahead only if IsSuccess is
                    // set.
                    VerifyAuthority va = new VerifyAuthority(new string[] { StockConstants.TSQX0082 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                    va.ShowDialog();
                    if (!va.IsSuccess)//验证权限失败
                    {
                        return;
                    }
                }
            }
            if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0044))
                {
                    VerifyAuthority va = new VerifyAuthority(new string[] { StockConstants.CYTSQX0044 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                    va.ShowDialog();
                    if (!va.IsSuccess)//验证权限失败
                    {
                        return;
                    }
                }
            }
            #endregion
            // Nothing below runs unless the user answers the prompt with true.
            if (WUMessageBox.Show(StockConstants.TOOLTIPTITLE, "请确认盘存时间，盘存后之前单据不允许修改！") == true)
            {
                // Looks up the sheet's warehouse in the confirmed warehouse state. If none is
                // found, the method warns and returns without refreshing.
                if (StockConnect.SearchWarehouseForList(new WarehouseModel() { WarehouseState = (short)StateItemEnum.Confirmed, WarehouseCode = checkItem.CheckWarehouseCode, HotelCode = StockUsers.GetStockUser().HotelCode, }).Count() <= 0)
                {
                    NotificationShow.ShowWarningBox("仓库已禁用,不允许确认盘存！");
                    return;
                }
                else
                {
                    ObservableCollection<CheckDetailModel> list;
                    list = new ObservableCollection<CheckDetailModel>();
                    // The sheet's detail lines are loaded and saved together with the header in
                    // one service call.
                    list = StockConnect.SelectCheckDetailForList(new CheckDetailModel() { CheckNo = checkItem.CheckNo });
                    // These fields are set on the clicked item itself before saving. They stay
                    // changed in memory even if the save fails, until the refresh below replaces
                    // the list.
                    checkItem.Modifier = StockUsers.GetStockUser().UserId;//修改人
                    checkItem.CheckState = (short)StateTypeEnum.已确认;//确认
                    checkItem.Auditor = StockUsers.GetStockUser().UserId;
                    // Records the user's business source on the sheet, the same value that chose
                    // which right was checked above.
                    checkItem.BusinessSource = StockUsers.GetStockUser().BusinessSource;

                    // The confirm operation type is passed with the save, so the service receives
                    // the header, its details and the kind of operation together.
                    ReturnModel items = StockConnect.SaveCheckAndDetail(checkItem, list.ToList(), (int)OperateTypeEnum.ConfirmCheckOperate);
                    if (items.Result)
                    {
                        NotificationShow.ShowSuccessBox(StockConstants.SUCCESS);
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(StockConstants.Failure);
                    }
                }
                // Refreshes after both a successful and a failed save so the grid matches the
                // stored state.
                Refresh(pageIndex);//重刷当前页
            }
        }

        #endregion

        #region 绑定属性
        /// <summary>
        /// 当前选中盘存单
        /// </summary>
        public CheckModel SelectCheckItem
        {
            get { return _selectCheckItem; }
            set { _selectCheckItem = value; RaisePropertyChanged("SelectCheckItem"); }
        }
        /// <summary>
        /// Stores the selected sheet for the SelectCheckItem binding. Refresh and the action
        /// methods work from the command parameter instead.
        /// </summary>
        private CheckModel _selectCheckItem =null;

        /// <summary>
        /// 盘存单集合
        /// </summary>
        public ObservableCollection<CheckModel> CheckList
        {
            // Created empty on first read, so bindings never receive null before the first load.
            get { return _checkList ?? (_checkList = new ObservableCollection<CheckModel>()); }
            set
            {
                _checkList = value;
                RaisePropertyChanged("CheckList");
            }
        }
        private ObservableCollection<CheckModel> _checkList =null;

        /// <summary>
        /// 库房集合
        /// </summary>
        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get { return _WarehouseList ?? (_WarehouseList = new ObservableCollection<WarehouseModel>()); }
            set
            {
                _WarehouseList = value;
                RaisePropertyChanged("WarehouseList");
            }
        }
        private ObservableCollection<WarehouseModel> _WarehouseList = null;

        public WarehouseModel SelectedWarehouse
        {
            // An empty WarehouseModel has a null code, which Refresh treats the same as the "all"
            // entry.
            get { return _SelectedWarehouse ?? (_SelectedWarehouse = new WarehouseModel()); }
            set
            {
                _SelectedWarehouse = value;
                RaisePropertyChanged("SelectedWarehouse");
            }
        }
        private WarehouseModel _SelectedWarehouse = null;

        /// <summary>
        /// 状态选择
        /// </summary>
        public string StateItem
        {
            get { return _stateItem; }
            set
            {
                _stateItem = value;
                RaisePropertyChanged("StateItem");
            }
        }
        private string _stateItem = null;

        /// <summary>
        /// 状态集合
        /// </summary>
        public ObservableCollection<string> StateList
        {
            get { return _stateList ?? (_stateList = new ObservableCollection<string>()); }
            set
            {
                _stateList = value;
                RaisePropertyChanged("StateList");
            }
        }
        private ObservableCollection<string> _stateList = null;
        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            // PropertyChanged is raised only when the value actually changes.
            set { if (_IsBusy != value) { _IsBusy = value; RaisePropertyChanged("IsBusy"); } }
        }
        private bool _IsBusy = false;

        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        private DateTime _BeginTime;

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }
        private DateTime _EndTime;

        public DataPage<CheckModel> Page
        {
            // An empty DataPage is created on first read so pager bindings have an object before
            // the first query returns.
            get { return _page ?? (_page = new DataPage<CheckModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private DataPage<CheckModel> _page;

        #region 营业点
        /// <summary>
        /// 营业点集合
        /// </summary>
        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get
            {
                if (_BusinessSourceList == null)
                {
                    _BusinessSourceList = new ObservableCollection<BusinessSourceModel>();
                }
                return _BusinessSourceList;
            }
            set
            {
                _BusinessSourceList = value;
                RaisePropertyChanged("BusinessSourceList");
            }
        }
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList = null;
        /// <summary>
        /// 营业点选择
        /// </summary>
        public BusinessSourceModel BusinessSourceItem
        {
            // Lazily creates an empty model, which has a null Code and therefore means "all sites"
            // to Refresh.
            get
            {
                if (_BusinessSourceItem == null)
                {
                    _BusinessSourceItem = new BusinessSourceModel();
                }
                return _BusinessSourceItem;
            }
            set
            {
                _BusinessSourceItem = value;
                RaisePropertyChanged("BusinessSourceItem");
            }
        }
        private BusinessSourceModel _BusinessSourceItem = null;
        #endregion
        #endregion
    }
}
