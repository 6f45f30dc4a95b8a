/*
 * Drives the sale-out (stock issue) list page: it loads the filter choices, runs paged queries,
 * and handles edit, confirm, reverse-confirm, cancel and reprint of a selected issue record. The
 * constructor calls Init to fill the warehouse and business-source lists and set
 * _isUsingWarehouseManager, sets the date range to the current month, then queries page 1. Refresh
 * builds a fresh filter model from the bound filter properties, sends it to StockConnect through
 * AsyncLoadData, and stores the result in Page and YWSaleOutDetailList. Each command handler takes
 * a record number from its command parameter, calls StockConnect, and reloads the page last stored
 * in pageIndex. Confirm and reverse-confirm first pass a permission gate and the enabled-warehouse
 * check in SupplierWarehouse.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.StockPrint;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    public class SaleOutWarehouseVM : BaseViewModel
    {
        /// <summary>
        /// 出库 VM
        /// </summary>
        public SaleOutWarehouseVM()
        {
            // Init must run before Refresh, because Refresh reads _isUsingWarehouseManager,
            // TuWarehouseList, SelectTuWarehouse and BusinessSourceItem, which Init fills.
            Init();
            DateTime endDate = DateTime.Now;
            // The default range is the current month: the begin date is day 1 at midnight, and the
            // end date is the month's last day. That end date keeps the current time of day, but
            // Refresh later moves it to 23:59:59.
            DateTime beginTime = new DateTime(endDate.Year, endDate.Month, 1);
            BeginTime = beginTime;
            EndTime = LastDayOfMonth(endDate);
            // Starts the first query on page 1 with the defaults set above.
            Refresh(1);
        }
        /// <summary>
        /// Steps back to day 1 of the month, moves forward one month, then back one day. For day 15
        /// of a 30-day month: AddDays(1 - 15) gives day 1, AddMonths(1) gives day 1 of the next
        /// month, and AddDays(-1) gives day 30. Because it works from day 1, months of 28, 29 or 31
        /// days come out right, and the time of day is kept.
        /// </summary>
        public DateTime LastDayOfMonth(DateTime datetime)
        {
            DateTime firstDayOfMonth = datetime.AddDays(1 - datetime.Day);
            return firstDayOfMonth.AddMonths(1).AddDays(-1);
        }
        /// <summary>
        /// The page number last passed to Refresh. The command handlers pass it back to Refresh, so
        /// after a change the grid reloads the page the user was on rather than page 1.
        /// </summary>
        int pageIndex;
        /// <summary>
        /// 启用仓库管理
        /// </summary>
        private bool _isUsingWarehouseManager = false;
        /// <summary>
        /// Fills the filter lists and sets the second-level issue flag once, from the constructor.
        /// Single throws if the parameter query returns no row or more than one row.
        /// </summary>
        private void Init()
        {
            //判断角色是否是物资管理员
            var para = StockConnect.SearchSysParameterForList(new StockSysParaModel()
            {
                Code = "W-EJCK",
                HotelCode = StockUsers.GetStockUser().HotelCode
            }).Single();
            // Second-level issue applies only when the parameter's FirstValue is "1" and the user
            // id is not "admin" in any letter case. Under it, Refresh limits queries to the
            // warehouses this user manages.
            if (para.FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")//如果开启二级出库并且不是管理员
            {
                this._isUsingWarehouseManager = true;
            }
            // Only the warehouses linked to the current user id are loaded, so the warehouse
            // filter offers no others.
            List<WarehouseModel> list = StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel()
            {
                HotelCode = StockUsers.GetStockUser().HotelCode
            }, StockUsers.GetStockUser().UserId);
            // The inserted "全部" entry sets no WarehouseCode. Refresh reads that code as the "all"
            // choice: a manager query then covers every listed warehouse, and other users get no
            // SaleWarehouseCode filter.
            list.Insert(0, new WarehouseModel { WarehouseName = "全部" });
            TuWarehouseList = list.ToObservableCollection();
            // The first item matching its own Id is itself, so this always selects the item at
            // index 0, which is the inserted "全部" entry.
            SelectTuWarehouse = TuWarehouseList.FirstOrDefault(x => x.Id == TuWarehouseList[0].Id);
            BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel()
            {
                Hotel = StockUsers.GetStockUser().HotelCode
            });
            // The "全部" business source has a null Code, so choosing it sends a null SiteCode in
            // Refresh.
            BusinessSourceList.Insert(0, new BusinessSourceModel() { Name = "全部", Code = null });
            BusinessSourceItem = BusinessSourceList.First();
        }

        #region 出库分页查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="pageIndex"></param>
        public void Refresh(int pageIndex)
        {
            // The warehouse list always holds the inserted "全部" entry at index 0, so under
            // second-level issue a count of one or less means the user manages no warehouse and
            // nothing is queried; the grid keeps its previous contents.
            if (_isUsingWarehouseManager && TuWarehouseList.Count <= 1)
            {
                return;
            }
            // Set before the query is dispatched. The second delegate given to LoadData is where
            // it is cleared again.
            IsBusy = true;
            // Saved so the edit, confirm, reverse-confirm and cancel handlers can reload this same
            // page.
            this.pageIndex = pageIndex;
            // A new filter model is built for every query. The bound YWSaleOutDetailWarehouseItem
            // property is not used here, so its contents do not affect the search.
            YWSaleOutDetailWarehouseModel YWSaleOutDetailWarehouseItem = new YWSaleOutDetailWarehouseModel();
            new AsyncLoadData().LoadData(() =>
            {
                // The selected state text becomes a state code. "全部", or any text StringToState
                // does not recognize, gives null.
                YWSaleOutDetailWarehouseItem.SaleState = StringToState(this._AuditItem);
                YWSaleOutDetailWarehouseItem.BeginTime = BeginTime;
                // Replaces the time part so the whole end day is covered: an end date of day 30 at
                // 10:15 becomes day 30 at 23:59:59.
                YWSaleOutDetailWarehouseItem.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59"));
                YWSaleOutDetailWarehouseItem.HotelCode = StockUsers.GetStockUser().HotelCode;
                YWSaleOutDetailWarehouseItem.SiteCode = BusinessSourceItem.Code;
                // There are three cases. A user without second-level issue is filtered by the
                // selected warehouse's code. A manager who picked "全部" is filtered by every
                // managed warehouse through WhereWarehouse. A manager who picked one warehouse is
                // filtered by that warehouse's code.
                if (!_isUsingWarehouseManager)   //不是物资管理员
                {
                    YWSaleOutDetailWarehouseItem.SaleWarehouseCode = SelectTuWarehouse.WarehouseCode;
                }
                else if (_isUsingWarehouseManager && SelectTuWarehouse.WarehouseCode == null)//是物资管理员并且选择了全部
                {
                    // Builds a comma-separated list of quoted warehouse codes and skips the "全部"
                    // entry, which has no code. Codes A and B'C give 'A','B''C': a quote inside a
                    // code is doubled, and TrimEnd drops the trailing comma.
                    StringBuilder sb = new StringBuilder();

                    foreach (var item in TuWarehouseList)
                    {
                        if (item.WarehouseCode != null)
                        {
                            sb.Append("'");
                            sb.Append(item.WarehouseCode.Replace("'", "''"));
                            sb.Append("',");
                        }
                    }
                    YWSaleOutDetailWarehouseItem.WhereWarehouse = sb.ToString().TrimEnd(',');
                }
                else //是物资管理员但是选择了某个仓库
                {
                    YWSaleOutDetailWarehouseItem.SaleWarehouseCode = SelectTuWarehouse.WarehouseCode;
                }
                // The query uses the page number and the fixed StockConstants.PageSize. The
                // returned page's List becomes the grid rows, replacing the old collection.
                Page = StockConnect.SearchSaleOutWarehouseForList(YWSaleOutDetailWarehouseItem, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
                YWSaleOutDetailList = Page.List;

            }, () =>
            {
                IsBusy = false;
            });

        }
        #endregion

        #region 绑定属性

        /// <summary>
        /// 分页查询结果
        /// </summary>
        private DataPage<YWSaleOutDetailWarehouseModel> _page;

        public DataPage<YWSaleOutDetailWarehouseModel> Page
        {
            get
            {
                // Creates an empty page on first read, so bindings get an object rather than null
                // before the first query finishes.
                return this._page ?? (this._page = new DataPage<YWSaleOutDetailWarehouseModel>());
            }
            set
            {
                this._page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 忙碌标志
        /// </summary>
        private bool _IsBusy = false;
        /// <summary>
        /// 是否正在加载数据
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Notifies only on a real change, so setting the same value twice raises no extra
                // event.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// 状态转换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public short? StringToState(string str)
        {
            // The case strings must match the entries seeded in StateList. Text that matches none
            // falls through to the default branch and leaves null, the same result as "全部".
            short? state = null;
            switch (str)
            {
                case "全部":
                    state = null;
                    break;
                case "已确认":
                    state = StockConstants.OkState;
                    break;
                case "未确认":
                    state = StockConstants.NoState;
                    break;
                case "取消":
                    state = StockConstants.CancleState;
                    break;
                default:
                    break;
            }
            return state;
        }

        /// <summary>
        /// 营业点
        /// </summary>
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get
            {
                // Created empty on first read, so bindings work before Init assigns the server
                // list.
                if (this._BusinessSourceList == null)
                {
                    this._BusinessSourceList = new ObservableCollection<BusinessSourceModel>();
                }
                return this._BusinessSourceList;
            }
            set
            {
                this._BusinessSourceList = value;
                this.RaisePropertyChanged("BusinessSourceList");
            }
        }

        /// <summary>
        /// 选择的营业点
        /// </summary>
        private BusinessSourceModel _BusinessSourceItem;
        public BusinessSourceModel BusinessSourceItem
        {
            get
            {
                // Returns a new empty model when nothing is selected, so reading Code in Refresh
                // does not hit a null reference.
                if (this._BusinessSourceItem == null)
                {
                    this._BusinessSourceItem = new BusinessSourceModel();
                }
                return this._BusinessSourceItem;
            }
            set
            {
                this._BusinessSourceItem = value;
                this.RaisePropertyChanged("BusinessSourceItem");
            }
        }

        /// <summary>
        /// 双击转调拨单分配查看
        /// </summary>
        private YWSaleOutModel _selectAllSaleOut = new YWSaleOutModel();

        public YWSaleOutModel SelectAllSaleOut
        {
            get { return _selectAllSaleOut; }
            set
            {
                _selectAllSaleOut = value;
                this.RaisePropertyChanged("SelectAllSaleOut");
            }
        }

        /// <summary>
        /// 出库单列表信息
        /// </summary>

        private ObservableCollection<YWSaleOutDetailWarehouseModel> _YWSaleOutDetailList;

        /// <summary>
        /// Refresh replaces this whole collection with each query's page rows rather than adding to
        /// it.
        /// </summary>
        public ObservableCollection<YWSaleOutDetailWarehouseModel> YWSaleOutDetailList
        {
            get
            {
                if (this._YWSaleOutDetailList == null)
                {
                    this._YWSaleOutDetailList = new ObservableCollection<YWSaleOutDetailWarehouseModel>();
                }
                return this._YWSaleOutDetailList;
            }
            set
            {
                this._YWSaleOutDetailList = value;
                this.RaisePropertyChanged("YWSaleOutDetailList");

            }
        }

        /// <summary>
        /// 出库单实体类信息集合
        /// </summary>

        private ObservableCollection<YWSaleOutModel> _YWSaleOutModelList;

        public ObservableCollection<YWSaleOutModel> YWSaleOutModelList
        {
            get
            {
                if (this._YWSaleOutModelList == null)
                {
                    this._YWSaleOutModelList = new ObservableCollection<YWSaleOutModel>();
                }
                return this._YWSaleOutModelList;
            }
            set
            {
                this._YWSaleOutModelList = value;
                this.RaisePropertyChanged("YWSaleOutModelList");

            }
        }

        /// <summary>
        /// 调出单 - 搜索字符MODEL
        /// </summary>

        private YWSaleOutDetailWarehouseModel _YWSaleOutDetailWarehouseItem;

        /// <summary>
        /// Passed to the AddSaleOut dialog in updateMethod. Refresh builds its own filter model
        /// instead of using this one.
        /// </summary>
        public YWSaleOutDetailWarehouseModel YWSaleOutDetailWarehouseItem
        {
            get
            {
                if (this._YWSaleOutDetailWarehouseItem == null)
                {
                    this._YWSaleOutDetailWarehouseItem = new YWSaleOutDetailWarehouseModel();
                }
                return this._YWSaleOutDetailWarehouseItem;
            }
            set
            {
                this._YWSaleOutDetailWarehouseItem = value;
                this.RaisePropertyChanged("YWSaleOutDetailWarehouseItem");
            }
        }

        private ObservableCollection<WarehouseModel> _tuWarehouseList;
        /// <summary>
        /// 调出仓库集合
        /// </summary>
        public ObservableCollection<WarehouseModel> TuWarehouseList
        {
            get
            {
                if (this._tuWarehouseList == null)
                {
                    this._tuWarehouseList = new ObservableCollection<WarehouseModel>();
                }
                return this._tuWarehouseList;
            }
            set
            {
                this._tuWarehouseList = value;
                this.RaisePropertyChanged("TuWarehouseList");
            }
        }

        private WarehouseModel _selectTuWarehouse;
        /// <summary>
        /// 当前选中的调出仓库
        /// </summary>
        public WarehouseModel SelectTuWarehouse
        {
            get
            {
                // Returns a new empty model when nothing is selected, so Refresh can read
                // WarehouseCode without a null check.
                if (this._selectTuWarehouse == null)
                {
                    this._selectTuWarehouse = new WarehouseModel();
                }
                return this._selectTuWarehouse;
            }
            set
            {
                this._selectTuWarehouse = value;
                this.RaisePropertyChanged("SelectTuWarehouse");
            }
        }

        

        private DateTime _BeginTime;
        /// <summary>
        /// 起始日期
        /// </summary>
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

        private DateTime _EndTime;
        /// <summary>
        /// 结束日期
        /// </summary>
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

        private ObservableCollection<string> statelist;

        public ObservableCollection<string> StateList
        {
            get
            {
                // Seeded on first read with exactly the four texts StringToState maps. Adding or
                // renaming an entry here needs a matching case there, or that choice filters as
                // "全部".
                if (statelist == null)
                {
                    statelist = new ObservableCollection<string>();
                    statelist.Add("全部");
                    statelist.Add("已确认");
                    statelist.Add("未确认");
                    statelist.Add("取消");
                }
                return statelist;
            }
            set
            {
                statelist = value;
                RaisePropertyChanged("StateList");
            }
        }
        private string audititem;
        /// <summary>
        /// 状态
        /// </summary>
        public string _AuditItem
        {
            get
            {
                // Defaults to the first StateList entry, "全部", so the first query has no state
                // filter.
                if (audititem == null)
                {
                    audititem = this.StateList.First();
                }
                return audititem;
            }
            set
            {
                audititem = value;
                RaisePropertyChanged("_AuditItem");
            }
        }

        #region 查询
        /// <summary>
        /// 列表查询
        /// </summary>
        private MELREVIO.Shared.BaseModel.RelayCommand _SearchComm;

        public ICommand SearchComm
        {
            get
            {
                // The command is created once and cached. A search always restarts at page 1,
                // because new filters can change how many pages there are.
                return this._SearchComm ?? (this._SearchComm = new MELREVIO.Shared.BaseModel.RelayCommand(param => this.SearchCom()));
            }
        }

        public void SearchCom()
        {
            this.Refresh(1);
        }

        #endregion
        #endregion
        #region 绑定方法

        #region 修改
        public RelayCommand<object> UpdateComm
        {
            get
            {
                // A new command object is returned on every read of this property.
                return new RelayCommand<object>(updateMethod);
            }
        }

        /// <summary>
        /// The command parameter is read as the record number, and 2 is passed as AddSaleOut's
        /// third argument. The current page is reloaded only when the dialog sets result to true.
        /// </summary>
        private void updateMethod(object o)
        {
            string recordno = o as string;
            AddSaleOut outSend = new AddSaleOut(YWSaleOutDetailWarehouseItem, recordno, 2);
            outSend.ShowDialog();
            if (outSend.result)
            {
                this.Refresh(pageIndex);
            }
        }
        #endregion

        #region 反确认
        public RelayCommand<object> FConfirmComm
        {
            get
            {
                return new RelayCommand<object>(fconfirmMethod);
            }
        }

        private void fconfirmMethod(object o)
        {
            // The reverse-confirm permission depends on BusinessSource: value 1 checks TSQX0080
            // and value 2 checks CYTSQX0041. If the user lacks it, VerifyAuthority asks for
            // authorization and the method stops unless that succeeds. Any other BusinessSource
            // value skips the gate.
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0080))
                {
                    VerifyAuthority va = new VerifyAuthority(new string[] { StockConstants.TSQX0080 }, StockUsers.GetStockUser().HotelCode) { Owner=Application.Current.MainWindow};
                    va.ShowDialog();
                    if (!va.IsSuccess)
                        return;
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0041))
                {
                    VerifyAuthority va = new VerifyAuthority(new string[] { StockConstants.CYTSQX0041 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                    va.ShowDialog();
                    if (!va.IsSuccess)
                        return;
                }
            }

            string recordno = o as string;

            // Loads the record's header and detail rows so the warehouse check can run. The
            // header's AuditTime is passed along as the optional time.
            YWSaleOutModel selectAllSaleOut = StockConnect.SearchSaleOut(new YWSaleOutModel() { SaleNo = recordno });
            var saleout = StockConnect.SearchSaleOutDetailForList(new YWSaleOutDetailModel() { SaleNo = recordno });
            // A result of 1 means a detail row uses a warehouse not in the enabled list.
            // SupplierWarehouse has already shown the warning, so this method just stops.
            if (SupplierWarehouse(selectAllSaleOut,saleout.ToList(), selectAllSaleOut.AuditTime) == 1)
            {
                return;
            }

            // The dialog returns its remark and a Flag. Only Flag 1 goes on to save; any other
            // value ends the method without a change or a reload.
            AgainComfirm confirm = new AgainComfirm();
            confirm.ShowDialog();
            string remark = confirm._vm.Remark;
            if (confirm._vm.Flag == 1)
            {
                // A remark that is empty or only whitespace is refused with a warning, and nothing
                // is saved.
                if (confirm._vm.Remark.Trim() == null || confirm._vm.Remark.Trim() == "")
                {
                    NotificationShow.ShowWarningBox("请输入反确认原因!");
                    return;
                }
                // OperateType 3 is written for reverse-confirm. Confirm writes 0 and cancel writes
                // 2 for the same kind of record.
                YWOperateRecordModel YWOperateRecordItem = new YWOperateRecordModel()
                {
                    OperateType = 3,
                    Operator = StockUsers.GetStockUser().UserId,
                    Remark = remark,
                };
                try
                {
                    // The success box appears only when the save returns true. The dialog close
                    // and the page reload happen whether it returned true or false. An exception
                    // skips both and shows its message as a warning.
                    if (StockConnect.SaveComfirmSaleOutOperate(new YWSaleOutModel()
                    {
                        SaleNo = recordno,//出库单号
                        BusinessSource = StockUsers.GetStockUser().BusinessSource,
                        Modifier = StockUsers.GetStockUser().UserId,
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode
                    }, YWOperateRecordItem))
                    {
                        NotificationShow.ShowSuccessBox("成功！");
                    }
                    confirm.Close();
                    this.Refresh(pageIndex);
                }
                catch (Exception ex)
                {
                    NotificationShow.ShowWarningBox(ex.Message);
                }
            }
        }
        #endregion
        #region 确认



        public RelayCommand<object> ConfirmComm
        {
            get
            {
                return new RelayCommand<object>(confirmMethod);
            }
        }

        private void confirmMethod(object o)
        {
            //判断权限
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                // Same gate as reverse-confirm, with confirm codes: TSQX0079 for BusinessSource 1
                // and CYTSQX0040 for BusinessSource 2.
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0079))
                {
                    VerifyAuthority va = new VerifyAuthority(new string[] { StockConstants.TSQX0079 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                    va.ShowDialog();
                    if (!va.IsSuccess)
                        return;
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0040))
                {
                    VerifyAuthority va = new VerifyAuthority(new string[] { StockConstants.CYTSQX0040 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                    va.ShowDialog();
                    if (!va.IsSuccess)
                        return;
                }
            }

            string no = o as string;
            YWSaleOutModel selectAllSaleOut = StockConnect.SearchSaleOut(new YWSaleOutModel() { SaleNo = no });
            var saleout = StockConnect.SearchSaleOutDetailForList(new YWSaleOutDetailModel() { SaleNo = no });

            // Any detail row with an Amount of zero or less stops the confirm before anything is
            // saved. Negative amounts are refused too.
            foreach (var item in saleout)
            {
                if (item.Amount <= 0)
                {
                    NotificationShow.ShowWarningBox("出库数量不允许为0！");
                    return;
                }
            }
            try
            {
                // Called without a time, so only the enabled-warehouse check applies.
                if (SupplierWarehouse(selectAllSaleOut,saleout.ToList()) == 1)
                {
                    return;
                }
                // Stamps the current user as creator and auditor, with the user's site, hotel and
                // the current time, on the header that is sent with the details.
                selectAllSaleOut.Creater = StockUsers.GetStockUser().UserId;
                selectAllSaleOut.SiteCode = StockUsers.GetStockUser().SiteCode;
                selectAllSaleOut.HotelCode = StockUsers.GetStockUser().HotelCode;
                selectAllSaleOut.Auditor = StockUsers.GetStockUser().UserId;
                selectAllSaleOut.AuditTime = DateTime.Now;
                YWOperateRecordModel YWOperateRecordItem = new YWOperateRecordModel()
                {
                    OperateType = 0,
                    Operator = StockUsers.GetStockUser().UserId
                };


                // State 0 means success and leads to printing and a success box. State 1 shows the
                // failure text. Any other state shows nothing, but the page is still reloaded.
                var tmp = StockConnect.SaveSaleOutSubtractStockRecord(saleout, StockUsers.GetStockUser().UserId, selectAllSaleOut, YWOperateRecordItem, 2);
                if (tmp.State == 0)
                {
                    //打印
                    GoodsOutPrintModel printmodel = StockConnect.GetGoodOutPrintData(new YWSaleOutModel()
                    {
                        SaleNo = selectAllSaleOut.SaleNo,
                    }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockTypeEnum.SaleOutStock);
                    try
                    {
                        StockRealPrint.FrontPrint(printmodel, "GoodsOutRenderer");
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    NotificationShow.ShowSuccessBox("成功！");
                }
                else if (tmp.State == 1)
                {
                    NotificationShow.ShowErrorBox(StockConstants.Failure);
                }
                this.Refresh(pageIndex);
            }
            catch (Exception ex)
            {
                // Only exceptions whose message contains "库存不足" are shown as a warning. All
                // others, including print errors, are rethrown to the caller.
                if (ex.Message.Contains("库存不足"))
                {
                    NotificationShow.ShowWarningBox(ex.Message);
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion

        #region 取消
        public RelayCommand<object> CancleComm
        {
            get
            {
                return new RelayCommand<object>(cancelMehtod);
            }
        }

        private void cancelMehtod(object o)
        {
            string no = o as string;
            // The dialog is shown first, and its remark is copied into the operation record before
            // Flag is checked. Nothing is saved unless Flag is 1.
            CancelAllotView cancel = new CancelAllotView("注：取消后将无法恢复和修改出库单");
            cancel.ShowDialog();
            string remark = cancel._vm.Remark;
            YWOperateRecordModel YWOperateRecordItem = new YWOperateRecordModel()
            {
                RecordNo = no,
                OperateType = 2,
                Operator = StockUsers.GetStockUser().UserId,
                Remark = remark
            };
            if (cancel._vm.Flag == 1)
            {
                // The record is sent with SaleState 2. As in reverse-confirm, the dialog close and
                // the reload happen whether the save returned true or false.
                if (StockConnect.SaveCancleSaleOut(new YWSaleOutModel() { SaleNo = no, SaleState = 2 }, YWOperateRecordItem))
                {
                    NotificationShow.ShowSuccessBox("成功！");
                }
                cancel.Close();
                this.Refresh(pageIndex);
            }
        }

        #endregion

        #region 重新打印
        public RelayCommand<object> RePrintComm
        {
            get
            {
                return new RelayCommand<object>(rePrintMehtod);
            }
        }

        private void rePrintMehtod(object o)
        {
            string no = o as string;
            try
            {
                // Fetches the print data by sale number and renders it the same way as after a
                // confirm. Any exception goes up to the caller unchanged.
                StockRealPrint.FrontPrint(StockConnect.GetGoodOutPrintData(new YWSaleOutModel()
                {
                    SaleNo = no,
                }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockTypeEnum.SaleOutStock), "GoodsOutRenderer");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion

        #region 确认反确认方法
        /// <summary>
        /// Returns 1 at the first detail row whose SaleWarehouseCode is not among the enabled
        /// warehouses (WarehouseState 1), after showing the warning, and returns 0 otherwise. An
        /// empty detail list returns 0. For rows in W1 and W2 where only W1 is enabled, the first
        /// row passes, the second shows the warning, and 1 is returned. The supplier and warehouse
        /// lists are both fetched inside the loop, once per detail row.
        /// </summary>
        private int SupplierWarehouse(YWSaleOutModel selectAllSaleOut, List<YWSaleOutDetailModel> saleout, DateTime? confirTime = null)
        {
            List<string> srmuser = new List<string>();
            foreach (var item in saleout)
            {
                if (!srmuser.Contains(item.SaleWarehouseCode))
                {
                    srmuser.Add(item.SaleWarehouseCode);
                }
                var supplieritem = StockConnect.SearchSupplierForList(new SupplierModel()
                {
                    Stop = 1,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                }, null).List;

                var warehouse = StockConnect.SearchWarehouseForList(new WarehouseModel()
                {
                    WarehouseState = 1,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                });
                if (warehouse.Where(x => x.WarehouseCode == item.SaleWarehouseCode).ToList().Count == 0)
                {
                    NotificationShow.ShowWarningBox("仓库已禁用，不允许确认出库或反确认出库");
                    return 1;
                }
            }
            return 0;
        }
        #endregion


        private ObservableCollection<TypeName> _SortList;

        public ObservableCollection<TypeName> SortList
        {
            get
            {
                return _SortList;
            }

            set
            {
                _SortList = value;
                RaisePropertyChanged("SortList");
            }
        }
    }
}
