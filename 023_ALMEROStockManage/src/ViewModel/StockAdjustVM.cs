/*
 * A view model for listing, filtering, confirming, cancelling and printing stock adjustment
 * documents. The constructor runs Init, which loads the filter lists through StockConnect and
 * picks defaults, and then loads the first page. Init must run before Refresh, because Refresh
 * reads the warehouse list and the selected filter items. Refresh turns the filter properties into
 * an AdjustModel query, runs it through AsyncLoadData, and stores the result in Page and
 * AdjustList. The commands act on SelectAdjustItem and end by reloading the list with Refresh.
 */
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockContracts;
using StockModels;
using StockModels.ModelSet;
using StockModels.PageSplit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.CommonWindows.View;
using System.Windows;
using ALMERO.StockManage.ChildWindow;

namespace ALMERO.StockManage.ViewModel
{
    //报溢报亏视图模型
    public class StockAdjustVM : BaseViewModel
    {
        #region 变量

        /// <summary>
        /// Init sets this flag from system parameter W-EJCK. When it is set and the "all" warehouse
        /// entry is selected, Refresh filters on the list of warehouses the user manages instead of
        /// on a single warehouse code.
        /// </summary>
        private bool _isUsingWarehouseManager = false;
        /// <summary>
        /// Each command field is created on the first read of its property and reused after that.
        /// </summary>
        private RelayCommand _SearchCommand;

        private RelayCommand _addCommand;
        private RelayCommand _updateCommand;
        private RelayCommand _cancleCommand;
        private RelayCommand _confirmCommand;
        private RelayCommand _rePrintCommand;

        /// <summary>
        /// Refresh treats the literal "全部" as no state filter. Any other value must parse as a
        /// StateTypeEnum name, or Enum.Parse throws inside the load action.
        /// </summary>
        private string _stateItem;
        private ObservableCollection<string> _stateList;
        private ObservableCollection<WarehouseModel> _WarehouseList;
        private WarehouseModel _SelectedWarehouse;
        /// <summary>
        /// An entry whose Code is null means no adjustment type filter. Other entries carry the
        /// integer value of an AdjustTypeEnum member.
        /// </summary>
        private Model.AdjustType _selectedAdjustType;
        private ObservableCollection<Model.AdjustType> _adjustTypeList;
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
        private BusinessSourceModel _BusinessSourceItem;
        private DateTime _BeginTime;
        private DateTime _EndTime;
        private AdjustModel _selectAdjustItem;
        private ObservableCollection<AdjustModel> _adjustList;
        private bool _IsBusy;
        /// <summary>
        /// Holds the last page returned by SearchAdjustForPage. Its List is copied into AdjustList.
        /// </summary>
        private DataPage<AdjustModel> _page;
        /// <summary>
        /// Refresh receives this page index after an update, a cancel or a confirm, so those
        /// actions reload that page number instead of restarting from the start page constant.
        /// </summary>
        public int currentPage = 1;
        #endregion

        #region 构造函数
        public StockAdjustVM()
        {
            Init();
            // StockConstants.PageIndex is the same start index that SearchCom and AddCom use.
            Refresh(StockConstants.PageIndex);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            StateList.Add(StockConstants.All);
            StateList.Add(StockConstants.Confirmed);
            StateList.Add(StockConstants.Unconfirmed);
            StateList.Add(StockConstants.Cancle);
            // The first entry added above is the default, so the list starts unfiltered by state.
            StateItem = StateList.First();
            //是否启用仓库管理员
            var oneObject = StockConnect.SearchSysParameterForList(new StockSysParaModel()
            {
                Code = "W-EJCK",
                HotelCode = StockUsers.GetStockUser().HotelCode
            }).Single();
            // The lookup above uses Single, so Init throws unless exactly one W-EJCK row exists
            // for the hotel. A FirstValue of "1" turns on the manager filter for every user except
            // the one whose id lowercases to "admin".
            if (oneObject.FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                this._isUsingWarehouseManager = true;
            }
            else
            {
                this._isUsingWarehouseManager = false;
            }
            //仓库列表
            var twList = StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel() { HotelCode = StockUsers.GetStockUser().HotelCode }, StockUsers.GetStockUser().UserId);
            // The placeholder at index 0 has a null WarehouseCode and stands for all warehouses.
            // Refresh only queries when the list holds more than this placeholder.
            twList.Insert(0, new WarehouseModel() { WarehouseName = StockConstants.All });
            WarehouseList = twList.ToObservableCollection();
            //调整类型
            ObservableCollection<Model.AdjustType> typelist = new ObservableCollection<Model.AdjustType>();
            // The null Code here makes Refresh send no AdjustType filter.
            typelist.Add(new Model.AdjustType() { Code = null, TypeName = StockConstants.All });
            // Enum.GetNames returns the names in order of their underlying values. Each entry
            // stores the member's integer value as Code and its name as TypeName, so the list
            // order follows the enum values.
            foreach (string s in Enum.GetNames(typeof(AdjustTypeEnum)).ToList())
            {
                Model.AdjustType at = new Model.AdjustType();
                at.Code = (int)System.Enum.Parse(typeof(AdjustTypeEnum), s);
                at.TypeName = s;
                typelist.Add(at);
            }
            AdjustTypeList = typelist;
            SelectedAdjustType = AdjustTypeList.First();
            // The default range starts at midnight on the first day of the current month. For
            // example, on the 17th BeginTime becomes the 1st at 00:00 and EndTime stays at the
            // current time.
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            EndTime = DateTime.Now;
            //BusinessSourceList
            this.BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel { Hotel = StockUsers.GetStockUser().HotelCode });
            // The inserted entry with a null Code means no site filter, and it becomes the default
            // selection.
            this.BusinessSourceList.Insert(0, new BusinessSourceModel() { Name = "全部", Code = null });
            this.BusinessSourceItem = this.BusinessSourceList.First();
        }
        #endregion

        #region 刷新数据
        /// <summary>
        /// Builds the query from the current filters and loads one page. The state string maps to
        /// its StateTypeEnum value, or to null for "全部". EndTime is reformatted to 23:59:59 of its
        /// own day, so a 14:05 end time still includes the whole day.
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // With only the "all" placeholder there is no real warehouse, so nothing is queried
            // and AdjustList keeps its previous contents.
            if (WarehouseList.Count > 1)
            {
                // IsBusy is raised before the load starts. The second action passed to LoadData
                // clears it again.
                IsBusy = true;
                AdjustModel adjustModel = new AdjustModel();
                adjustModel.HotelCode = StockUsers.GetStockUser().HotelCode;
                new AsyncLoadData().LoadData(new Action(() =>
                    {
                        //营业场地
                        if (this.BusinessSourceItem.Code != null)
                        {
                            // The site filter is set only for a real site. The "全部" entry leaves
                            // SiteCode unset.
                            adjustModel.SiteCode = this.BusinessSourceItem.Code;
                        }
                        //调整状态
                        adjustModel.AdjustState = StateItem == "全部" ? (short?)null : (short)(StateTypeEnum)Enum.Parse(typeof(StateTypeEnum), StateItem);
                        //调整类型
                        adjustModel.AdjustType = SelectedAdjustType.Code;
                        //开始日期
                        adjustModel.BeginTime = BeginTime;
                        //结束日期
                        adjustModel.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59"));
                       
                        //调整仓库
                        if (this._isUsingWarehouseManager && this.SelectedWarehouse.WarehouseCode == null)
                        {

                            // Builds a quoted, comma-separated list of the user's warehouse codes
                            // and skips the placeholder. For example, codes A01 and B02 give
                            // 'A01','B02', after the trailing comma is trimmed. If the list has no
                            // real codes, the result is an empty string.
                            StringBuilder wcode = new StringBuilder();
                            foreach (var item in WarehouseList)
                            {
                                //此项查询会搜索全部有权限的记录，如果没有找到对应记录不包括null项
                                if (item.WarehouseCode != null)
                                {
                                    wcode.Append("'");
                                    wcode.Append(item.WarehouseCode);
                                    wcode.Append("',");
                                }
                            }
                            adjustModel.WhereWarehouse = wcode.ToString().TrimEnd(',');
                        }
                        else
                        {
                            // A single chosen warehouse filters by its code. The placeholder, or
                            // an unset selection, passes a null code.
                            adjustModel.AdjustWarehouseCode = SelectedWarehouse.WarehouseCode;
                        }
                        // The page size comes from StockConstants.PageSize, and pageIndex chooses
                        // which page the service returns.
                        Page = StockConnect.SearchAdjustForPage(adjustModel, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
                        // AdjustList is replaced by the new page's list rather than appended to,
                        // so the grid shows only the current page.
                        AdjustList = Page.List;
                    }), new Action(() =>
                    {
                        IsBusy = false;
                    }));
            }

        }

        #endregion

        #region 搜索命令

        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ?? (_SearchCommand = new RelayCommand(param => SearchCom()));
            }
        }
        public void SearchCom()
        {
            // A new search always restarts from the start page and ignores currentPage.
            Refresh(StockConstants.PageIndex);
        }
        #endregion

        #region 新增

        public ICommand AddCommand
        {
            get
            {
                return _addCommand ?? (_addCommand = new RelayCommand(param => AddCom()));
            }
        }
        public void AddCom()
        {
            // Opens the editor with no item and mode 0, where UpdateCom passes the selected item
            // and mode 1. The list reloads from the start page only when the dialog's result is
            // true.
            AddAdjust inew = new AddAdjust(null, 0);
            inew.ShowDialog();
            if (inew.result == true)
            {
                Refresh(StockConstants.PageIndex);
            }
        }
        #endregion

        #region 修改
        public ICommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand = new RelayCommand(param => UpdateCom()));
            }
        }
        private void UpdateCom()
        {
            // The current selection goes to the editor unchanged. After a successful edit, the
            // list reloads at currentPage rather than at the first page.
            AddAdjust inew = new AddAdjust(SelectAdjustItem, 1);
            inew.ShowDialog();
            if (inew.result == true)
            {
                this.Refresh(this.currentPage);
            }
        }
        #endregion

        #region 取消命令
        public ICommand CancleCommand
        {
            get
            {
                return _cancleCommand ?? (_cancleCommand = new RelayCommand(param => CancleCom()));
            }
        }
        private void CancleCom()
        {
            // The dialog's view model holds the reason in Remark. Its Flag decides whether the
            // cancellation goes ahead, and both are read after the dialog closes.
            CancelAllotView call = new CancelAllotView("注：取消后将无法“恢复”和“修改”该调整单");
            call.ShowDialog();
            string reason = call._vm.Remark;
            // The operation record with type 2 is built before Flag is checked, but it is only
            // sent when Flag is 1.
            YWOperateRecordModel record = new YWOperateRecordModel()
            {
                RecordNo = SelectAdjustItem.AdjustNo,
                OperateType = 2,
                Operator = StockUsers.GetStockUser().UserId,
                Remark = reason
            };
            if (call._vm.Flag == 1)
            {
                // EditAdjust receives only the number, the new state 2 and the modifier, together
                // with the operation record. The success message appears only when the call
                // returns true.
                if (StockConnect.EditAdjust(new AdjustModel() { AdjustNo = SelectAdjustItem.AdjustNo, AdjustState = 2, Modifier = StockUsers.GetStockUser().UserId }, record))
                {
                    NotificationShow.ShowSuccessBox("成功！");
                }
            }
            // The list reloads whether the cancel went through, failed, or was abandoned in the
            // dialog.
            Refresh(currentPage);
        }
        #endregion

        #region 确认命令
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(param => ConfirmCom()));
            }
        }
        private void ConfirmCom()
        {
            #region 验证管理员
            // Users with BusinessSource 1 need right TSQX0081 and users with 2 need CYTSQX0042. If
            // the user lacks the right, a VerifyAuthority dialog owned by the main window must
            // succeed, or confirmation stops. Any other BusinessSource skips this check.
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0081))
                {
                    VerifyAuthority inew = new VerifyAuthority(new string[] { StockConstants.TSQX0081 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                    inew.ShowDialog();
                    if (!inew.IsSuccess) { return; }
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0042))
                {
                    VerifyAuthority inew = new VerifyAuthority(new string[] { StockConstants.CYTSQX0042 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                    inew.ShowDialog();
                    if (!inew.IsSuccess) { return; }
                }
            }
            #endregion

            bool? ConfirmResult = WUMessageBox.Show(StockConstants.TOOLTIPTITLE, StockConstants.TOOLTICONFIRM);
            // Only an explicit true from the message box continues. Closing it, which gives null,
            // counts as a refusal.
            if (ConfirmResult != true) { return; }
            //检查仓库是否启用
            if (StockConnect.SearchWarehouseForList(new WarehouseModel() { WarehouseState = 1, WarehouseCode = SelectAdjustItem.AdjustWarehouseCode, HotelCode = StockUsers.GetStockUser().HotelCode }).Count() <= 0)
            {
                // Reached when the query for warehouses in state 1 with the adjustment's warehouse
                // code returns nothing. The confirm stops before anything is saved.
                NotificationShow.ShowWarningBox("仓库已禁用,不允许确认调整！");
                return;
            }
            //查询调整单详情
            ObservableCollection<AdjustDetailModel> listdetail = new ObservableCollection<AdjustDetailModel>();
            // Each detail's SelectUnit is taken from its UnitList by matching UnitCode. First
            // throws if no unit in the list matches.
            listdetail = StockConnect.SelectAdjustDetailForList(new AdjustDetailModel() { AdjustNo = SelectAdjustItem.AdjustNo });
            foreach (AdjustDetailModel item in listdetail)
            {
                //当前选择单位
                item.SelectUnit = item.UnitList.Where(cc => cc.UnitCode == item.UnitCode).First();
            }
            //只有报损减库存时才验证
            if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.报损出库 ||
                SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.其他出库)
            {
                //先查询出调整到运营的仓库中符合条件物品对应的库存记录，减少循环中SQL查询
                ObservableCollection<YWStockRecordModel> lststock = StockConnect.SearchStockRecordForList(
                    new YWStockRecordModel() { HotelCode = StockUsers.GetStockUser().HotelCode, ChangeWarehouseCode = SelectAdjustItem.AdjustWarehouseCode, WhereSurplusNumber = 0 });
                //先查询出单位换算关系，减少循环中SQL查询
                ObservableCollection<GoodsUnitRelaModel> lstRela = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
                // Only for the two outbound types, each line's quantity is converted with its unit
                // ratio and compared with the summed SurplusNumber of that goods' stock records.
                // For example, Amount 3 with Ratio 12 needs 36. If those records sum to 30, a
                // warning names the goods and the whole confirm stops with nothing saved.
                foreach (AdjustDetailModel item in listdetail)
                {
                    //可用库存
                    int surplusnumber = 0;
                    //调整份数
                    int? number = 0;
                    int? Ratio = lstRela.Where(x => x.GoodsCode == item.GoodsCode && x.UnitCode == item.SelectUnit.UnitCode).First().Ratio;
                    // Sum over nullable ints yields 0 for goods with no stock records, so Value
                    // does not throw here, and any positive demand then fails the check.
                    surplusnumber = lststock.Where(x => x.GoodsCode == item.GoodsCode).Sum(y => y.SurplusNumber).Value;
                    number = item.Amount * Ratio;
                    if (number.Value > surplusnumber)
                    {
                        NotificationShow.ShowWarningBox(item.GoodsName + "库存不足！");
                        return;
                    }
                }
            }
            // These fields are changed on the selected item itself before the save. If the save
            // fails, the in-memory item still shows state 1 until the Refresh at the end replaces
            // the list.
            SelectAdjustItem.Modifier = StockUsers.GetStockUser().UserId;
            SelectAdjustItem.AdjustState = 1;
            SelectAdjustItem.Auditor = StockUsers.GetStockUser().UserId;
            // The header and details are saved together, passing 8 as the third argument. Printing
            // and the success message happen only when Result is true.
            if (StockConnect.SaveAdjustAndDetail(SelectAdjustItem, listdetail.ToList(), 8).Result)
            {
                // Inbound types fetch print data by Id and number. Id must have a value here, or
                // Id.Value throws.
                if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.报溢入库 ||
                    SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.其他入库)
                {
                    var adjustPrintData = StockConnect.GetAdjustPrintData(SelectAdjustItem.Id.Value, SelectAdjustItem.AdjustNo, SelectAdjustItem.HotelCode);
                    // The generic name is a default that the two branches below replace with a
                    // type-specific invoice name.
                    adjustPrintData.InvoiceName = "入库单";
                    if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.报溢入库)
                    {
                        adjustPrintData.InvoiceName = "报溢入库单";
                    }
                    else if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.其他入库)
                    {
                        adjustPrintData.InvoiceName = "其他入库单";
                    }
                    try
                    {
                        StockPrint.StockRealPrint.FrontPrint(adjustPrintData
                            , "GoodsAdjustRenderer");
                    }
                    catch (Exception)
                    {
                        // A print exception is rethrown, so it leaves ConfirmCom after the save
                        // has already succeeded, and the success message and final Refresh do not
                        // run.
                        throw;
                    }
                }
                else if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.其他出库 ||
                    SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.报损出库)
                {
                    // Outbound types map to the StockTypeEnum value that the print data query
                    // expects. An unmatched value keeps the enum's default.
                    var stockTakingType = default(StockTypeEnum);
                    if (SelectAdjustItem.AdjustType != null)
                    {
                        switch (SelectAdjustItem.AdjustType.GetValueOrDefault())
                        {
                            case (int)AdjustTypeEnum.其他出库:
                                stockTakingType = StockTypeEnum.OtherOutStock;
                                break;
                            case (int)AdjustTypeEnum.报损出库:
                                stockTakingType = StockTypeEnum.BreakageOutStock;
                                break;
                        }
                    }
                    // Outbound print data is fetched by adjustment number together with the
                    // current hotel and user.
                    StockModels.PrintModel.GoodsAdjustPrintModel goodAdjustPrintModel = StockConnect.GetAdjustPrintData(new AdjustModel() { AdjustNo = SelectAdjustItem.AdjustNo }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, stockTakingType);
                    try
                    {
                        StockPrint.StockRealPrint.FrontPrint(goodAdjustPrintModel
                            , "GoodsAdjustRenderer");
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                NotificationShow.ShowSuccessBox("成功！");
            }
            // The list reloads after every path that reaches this point, including a failed save.
            Refresh(currentPage);
        }
        #endregion

        #region 补打命令
        public ICommand RePrintCommand
        {
            get
            {
                return _rePrintCommand ?? (_rePrintCommand = new RelayCommand(param => RePrintCom()));
            }
        }
        /// <summary>
        /// Reprints with the same print data and renderer as ConfirmCom, without saving or checking
        /// anything. Adjustment types outside the four handled print nothing.
        /// </summary>
        private void RePrintCom()
        {
            #region 补打入库单
            if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.报溢入库 ||
                SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.其他入库)
            {
                // Reprinting passes 0 instead of the item's Id, so the lookup relies on the
                // adjustment number and hotel code.
                var adjustPrintData = StockConnect.GetAdjustPrintData(0, SelectAdjustItem.AdjustNo, SelectAdjustItem.HotelCode);
                adjustPrintData.InvoiceName = "入库单";
                if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.报溢入库)
                {
                    adjustPrintData.InvoiceName = "报溢入库单";
                }
                else if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.其他入库)
                {
                    adjustPrintData.InvoiceName = "其他入库单";
                }
                try
                {
                    StockPrint.StockRealPrint.FrontPrint(adjustPrintData
                        , "GoodsAdjustRenderer");
                }
                catch (Exception)
                {
                    // As in ConfirmCom, print failures propagate to the command's caller.
                    throw;
                }
            }
            #endregion
            #region 补打损耗单和盘点单
            else if (SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.报损出库 ||
                     SelectAdjustItem.AdjustType == (int)AdjustTypeEnum.其他出库)
            {
                // The same type mapping as in ConfirmCom, so a reprint asks for the same
                // StockTypeEnum as the original print.
                var stockTakingType = default(StockTypeEnum);
                if (SelectAdjustItem.AdjustType != null)
                {
                    switch (SelectAdjustItem.AdjustType.GetValueOrDefault())
                    {
                        case (int)AdjustTypeEnum.其他出库:
                            stockTakingType = StockTypeEnum.OtherOutStock;
                            break;
                        case (int)AdjustTypeEnum.报损出库:
                            stockTakingType = StockTypeEnum.BreakageOutStock;
                            break;
                    }
                }
                StockModels.PrintModel.GoodsAdjustPrintModel goodAdjustPrintModel = StockConnect.GetAdjustPrintData(new AdjustModel() { AdjustNo = SelectAdjustItem.AdjustNo }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, stockTakingType);
                try
                {
                    StockPrint.StockRealPrint.FrontPrint(goodAdjustPrintModel
                        , "GoodsAdjustRenderer");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            #endregion
        }
        #endregion

        #region 属性

        /// <summary>
        /// Each setter below raises a change notification with the property's name, so bound
        /// controls and commands see new values.
        /// </summary>
        public string StateItem
        {
            get
            {
                return _stateItem;
            }
            set
            {
                _stateItem = value;
                RaisePropertyChanged("StateItem");
            }
        }

        public ObservableCollection<string> StateList
        {
            get
            {
                return _stateList ?? (_stateList = new ObservableCollection<string>());
            }
            set
            {
                _stateList = value;
                RaisePropertyChanged("StateList");
            }
        }

        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get
            {

                return _WarehouseList ?? (_WarehouseList = new ObservableCollection<WarehouseModel>());
            }
            set
            {
                _WarehouseList = value;
                RaisePropertyChanged("WarehouseList");
            }
        }

        /// <summary>
        /// When nothing is selected, the getter creates an empty WarehouseModel with a null code.
        /// Refresh can then read WarehouseCode without a null check, and it treats the empty model
        /// like the "all" entry.
        /// </summary>
        public WarehouseModel SelectedWarehouse
        {
            get
            {
                return _SelectedWarehouse ?? (_SelectedWarehouse = new WarehouseModel());
            }
            set
            {
                _SelectedWarehouse = value;
                RaisePropertyChanged("SelectedWarehouse");
            }
        }

        /// <summary>
        /// There is no fallback object here, unlike the warehouse and site properties. Refresh
        /// reads SelectedAdjustType.Code, so it depends on Init having chosen the first entry.
        /// </summary>
        public Model.AdjustType SelectedAdjustType
        {
            get
            {
                return _selectedAdjustType;
            }
            set
            {
                _selectedAdjustType = value;
                RaisePropertyChanged("SelectedAdjustType");
            }
        }

        public ObservableCollection<Model.AdjustType> AdjustTypeList
        {
            get
            {
                return _adjustTypeList ?? (_adjustTypeList = new ObservableCollection<Model.AdjustType>());
            }
            set
            {
                _adjustTypeList = value;
                RaisePropertyChanged("AdjustTypeList");
            }
        }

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
        /// As with SelectedWarehouse, a missing selection becomes an empty model, whose null Code
        /// means no site filter in Refresh.
        /// </summary>
        public BusinessSourceModel BusinessSourceItem
        {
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

        public DateTime BeginTime
        {
            get
            {
                return _BeginTime;
            }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Every command except add reads this property without a null check, so those actions need
        /// a selected row.
        /// </summary>
        public AdjustModel SelectAdjustItem
        {
            get
            {
                return _selectAdjustItem;
            }
            set
            {
                _selectAdjustItem = value;
                RaisePropertyChanged("SelectAdjustItem");
            }
        }

        public ObservableCollection<AdjustModel> AdjustList
        {
            get
            {
                return _adjustList ?? (_adjustList = new ObservableCollection<AdjustModel>());
            }
            set
            {
                _adjustList = value;
                RaisePropertyChanged("AdjustList");
            }
        }

        /// <summary>
        /// The notification is raised only on a real change, so setting the same value twice does
        /// not raise it twice.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }

            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Never returns null. Before the first load it yields an empty DataPage, which is kept
        /// until Refresh assigns a result.
        /// </summary>
        public DataPage<AdjustModel> Page
        {
            get
            {
                return this._page ?? (_page = new DataPage<AdjustModel>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion

    }
}
