/*
 * Backs a WPF list page of warehouse entry notes. It turns bindable filter properties into a
 * query, loads one page of notes through StockConnect, and runs actions on a single note: confirm,
 * reverse-confirm, cancel and reprint. The constructor first calls Init, which reads a system
 * parameter to decide whether the user is limited to the warehouses they manage and fills the
 * warehouse, date, state and site selections. Only then does Refresh load page 1. Refresh copies
 * the selections into a YWEnterWarehouseModel query and replaces Page and the note list; after a
 * successful change, each action method calls Refresh with the stored pageIndex so the user stays
 * on the same page.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;
using System.Collections.Generic;
using System.Linq;
using StockModels;
using ALMERO.StockManage.ChildWindow;
using System.Text;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// Every property setter raises PropertyChanged under its own name so bound controls update.
    /// Init must run before Refresh, because Refresh reads the warehouse list, the selected state
    /// and the selected site that Init sets.
    /// </summary>
    public class EnterWarehouseViewVM : BaseViewModel
    {

        /// <summary>
        /// The page last requested by Refresh. After a successful change, the action methods reload
        /// this page rather than returning to page 1.
        /// </summary>
        public int pageIndex;

        /// <summary>
        /// Set once in Init. It is true only when the parameter value is "1" and the user id is not
        /// admin in any letter case; when true, the query is limited to the warehouses in
        /// TuWarehouseList.
        /// </summary>
        private bool _isUsingWarehouseManager;
        /// <summary>
        /// 查询命令
        /// </summary>
        private RelayCommand _SearchComm;
        /// <summary>
        /// 单据状态集合
        /// </summary>
        private ObservableCollection<string> _enterwarhouseTypeList;
        /// <summary>
        /// 选中的状态
        /// </summary>
        private string _enterwarhouseTypeItem;
        /// <summary>
        /// 入库单集合
        /// </summary>
        private ObservableCollection<YWEnterWarehouseModel> _YWEnterWarehouseModelList;
        /// <summary>
        /// 所选的入库单集合Item
        /// </summary>
        private YWEnterWarehouseModel _YWEnterWarehouseModelItem;
        /// <summary>
        /// 仓库集合
        /// </summary>
        private ObservableCollection<WarehouseModel> _tuWarehouseList;
        /// <summary>
        /// The warehouse picked in the filter. The leading "全部" entry has a null WarehouseCode,
        /// which Refresh treats as all warehouses the user may see.
        /// </summary>
        private WarehouseModel _selectTuWarehouse;

        /// <summary>
        /// Creation-date range filter; Init sets it to the current month.
        /// </summary>
        private DateTime? _BeginTime;
        private DateTime? _EndinTime;
        /// <summary>
        /// Audit-date range filter. A null end adds no bound, and Init starts both ends as null.
        /// </summary>
        private DateTime? _AuditBeginTime;
        private DateTime? _AuditEndinTime;
        /// <summary>
        /// 等待页面数据加载标识
        /// </summary>
        private bool _IsBusy;
        private DataPage<YWEnterWarehouseModel> _page;

        private string _searchText; 

        /// <summary>
        /// Init makes its service calls synchronously while the view model is constructed;
        /// Refresh(1) then starts the first page load through AsyncLoadData.
        /// </summary>
        public EnterWarehouseViewVM()
        {
            Init();
            Refresh(1);
        }

        #region 加载数据

        public void Refresh(int pageIndex)
        {
            // When warehouse restriction applies, returns without loading if the warehouse list
            // holds nothing beyond the leading "全部" entry, so a restricted user who manages no
            // warehouse does not see every warehouse's notes. The constructor relies on Init
            // having filled the list first.
            if (_isUsingWarehouseManager && TuWarehouseList.Count <= 1) return;
            // Set before the load starts and cleared only in the completion callback, so the busy
            // indicator covers the whole query.
            IsBusy = true;
            // Remembered so the action methods can reload the page the user is viewing.
            this.pageIndex = pageIndex;
            // A new query model is built for each call. A filter left unset, such as the state
            // when "全部" is chosen, therefore keeps the model's default rather than a value from
            // the previous search.
            YWEnterWarehouseModel entermodel = new YWEnterWarehouseModel();
            AsyncLoadData async = new AsyncLoadData();
            async.LoadData(() =>
            {
                // Maps the state text to a code: "未确认" gives 0, "已确认" gives 1 and "取消" gives 2.
                // "全部" matches none of them and leaves InWarehouseState unset.
                if (EnterWarehouseTypeItem == "未确认")
                    entermodel.InWarehouseState = 0;
                if (EnterWarehouseTypeItem == "已确认")
                    entermodel.InWarehouseState = 1;
                if (EnterWarehouseTypeItem == "取消")
                    entermodel.InWarehouseState = 2;
                // An empty box sends null. Only trailing spaces are trimmed, so "  abc  " is sent
                // as "  abc".
                entermodel.SupplierTitle = String.IsNullOrEmpty(SearchText) ? null : SearchText.TrimEnd();
                entermodel.BeginTime = BeginTime;
                // The end date is moved to the start of the next day. An end on the 31st is sent
                // as 00:00 on the 1st, so notes made at any time on the 31st still fall before the
                // bound.
                if (EndinTime != null)
                    entermodel.EndTime = Convert.ToDateTime(EndinTime).AddDays(1);
                entermodel.AuditBeginTime = AuditBeginTime;
                // The audit end date gets the same next-day shift.
                if (AuditEndinTime != null)
                    entermodel.AuditEndinTime = Convert.ToDateTime(AuditEndinTime).AddDays(1);
                entermodel.HotelCode = StockUsers.GetStockUser().HotelCode;
                // The "全部" site entry has a null Code, so SiteCode stays unset and no site filter
                // is sent.
                if (BusinessSourceItem.Code != null)
                    entermodel.SiteCode = BusinessSourceItem.Code;
                //管仓系统参数为0或者admin用户
                if (_isUsingWarehouseManager && SelectTuWarehouse.WarehouseCode == null)
                {
                    // Builds a quoted, comma-separated list of the managed warehouse codes and
                    // doubles any single quote inside a code. For example, codes A01 and B'2 give
                    // 'A01','B''2'.
                    StringBuilder sb = new StringBuilder();
                    //拼接返回Sql语句
                    foreach (var item in TuWarehouseList)
                    {
                        // Skips the "全部" entry, whose code is null.
                        if (item.WarehouseCode != null)
                        {
                            sb.Append("'");
                            sb.Append(item.WarehouseCode.Replace("'", "''"));
                            sb.Append("',");
                        }
                    }
                    // TrimEnd drops the comma after the last code. A list holding only "全部" would
                    // give an empty string, but the guard at the top of Refresh returns before
                    // reaching this case.
                    entermodel.WhereWarehouse = sb.ToString().TrimEnd(',');
                }

                else entermodel.InWarehouseCode = SelectTuWarehouse.WarehouseCode;
                #region 搜索
                // Requests the page at pageIndex with the shared page size. The returned DataPage
                // replaces Page, and its List becomes the bound note list.
                Page = StockConnect.SearchEnterWarehouseForList(entermodel, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
                YWEnterWarehouseModelList = Page.List;
                #endregion

            }, () =>
            {
                IsBusy = false;
            });
        }
        #endregion

        #region property
        /// <summary>
        /// Loads what Refresh depends on, in this order: the warehouse-restriction parameter, the
        /// managed warehouse list, the default month range, the state filter and the site list.
        /// </summary>
        private void Init()
        {
            StockSysParaModel Query = new StockSysParaModel();
            Query.Code = "W-EJCK";
            Query.HotelCode = StockUsers.GetStockUser().HotelCode;
            System.Collections.Generic.List<StockSysParaModel> list = StockConnect.SearchSysParameterForList(Query);
            // Single throws unless exactly one parameter row comes back for this code and hotel,
            // so Init fails if the row is missing or duplicated.
            string value = list.Single().FirstValue;
            // The id is lowercased before comparing, so "Admin" and "ADMIN" are exempt from the
            // restriction as well.
            if (value == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin") _isUsingWarehouseManager = true;
            //查询当前用户所属部门下的仓库
            List<WarehouseModel> _tu = StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel()
            {
                HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode
            }, StockUsers.GetStockUser().UserId);
            // Prepends "全部" with a null code. Refresh relies on this entry's null code to mean
            // that no single warehouse is chosen, and the Count <= 1 guard counts it as one entry.
            _tu.Insert(0, new WarehouseModel { WarehouseName = "全部", WarehouseCode = null });
            TuWarehouseList = _tu.ToObservableCollection();
            // Selects the "全部" entry. FirstOrDefault scans from index 0, so the match on that
            // entry's Id is found there first.
            SelectTuWarehouse = TuWarehouseList.FirstOrDefault(x => x.Id == TuWarehouseList[0].Id);

            DateTime srartTime = DateTime.Now;
            // Builds the whole current month. For February in a leap year, the start is the 1st;
            // AddMonths(1) then gives March 1, and AddDays(-1) gives February 29.
            DateTime firstTime = new DateTime(srartTime.Year, srartTime.Month, 1);
            BeginTime = firstTime;
            EndinTime = firstTime.AddMonths(1).AddDays(-1);
            AuditBeginTime = null;
            AuditEndinTime = null;
            // First() picks "全部", so the state filter starts unset.
            EnterWarehouseTypeItem = EnterWarehouseTypeList.First();

            //选择具体营业点
            BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel()
            {
                Hotel = StockUsers.GetStockUser().HotelCode
            });
            //最前面加一个全部选项，供用户使用
            BusinessSourceList.Insert(0, new BusinessSourceModel()
            {
                Name = "全部",
                Code = null
            });
            // Selects the inserted "全部" site, which leaves the site filter off.
            BusinessSourceItem = BusinessSourceList.First();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchComm
        {
            get
            {
                // The command is created on first read and reused after that; its parameter is
                // ignored.
                return _SearchComm ?? (_SearchComm = new RelayCommand((param) =>
                {
                    SearchCom();
                }));
            }
        }
        /// <summary>
        /// A new search always restarts at page 1, because new filters may give fewer pages than
        /// the current index.
        /// </summary>
        public void SearchCom()
        {
            Refresh(1);
        }


        /// <summary>
        /// 单据状态集合
        /// </summary>
        public ObservableCollection<string> EnterWarehouseTypeList
        {
            get
            {
                // Seeded once with four entries. "全部" comes first because Init selects First();
                // the other texts must match the strings compared in Refresh.
                if (_enterwarhouseTypeList == null)
                {
                    _enterwarhouseTypeList = new ObservableCollection<string>();
                    _enterwarhouseTypeList.Add("全部");
                    _enterwarhouseTypeList.Add("已确认");
                    _enterwarhouseTypeList.Add("未确认");
                    _enterwarhouseTypeList.Add("取消");
                }
                return _enterwarhouseTypeList;
            }
            set
            {
                _enterwarhouseTypeList = value;
                RaisePropertyChanged("EnterWarehouseTypeList");
            }

        }
        /// <summary>
        /// 选中的状态
        /// </summary>
        public string EnterWarehouseTypeItem
        {
            get { return _enterwarhouseTypeItem; }
            set
            {
                _enterwarhouseTypeItem = value;
                RaisePropertyChanged("EnterWarehouseTypeItem");
            }

        }
        /// <summary>
        /// 入库单集合
        /// </summary>
        public ObservableCollection<YWEnterWarehouseModel> YWEnterWarehouseModelList
        {
            get
            {
                // Never returns null, so the bound list exists before the first load finishes.
                if (_YWEnterWarehouseModelList == null)
                {
                    _YWEnterWarehouseModelList = new ObservableCollection<YWEnterWarehouseModel>();
                }
                return _YWEnterWarehouseModelList;
            }
            set
            {
                _YWEnterWarehouseModelList = value;
                RaisePropertyChanged("YWEnterWarehouseModelList");
            }
        }
        /// <summary>
        /// 所选的入库单集合Item
        /// </summary>
        public YWEnterWarehouseModel YWEnterWarehouseModelItem
        {
            get { return _YWEnterWarehouseModelItem; }
            set
            {
                _YWEnterWarehouseModelItem = value;
                RaisePropertyChanged("YWEnterWarehouseModelItem");
            }
        }
        /// <summary>
        /// 仓库集合
        /// </summary>
        public ObservableCollection<WarehouseModel> TuWarehouseList
        {
            get
            {
                // Never returns null. Before Init fills it, the count is 0, and a restricted
                // user's Refresh would return at its guard.
                if (_tuWarehouseList == null)
                {
                    _tuWarehouseList = new ObservableCollection<WarehouseModel>();

                }
                return _tuWarehouseList;
            }
            set
            {
                _tuWarehouseList = value;
                RaisePropertyChanged("TuWarehouseList");
            }
        }

        public WarehouseModel SelectTuWarehouse
        {
            get
            {
                // Never returns null: a blank WarehouseModel stands in until a selection is made,
                // so Refresh can read WarehouseCode without a null check.
                if (_selectTuWarehouse == null) { _selectTuWarehouse = new WarehouseModel(); }
                return _selectTuWarehouse;
            }
            set
            {
                _selectTuWarehouse = value;
                RaisePropertyChanged("SelectTuWarehouse");
            }
        }

        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime? EndinTime
        {
            get { return _EndinTime; }
            set
            {
                _EndinTime = value;
                RaisePropertyChanged("EndinTime");
            }
        }

        public DateTime? AuditBeginTime
        {
            get { return _AuditBeginTime; }
            set
            {
                _AuditBeginTime = value;
                RaisePropertyChanged("AuditBeginTime");
            }
        }

        public DateTime? AuditEndinTime
        {
            get { return _AuditEndinTime; }
            set
            {
                _AuditEndinTime = value;
                RaisePropertyChanged("AuditEndinTime");
            }
        }

        /// <summary>
        /// 等待页面数据加载标识
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises PropertyChanged only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public DataPage<YWEnterWarehouseModel> Page
        {
            // Lazily creates an empty page so bindings to Page have an object before the first
            // load.
            get { return _page ?? (_page = new DataPage<YWEnterWarehouseModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        #endregion

        /// <summary>
        /// 入库单状态确认
        /// </summary>
        public void ExcuteStopCommand()
        {
            // Acts on the selected note, which must be set. A note in Edite state is confirmed;
            // any other state takes the reverse-confirm path. If a check fails or a dialog is
            // declined, the method returns or leaves flag at 0, and nothing is saved.
            try
            {
                //获取入库单的供应商
                var selectSuppliers = StockConnect.SearchSupplierForList(new SupplierModel()
                {
                    Stop = 1,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                }, null);
                // The note's supplier must be among those returned for Stop = 1. If it is not, the
                // action is refused before any permission prompt.
                var supList = selectSuppliers.List.Where(x => x.SupplierCode == YWEnterWarehouseModelItem.SupplierCode).ToList();
                if (supList.Count == 0)
                {
                    NotificationShow.ShowWarningBox("供应商已禁用，不允许确认入库或反确认出库");
                    return;
                }
                List<WarehouseModel> list = StockConnect.SearchWarehouseForList(new WarehouseModel()
                {
                    WarehouseState = 1,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                }).ToList();
                // In the same way, the note's warehouse must be among those returned for
                // WarehouseState = 1.
                var listOb = list.Where(x => x.WarehouseCode == YWEnterWarehouseModelItem.InWarehouseCode).ToList();
                if (listOb.Count == 0)
                {
                    NotificationShow.ShowWarningBox("仓库已禁用，不允许确认入库或反确认出库");
                    return;
                }

                // Meaning of flag: 0 means nothing to save, 1 means confirm and 2 means
                // reverse-confirm.
                int flag = 0;
                // Copies only the note fields the save needs. Modifier, hotel, site and business
                // source come from the current user, not from the note.
                YWEnterWarehouseModel enterModel = new YWEnterWarehouseModel()
                {

                    Id = YWEnterWarehouseModelItem.Id,
                    InWarehouseNo = YWEnterWarehouseModelItem.InWarehouseNo,
                    InWarehouseCode = YWEnterWarehouseModelItem.InWarehouseCode,
                    Modifier = StockUsers.GetStockUser().UserId,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    SiteCode = StockUsers.GetStockUser().SiteCode,
                    BusinessSource = StockUsers.GetStockUser().BusinessSource,
                    TotalMoney = YWEnterWarehouseModelItem.TotalMoney,
                    SupplierCode = YWEnterWarehouseModelItem.SupplierCode
                };
                if (YWEnterWarehouseModelItem.InWarehouseState == (int)StockEnum.InWarehouseState.Edite)
                {
                    // The right needed depends on the business source: Fandian users need TSQX0073
                    // and Toucan users need CYTSQX0034, while other sources skip the check. A user
                    // without the right can pass through the VerifyAuthority dialog; if the dialog
                    // does not succeed, the method ends.
                    if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSource.Fandian)
                    {
                        if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0073))
                        {
                            VerifyAuthority _p = new VerifyAuthority(new string[] { StockConstants.TSQX0073 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                            _p.ShowDialog();
                            if (!_p.IsSuccess) return;
                        }
                    }
                    else if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSource.Toucan)
                    {
                        if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0034))
                        {
                            VerifyAuthority _p = new VerifyAuthority(new string[] { StockConstants.CYTSQX0034 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                            _p.ShowDialog();
                            if (!_p.IsSuccess) return;
                        }
                    }

                    // Confirmation records the current user as auditor.
                    enterModel.InWarehouseState = (int)StockEnum.InWarehouseState.Comfirm;
                    enterModel.Auditor = StockUsers.GetStockUser().UserId;
                    flag = 1;
                }
                else
                {
                    // Reverse confirmation uses TSQX0074 for Fandian and CYTSQX0035 for Toucan,
                    // with the same dialog fallback.
                    if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSource.Fandian)
                    {
                        if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0074))
                        {
                            VerifyAuthority _p = new VerifyAuthority(new string[] { StockConstants.TSQX0074 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                            _p.ShowDialog();
                            if (!_p.IsSuccess) return;
                        }
                    }
                    else if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSource.Toucan)
                    {
                        if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0035))
                        {
                            VerifyAuthority _p = new VerifyAuthority(new string[] { StockConstants.CYTSQX0035 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                            _p.ShowDialog();
                            if (!_p.IsSuccess) return;
                        }
                    }

                    //查找是否有商品已经出库
                    List<YWStockRecordModel> listStock = StockConnect.SearchStockRecordForList(new YWStockRecordModel()
                    {
                        BillNo = YWEnterWarehouseModelItem.InWarehouseNo,
                        IsCompare = "1",
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode
                    }).ToList();
                    // Any stock record returned for this bill number with IsCompare "1" blocks
                    // reverse confirmation, and the user is shown the note number.
                    if (listStock.Count > 0)
                    {
                        NotificationShow.ShowWarningBox("单号为：" + YWEnterWarehouseModelItem.InWarehouseNo + "已有商品出库不允许反确认！");
                        return;
                    }
                    enterModel.SupplierCode = YWEnterWarehouseModelItem.SupplierCode;
                    enterModel.TotalItems = YWEnterWarehouseModelItem.TotalItems;
                    // Asks for a reason. If the dialog ends with a Flag other than 1, flag stays 0
                    // and nothing is saved. With Flag 1, a null or empty reason is rejected.
                    AgainComfirm _ag = new AgainComfirm();
                    _ag.lblTitl.Content = "反确认原因：";
                    _ag.ShowDialog();
                    if (_ag._vm.Flag == 1)
                    {
                        if (_ag._vm.Remark == null || _ag._vm.Remark == "")
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("反确认时原因不能为空");
                            return;
                        }
                        else
                        {
                            enterModel.ReasonRemark = _ag._vm.Remark;
                            flag = 2;
                        }
                    }
                }
                if (flag != 0)
                {   
                    string result = "";
                    // The two paths use different service calls. Each returns a string equal to
                    // StockConstants.SUCCESS on success; any other text is shown to the user as
                    // the warning.
                    if (flag == 2)
                    {
                        result = StockConnect.SaveInWarehouseReconfirmOperate(enterModel);
                    }
                    else
                    {
                        result = StockConnect.EditEnterWarehouse(enterModel, null, flag);
                    }
                    if (result == StockConstants.SUCCESS)
                    {

                        // Only a confirmation prints. The print data is fetched by note number and
                        // hotel after saving, titled "入库单" and rendered with GoodsInRenderer. An
                        // exception from printing propagates after the save has succeeded, so the
                        // success message and reload do not run.
                        if (flag == 1)
                        {
                            //打印
                            GoodsInPrintModel printModel = StockConnect.GetEnterWarePrintData(0, enterModel.InWarehouseNo,enterModel.HotelCode);
                            printModel.InvoiceName = "入库单";
                            try
                            {

                                StockManage.StockPrint.StockRealPrint.FrontPrint<GoodsInPrintModel>(printModel, "GoodsInRenderer");
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                        NotificationShow.ShowSuccessBox(StockConstants.SUCCESS);
                        // Reloads the current page so the note's new state shows.
                        Refresh(pageIndex);
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(result);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 取消勾选的入库单
        /// </summary>
        public void DeleteEnterWarhouseByID()
        {
            try
            {
                // State 2 is the same code that Refresh sends for "取消".
                YWEnterWarehouseModel enterModel = new YWEnterWarehouseModel()
                {
                    Id = YWEnterWarehouseModelItem.Id,
                    InWarehouseNo = YWEnterWarehouseModelItem.InWarehouseNo,
                    Modifier = StockUsers.GetStockUser().UserId,
                    InWarehouseState = 2
                };
                // The cancel happens only when the dialog ends with Flag 1. Its remark is passed
                // on as entered.
                CancelAllotView view = new CancelAllotView("注：取消后将无法恢复和修改入库单");
                view.ShowDialog();
                if (view._vm.Flag == 1)
                {
                    enterModel.ReasonRemark = view._vm.Remark;
                    // The service returns a boolean; false shows StockConstants.Failure as an
                    // error.
                    if (StockConnect.DeleteEnterWarehouse(enterModel))
                    {
                        NotificationShow.ShowSuccessBox(StockConstants.SUCCESS);
                        Refresh(pageIndex);
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(StockConstants.Failure);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 重打印
        /// </summary>
        /// <param name="selectEnterWare"></param>
        public void RePrint(YWEnterWarehouseModel selectEnterWare)
        {
            // Reprints the note passed in, not necessarily the selected item, using the same
            // print-data call and renderer as the confirm path. Exceptions reach the caller.
            GoodsInPrintModel rePrint = StockConnect.GetEnterWarePrintData(0, selectEnterWare.InWarehouseNo,selectEnterWare.HotelCode);
            rePrint.InvoiceName = "入库单";
            try
            {
                StockManage.StockPrint.StockRealPrint.FrontPrint<GoodsInPrintModel>(rePrint, "GoodsInRenderer");
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 选择营业点
        /// <summary>
        /// Init replaces this list with the hotel's sites from the service, plus "全部" at index 0.
        /// </summary>
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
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
        private BusinessSourceModel _BusinessSourceItem;
        public BusinessSourceModel BusinessSourceItem
        {
            get
            {
                // Never returns null, so Refresh can read Code even before Init sets a selection.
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
