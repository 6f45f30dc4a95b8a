/*
 * View model for managing unit account books. It loads the site and unit-classification filter
 * lists, keeps the chosen filters, and fetches one page of books at a time through ServiceConnect.
 * The constructor must run Init before the first Refresh(1), because Refresh reads the site and
 * classification selections that Init sets up. Refresh stores the requested page in pageIndex, so
 * settling or reopening a book can reload the same page afterwards. EditSettleAcc,
 * PrintUnitAccClearMethod and the amount helpers all read HAccountBookItem and need a selected
 * row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.UnitPrint;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using UserCommon = MELREVIO.Shared.UserCommon;

namespace MELREVIO.UnitManagement.ViewModel
{
    public class AccBookManageVM : BaseViewModel
    {
        /// <summary>
        /// Page last requested through Refresh; EditSettleAcc reloads this page after it changes a
        /// book.
        /// </summary>
        public int pageIndex;
        #region 属性
        //账套状态列表
        public short Platform;
        private ObservableCollection<string> _StateList;
        public ObservableCollection<string> StateList
        {
            get
            {
                // Filled lazily with three entries: all, unsettled and settled. Refresh compares
                // StateItem against the last two texts, so these strings and the ones in Refresh
                // must stay identical.
                if (_StateList == null)
                {
                    _StateList = new ObservableCollection<string>();
                    _StateList.Add("全部");
                    _StateList.Add("未结");
                    _StateList.Add("已结");
                }
                return _StateList;
            }
            set
            {
                _StateList = value;
                RaisePropertyChanged("StateList");
            }
        }
        //账套状态
        private string _StateItem;
        public string StateItem
        {
            get { return _StateItem; }
            set
            {
                _StateItem = value;
                RaisePropertyChanged("StateItem");
            }
        }
        //单位名称
        private string _UnitName;
        public string UnitName
        {
            get { return _UnitName; }
            set
            {
                _UnitName = value;
                RaisePropertyChanged("UnitName");
            }
        }
        //账套名称
        private string _BookName;
        public string BookName
        {
            get { return _BookName; }
            set
            {
                _BookName = value;
                RaisePropertyChanged("BookName");
            }
        }
        //列表
        private ObservableCollection<HAccountBook> _HAccountBookList;
        public ObservableCollection<HAccountBook> HAccountBookList
        {
            get
            {
                if (_HAccountBookList == null)
                    _HAccountBookList = new ObservableCollection<HAccountBook>();
                return _HAccountBookList;
            }
            set
            {
                _HAccountBookList = value;
                RaisePropertyChanged("HAccountBookList");
            }
        }
        private HAccountBook _HAccountBookItem;
        public HAccountBook HAccountBookItem
        {
            get { return _HAccountBookItem; }
            set
            {
                _HAccountBookItem = value;
                RaisePropertyChanged("HAccountBookItem");
            }
        }
        //分页控件
        private DataPage<HAccountBook> _page;
        public DataPage<HAccountBook> Page
        {
            // Never returns null: an empty DataPage is created on first read, so bindings can read
            // it before the first query finishes.
            get { return _page ?? (_page = new DataPage<HAccountBook>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        //正忙
        private bool _IsBusy;
        public bool IsBusy
        {
            get
            {
                return this._IsBusy;
            }
            set
            {
                // Change notification is raised only when the value actually changes.
                if (this._IsBusy != value)
                {
                    this._IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        //营业点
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
        //选中营业点
        private BusinessSourceModel _BusinessSourceItem;
        public BusinessSourceModel BusinessSourceItem   // 选中酒店
        {
            get
            {
                // The getter never returns null; with no selection it returns an empty model whose
                // Code is null, which Refresh treats the same as the All entry.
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
        //单位分类
        private ObservableCollection<YUSubjectionClassify> _ClassifyList;
        public ObservableCollection<YUSubjectionClassify> ClassifyList
        {
            get
            {
                if (_ClassifyList == null)
                {
                    _ClassifyList = new ObservableCollection<YUSubjectionClassify>();
                }
                return _ClassifyList;
            }
            set
            {
                _ClassifyList = value;
                RaisePropertyChanged("ClassifyList");
            }
        }
        //选中分类
        private YUSubjectionClassify _SelectClassify;
        public YUSubjectionClassify SelectClassify
        {
            get { return _SelectClassify; }
            set
            {
                _SelectClassify = value;
                RaisePropertyChanged("SelectClassify");
            }
        }
        #endregion

       
          public AccBookManageVM()
        {
            // Init fills the filter lists and picks their defaults first; Refresh(1) then reads
            // SelectClassify.TypeCode and BusinessSourceItem, so swapping these two calls would
            // run the first query before SelectClassify has been set.
            Platform = UserCommon.StockUsers.GetStockUser().BusinessSource ?? 1;
            Init();
            Refresh(1);
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="pageIndex"></param>
        public void Refresh(int pageIndex)
        {
            // Marks the view busy and remembers the page. AsyncLoadData gets two delegates: the
            // first builds the filter and runs the query, the second clears IsBusy.
            IsBusy = true;
            this.pageIndex = pageIndex;
            HAccountBook model = new HAccountBook();
            AsyncLoadData load = new AsyncLoadData();
            load.LoadData(() =>
                {
                    // Only the two specific states set a filter: unsettled maps to "0" and settled
                    // to "1", and with All the State stays unset. The model is new on each call,
                    // so no earlier filter carries over.
                    if (StateItem == "未结")
                    {
                        model.State = "0";
                    }
                    if (StateItem == "已结")
                    {
                        model.State = "1";
                    }
                    model.UnitName = UnitName;
                    model.AccountBookName = BookName;
                    model.CustomeType = 1;  //1 单位挂帐账户
                    model.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
                    // The site filter applies only when a real site is chosen; the All entry and
                    // the empty default both have a null Code.
                    if (BusinessSourceItem.Code != null)
                    {
                        model.SiteCode = BusinessSourceItem.Code;
                    }

                    // TypeCode is null for the All classification, which Init puts first.
                    model.ClassifyCode = SelectClassify.TypeCode;
                    // Page size comes from Constants.PageSize; the returned page replaces Page,
                    // and its List becomes the grid source.
                    Page = ServiceConnect.SelectAccountBookForPage(model, new PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                    HAccountBookList = Page.List;
                }, () =>
                {
                    IsBusy = false;
                });
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Defaults the state filter to the second entry, unsettled, so the list opens on open
            // books.
            StateItem = StateList.ElementAtOrDefault(1);
            //  数据源
            BusinessSourceList = ServiceConnect.SearchHotelAndSiteForList(new BusinessSourceModel() { Hotel = UserCommon.StockUsers.GetStockUser().HotelCode });
            // An All entry with a null Code is put in front of the site list and selected, so the
            // first query is not narrowed by site.
            BusinessSourceList.Insert(0, new BusinessSourceModel() { Name = "全部", Code = null });
            BusinessSourceItem = BusinessSourceList.First();
            //单位分类
            ClassifyList = ServiceConnect.SearchYUSubjectionClassify(new YUSubjectionClassify() { SubjectType = Constants.DWLX }, false);
            // Same pattern for classifications: a leading All entry with a null TypeCode is
            // selected by default.
            ClassifyList.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            SelectClassify = ClassifyList.First();
        }

        /// <summary>
        /// 编辑结账
        /// </summary>
        public void EditSettleAcc()
        {
            // State "0" is an open book. The clearing dialog is shown modally for its unit, and
            // the list is reloaded on the same page once the dialog closes, whatever the outcome.
            if (HAccountBookItem.State == "0")  //结账
            {
                //跳转到单位结账界面
                AccountClearingView accountClearingView = new AccountClearingView(new UnitSumAccModel { ArchivesNo = HAccountBookItem.ArchivesNo, Name = HAccountBookItem.UnitName }, HAccountBookItem);
                accountClearingView.ShowDialog();
                Refresh(pageIndex);
            }
            else  //撤销结账
            {
                #region 反结账-单位账簿
                //反结账-单位账簿
                string str = ServiceConnect.EditAccountBook(new HAccountBook() { Id = HAccountBookItem.Id, State = "0" }, null, null);
                // Reopening sets the book's State back to "0". The service answers with a message
                // text: "成功" means success and "失败" failure, and any other text is shown as a
                // warning. An empty answer shows nothing and triggers no refresh.
                if (str != "")
                {
                    if (str == "成功")
                    {  //成功
                        //恢复所有单位账户为可操作状态
                        HUnitAccount model = new HUnitAccount();
                        // After the book is reopened, every unit account with the book's
                        // AccountBookCode and HotelCode is set to IsSettle 0, so it can be edited
                        // again.
                        model.AccountBookCode = HAccountBookItem.AccountBookCode;
                        model.HotelCode = HAccountBookItem.HotelCode;
                        model.IsSettle = 0;
                        bool bs = ServiceConnect.UpdateUnitAccountState(model);
                        // If the account reset fails, the book is restored to its previous state,
                        // the error is shown and the list is refreshed. No log entry follows.
                        if (!bs)
                        {
                            ServiceConnect.EditAccountBook(new HAccountBook() { Id = HAccountBookItem.Id, State = HAccountBookItem.State }, null, null);
                            NotificationShow.ShowErrorBox("失败");
                            Refresh(pageIndex);
                            return;
                        }
                        // Success is shown with the service's own text before the log entry is
                        // written.
                        NotificationShow.ShowSuccessBox(str);

                        #region 保存到操作日志表
                        // The log entry records the current user, host IP and name, site, and a
                        // description with book name, operator and local time; OrderNo and
                        // TableNumber come from the model sent to UpdateUnitAccountState.
                        YUOperation yUOperation = new YUOperation();
                        yUOperation.OperationType = "其他";
                        yUOperation.Creater = UserCommon.StockUsers.GetStockUser().UserId;
                        yUOperation.Ip = UserCommon.StockUsers.GetHostIp();
                        yUOperation.Computer = UserCommon.StockUsers.GetHostName();
                        yUOperation.SideCode = UserCommon.StockUsers.GetStockUser().SiteCode;
                        yUOperation.LogType = 1;//日常操作日志
                        yUOperation.OrderNo = model.OrderNo;
                        yUOperation.TableNumber = model.TableNumber;
                        yUOperation.OperationDescription = "账套撤销结账" + "(账套名称：" + HAccountBookItem.AccountBookName + ",操作人：" + UserCommon.StockUsers.GetStockUser().Name + ",操作时间：" + DateTime.Now + ")";
                        ServiceConnect.SaveOperation(yUOperation);
                        #endregion

                        // The list is refreshed only after the log has been saved, and it stays on
                        // the current page.
                        Refresh(pageIndex);
                    }
                    else if (str == "失败")
                    {
                        NotificationShow.ShowErrorBox("失败");
                    }
                    else
                    {
                        // Any message other than the two fixed texts is passed to the user as a
                        // warning, and the list is not refreshed in this case.
                        NotificationShow.ShowWarningBox(str);
                    }
                }
            #endregion
            }
        }
        /// <summary>
        /// 打印单位结算单
        /// </summary>
        public void PrintUnitAccClearMethod()
        {
            // When the user's BusinessSource (1 if none) is 2, a bill printer must be configured;
            // otherwise a warning is shown and nothing is fetched or printed.
            if ((UserCommon.StockUsers.GetStockUser().BusinessSource ?? 1) == 2)
            {
                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                {
                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                    return;
                }
            }
            #region 重构的打印代码

            //--获取单位结算单打印内容
            MELREVIO.Server.NewModel.Hotel.PrintModel.SettlementPrintModelS model = ServiceConnect.GetDwSettlementDataSource(new THUnitAccount() { CustomAcc = HAccountBookItem.ArchivesNo, IsSettle = 1, AccountBookCode = HAccountBookItem.AccountBookCode, HotelCode = HAccountBookItem.HotelCode });
            //--获取是否补打配置信息 
            model.IsLatePrint = ServiceConnect.ChkCustomizedConfig("LatePrintLog");
            model.IsLatePrint = true;//--补打
            // The cashier is the current user's name; the hotel name is found by matching the
            // user's HotelCode in the full hotel list.
            model.Cashier = UserCommon.StockUsers.GetStockUser().Name;
            model.HotelName = ServiceConnect.SearchHHotelList(new THHotel()).Where(x => x.HotelCode == UserCommon.StockUsers.GetStockUser().HotelCode).FirstOrDefault().Name;
            model.CanPrint = 2;
            //--调用单位结算单打印方法
            try
            {
                //--单位结算单打印调用方法
                UnitRealPrint.UnitPrint<MELREVIO.Server.NewModel.Hotel.PrintModel.SettlementPrintModelS>(model, "SettlementRenderer", true);
            }
            catch (Exception ex)
            {
                // Any exception from the print call is shown as a warning with its message instead
                // of reaching the caller.
                NotificationShow.ShowWarningBox(ex.Message);
            }

            #endregion
        }
        /// <summary>
        /// 获取悬空的金额
        /// </summary>
        /// <returns></returns>
        decimal GetYskYue()
        {
            // Queries the unit summary by the selected book's ArchivesNo and the user's hotel. It
            // returns Yskye from the first row, or 0 when no row comes back.
            HUnitAccount model = new HUnitAccount();
            model.CustomAcc = HAccountBookItem.ArchivesNo;
            model.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
            //获取该账套下所有的账户余额
            UnitSumAccModel sumModel = ServiceConnect.SelectSumUnitAttcount(model, null).List.FirstOrDefault();
            if (sumModel != null)
            {
                return sumModel.Yskye.Value;
            }
            return 0;
        }

        /// <summary>
        /// 获取单位挂账消费
        /// </summary>
        /// <returns></returns>
        decimal? GetMoney()
        {
            int Index = 1;
            HUnitAccount s = new HUnitAccount();
            s.AccountBookCode = HAccountBookItem.AccountBookCode;
            s.IsSettle = 1;
            s.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
            s.BusinessType = "YW-DWJS-";
            // Settled entries (IsSettle 1) of the selected book are fetched for two business types
            // by reusing one filter object with BusinessType changed between the calls. Union then
            // merges them and drops items that are equal under HUnitAccount's equality.
            ObservableCollection<HUnitAccount> Collection1 = ServiceConnect.SelectUnitAcc(s);
            s.BusinessType = "YW-JS-ZDY";
            ObservableCollection<HUnitAccount> Collection2 = ServiceConnect.SelectUnitAcc(s);
            List<HUnitAccount> LsData = Collection1.Union(Collection2).ToList();
            foreach (HUnitAccount model in LsData)
            {
                ALMERO.SvcModel.Print.RealPrint.UnitAccountClearDetailModel Result =
                    new ALMERO.SvcModel.Print.RealPrint.UnitAccountClearDetailModel();
                Result.Date = Convert.ToDateTime(model.Time).ToString("MM-dd");
                Result.ProjectName = model.BusinessDetail;
                Result.Number = Index;
                Result.Money = model.Money.ToString();
            }
            // Sum over decimal? skips null amounts and gives 0 for an empty list.
            return LsData.Sum(x => x.Money);
        }





        /// <summary>
        /// 获取挂账金额
        /// </summary>
        /// <returns></returns>
        decimal? GetGua()
        {
            // Sums the amounts of the selected book's YW-JS-GZ-DW entries at the user's hotel;
            // null amounts are skipped and no entries give 0.
            HUnitAccount s = new HUnitAccount();
            s.AccountBookCode = HAccountBookItem.AccountBookCode;
            s.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
            s.BusinessType = "YW-JS-GZ-DW";
            //总的挂账消费
            ObservableCollection<HUnitAccount> observe = ServiceConnect.SelectUnitAcc(s);
            return observe.Sum(x => x.Money);
        }
    }
}
