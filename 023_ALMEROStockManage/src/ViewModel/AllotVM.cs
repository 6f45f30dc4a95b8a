/*
 * Drives a paged list of stock transfer records between an out-warehouse and an in-warehouse, with
 * actions to edit, cancel, confirm, unconfirm and reprint them. The constructor calls Init, which
 * fills the warehouse, business-source and sort lists from StockConnect and sets the default date
 * range, and then loads page 1. Refresh reads the bound filter properties, fetches one page on
 * AsyncLoadData and replaces Page and AllotList. OutWarehouseList and InWarehouseList feed both
 * the filters and the disabled-warehouse checks in confirm and unconfirm. Each action reloads the
 * page stored in pageIndex once it has changed a record.
 */
using System;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;
using StockModels.ModelSet;
using StockModels.PageSplit;
using MELREVIO.Shared.Thread;
using ALMERO.StockManage.ChildWindow;
using MELREVIO.Controls.CustomControls;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Text;
using MELREVIO.CommonWindows.View;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;

namespace ALMERO.StockManage.ViewModel
{
    public class AllotVM : BaseViewModel
    {
        /// <summary>
        /// Last page index passed to Refresh. The edit, cancel, confirm and unconfirm actions
        /// reload this page, so the user stays on the same page after a change.
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// Set once in Init. When true, Refresh filters by every warehouse the user manages rather
        /// than by one selected out-warehouse, and it loads nothing if the user manages none.
        /// </summary>
        private bool _isUsingWarehouseManager = false;

        public AllotVM()
        {
            // Init must run before Refresh, because Refresh reads OutWarehouseList, the date range
            // and the selected filters that Init fills in.
            Init();
            Refresh(1);
        }
      
        private void Init()
        {
            // Single() needs the parameter query to return exactly one row for this code and
            // hotel, otherwise the constructor throws. The restriction applies only when
            // FirstValue is "1" and the user id, compared in lower case, is not "admin".
            if (StockConnect.SearchSysParameterForList(new StockSysParaModel() { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single().FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                _isUsingWarehouseManager = true;
            }
            var d = StockConnect.SearchWarehouseForList(new WarehouseModel() { HotelCode = StockUsers.GetStockUser().HotelCode });

            // The placeholder has a null WarehouseCode, and Refresh passes that on as "no
            // in-warehouse filter".
            d.Insert(0, new WarehouseModel() { WarehouseName = "全部" });
            InWarehouseList = d;
            // Only warehouses linked to the current user id are listed here, not every warehouse
            // of the hotel. This list is also the lookup table that confirm and unconfirm use to
            // test whether the out-warehouse is disabled.
            var list = StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel()
            {
                HotelCode = StockUsers.GetStockUser().HotelCode
         
            }, StockUsers.GetStockUser().UserId);

            list.Insert(0, new WarehouseModel() { WarehouseName = "全部" });
            OutWarehouseList = list.ToObservableCollection();

            // The default range runs from midnight on the first day of the current month until
            // now. For example, on the 15th at 10:00 it covers the 1st at 00:00 through the 15th
            // at 10:00, and Refresh later moves the end to 23:59:59.
            BeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            EndTime = DateTime.Now;
            // Each entry pairs a display label with a record field name in Id.
            SortList.Add(new TypeName() { Name = "调拨单号", Id = "AllotNo" });
            SortList.Add(new TypeName() { Name = "调出仓库", Id = "OutWarehouseName" });
            SortList.Add(new TypeName() { Name = "调入仓库", Id = "InWarehouseName" });
            SortList.Add(new TypeName() { Name = "调拨时间", Id = "AllotTime" });
            SortList.Add(new TypeName() { Name = "合计项", Id = "TotalItems" });
            SortList.Add(new TypeName() { Name = "合计金额", Id = "TotalMoney" });
            SortList.Add(new TypeName() { Name = "状态", Id = "AllotState" });
            SortList.Add(new TypeName() { Name = "创建人", Id = "Auditor" });
            SortList.Add(new TypeName() { Name = "确认时间", Id = "AuditTime" });
            SortList.Add(new TypeName() { Name = "备注", Id = "Remark" });

            BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel()
            {
                Hotel = StockUsers.GetStockUser().HotelCode
            });
            // The placeholder has a null Code and is selected by default, so Refresh sends a null
            // SiteCode until the user picks a source.
            BusinessSourceList.Insert(0, new BusinessSourceModel() { Name = "全部", Code = null });
            BusinessSourceItem = BusinessSourceList.First();
        }
        /// <summary>
        /// Builds an AllotModel from the current filters and asks StockConnect for one page inside
        /// AsyncLoadData. IsBusy is set before the load starts and cleared only by the completion
        /// callback.
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // The list always holds the "全部" entry, so under warehouse restriction a count of one
            // or less means the user manages no warehouse and nothing is loaded; the grid keeps
            // its old content.
            if (_isUsingWarehouseManager && OutWarehouseList.Count <= 1)
            {
                return;
            }
            IsBusy = true;
            this.pageIndex = pageIndex;
            var model = new AllotModel();
            // The filter values are read inside this delegate, so they are the values current when
            // the loader runs, not the ones at the moment of the call.
            new AsyncLoadData().LoadData(() =>
            {
                // A status label that matches no case in StringToState gives null, the same as
                // "全部".
                model.AllotState = StringToState(_AuditItem);
                model.InWarehouseCode = SelectedInWarehouse.WarehouseCode;
                model.BeTime = BeTime;
                model.HotelCode = StockUsers.GetStockUser().HotelCode;
                model.SiteCode = BusinessSourceItem.Code;
                // Formatting the date with a fixed 23:59:59 and parsing it back makes the whole
                // end day count. For example, an EndTime of the 15th at 10:25 becomes the 15th at
                // 23:59:59.
                model.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59"));
                // A null code means the "全部" placeholder is selected. Under restriction, every
                // managed warehouse is sent as a quoted, comma-separated list: codes A and B give
                // 'A','B', and the placeholder is left out by the null check below.
                if (_isUsingWarehouseManager && SelectedOutWarehouse.WarehouseCode == null)
                {
                    StringBuilder str = new StringBuilder();
                    foreach (var w in OutWarehouseList)
                    {
                        if (w.WarehouseCode != null)
                        {
                            str.Append("'");
                            str.Append(w.WarehouseCode);
                            str.Append("',");
                        }
                    }
                    // TrimEnd strips the comma that follows the last quoted code.
                    model.WhereOutWarehouse = str.ToString().TrimEnd(',');
                }
                else
                {
                    // Without restriction, a null code from the placeholder is sent as is, and the
                    // code does not narrow by out-warehouse itself.
                    model.OutWarehouseCode = SelectedOutWarehouse.WarehouseCode;
                }
                // The page size comes from StockConstants.PageSize. Page is assigned first, and
                // AllotList then takes that page's rows.
                Page = StockConnect.SelectAllotForPage(model, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
               
                AllotList = Page.List;              
            },
                       
               () => { IsBusy = false; });
          
        }
        /// <summary>
        /// Maps a status label from _AuditList to the state value sent in the query. "全部" and any
        /// text not matched by a case return null.
        /// </summary>
        public short? StringToState(string str)
        {
            short? state = null;
            switch (str)
            {
                case "全部": state = null;
                    break;
                case "已确认": state = StockConstants.OkState; 
                    break;
                case "未确认": state = StockConstants.NoState; 
                    break;
                case "取消":state = StockConstants.CancleState;
                    break;
                case"补打":state = 3;
                    break;
            }
            return state;
        }
        #region 命令

        ICommand _SearchComm;//查询
        public ICommand SearchComm
        {
            get
            {
                // The command is created on first read and then cached. The other commands below
                // build a new instance on every get.
                return _SearchComm ?? (_SearchComm = new MELREVIO.Shared.BaseModel.RelayCommand(param => SearchCom()));
            }
        }
        /// <summary>
        /// 执行查询动作
        /// </summary>
        public void SearchCom()
        {
            // A new search always starts again at page 1, because changed filters can change the
            // number of pages.
            Refresh(1);
        }
        /// <summary>
        /// 编辑调拨单
        /// </summary>
        public RelayCommand<object> UpdateComm
        {
            get { return new RelayCommand<object>(updateMethod); }
        }
        /// <summary>
        /// The row parameter is taken as a string, and a value that is not a string becomes null.
        /// The AddAllot dialog opens modally with mode 2, and the current page reloads after it
        /// closes, whatever happened inside it.
        /// </summary>
        void updateMethod(object o)
        {
            var addAllot = new AddAllot(o as string, 2);
            addAllot.ShowDialog();
            Refresh(pageIndex);
        }
        /// <summary>
        /// 取消调拨单
        /// </summary>
        public RelayCommand<object> CancleComm
        {
            get{return new RelayCommand<object>(cancelMehtod);}
        }
        /// <summary>
        /// Asks for a remark in CancelAllotView. Only when the dialog's Flag is 1 does it send
        /// state 2 and an operation record of type 2, then reload on success. Any exception,
        /// including a null row, is shown as an error box.
        /// </summary>
        void cancelMehtod(object o)
        {
            try
            {
                var model = o as AllotModel;              
                // ShowDialog blocks until the user closes the window, so Remark and Flag are read
                // only after input has finished.
                var window = new CancelAllotView(null);
                window.ShowDialog();
                string remark = window._vm.Remark;
                YWOperateRecordModel ywModel = new YWOperateRecordModel()
                {
                    RecordNo = model.AllotNo,
                    OperateType = 2,
                    Operator = StockUsers.GetStockUser().UserId,
                    Remark = remark
                };
                // Any Flag other than 1 means the dialog was dismissed: nothing is sent and the
                // list is not reloaded.
                if (window._vm.Flag == 1)
                {
                    if (StockConnect.CancleAllot(new AllotModel() { AllotNo = model.AllotNo, AllotState = 2, TotalItems = model.TotalItems }, ywModel))
                    {
                        NotificationShow.ShowSuccessBox("成功！");
                        Refresh(pageIndex);
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox("失败！");
                    }

                }
            }
            catch (Exception ex)
            {
                NotificationShow.ShowErrorBox(ex.Message);
            }
        }
        /// <summary>
        /// 反确认
        /// </summary>
        public RelayCommand<object> FConfirmComm
        {
            get { return new RelayCommand<object>(fconfirmMethod); }
        }

        /// <summary>
        /// Checks the permission that matches the user's BusinessSource. If the user lacks it,
        /// VerifyAuthority lets someone grant it in a modal dialog, and the method returns if that
        /// fails. A BusinessSource other than 1 or 2 skips the check.
        /// </summary>
        void fconfirmMethod(object o)
        {
            try
            {
                string remark = "";
                if (StockUsers.GetStockUser().BusinessSource == 1)
                {
                    if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0078))
                    {
                        var authorityWindow = new VerifyAuthority(new string[] { StockConstants.TSQX0078 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                        authorityWindow.ShowDialog();
                        if (!authorityWindow.IsSuccess)
                        {
                            return;
                        }
                    }
                }
                else if (StockUsers.GetStockUser().BusinessSource == 2)
                {
                    if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0039))
                    {
                        var authorityWindow = new VerifyAuthority(new string[] { StockConstants.CYTSQX0039 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                        authorityWindow.ShowDialog();
                        if (!authorityWindow.IsSuccess)
                        {
                            return;
                        }
                    }
                }
                var model = o as AllotModel;

                // The out-warehouse is looked up in OutWarehouseList and the in-warehouse in
                // InWarehouseList, so Single() throws unless each code appears there exactly once.
                // The exception is caught below and shown as a warning.
                if (OutWarehouseList.Where(x => x.WarehouseCode == model.OutWarehouseCode).Single().WarehouseState == 0)
                {
                    NotificationShow.ShowWarningBox("出库仓库被禁用！");
                    return;
                }
                if (InWarehouseList.Where(x => x.WarehouseCode == model.InWarehouseCode).Single().WarehouseState == 0)
                {
                    NotificationShow.ShowWarningBox("入库仓库被禁用！");
                    return;
                }
                // The remark and the go-ahead Flag both come from this modal dialog after it
                // closes.
                var window = new AgainComfirm();
                window.ShowDialog();
                remark = window._vm.Remark;

                if (window._vm.Flag == 1)
                {
                    // Sends IsConfirm 1 with the row's warehouses and totals, plus the current
                    // user's id, hotel, site and business source, and an operation record of type
                    // 3.
                    if (StockConnect.NagativeComfirmAllot(new AllotModel()
                    {
                        Id = model.Id,
                        AllotNo = model.AllotNo,
                        IsConfirm = 1,
                        TotalMoney = model.TotalMoney,
                        TotalItems = model.TotalItems,
                        OutWarehouseCode = model.OutWarehouseCode,
                        InWarehouseCode = model.InWarehouseCode,
                        Auditor=StockUsers.GetStockUser().UserId,
                        HotelCode=StockUsers.GetStockUser().HotelCode,
                        SiteCode=StockUsers.GetStockUser().SiteCode,
                        BusinessSource=StockUsers.GetStockUser().BusinessSource                        
                    }, new YWOperateRecordModel()
                    {
                        OperateType = 3,
                        Operator = StockUsers.GetStockUser().UserId,
                        Remark = remark
                    }))
                    {
                        NotificationShow.ShowSuccessBox("成功！");
                    }
                    // This reload runs whenever Flag is 1, whether or not the server call returned
                    // true. A false result shows no message.
                    Refresh(pageIndex);
                }
            }

            catch (Exception ex)
            {
                NotificationShow.ShowWarningBox(ex.Message);
            }

        }
        /// <summary>
        /// 确认
        /// </summary>
        public RelayCommand<object> ConfirmComm
        {
            get { return new RelayCommand<object>(confirmMethod); }
        }

        /// <summary>
        /// Uses the same permission pattern as unconfirm, but with the confirm constants. It shows
        /// no remark dialog before calling SaveAllotStockRecord with the record number, the user's
        /// hotel and site, and mode 2.
        /// </summary>
        void confirmMethod(object o)
        {
            try
            {
                string remark = "";
                if (StockUsers.GetStockUser().BusinessSource == 1)
                {
                    if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0077))
                    {
                        var authorityWindow = new VerifyAuthority(new string[] { StockConstants.TSQX0077 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                        authorityWindow.ShowDialog();
                        if (!authorityWindow.IsSuccess)
                        {
                            return;
                        }
                    }
                }
                else if (StockUsers.GetStockUser().BusinessSource == 2)
                {
                    if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0038))
                    {
                        var authorityWindow = new VerifyAuthority(new string[] { StockConstants.CYTSQX0038 }, StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                        authorityWindow.ShowDialog();
                        if (!authorityWindow.IsSuccess)
                        {
                            return;
                        }
                    }
                }
                var model = o as AllotModel;
                // Each warehouse code must occur exactly once in its list, otherwise Single()
                // throws and the catch shows the message as a warning.
                if (OutWarehouseList.Where(x => x.WarehouseCode == model.OutWarehouseCode).Single().WarehouseState == 0)
                {
                    NotificationShow.ShowWarningBox("出库仓库被禁用！");
                    return;
                }
                if (InWarehouseList.Where(x => x.WarehouseCode == model.InWarehouseCode).Single().WarehouseState == 0)
                {
                    NotificationShow.ShowWarningBox("入库仓库被禁用！");
                    return;
                }
                remark = "";
                if (StockConnect.SaveAllotStockRecord(
               new AllotModel()
               {
                   AllotNo = model.AllotNo,
                   SiteCode=StockUsers.GetStockUser().SiteCode,
                   HotelCode=StockUsers.GetStockUser().HotelCode,
                   BusinessSource=StockUsers.GetStockUser().BusinessSource
               },
               null,
               StockUsers.GetStockUser().UserId,
               2,
               out remark))
                {
                    // Printing runs before the success message. If printing throws, the catch
                    // shows a warning instead, and neither the success box nor the reload happens.
                    StockConnect.AllotBillPrint(model);
                    NotificationShow.ShowSuccessBox("成功！");
                    Refresh(pageIndex);
                }
                else
                {
                    NotificationShow.ShowErrorBox("失败！");
                }
            }

            catch (Exception ex)
            {
                NotificationShow.ShowWarningBox(ex.Message);
            }

        }
        #region 补打
        /// <summary>
        /// 补打
        /// </summary>
        public RelayCommand<object> MakeUpComm
        {
            get { return new RelayCommand<object>(MakeUpCommMehtod); }
        }

        /// <summary>
        /// Reprints the row passed in. Any exception is thrown again with a prefix added to its
        /// message and is not shown through NotificationShow here.
        /// </summary>
        void MakeUpCommMehtod(object o)
        {
            try
            {
                StockConnect.AllotBillPrint(o as AllotModel);
            }
            catch (Exception ex)
            {
                throw new Exception("调拨单补打出错:" + ex.Message);
            }
        }
        #endregion
        #endregion
        #region 属性
        ObservableCollection<BusinessSourceModel> _BusinessSourceList;
        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get
            {
                // Created empty on first read, so bindings never see null before Init assigns the
                // real list.
                if (_BusinessSourceList == null)
                    _BusinessSourceList = new ObservableCollection<BusinessSourceModel>();
                return _BusinessSourceList;
            }
            set
            {
                _BusinessSourceList = value;
                RaisePropertyChanged("BusinessSourceList");
            }
        }
        BusinessSourceModel _BusinessSourceItem;
        public BusinessSourceModel BusinessSourceItem
        {
            get
            {
                // An empty model stands in until Init selects the first source, so Refresh can
                // read Code without a null check.
                if (_BusinessSourceItem == null)
                    _BusinessSourceItem = new BusinessSourceModel();
                return _BusinessSourceItem;
            }
            set
            {
                _BusinessSourceItem = value;
                RaisePropertyChanged("BusinessSourceItem");
            }
        }

        ObservableCollection<string> auditlist;
        /// <summary>
        /// Filled with four status labels on first read. The first label is the default status
        /// through _AuditItem.
        /// </summary>
        public ObservableCollection<string> _AuditList
        {
            get
            {
                if (auditlist == null)
                {
                    auditlist = new ObservableCollection<string>();
                    auditlist.Add("全部");
                    auditlist.Add("已确认");
                    auditlist.Add("未确认");
                    auditlist.Add("取消");
                }
                return auditlist;
            }
            set
            {
                auditlist = value;
                RaisePropertyChanged("_AuditList");
            }
        }

        string audititem;
        public string _AuditItem
        {
            get
            {
                // Defaults to the first entry on first read, so the first Refresh sends a null
                // state and lists records in every state.
                if (audititem == null) audititem = _AuditList.First();
                return audititem;
            }
            set
            {
                audititem = value;
                RaisePropertyChanged("_AuditItem");
            }
        }

        /// <summary>
        /// The initial empty model has a null WarehouseCode, so Refresh treats it like the "全部"
        /// placeholder until the user picks one.
        /// </summary>
        WarehouseModel _SelectedOutWarehouse = new WarehouseModel();
        /// <summary>
        /// 选择的调出仓库
        /// </summary>
        public WarehouseModel SelectedOutWarehouse
        {
            get { return _SelectedOutWarehouse; }
            set { _SelectedOutWarehouse = value; RaisePropertyChanged("SelectedOutWarehouse"); }
        }
        /// <summary>
        /// Starts as an empty model with a null code, so the first query does not filter by
        /// in-warehouse.
        /// </summary>
        WarehouseModel _SelectedInWarehouse = new WarehouseModel();
        /// <summary>
        /// 选择的调入仓库
        /// </summary>
        public WarehouseModel SelectedInWarehouse
        {
            get { return _SelectedInWarehouse; }
            set { _SelectedInWarehouse = value; RaisePropertyChanged("SelectedInWarehouse"); }
        }
        /// <summary>
        /// Replaced wholesale in Init, and the setter raises the change so that bound lists pick up
        /// the new collection.
        /// </summary>
        ObservableCollection<WarehouseModel> _OutWarehouseList = new ObservableCollection<WarehouseModel>();
        /// <summary>
        /// 调出仓库集合
        /// </summary>
        public ObservableCollection<WarehouseModel> OutWarehouseList
        {
            get { return _OutWarehouseList; }
            set { _OutWarehouseList = value; RaisePropertyChanged("OutWarehouseList"); }
        }
        ObservableCollection<WarehouseModel> _InWarehouseList = new ObservableCollection<WarehouseModel>();
        /// <summary>
        /// 调入仓库集合
        /// </summary>
        public ObservableCollection<WarehouseModel> InWarehouseList
        {
            get { return _InWarehouseList; }
            set { _InWarehouseList = value; RaisePropertyChanged("InWarehouseList"); }
        }
        ObservableCollection<AllotModel> _allotList = new ObservableCollection<AllotModel>();
        /// <summary>
        /// 调拨集合
        /// </summary>
        public ObservableCollection<AllotModel> AllotList
        {
            get { return _allotList; }
            set { _allotList = value; RaisePropertyChanged("AllotList"); }
        }
        /// <summary>
        /// Holds the grid's current row. The commands take their row from the command parameter
        /// instead.
        /// </summary>
        AllotModel _selectAllotItem;
        /// <summary>
        /// 选择的调拨对象
        /// </summary>
        public AllotModel SelectAllotItem
        {
            get { return _selectAllotItem; }
            set { _selectAllotItem = value; RaisePropertyChanged("SelectAllotItem"); }
        }
        bool _IsBusy;
        /// <summary>
        /// 异步加载显示
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises the change only when the value really changes, so setting it twice in a
                // row raises no second notification.
                if (_IsBusy != value)
                {
                    _IsBusy = value; RaisePropertyChanged("IsBusy");
                }
            }
        }
        DataPage<AllotModel> _page;
        /// <summary>
        /// 分页数据对象
        /// </summary>
        public DataPage<AllotModel> Page
        {
            // Created empty on first read, so paging bindings show an empty page before the first
            // load completes.
            get { return _page ?? (_page = new DataPage<AllotModel>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        /// <summary>
        /// Filled in Init.
        /// </summary>
        ObservableCollection<TypeName> _SortList = new ObservableCollection<TypeName>();
        /// <summary>
        /// 查询字段集合
        /// </summary>
        public ObservableCollection<TypeName> SortList
        {
            get { return _SortList; }
            set { _SortList = value; RaisePropertyChanged("SortList"); }
        }
        #region 页面绑定对象

        /// <summary>
        /// Init sets this to the first day of the current month, and Refresh sends it unchanged as
        /// the lower bound.
        /// </summary>
        DateTime _BeTime;
        /// <summary>
        /// 开始时间
        /// </summary> 
        public DateTime BeTime
        {
            get { return _BeTime; }
            set { _BeTime = value; RaisePropertyChanged("BeTime"); }
        }

        /// <summary>
        /// Only the date part matters to the query, because Refresh moves it to 23:59:59 of the
        /// same day.
        /// </summary>
        DateTime _EndTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; RaisePropertyChanged("EndTime"); }
        }
        #endregion

        #endregion
    }
}
