/*
 * Drives a paged list of return orders and the actions on each one. Init loads the filter sources
 * and must run before Refresh, because Refresh reads the warehouse restriction flag and the
 * warehouse list. Refresh builds a filter model from the bound properties, queries StockConnect
 * through AsyncLoadData, and replaces Page and YWReturnGoodsList. The edit, confirm, unconfirm and
 * cancel commands each open a dialog or call the service, then reload the page saved in pageIndex.
 * Confirm and unconfirm share the same per-business-source authority check and the
 * supplier/warehouse check in SupplierWarehouse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Controls.CustomControls;
using MELREVIO.CommonWindows.View;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.StockPrint;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using static ALMERO.Common.Constants;

namespace ALMERO.StockManage.ViewModel
{
   public class ReturnGoodsVM : BaseViewModel
    {
       #region 默认
       /// <summary>
       /// Last page number passed to Refresh; the action commands reload this page so the user
       /// stays where they were.
       /// </summary>
       int pageIndex;
       /// <summary>
       /// Set only in Init, and only when the system parameter's FirstValue is "1" and the user id,
       /// lowercased, is not "admin". When true, Refresh limits queries to the warehouses the user
       /// manages.
       /// </summary>
       private bool _isUsingWarehouseManager;
       private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
       private BusinessSourceModel _BusinessSourceItem;
       private ObservableCollection<WarehouseModel> _tuWarehouseList;
       private WarehouseModel _selectTuWarehouse;
       /// <summary>
       /// Backing list for _AuditList; its texts must match the cases in StringToState.
       /// </summary>
       private ObservableCollection<string> auditlist;
       private string audititem;
       private ObservableCollection<YWReturnGoodsSupplierWHouseModel> _YWReturnGoodsList;
       private ObservableCollection<YWReturnGoodsModel> _YWReturnGoodsModelList;
       private YWReturnGoodsSupplierWHouseModel _YWReturnGoodsItem;
       private string _searchText;
       private bool _IsBusy;
       private DateTime _BeginTime;
       private DateTime _EndTime;
       /// <summary>
       /// Created once on first read of SearchComm and reused after that.
       /// </summary>
       private MELREVIO.Shared.BaseModel.RelayCommand _SearchComm;
       private DataPage<StockModels.ModelSet.YWReturnGoodsSupplierWHouseModel> _page;
       private ObservableCollection<TypeName> _SortList;

       /// <summary>
       /// Init runs first because Refresh reads the restriction flag and TuWarehouseList. The range
       /// starts at midnight on the first day of the current month and ends now; Refresh later
       /// stretches the end to 23:59:59 of that day.
       /// </summary>
       public ReturnGoodsVM()
       {
           Init();
           DateTime now = DateTime.Now;
           DateTime beginMonth = new DateTime(now.Year, now.Month, 1);
           BeginTime = beginMonth;
           EndTime = now;
           Refresh(1);
       }

       public void Init()
       {
           // Single throws unless exactly one parameter row comes back, so a missing or duplicated
           // parameter stops construction.
           if (StockConnect.SearchSysParameterForList(new StockSysParaModel { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single().FirstValue == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
           {
               _isUsingWarehouseManager = true;
           }

           // Only warehouses managed by the current user are listed, and their codes feed the
           // restricted query in Refresh.
           var _tuWarehouse = StockConnect.SearchManagerWarehouseByUsidForList(new WarehouseModel { HotelCode = StockUsers.GetStockUser().HotelCode }, StockUsers.GetStockUser().UserId);
           // The "全部" placeholder has no WarehouseCode; Refresh treats a null code as "all
           // warehouses".
           _tuWarehouse.Insert(0, new WarehouseModel { WarehouseName = "全部" });
           TuWarehouseList = _tuWarehouse.ToObservableCollection();
           // FirstOrDefault scans from index 0, and index 0 matches its own Id, so this always
           // selects the placeholder.
           SelectTuWarehouse = TuWarehouseList.FirstOrDefault(x => x.Id == TuWarehouseList[0].Id);
           BusinessSourceList = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel { Hotel = StockUsers.GetStockUser().HotelCode });
           // The placeholder's null Code reaches Refresh as a null SiteCode in the filter.
           BusinessSourceList.Insert(0, new BusinessSourceModel { Name = "全部", Code = null });
           BusinessSourceItem = BusinessSourceList.First();
       }

       #endregion

       #region 绑定数据
       /// <summary>
       /// 酒店点数据源
       /// </summary>
       public ObservableCollection<BusinessSourceModel> BusinessSourceList
       {
           get
           {
               // Lazily created so a binding that reads the list before Init has run gets an empty
               // list, not null.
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
       /// 酒店点
       /// </summary>
       public BusinessSourceModel BusinessSourceItem
       {
           get
           {
               // Returns an empty model instead of null, so Refresh can read Code even when the UI
               // has cleared the selection.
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
       /// <summary>
       /// 仓库数据源
       /// </summary>
       public ObservableCollection<WarehouseModel> TuWarehouseList
       {
           get
           {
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
       /// <summary>
       /// 仓库
       /// </summary>
       public WarehouseModel SelectTuWarehouse
       {
           get
           {
               // Returns an empty model when nothing is selected; its WarehouseCode is then null,
               // which Refresh handles like the "全部" entry.
               if (_selectTuWarehouse == null)
               {
                   _selectTuWarehouse = new WarehouseModel();
               }
               return _selectTuWarehouse;
           }
           set
           {
               _selectTuWarehouse = value;
               RaisePropertyChanged("SelectTuWarehouse");
           }
       }

       /// <summary>
       /// 状态数据源
       /// </summary>
       public ObservableCollection<string> _AuditList
       {
           get
           {
               // Filled on first read with four labels, and StringToState must recognise each of
               // them. Changing a label here without changing the matching case there turns it
               // into "no state filter".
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

       /// <summary>
       /// 状态
       /// </summary>
       public string _AuditItem
       {
           get
           {
               if (audititem == null)
               {
                   // Defaults to the first label, "全部", so the first query has a null state
                   // filter.
                   audititem = _AuditList.First();
               }
               return audititem;
           }
           set
           {
               audititem = value;
               RaisePropertyChanged("_AuditItem");
           }
       }
       /// <summary>
       /// 退货单供应商仓库
       /// </summary>
       public ObservableCollection<YWReturnGoodsSupplierWHouseModel> YWReturnGoodsList
       {
           get
           {
               if (_YWReturnGoodsList == null)
               {
                   _YWReturnGoodsList = new ObservableCollection<YWReturnGoodsSupplierWHouseModel>();
               }
               return _YWReturnGoodsList;
           }
           set
           {
               _YWReturnGoodsList = value;
               RaisePropertyChanged("YWReturnGoodsList");
           }
       }

       /// <summary>
       /// 退货单供应商仓库绑定
       /// </summary>
       public ObservableCollection<YWReturnGoodsModel> YWReturnGoodsModelList
       {
           get
           {
               if (_YWReturnGoodsModelList == null)
               {
                   _YWReturnGoodsModelList = new ObservableCollection<YWReturnGoodsModel>();
               }
               return _YWReturnGoodsModelList;
           }
           set
           {
               _YWReturnGoodsModelList = value;
               RaisePropertyChanged("YWReturnGoodsModelList");
           }
       }

       /// <summary>
       /// 退货单
       /// </summary>
       public YWReturnGoodsSupplierWHouseModel YWReturnGoodsItem
       {
           get
           {
               if (_YWReturnGoodsItem == null)
               {
                   _YWReturnGoodsItem = new YWReturnGoodsSupplierWHouseModel();
               }
               return _YWReturnGoodsItem;
           }
           set
           {
               _YWReturnGoodsItem = value;
               RaisePropertyChanged("YWReturnGoodsItem");
           }
       }
       /// <summary>
       /// 搜索文本
       /// </summary>
       public string SearchText
       {
           get
           {
               return _searchText;
           }
           set
           {

               _searchText = value;
               RaisePropertyChanged("SearchText");
           }
       }

       /// <summary>
       /// 锁屏标识
       /// </summary>
       public bool IsBusy
       {
           get
           {
               return _IsBusy;
           }
           set
           {
               // Raises the notification only on a real change, so setting the same value twice
               // does not refresh the busy overlay.
               if (_IsBusy != value)
               {
                   _IsBusy = value;
                   RaisePropertyChanged("IsBusy");
               }
           }
       }
       /// <summary>
       /// 开始时间
       /// </summary>
       public DateTime BeginTime
       {
           get { return _BeginTime; }
           // Raises the change on every set, even when the value is unchanged.
           set { _BeginTime = value; RaisePropertyChanged("BeginTime"); }
       }

       /// <summary>
       /// 结束时间
       /// </summary>
       public DateTime EndTime
       {
           get { return _EndTime; }
           // Only the date part matters for the query; Refresh replaces the time with 23:59:59.
           set { _EndTime = value; RaisePropertyChanged("EndTime"); }
       }

       #endregion

       #region 事件－刷新
       public ICommand SearchComm
       {
           get
           {
               if (_SearchComm == null)
                   _SearchComm = new MELREVIO.Shared.BaseModel.RelayCommand((param) =>
                   {
                       // The command parameter is ignored, and a search always restarts at page 1
                       // because the filters may have changed the number of pages.
                       SearchCom();
                   });

               return _SearchComm;
           }
       }

       public void SearchCom()
       {
           Refresh(1);
       }
       #endregion

       #region 事件－修改
       public RelayCommand<object> UpdateComm
       {
           get
           {
               // A new command object is built on every read of the property.
               return new RelayCommand<object>(updateMethod);
           }
       }
       private void updateMethod(object o)
       {
           // Opens the edit dialog with the return order number and mode 2. A parameter that is
           // not a string arrives as null.
           AddAllReturnGoods ordered = new AddAllReturnGoods(o as string, 2);
           ordered.ShowDialog();
           // Reloads the current page only when the dialog reports a change.
           if (ordered.result)
           {
               Refresh(pageIndex);
           }
       }
       #endregion


       #region 查询方法


       /// <summary>
       /// 查询
       /// </summary>
       ///
       public void Refresh(int pageIndex)
       {
           // Init always inserts the "全部" entry, so under warehouse restriction a count of one or
           // less means the user manages no warehouse; the query is skipped and the grid keeps its
           // previous rows.
           if (_isUsingWarehouseManager && TuWarehouseList.Count <= 1)
           {
               return;
           }
         // IsBusy is set before the load starts and cleared only in the completion delegate, so
         // the overlay stays up for the whole query.
         IsBusy = true;
         // The parameter shadows the field; storing it here lets later commands reload the same
         // page.
         this.pageIndex = pageIndex;

         // This local shadows the YWReturnGoodsItem property; the bound selection is not touched.
         YWReturnGoodsSupplierWHouseModel YWReturnGoodsItem = new YWReturnGoodsSupplierWHouseModel();
        
         
         AsyncLoadData asyncLoad = new AsyncLoadData();
         asyncLoad.LoadData(() =>
         {
             YWReturnGoodsItem.ReturnGoodsState = StringToState(_AuditItem);
             YWReturnGoodsItem.BeginTime = this.BeginTime;
             // Formatting with a fixed 23:59:59 makes the end day inclusive: an EndTime of 10:30
             // becomes 23:59:59 of the same day.
             YWReturnGoodsItem.EndTime = Convert.ToDateTime(this.EndTime.ToString("yyyy-MM-dd 23:59:59"));
             // Only trailing whitespace is removed. Null or empty text becomes null, so there is
             // no supplier filter, while "abc  " is sent as "abc".
             YWReturnGoodsItem.SupplierTitle = string.IsNullOrEmpty(this.SearchText) ? null : this.SearchText.TrimEnd();
             YWReturnGoodsItem.HotelCode = StockUsers.GetStockUser().HotelCode;
             YWReturnGoodsItem.SiteCode = BusinessSourceItem.Code;

             // A restricted user with "全部" selected gets an explicit list of their own warehouses
             // rather than no warehouse filter.
             if (_isUsingWarehouseManager && SelectTuWarehouse.WarehouseCode == null)
             {
                 var whereWarehouse = new StringBuilder();
                 foreach (var item in TuWarehouseList)
                 {
                     if (item.WarehouseCode != null)
                     {
                         whereWarehouse.Append("'");
                         // Each code is quoted and its apostrophes are doubled: codes A and O'K
                         // give 'A','O''K', with a trailing comma.
                         whereWarehouse.Append(item.WarehouseCode.Replace("'", "''"));
                         whereWarehouse.Append("',");
                             
                     }
                 }
                 // TrimEnd drops the final comma, so 'A','B', becomes 'A','B'.
                 YWReturnGoodsItem.WhereWarehouse = whereWarehouse.ToString().TrimEnd(',');
             }
             else
             {
                 // For a single chosen warehouse the code goes into ReturnWarehouseCode. An
                 // unrestricted user with "全部" sends null here.
                 YWReturnGoodsItem.ReturnWarehouseCode = SelectTuWarehouse.WarehouseCode;
             }
             // The page size comes from StockConstants. Page and YWReturnGoodsList are both
             // replaced with the new results rather than merged.
             Page = StockConnect.SearchReturnGoodsSupplierWHouseForList(YWReturnGoodsItem, new PageUtil(pageIndex) { Pagesize = StockConstants.PageSize });
             YWReturnGoodsList = Page.List;

         }, () =>
         {
             IsBusy = false;
         });
       }
       #endregion

       #region 确认/反确认

       /// <summary>
       /// 状态文本转换为状态值
       /// </summary>
       /// <param name="str"></param>
       /// <returns></returns>
       public short? StringToState(string str)
       {
           // Text that matches no case keeps the initial null, so it filters the same way as "全部".
           short? state = null;
           switch (str)
           {
               case "全部":
                   state = null; break;
               case "已确认":
                   state = StockConstants.OkState; break;
               case "未确认":
                   state = StockConstants.NoState; break;
               case "取消":
                   state = StockConstants.CancleState; break;
           }
           return state;
       }

       public RelayCommand<object> FConfirmComm
       {
           get
           {
               return new RelayCommand<object>(fconfirmMethod);
           }
       }
       /// <summary>
       /// Unconfirm flow: authority check, supplier/warehouse check, then a reason dialog, and the
       /// save only when the dialog's Flag is 1.
       /// </summary>
       private void fconfirmMethod(object o)
       {
           // ChuYi users need right TSQX0076 and CangYuan users need CYTSQX0037. Users of any
           // other business source skip the check entirely.
           if (StockUsers.GetStockUser().BusinessSource == (short)BusinessSourceEnum.ChuYi)
           {
               if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0076))
               {
                   // Without the right, a VerifyAuthority dialog asks for someone holding it; if
                   // that fails, the action stops.
                   var auth = new VerifyAuthority(new string[] { StockConstants.TSQX0076 }, StockUsers.GetStockUser().HotelCode)
                   {
                       Owner = Application.Current.MainWindow
                   };
                   auth.ShowDialog();
                   if (!auth.IsSuccess)
                   {
                       return;
                   }
               }
           }
           else if (StockUsers.GetStockUser().BusinessSource == (short)BusinessSourceEnum.CangYuan)
           {
               if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0037))
               {
                   var auth = new VerifyAuthority(new string[] { StockConstants.CYTSQX0037 }, StockUsers.GetStockUser().HotelCode)
                   {
                       Owner = Application.Current.MainWindow
                   };
                   auth.ShowDialog();
                   if (!auth.IsSuccess)
                   {
                       return;
                   }
               }
           }
           // The command parameter is the return order number; anything other than a string
           // becomes null.
           string returnGoodsNo = o as string;

           var ywReturnGoods = StockConnect.SearchYWReturnGoods(new YWReturnGoodsModel
           {
               ReturnGoodsNo = returnGoodsNo
           });

           // A return value of 1 means the warning has already been shown, so the method just
           // stops.
           if (SupplierWarehouse(ywReturnGoods) == 1)
           {
               return;
           }

           var comfirm = new AgainComfirm();
           comfirm.ShowDialog();
           string remark = comfirm._vm.Remark;
            // Flag 1 means the dialog was confirmed; any other value ends the method with no
            // change.
            if (comfirm._vm.Flag==1)
            {
                //是否为空
                if (comfirm._vm.Remark.Trim()==null || comfirm._vm.Remark.Trim()=="")
                {
                    NotificationShow.ShowWarningBox("请输入反确认原因!");
                    return;
                }

                // The operation record carries the reason so the unconfirm step is logged along
                // with the order change.
                var ywRecordModel = new YWOperateRecordModel
                {
                    OperateType = (int)OrderTypeEnum.UnConfirm,
                    Operator = StockUsers.GetStockUser().UserId,
                    Remark = remark
                };
                try
                {
                    // Only identity and audit fields are sent here, not the fetched order; the
                    // service uses the order number to decide what to reverse.
                    var flag = StockConnect.SaveComfirmReturnGoodsOperate(new YWReturnGoodsModel
                    {
                        ReturnGoodsNo = returnGoodsNo,
                        BusinessSource = StockUsers.GetStockUser().BusinessSource,
                        Modifier = StockUsers.GetStockUser().UserId,
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode
                    }, ywRecordModel);
                    if (flag)
                    {
                        NotificationShow.ShowSuccessBox("成功！");
                    }
                    // The dialog is closed and the list reloaded even when the save returns false;
                    // only the success message depends on flag.
                    comfirm.Close();
                    Refresh(pageIndex);
                }
                catch (Exception ex)
                {
                    // Errors from the save or the reload are shown as a warning instead of
                    // propagating.
                    NotificationShow.ShowWarningBox(ex.Message);
                }
           }

           }


           /// <summary>
           /// 确认
           /// </summary>
       public RelayCommand<object> ConfirmComm
       {
           get
           {
               return new RelayCommand<object>(confirmMethod);
           }
       }
       /// <summary>
       /// Confirm flow: authority check, load the header and detail lines, supplier/warehouse
       /// check, save with the stock deduction, then print.
       /// </summary>
       private void confirmMethod(object o)
       {
           // This uses the same pattern as unconfirm with rights TSQX0075 and CYTSQX0036; other
           // business sources are not checked.
           if (StockUsers.GetStockUser().BusinessSource == (short)BusinessSourceEnum.ChuYi)
           {
               if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0075))
               {
                   var auth = new VerifyAuthority(new string[] { StockConstants.TSQX0075 }, StockUsers.GetStockUser().HotelCode)
                   {
                       Owner = Application.Current.MainWindow
                   };
                   auth.ShowDialog();
                   if (!auth.IsSuccess)
                   {
                       return;
                   }
               }
           }
           else if (StockUsers.GetStockUser().BusinessSource == (short)BusinessSourceEnum.CangYuan)
           {
               if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0036))
               {
                   var auth = new VerifyAuthority(new string[] { StockConstants.CYTSQX0036 }, StockUsers.GetStockUser().HotelCode)
                   {
                       Owner = Application.Current.MainWindow
                   };
                   auth.ShowDialog();
                   if (!auth.IsSuccess)
                   {
                       return;
                   }
               }
           }
           string returnGoodsNo = o as string;

           var ywReturnGoods = StockConnect.SearchYWReturnGoods(new YWReturnGoodsModel
           {
               ReturnGoodsNo = returnGoodsNo
           });

           // The detail lines are sent with the header so the save can subtract stock for each
           // line.
           var ywReturnGoodsDetailList = StockConnect.SearchYWReturnGoodsDetailForList(new YWReturnGoodsDetailModel
           {
               ReturnGoodsNo = returnGoodsNo
           });
            try
            {
               if (SupplierWarehouse(ywReturnGoods) == 1)
               {
                   return;
               }
               var ywRecordModel = new YWOperateRecordModel
               {
                   OperateType = (int)OrderTypeEnum.Confirm,
                   Operator = StockUsers.GetStockUser().UserId
               };
               // State, auditor and audit time are set on the fetched model before it is passed to
               // the save.
               ywReturnGoods.ReturnGoodsState = (short)OrderStateEnum.Confirm;
               ywReturnGoods.Auditor = StockUsers.GetStockUser().UserId;
               ywReturnGoods.AuditTime = DateTime.Now;

               var returnModel = StockConnect.SaveReturnGoodsSubtractStockRecord(ywReturnGoodsDetailList,
                   StockUsers.GetStockUser().UserId, ywReturnGoods, ywRecordModel);
               // State 0 is success; state 1 shows the failure message; any other state shows
               // nothing and does not refresh.
               if (returnModel.State == 0)
               {

                   //打印相关
                   GoodsReturnPrintModel printInfo =
                       StockConnect.GetReturnPrintData(new YWReturnGoodsModel()
                       {
                           ReturnGoodsNo = returnModel.No
                       }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockTypeEnum.ReturnOutStock);
                   try
                   {
                       // A print failure is rethrown after the save has already run, so the
                       // success message and the reload are skipped.
                       StockRealPrint.FrontPrint(printInfo, "GoodsReturnRenderer");
                   }
                   catch (Exception)
                   {
                       throw;
                   }

                   NotificationShow.ShowSuccessBox("成功！");
                   Refresh(pageIndex);
               }
               else if (returnModel.State == 1)
               {
                   NotificationShow.ShowErrorBox(StockConstants.Failure);
               }
           }
            catch (Exception ex)
            {
                // A message containing 库存不足 is shown as a warning; every other exception, print
                // errors included, propagates to the caller.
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

       /// <summary>
       /// Returns 1 after showing a warning when the order's supplier or warehouse is missing from
       /// the active lists, and 0 otherwise. The supplier is checked first, so at most one warning
       /// appears.
       /// </summary>
       private int SupplierWarehouse(YWReturnGoodsModel returnGoods)
       {
           // The supplier must appear among the hotel's suppliers whose Stop equals GeneralState.
           if (StockConnect.SearchSupplierForList(new SupplierModel
           {
               Stop = (short)StateEnum.GeneralState,
               HotelCode=StockUsers.GetStockUser().HotelCode
           }).List.Where(x => x.SupplierCode == returnGoods.SupplierCode).ToList().Count == 0)
           {
               NotificationShow.ShowWarningBox("供应商已禁用，不允许确认退货或反确认退货");
               return 1;

           }
           //仓库
           if (StockConnect.SearchWarehouseForList(new WarehouseModel
           {
               WarehouseState = (short)1,
               HotelCode=StockUsers.GetStockUser().HotelCode
           }).Where(x => x.WarehouseCode == returnGoods.ReturnWarehouseCode).ToList().Count == 0)
           {
               NotificationShow.ShowWarningBox("仓库已禁用，不允许确认退货或反确认退货");
               return 1;
           }
           return 0;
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
       /// <summary>
       /// The reason dialog opens before anything is saved; closing it without Flag 1 leaves the
       /// order unchanged.
       /// </summary>
       private void cancelMehtod(object o)
       {
           string returnGoodsNo = o as string;
           var view = new CancelAllotView("注：取消后将无法恢复和修改退货单");
           view.ShowDialog();
           string remark = view._vm.Remark;

           // The record is built before the Flag check and is used only when the cancel goes
           // ahead; RecordNo ties it to the order.
           var ywRecordModel = new YWOperateRecordModel
           {
               RecordNo = returnGoodsNo,
               OperateType = (int)OrderTypeEnum.Cancel,
               Operator = StockUsers.GetStockUser().UserId,
               Remark = remark
           };
           if (view._vm.Flag == 1)
           {
               // The order number and the Cancel state are sent together with the record that
               // holds the reason.
               var flag = StockConnect.CancleReturnGoods(new YWReturnGoodsModel
               {
                   ReturnGoodsNo = returnGoodsNo,
                   ReturnGoodsState = (short)OrderStateEnum.Cancel
               }, ywRecordModel);
               if (flag)
               {
                   NotificationShow.ShowSuccessBox("成功！");
               }
               // As with unconfirm, the dialog closes and the list reloads whether or not flag is
               // true.
               view.Close();
               Refresh(pageIndex);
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
       /// <summary>
       /// Reprint uses the same print data lookup and renderer name as the confirm path, but keyed
       /// by the command parameter.
       /// </summary>
       private void rePrintMehtod(object o)
       {
           string returnGoodsNo = o as string;
           GoodsReturnPrintModel printInfo = StockConnect.GetReturnPrintData(new YWReturnGoodsModel()
           {
               ReturnGoodsNo = returnGoodsNo
           },
          StockUsers.GetStockUser().HotelCode,
          StockUsers.GetStockUser().UserId, StockTypeEnum.ReturnOutStock);
           try
           {
               // Print errors are rethrown unchanged, so the caller sees the original exception.
               StockRealPrint.FrontPrint(printInfo, "GoodsReturnRenderer");

           }
           catch (Exception)
           {
               throw;
           }

       }
       #endregion

       /// <summary>
       /// 分页
       /// </summary>
       public DataPage<StockModels.ModelSet.YWReturnGoodsSupplierWHouseModel> Page
       {
           get
           {
               // Lazily created so the pager binding has an object before the first query; Refresh
               // later replaces it whole.
               if (_page == null)
                   _page = new DataPage<StockModels.ModelSet.YWReturnGoodsSupplierWHouseModel>();
               return _page;
           }

           set
           {
               _page = value;
               RaisePropertyChanged("Page");
           }
       }

       /// <summary>
       /// 排序字段源
       /// </summary>
       public ObservableCollection<TypeName> SortList
       {
           // Unlike the other lists, this one is not lazily created; the getter returns whatever
           // was last assigned, which may be null.
           get { return _SortList; }
           set { _SortList = value; RaisePropertyChanged("SortList"); }
       }
   }
}
