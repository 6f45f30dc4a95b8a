/*
 * Lists issue slips for the warehouses the current user manages, with state, warehouse, date and
 * business-source filters and paging. It also drives cancel, confirm, print, reprint and add
 * actions on those slips. The constructor must run Init before the first Refresh, because Refresh
 * reads the warehouse list, selected warehouse, type, dates and business source that Init fills.
 * Add reloads page 1, and cancel reloads the page held in _pageIndex. Confirm prints on success.
 * Each query result replaces both Page and the bound list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.StockPrint;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 出库单UI视图实体
    /// </summary>
    public class DrawingOutWarehouseVM : BaseViewModel
    {
        #region 变量定义

        /// <summary>
        /// 新增出库单
        /// </summary>
        private RelayCommand _addCommand;
        /// <summary>
        /// 查询
        /// </summary>
        private RelayCommand _searchComm;
        /// <summary>
        /// 当前出库单列表
        /// </summary>
        private ObservableCollection<DrawingOutWarehouseModel> _yWDrawingOutWarehouseModelList;

        /// <summary>
        /// 出库单实体
        /// </summary>
        private DrawingOutWarehouseModel _YWDrawingOutWarehouseModelItem;

        /// <summary>
        /// 出库单状态(未确认已确认取消)
        /// </summary>
        private ObservableCollection<string> _DrawingOutwarhouseTypeList;

        /// <summary>
        /// 当前选中的出库单类型
        /// </summary>
        private string _drawingOutwarhouseTypeItem;

        /// <summary>
        /// 加载显示状态
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// 当前出库单分页集实体
        /// </summary>
        private DataPage<DrawingOutWarehouseModel> _page;

        /// <summary>
        /// 开始时间搜索条件
        /// </summary>
        private DateTime? _BeginTime;

        /// <summary>
        /// 结束时间搜索条件
        /// </summary>
        private DateTime? _EndinTime;

        /// <summary>
        /// 领出仓库集合
        /// </summary>
        private ObservableCollection<WarehouseModel> _outWarehouseList;

        /// <summary>
        /// 选中领出仓库
        /// </summary>
        private WarehouseModel _selectOutWarehouse;

        /// <summary>
        /// 业务来源集合
        /// </summary>
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
        /// <summary>
        /// 选中的业务来源
        /// </summary>
        private BusinessSourceModel _BusinessSourceItem;

        /// <summary>
        /// 当前页
        /// </summary>
        private int _pageIndex = 1;
        #endregion
        #region 方法
        /// <summary>
        /// 出库单UI视图实体
        /// </summary>
        public DrawingOutWarehouseVM()
        {
            // Init fills the filter lists and defaults first; Refresh(1) then loads the first page
            // with them.
            Init();
            //加载出库单列表
            this.Refresh(1);
        }
        /// <summary>
        /// 页面加载搜索条件
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // The list always holds the inserted "全部" entry, so a count of one means the user
            // manages no warehouse; the query is skipped and the current list stays as it is.
            if (OutWarehouseList.Count <= 1)
            {
                return;
            }
            IsBusy = true;
            // Remembered so DeleteDrawingOut can reload the same page after a cancellation.
            _pageIndex = pageIndex;
            // Created before the load starts and filled inside the load delegate; fields not set
            // there keep their defaults.
            DrawingOutWarehouseModel drawingOutModel = new DrawingOutWarehouseModel();
            // The second delegate given to AsyncLoadData resets IsBusy.
            new AsyncLoadData().LoadData(() =>
                {
                    // The state text maps to 0, 1 or 2; "全部" matches none of these, so State keeps
                    // its default.
                    if (DrawingOutWarehouseTypeItem == "未确认")
                    {
                        drawingOutModel.State = 0;
                    }
                    if (DrawingOutWarehouseTypeItem == "已确认")
                    {
                        drawingOutModel.State = 1;
                    }
                    if (DrawingOutWarehouseTypeItem == "取消")
                    {
                        drawingOutModel.State = 2;
                    }
                    // The "全部" entry has a null code, so choosing it sends every managed warehouse
                    // code: each is single-quoted with inner quotes doubled and joined by commas,
                    // so A1 and B'2 give 'A1','B''2'.
                    if (SelectOutWarehouse.WarehouseCode == null)
                    {
                        StringBuilder warehouses = new StringBuilder();
                        foreach (WarehouseModel warehouse in OutWarehouseList)
                        {
                            if (warehouse.WarehouseCode != null)
                            {
                                warehouses.Append("'");
                                warehouses.Append(warehouse.WarehouseCode.Replace("'", "''"));
                                warehouses.Append("',");
                            }
                        }
                        // TrimEnd drops the comma left after the last code.
                        drawingOutModel.WhereWarehouse = warehouses.ToString().TrimEnd(',');
                    }
                    else
                    {
                        // A single warehouse is sent in the same quoted form, as a one-item list.
                        drawingOutModel.WhereWarehouse = "'" + SelectOutWarehouse.WarehouseCode.Replace("'", "''") + "'";
                    }
                    drawingOutModel.BeginTime = BeginTime;
                    // One day is added so the chosen end date itself is inside the range: an end
                    // date of 31 March is sent as 1 April 00:00.
                    if (EndinTime.HasValue)
                    {
                        drawingOutModel.EndTime = Convert.ToDateTime(EndinTime).AddDays(1);
                    }
                    drawingOutModel.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
                    // The "全部" business source has a null code, so SiteCode is set only for a
                    // specific source.
                    if (BusinessSourceItem.Code != null)
                    {
                        drawingOutModel.SiteCode = BusinessSourceItem.Code;
                    }
                    // Page size comes from StockConstants.PageSize; the returned page replaces
                    // Page and its List becomes the bound list.
                    Page = StockConnect.SearchDrawingOutWarehouseForList(drawingOutModel,
                                                                         new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
                    YWDrawingOutWarehouseModelList = Page.List;
                }, () =>
                {
                    IsBusy = false;
                });
        }

        /// <summary>
        /// 初始化搜索条件
        /// </summary>
        private void Init()
        {
            // Only warehouses the current user manages in their hotel are offered.
            OutWarehouseList =
                    StockConnect.SearchManagerWarehouseByUsidForList(
                        new WarehouseModel { HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode },
                        UserCommon.StockUsers.GetStockUser().UserId).ToObservableCollection();
            // A "全部" entry with a null code goes first and is selected; Refresh reads that null
            // code as all warehouses.
            OutWarehouseList.Insert(0, new WarehouseModel { WarehouseName = "全部", WarehouseCode = null });
            SelectOutWarehouse = OutWarehouseList.FirstOrDefault();
            // The default range is the whole current month by the local clock: on 15 March,
            // BeginTime is 1 March and EndinTime is 31 March (1 April minus one day).
            DateTime serverTime = DateTime.Now;
            DateTime newtime = new DateTime(serverTime.Year, serverTime.Month, 1);
            BeginTime = 
               newtime; 
            EndinTime =
                Convert.ToDateTime(newtime.AddMonths(1).AddDays(-1));
            // Selects "全部", the first type entry, so no state filter applies at first.
            DrawingOutWarehouseTypeItem = DrawingOutWarehouseTypeList.First();
            // Business sources get the same leading "全部" entry with a null code, selected by
            // default.
            BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel() { Hotel = UserCommon.StockUsers.GetStockUser().HotelCode });
            BusinessSourceList.Insert(0, new BusinessSourceModel() { Name = "全部", Code = null });
            BusinessSourceItem = BusinessSourceList.First();
        }

        /// <summary>
        /// 取消单据
        /// </summary>
        public void DeleteDrawingOut()
        {
            try
            {
                // A selection without an order number is treated as no selection.
                if (YWDrawingOutWarehouseModelItem == null || string.IsNullOrEmpty(YWDrawingOutWarehouseModelItem.DrawingOutOrderNo))
                {
                    NotificationShow.ShowWarningBox("请选择要取消的单据");
                    return;
                }
                // Only id, order number, modifier and State 2 are sent; 2 is the value Refresh
                // uses for the "取消" filter.
                var drawingOutModel = new DrawingOutWarehouseModel
                                          {
                                              Id = YWDrawingOutWarehouseModelItem.Id,
                                              DrawingOutOrderNo = YWDrawingOutWarehouseModelItem.DrawingOutOrderNo,
                                              Modifier = UserCommon.StockUsers.GetStockUser().UserId,
                                              State = 2
                                          };
                // The dialog collects a reason; only Flag 1 continues, anything else leaves the
                // slip untouched.
                CancelAllotView dialogMessage = new CancelAllotView("注：取消后将无法恢复和修改");
                dialogMessage.ShowDialog();
                if (dialogMessage._vm.Flag == 1)
                {
                    drawingOutModel.ReasonRemark = dialogMessage._vm.Remark;
                    //弹出页面返回，取消出库单
                    if (StockConnect.DeleteDrawingOutWarehouse(drawingOutModel))
                    {
                        NotificationShow.ShowSuccessBox(StockConstants.SUCCESS);
                        // Reloads the page that was showing, using the index stored by the last
                        // Refresh.
                        Refresh(_pageIndex);

                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(StockConstants.Failure);
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions reach the caller unchanged.
                throw;
            }

        }

        /// <summary>
        /// 打印
        /// </summary>
        public void PrintDrawingOut()
        {
            if (YWDrawingOutWarehouseModelItem == null || string.IsNullOrEmpty(YWDrawingOutWarehouseModelItem.DrawingOutOrderNo))
            {
                NotificationShow.ShowWarningBox("请选择要打印的单据");
                return;
            }
            // Print data is fetched by order number and the current user's hotel, then rendered
            // with the "DrawingOutRenderer" template.
            DrawingOutPrintModel printModel = StockConnect.GetDrawingOutWarePrintData(new DrawingOutWarehouseModel()
            {
                DrawingOutOrderNo = YWDrawingOutWarehouseModelItem.DrawingOutOrderNo,
                HotelCode=UserCommon.StockUsers.GetStockUser().HotelCode
            });
            try
            {
                StockRealPrint.FrontPrint<DrawingOutPrintModel>(printModel, "DrawingOutRenderer");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        public void ConfirmDrawingOut()
        {
            //判断权限
            try
            {
                // BusinessSource 1 and 2 each need their own permission code; any other value
                // skips the permission check.
                if (UserCommon.StockUsers.GetStockUser().BusinessSource == 1)
                {
                    // If the user lacks the right, a verify dialog over the main window can grant
                    // it for this action; the method returns when that verification does not
                    // succeed.
                    if (!StockConnect.UserAuthority(UserCommon.StockUsers.GetStockUser().UserId, StockConstants.TSQX0092))
                    {
                        var verifyWin = new VerifyAuthority(new[] { StockConstants.TSQX0092 },
                                                                 UserCommon.StockUsers.GetStockUser().HotelCode);
                        verifyWin.Owner = Application.Current.MainWindow;
                        verifyWin.ShowDialog();

                        if (!verifyWin.IsSuccess)
                        {
                            return;
                        }

                    }
                }
                else if (UserCommon.StockUsers.GetStockUser().BusinessSource == 2)
                {
                    if (!StockConnect.UserAuthority(UserCommon.StockUsers.GetStockUser().UserId,
                                                         StockConstants.CYTSQX0049))
                    {
                        var verifyWin = new VerifyAuthority(new[] { StockConstants.CYTSQX0049 },
                                                                 UserCommon.StockUsers.GetStockUser().HotelCode);
                        verifyWin.Owner = Application.Current.MainWindow;
                        verifyWin.ShowDialog();

                        if (!verifyWin.IsSuccess)
                        {
                            return;
                        }

                    }
                }

                // The permission check runs first, so a user may be asked to verify before
                // learning that no slip is selected.
                if (YWDrawingOutWarehouseModelItem == null || string.IsNullOrEmpty(YWDrawingOutWarehouseModelItem.DrawingOutOrderNo))
                {
                    NotificationShow.ShowWarningBox("请选择要确认的单据");
                    return;
                }
                // Carries the slip's warehouse plus the user's hotel, site and business source,
                // with the user as auditor.
                DrawingOutWarehouseModel drawingOutModel = new DrawingOutWarehouseModel()
                {
                    Id = YWDrawingOutWarehouseModelItem.Id,
                    DrawingOutOrderNo = YWDrawingOutWarehouseModelItem.DrawingOutOrderNo,
                    Auditor = UserCommon.StockUsers.GetStockUser().UserId,
                    OutWarehouseCode = YWDrawingOutWarehouseModelItem.OutWarehouseCode,
                    HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                    SiteCode = UserCommon.StockUsers.GetStockUser().SiteCode,
                    BusinessSource = UserCommon.StockUsers.GetStockUser().BusinessSource
                };
                // The reply is compared with the literal "成功"; on success the slip is printed at
                // once through PrintDrawingOut, which checks the selection again and fetches the
                // print data.
                if (StockConnect.SaveConfirm(drawingOutModel).Equals("成功"))
                {
                    PrintDrawingOut();
                }
                else
                {
                    NotificationShow.ShowWarningBox("失败");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 事件
        /// <summary>
        /// 新增
        /// </summary>
        public ICommand AddCommand
        {
            // Created once on first read; the command parameter is ignored.
            get
            {
                // 新增
                return _addCommand ?? (_addCommand = new RelayCommand((parm) =>
                    { AddCommandFunc(); }));
            }
        }
        /// <summary>
        /// 新增方法
        /// </summary>
        private void AddCommandFunc()
        {
            //点击新增按钮，弹出新增编辑页面，传入新增操作类型
            Window drawingInWindow = new AddDrawingOutView(OperationType.Add,
                                                          new DrawingOutWarehouseModel()
                                                              {
                                                                  State =
                                                                      (short)
                                                                      DrawingOutState.
                                                                          NotConfirm
                                                              });
            drawingInWindow.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the add window closes; the list is then reloaded from page 1
            // whether or not anything was saved.
            drawingInWindow.ShowDialog();
            //关闭查询刷新
            this.Refresh(1);
        }

        /// <summary>
        /// 点击查询按钮，加载领出单列表
        /// </summary>
        public ICommand SearchComm
        {
            get
            {
                return _searchComm ?? (_searchComm = new RelayCommand((parm) =>
                { SearchCommFunc(); }));
            }
        }

        /// <summary>
        /// 查询按钮方法
        /// </summary>
        private void SearchCommFunc()
        {
            // Search always restarts at page 1, so a changed filter cannot leave the view on a
            // page past the end of the new result.
            this.Refresh(1);
        }

        /// <summary>
        /// 补打
        /// </summary>
        /// <param name="selectDrawingOutWare"></param>
        public void RePrint(DrawingOutWarehouseModel selectDrawingOutWare)
        {
            // Reprint uses the issue slip print data and renders with the issue slip template.
            DrawingOutPrintModel printModel = StockConnect.GetDrawingOutWarePrintData(new DrawingOutWarehouseModel()
            {
                DrawingOutOrderNo = selectDrawingOutWare.DrawingOutOrderNo,
                HotelCode = selectDrawingOutWare.HotelCode
            });
            try
            {
                // Prints whatever record is passed in, with no selection check, and the lookup
                // above uses that record's hotel code, not the current user's.
                StockRealPrint.FrontPrint<DrawingOutPrintModel>(printModel, "DrawingOutRenderer");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 属性
        /// <summary>
        /// 当前出库单列表
        /// </summary>
        public ObservableCollection<DrawingOutWarehouseModel> YWDrawingOutWarehouseModelList
        {
            get
            {
                // Created lazily so bindings never get null before the first load.
                if (_yWDrawingOutWarehouseModelList == null)
                {
                    _yWDrawingOutWarehouseModelList = new ObservableCollection<DrawingOutWarehouseModel>();
                }
                return _yWDrawingOutWarehouseModelList;
            }
            set
            {
                _yWDrawingOutWarehouseModelList = value;
                this.RaisePropertyChanged("YWDrawingOutWarehouseModelList");
            }
        }

        /// <summary>
        /// 出库单实体
        /// </summary>
        public DrawingOutWarehouseModel YWDrawingOutWarehouseModelItem
        {
            get { return _YWDrawingOutWarehouseModelItem; }
            set
            {
                _YWDrawingOutWarehouseModelItem = value;
                this.RaisePropertyChanged("YWDrawingOutWarehouseModelItem");
            }
        }

        /// <summary>
        /// 出库单状态(未确认已确认取消)
        /// </summary>
        public ObservableCollection<String> DrawingOutWarehouseTypeList
        {
            get
            {
                // The entry text and order matter: Init selects the first entry, and Refresh
                // compares against these exact strings.
                if (_DrawingOutwarhouseTypeList == null)
                {
                    _DrawingOutwarhouseTypeList = new ObservableCollection<string>();
                    _DrawingOutwarhouseTypeList.Add("全部");
                    _DrawingOutwarhouseTypeList.Add("已确认");
                    _DrawingOutwarhouseTypeList.Add("未确认");
                    _DrawingOutwarhouseTypeList.Add("取消");
                }
                return _DrawingOutwarhouseTypeList;
            }
            set
            {
                _DrawingOutwarhouseTypeList = value;
                this.RaisePropertyChanged("DrawingOutWarehouseTypeList");
            }
        }

        /// <summary>
        /// 当前选择的单据类型
        /// </summary>
        public string DrawingOutWarehouseTypeItem
        {
            get { return _drawingOutwarhouseTypeItem; }
            set
            {
                _drawingOutwarhouseTypeItem = value;
                this.RaisePropertyChanged("DrawingOutWarehouseTypeItem");
            }
        }

        /// <summary>
        /// 加载显示状态
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Notifies only on a real change, so assigning the same value again raises
                // nothing.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        /// <summary>
        /// 当前出库单分页集实体
        /// </summary>
        public DataPage<DrawingOutWarehouseModel> Page
        {
            get
            {
                // Returns an empty page before any query so paging bindings always have an object.
                return _page ?? (_page = new DataPage<DrawingOutWarehouseModel>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// 开始时间搜索条件
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        /// <summary>
        /// 结束时间搜索条件
        /// </summary>
        public DateTime? EndinTime
        {
            get { return _EndinTime; }
            set
            {
                _EndinTime = value;
                RaisePropertyChanged("EndinTime");
            }
        }

        /// <summary>
        /// 领出仓库集合
        /// </summary>
        public ObservableCollection<WarehouseModel> OutWarehouseList
        {
            get
            {
                if (_outWarehouseList == null)
                {
                    _outWarehouseList = new ObservableCollection<WarehouseModel>();
                }
                return _outWarehouseList;
            }
            set
            {
                _outWarehouseList = value;
                RaisePropertyChanged("OutWarehouseList");
            }
        }
        /// <summary>
        /// 选中领出仓库
        /// </summary>
        public WarehouseModel SelectOutWarehouse
        {
            get
            {
                // When nothing is selected, a new empty WarehouseModel is created and returned, so
                // Refresh can read WarehouseCode without a null check.
                if (_selectOutWarehouse == null)
                {
                    _selectOutWarehouse = new WarehouseModel();
                }
                return _selectOutWarehouse;
            }
            set
            {
                _selectOutWarehouse = value;
                RaisePropertyChanged("SelectOutWarehouse");
            }
        }
        /// <summary>
        /// 业务来源集合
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
        /// <summary>
        /// 选中的业务来源
        /// </summary>
        public BusinessSourceModel BusinessSourceItem
        {
            get
            {
                // Created lazily in the same way, so Refresh can read Code directly.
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
        #endregion
    }
}
