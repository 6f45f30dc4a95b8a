/*
 * Drives the add, modify and view dialog for one stock drawing-out order (领用出库). The constructor
 * stores the operation type and the order model, then Init loads the warehouse, business-source
 * and department lists and, when editing or viewing, the order's detail rows. The user adds rows
 * from a goods picker or removes them. Save and Confirm both run Valiate, copy the selected codes
 * and the current user's codes onto DrawingOutModel, and then call StockConnect with a final
 * argument of 0 or 1. Confirm also checks permission and prints the order. All of this state lives
 * in bindable properties that raise change notifications.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.StockPrint;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.View;
using SelectGoodsView = ALMERO.StockManage.ChildWindow.SelectGoodsView;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PrintModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 领用出库
    /// </summary>
    public class AddDrawingOutVM : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// 新增、修改、查看
        /// </summary>
        private OperationType _operationType;

        /// <summary>
        /// 添加物料命令
        /// </summary>
        private RelayCommand _AddGoodsCommand;

        /// <summary>
        /// 明细命令
        /// </summary>
        private RelayCommand _DetailCommand;

        /// <summary>
        /// 保存命令
        /// </summary>
        private RelayCommand _SaveCommand;

        /// <summary>
        /// 确定命令
        /// </summary>
        private RelayCommand _ConfirmCommand;

        /// <summary>
        /// 操作记录命令
        /// </summary>
        private RelayCommand _OperationCommand;

        /// <summary>
        /// Lazily created backing command for RemoveCommand, which deletes the selected detail row.
        /// </summary>
        private RelayCommand _removeCommand;

        /// <summary>
        /// 物料数量
        /// </summary>
        private int _goodsNum;

        /// <summary>
        /// 总计
        /// </summary>
        private long _totalMoney;

        /// <summary>
        /// 领用部门名称
        /// </summary>
        private ObservableCollection<DepartMentInfoModel> _departmentList;

        /// <summary>
        /// 领用部门名称项
        /// </summary>
        private DepartMentInfoModel _selectedDepartmentItem;

        /// <summary>
        /// 领用业态名称
        /// </summary>
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;

        /// <summary>
        /// 领用业态名称项
        /// </summary>
        private BusinessSourceModel _BusinessSourceItem;

        /// <summary>
        /// 出库仓库名称
        /// </summary>
        private ObservableCollection<WarehouseModel> _WarehouseList;

        /// <summary>
        /// 出库仓库名称项
        /// </summary>
        private WarehouseModel _SelectedWarehouse;

        /// <summary>
        /// 确定按钮
        /// </summary>
        private Visibility _IsShowOkBtn;

        /// <summary>
        /// 领用出库模型
        /// </summary>
        private DrawingOutWarehouseModel _drawingOutModel;

        /// <summary>
        /// 领用出库明细集合
        /// </summary>
        private ObservableCollection<DrawingOutDetailModel> _goodsList;

        /// <summary>
        /// 领用出库明细项
        /// </summary>
        private DrawingOutDetailModel _selectedGoodsItem;

        /// <summary>
        /// 是否显示明细
        /// </summary>
        private Visibility _isShowDetail;

        /// <summary>
        /// 是否显示物料记录信息
        /// </summary>
        private Visibility _isShowRecords = Visibility.Collapsed;

        /// <summary>
        /// 物料记录信息
        /// </summary>
        private ObservableCollection<YWOperateRecordModel> _operaterRecordList;

        /// <summary>
        /// 明细按钮显示
        /// </summary>
        private Visibility _isShowDetailBtn;

        /// <summary>
        /// 是否正在加载数据
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _IsEnable;

        /// <summary>
        /// 总价是否可见
        /// </summary>
        private Visibility _isShowTotalMoney;

        #endregion 字段

        /// <summary>
        /// Callers pass the operation mode and the order to show. For Add mode the model must be
        /// non-null, because Init writes its DrawingOutTime.
        /// </summary>
        public AddDrawingOutVM(OperationType operationType, DrawingOutWarehouseModel yWDrawingOutWarehouseModel)
        {
            // Set both fields before Init, because Init branches on _operationType and reads
            // DrawingOutModel.
            _operationType = operationType;
            DrawingOutModel = yWDrawingOutWarehouseModel;
            Init();
        }

        /// <summary>
        /// Raises IsBusy, then hands AsyncLoadData a loading action and a completion action that
        /// clears IsBusy. The loading action fills the lookup lists, sets the visibility flags for
        /// the mode and selects the current values.
        /// </summary>
        private void Init()
        {
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // Only warehouses returned for the current user's hotel and user id are offered.
                WarehouseList =
                    StockConnect.SearchManagerWarehouseByUsidForList(
                                    new WarehouseModel
                                    {
                                        HotelCode = StockUsers.GetStockUser().HotelCode
                                    }
                                    , StockUsers.GetStockUser().UserId).ToObservableCollection();
                // The placeholder has a null WarehouseCode. Valiate and AddGoodsFunc both reject a
                // null code, so the user must pick a real warehouse before adding goods or saving.
                WarehouseList.Insert(0, new WarehouseModel()
                {
                    WarehouseName = "请选择",
                    WarehouseCode = null
                });//添加空记录

                // SearchHotelAndSiteForList is assigned straight to the ObservableCollection
                // property, so it must return a collection that Insert can be called on.
                BusinessSourceList = StockConnect.SearchHotelAndSiteForList(
                                    new BusinessSourceModel()
                                    {
                                        Hotel = StockUsers.GetStockUser().HotelCode,
                                    });
                // The placeholder has a null Code, which Valiate rejects as an empty business
                // source.
                BusinessSourceList.Insert(0, new BusinessSourceModel()
                {
                    Name = "请选择",
                    Code = null
                });//添加空记录
                var departmentTemple
                        = StockConnect.SearchDepartmentList(new DepartMentInfoModel()
                        {
                            HotelCode = StockUsers.GetStockUser().HotelCode
                        });
                // The department placeholder sets only a name. Valiate never checks the
                // department, so an order can be saved with this entry selected.
                departmentTemple.Insert(0, new DepartMentInfoModel() { DepartmentName = "全部" });
                DepartmentList = departmentTemple;

                // Modify shows the confirm button and the total and enables editing. Look hides
                // the confirm button, shows the detail button and disables editing. Add and any
                // other mode also stamp the current time as the drawing time and hide the total.
                switch (_operationType)
                {
                    case OperationType.Modify:
                        IsShowOkBtn = Visibility.Visible;
                        IsShowDetailBtn = Visibility.Collapsed;
                        IsEnable = true;
                        IsShowTotalMoney = Visibility.Visible;
                        break;
                    case OperationType.Look:
                        IsShowOkBtn = Visibility.Collapsed;
                        IsShowDetailBtn = Visibility.Visible;
                        IsEnable = false;
                        IsShowTotalMoney = Visibility.Visible;
                        break;
                    default:
                        DrawingOutModel.DrawingOutTime = DateTime.Now;//默认领用时间
                        IsShowOkBtn = Visibility.Visible;
                        IsShowDetailBtn = Visibility.Collapsed;
                        IsEnable = true;
                        IsShowTotalMoney = Visibility.Collapsed;
                        break;
                }

                // For existing orders, each selection is matched by the code stored on the order.
                // If no entry matches, the selection falls back to the first item, which is the
                // placeholder.
                if (_operationType == OperationType.Modify || _operationType == OperationType.Look)
                {
                    //领用业态
                    var tempBusinessSource = BusinessSourceList.Where(x => x.Code == DrawingOutModel.DrawingOutSiteCode).
                        FirstOrDefault();
                    BusinessSourceItem = tempBusinessSource ?? BusinessSourceList.FirstOrDefault();

                    //出库仓库
                    var tempWarehouse = WarehouseList.Where(x => x.WarehouseCode == DrawingOutModel.OutWarehouseCode).
                        FirstOrDefault();
                    SelectedWarehouse = tempWarehouse ?? WarehouseList.FirstOrDefault();

                    //领用部门
                    var tempDepartment = DepartmentList.Where(x => x.DepartmentCode == DrawingOutModel.DrawingOutDepartmentCode).
                        FirstOrDefault();
                    SelectedDepartmentItem = tempDepartment ?? DepartmentList.FirstOrDefault();

                    //查找数量集
                    var listUnit = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());

                    // Detail rows are fetched by order number. The unit list is loaded once above
                    // and then filtered per goods code, which avoids one query per row.
                    var goodInfo = StockConnect.SearchDrawingOutWarehouseDetailForList(
                            new DrawingOutDetailModel()
                            {
                                OrderNo = DrawingOutModel.DrawingOutOrderNo
                            }).ToObservableCollection();
                    // Each row must have a unit with IsMainCode 1, and a unit matching its
                    // UnitCode. Otherwise the FirstOrDefault().UnitName and .Ratio accesses throw.
                    foreach (var item in goodInfo)
                    {
                        item.UnitList = listUnit.Where(x => x.GoodsCode == item.GoodsCode).ToList();
                        //选中的数量集
                        item.SelectUnit = item.UnitList.Where(
                                x => x.UnitCode == item.UnitCode).FirstOrDefault();
                        //基础数量
                        item.MainUnitName = item.UnitList.Where(x => x.IsMainCode == 1).FirstOrDefault().UnitName;
                        // Because ?? binds looser than *, this reads (Amount * Ratio) ?? 0. For
                        // example, Amount 3 in a unit with Ratio 12 gives a MainUnitAmount of 36.
                        item.MainUnitAmount = item.Amount * item.UnitList.Where(x => x.UnitCode == item.UnitCode).FirstOrDefault().Ratio ?? 0;
                    }
                    GoodsList = goodInfo;

                    // GoodsNum and TotalMoney are computed here from the loaded rows. TotalMoney
                    // treats a missing row total as 0.
                    GoodsNum = GoodsList.Count();
                    TotalMoney = GoodsList.Sum(x => { return x.TotalMoney ?? 0; });
                }
                else
                {
                    //默认第一项
                    BusinessSourceItem = BusinessSourceList.First();
                    // First() is safe here because the placeholder was inserted into each list
                    // above.
                    SelectedWarehouse = WarehouseList.First();
                    SelectedDepartmentItem = DepartmentList.First();
                }
            },
            () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        private bool Valiate()
        {
            // Reads SelectedWarehouse without a null check, so Init must already have set a
            // selection. Checks run in order and stop at the first failure with a warning.
            if (SelectedWarehouse.WarehouseCode == null)
            {
                NotificationShow.ShowWarningBox("出库仓库不允许为空！");
                return false;
            }
            if (DrawingOutModel.DrawingOutTime == null)
            {
                NotificationShow.ShowWarningBox("领用时间不允许为空！");
                return false;
            }
            if (BusinessSourceItem.Code == null)
            {
                NotificationShow.ShowWarningBox("领用业态不允许为空！");
                return false;
            }
            // The zero-amount check runs before the empty-list check. With no rows it passes, and
            // the empty-list message follows.
            if (GoodsList.Where(x => x.Amount <= 0).ToList().Any())
            {
                NotificationShow.ShowWarningBox("数量不能小于等于0！");
                return false;
            }
            // An empty list is reported here, after the amount check.
            if (this.GoodsList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请添加要出库的货品！");
                return false;
            }

            //重复检测
            var wrongGroup = this.GoodsList.GroupBy(p => new { p.GoodsName, p.GoodsCode, p.SelectUnit.UnitCode })
                   .Where(g => g.Count() > 1)
                   .Select(g => new { g.Key });
            // Rows count as duplicates when name, code and selected unit code all match.
            // wrongGroup is a deferred query, so each enumeration regroups the current GoodsList.
            if (wrongGroup != null && wrongGroup.Count() > 0)
            {
                // Builds a message that joins the duplicated goods names with 、.
                var errorMsg = "";
                foreach (var item in wrongGroup)
                {
                    errorMsg += item.Key.GoodsName + "、";
                }
                errorMsg = errorMsg.TrimEnd('、');
                // If the user accepts, duplicates are merged and validation continues. If the user
                // declines, the save is aborted.
                if (MELREVIO.Controls.CustomControls.UMessageBox.Show("提示", "货品：" + errorMsg + "重复，是否自动合并？") == true)
                {
                    foreach (var item in wrongGroup)
                    {
                        // Merging keeps the first row and removes the rest. For example, rows with
                        // amounts 3 and 5 for the same goods and unit become one row with amount 8
                        // and the summed TotalMoney.
                        var tempGroups = GoodsList.Where(x => x.GoodsCode == item.Key.GoodsCode &&
                       x.SelectUnit.UnitCode == item.Key.UnitCode).ToList();

                        tempGroups.FirstOrDefault().Amount = tempGroups.Sum(x => x.Amount);
                        tempGroups.FirstOrDefault().TotalMoney = tempGroups.Sum(x => x.TotalMoney);
                        for (int i = 1; i < tempGroups.Count(); i++)
                        {
                            GoodsList.Remove(tempGroups[i]);
                        }
                    }
                    // GoodsNum is recounted after the merge removed rows.
                    GoodsNum = GoodsList.Count();
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        #region 添加物料命令

        /// <summary>
        /// 添加物料命令
        /// </summary>
        public ICommand AddGoodsCommand
        {
            get { return _AddGoodsCommand ?? (_AddGoodsCommand = new RelayCommand(parm => AddGoodsFunc())); }
        }

        /// <summary>
        /// Requires a real warehouse, because the picker is opened for that warehouse code.
        /// </summary>
        private void AddGoodsFunc()
        {
            if (SelectedWarehouse?.WarehouseCode == null)
            {
                NotificationShow.ShowWarningBox("出库仓库不能为空！");
                return;
            }
            var view = new SelectGoodsView(SelectedWarehouse?.WarehouseCode, false, 0);
            view.ShowDialog();

            // Rows are added only when the picker's view model State is 1. Any other value leaves
            // the list unchanged.
            if (view._vm.State == 1)
            {
                //表格列表集合 名字，规格，数量集
                var goodInfoList = view._vm.GoodsInfoUnitList;
                // All unit relations are fetched once and filtered per picked goods code.
                var listUnit = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
                foreach (var item in goodInfoList)
                {
                    // Each picked goods becomes a new detail row, even if it is already in the
                    // list. Valiate later offers to merge such duplicates.
                    DrawingOutDetailModel itemAdd = new DrawingOutDetailModel();
                    itemAdd.UnitList = listUnit.Where(x => x.GoodsCode == item.GoodsCode).ToList();
                    itemAdd.GoodsName = item.GoodsName;
                    itemAdd.GoodsCode = item.GoodsCode;
                    //选中的数量集
                    var temEnableit = itemAdd.UnitList.Where(x => x.IsStockCode.Value == 1);
                    // Prefers the goods' unit flagged IsStockCode 1 and falls back to the main
                    // unit. IsStockCode.Value throws when the flag is null, and First() throws
                    // when the goods has no main unit.
                    itemAdd.SelectUnit = temEnableit.Count() == 0 ?
                        itemAdd.UnitList.Where(x => x.IsMainCode == 1).First() :
                        temEnableit.First();
                    // New rows start at 100 in the selected unit.
                    // MainUnitAmount is scaled by the selected unit's ratio, and is 0 when the ratio is missing.
                    itemAdd.Amount = 100;
                    itemAdd.MainUnitAmount = itemAdd.Amount * itemAdd.SelectUnit.Ratio ?? 0;
                    itemAdd.MainUnitName = itemAdd.UnitList.Where(x => x.IsMainCode == 1).First().UnitName;
                    // GoodsNum is incremented here rather than recounted, so it stays equal to
                    // GoodsList.Count only if the two started equal.
                    GoodsList.Add(itemAdd);
                    GoodsNum = GoodsNum + 1;
                }
            }
        }

        #endregion 添加物料命令

        #region 明细命令

        public ICommand DetailCommand
        {
            get { return _DetailCommand ?? (_DetailCommand = new RelayCommand(param => DetailComm())); }
        }

        /// <summary>
        /// Shows the detail panel and hides the operation-record panel. OperationComm does the
        /// reverse.
        /// </summary>
        public void DetailComm()
        {
            IsShowDetail = Visibility.Visible;
            IsShowRecords = Visibility.Collapsed;
        }

        #endregion 明细命令

        #region 保存命令

        public ICommand SaveCommand
        {
            get { return _SaveCommand ?? (_SaveCommand = new RelayCommand(param => SaveComm())); }
        }

        /// <summary>
        /// Writes the selections and the current user's business source, hotel and site onto the
        /// order, then creates or edits it with a final argument of 0.
        /// </summary>
        public void SaveComm()
        {
            if (!Valiate())
            {
                return;
            }
            // Copying happens only after Valiate passes, so merged rows and the validated
            // selections are what get sent.
            DrawingOutModel.OutWarehouseCode = SelectedWarehouse.WarehouseCode;
            DrawingOutModel.DrawingOutSiteCode = BusinessSourceItem.Code;
            DrawingOutModel.DrawingOutDepartmentCode = SelectedDepartmentItem.DepartmentCode;
            DrawingOutModel.BusinessSource = StockUsers.GetStockUser().BusinessSource;
            DrawingOutModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            DrawingOutModel.SiteCode = StockUsers.GetStockUser().SiteCode;


            bool isSuccess = false;
            switch (_operationType)
            {
                // Add mode records the creator and reads Result from the returned model.
                case OperationType.Add:
                    DrawingOutModel.Creater = StockUsers.GetStockUser().UserId;
                    isSuccess = StockConnect.AddDrawingOutWarehouse(
                            DrawingOutModel,
                            GoodsList.ToList(), 0).Result;
                    break;

                // Every other mode records the modifier. The call counts as successful only when
                // the returned string is exactly "成功".
                default:
                    DrawingOutModel.Modifier = StockUsers.GetStockUser().UserId;
                    isSuccess = (StockConnect.EditDrawingOutWarehouse(
                            DrawingOutModel,
                            GoodsList.ToList(), 0) == "成功");
                    break;
            }
            if (isSuccess)
            {
                NotificationShow.ShowSuccessBox("保存成功");
                // Broadcasts the string through the MVVM Light default messenger to recipients
                // registered for string messages.
                Messenger.Default.Send<string>("CloseAddDrawingOutView");
            }
            else
            {
                NotificationShow.ShowWarningBox("保存失败");
            }
        }

        #endregion 保存命令

        #region 确定命令

        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param => ConfirmComm())); }
        }

        /// <summary>
        /// Follows the same flow as SaveComm, but first checks a permission that depends on the
        /// user's business source. It then sends a final argument of 1 and prints the order on
        /// success.
        /// </summary>
        public void ConfirmComm()
        {
            if (!Valiate())
            {
                return;
            }
            ReturnModel isSuccess;
            // 如果是酒店的，需要验证领用出库审核权限  TSQX0092
            if ((int?)StockUsers.GetStockUser().BusinessSource == 1)
            {
                // 如果没有权限，则弹出授权页面
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0092))
                {
                    // The authorization dialog is modal and owned by the main window. If it does
                    // not report IsSuccess, the confirmation is abandoned before anything is
                    // written.
                    VerifyAuthority authorityView = new VerifyAuthority(new string[] { StockConstants.TSQX0092 }, StockUsers.GetStockUser().HotelCode)
                    {
                        Owner = Application.Current.MainWindow,
                    };
                    authorityView.ShowDialog();

                    if (!authorityView.IsSuccess)
                    {
                        return;
                    }
                }
            }
            // 如果是场地的，需要验证场地权限
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                // 如果没有权限，则弹出授权页面
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0049))
                {
                    VerifyAuthority authorityView = new VerifyAuthority(new string[] { StockConstants.CYTSQX0049 }, StockUsers.GetStockUser().HotelCode)
                    {
                        Owner = Application.Current.MainWindow,
                    };
                    authorityView.ShowDialog();

                    if (!authorityView.IsSuccess)
                    {
                        return;
                    }
                }
            }

            // The same fields as SaveComm are copied here, after the permission step.
            DrawingOutModel.OutWarehouseCode = SelectedWarehouse.WarehouseCode;
            DrawingOutModel.DrawingOutSiteCode = BusinessSourceItem.Code;
            DrawingOutModel.DrawingOutDepartmentCode = SelectedDepartmentItem.DepartmentCode;
            DrawingOutModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            DrawingOutModel.SiteCode = StockUsers.GetStockUser().SiteCode;
            DrawingOutModel.BusinessSource = StockUsers.GetStockUser().BusinessSource;

            // A fresh ReturnModel lets the edit branch fill Result and No itself, because
            // EditDrawingOutWarehouse returns only a string.
            isSuccess = new ReturnModel();
            switch (_operationType)
            {
                case OperationType.Add:
                    DrawingOutModel.Creater = StockUsers.GetStockUser().UserId;
                    isSuccess = StockConnect.AddDrawingOutWarehouse(DrawingOutModel,
                            GoodsList.ToList(), 1);
                    break;

                default:
                    // Editing in confirm mode records the user as Auditor, not Modifier.
                    DrawingOutModel.Auditor = StockUsers.GetStockUser().UserId;
                    var str = StockConnect.EditDrawingOutWarehouse(DrawingOutModel,
                            GoodsList.ToList(), 1);
                    isSuccess.Result = str.Equals("成功");
                    // On edit, the existing order number is used for printing. On add, No comes
                    // from the service's reply.
                    isSuccess.No = DrawingOutModel.DrawingOutOrderNo;
                    break;
            }
            if (isSuccess.Result)
            {
                //打印
                DrawingOutPrintModel printModel =
                    StockConnect.GetDrawingOutWarePrintData(
                        new DrawingOutWarehouseModel()
                        {
                            DrawingOutOrderNo = isSuccess.No,
                            HotelCode = StockUsers.GetStockUser().HotelCode,
                        });
                // Print data is fetched by order number and hotel code and rendered with the
                // "DrawingOutRenderer" name. An exception from printing propagates out of this
                // method, so the success notice and the close message below are not sent, although
                // the order has already been written.
                try
                {
                    StockRealPrint.FrontPrint(printModel, "DrawingOutRenderer");
                }
                catch (Exception)
                {
                    throw;
                }
                NotificationShow.ShowSuccessBox("保存成功");
                Messenger.Default.Send<string>("CloseAddDrawingOutView");
            }
            else
            {
                NotificationShow.ShowWarningBox("失败");
            }
        }

        #endregion 确定命令

        #region 操作记录

        public ICommand OperationCommand
        {
            get { return _OperationCommand ?? (_OperationCommand = new RelayCommand(param => OperationComm())); }
        }

        /// <summary>
        /// Switches to the records panel and reloads the order's operation records on every call.
        /// </summary>
        public void OperationComm()
        {
            IsShowDetail = Visibility.Collapsed;
            IsShowRecords = Visibility.Visible;
            //查询操作数据
            OperaterRecordList = StockConnect.SearchOperateRecordForList(
                new YWOperateRecordModel
                {
                    RecordNo = DrawingOutModel.DrawingOutOrderNo,
                });
        }

        #endregion 操作记录

        #region 移除命令

        public ICommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand(parm => RemoveCommandFunc())); }
        }

        /// <summary>
        /// Ignores a missing selection, and also a selected row whose GoodsCode is null. GoodsNum
        /// is recounted from the list after removal.
        /// </summary>
        private void RemoveCommandFunc()
        {
            if (SelectedGoodsItem?.GoodsCode == null)
            {
                return;
            }
            GoodsList.Remove(SelectedGoodsItem);
            GoodsNum = GoodsList.Count();
        }

        #endregion 移除命令

        #region 属性

        public int GoodsNum
        {
            get { return _goodsNum; }
            set
            {
                _goodsNum = value;
                RaisePropertyChanged("GoodsNum");
            }
        }

        /// <summary>
        /// 总计
        /// </summary>
        public long TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// 领用部门名称
        /// </summary>
        public ObservableCollection<DepartMentInfoModel> DepartmentList
        {
            get
            {
                // The list getters lazily create an empty collection, so bindings and Init never
                // see null before the real list is assigned.
                return _departmentList ?? (_departmentList = new ObservableCollection<DepartMentInfoModel>());
            }
            set
            {
                _departmentList = value;
                RaisePropertyChanged("DepartmentList");
            }
        }

        /// <summary>
        /// 领用部门名称项
        /// </summary>
        public DepartMentInfoModel SelectedDepartmentItem
        {
            get
            {
                return _selectedDepartmentItem;
            }
            set
            {
                _selectedDepartmentItem = value;
                RaisePropertyChanged("SelectedDepartmentItem");
            }
        }

        /// <summary>
        /// 领用业态名称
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
        /// 领用业态名称项
        /// </summary>
        public BusinessSourceModel BusinessSourceItem
        {
            get
            {
                // Returns a lazily created empty model when nothing is selected, so Valiate's Code
                // check sees null instead of throwing.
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
        /// 出库仓库名称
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

        /// <summary>
        /// 出库仓库名称项
        /// </summary>
        public WarehouseModel SelectedWarehouse
        {
            // Unlike BusinessSourceItem, this getter has no fallback and can return null before
            // Init selects a warehouse.
            get { return _SelectedWarehouse; }
            set
            {
                _SelectedWarehouse = value;
                RaisePropertyChanged("SelectedWarehouse");
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        public Visibility IsShowOkBtn
        {
            get { return _IsShowOkBtn; }
            set
            {
                _IsShowOkBtn = value;
                RaisePropertyChanged("IsShowOkBtn");
            }
        }

        /// <summary>
        /// 领用出库模型
        /// </summary>
        public DrawingOutWarehouseModel DrawingOutModel
        {
            get { return _drawingOutModel; }
            set
            {
                _drawingOutModel = value;
                RaisePropertyChanged("DrawingOutModel");
            }
        }

        /// <summary>
        /// 领用出库明细集合
        /// </summary>
        public ObservableCollection<DrawingOutDetailModel> GoodsList
        {
            get { return _goodsList ?? (_goodsList = new ObservableCollection<DrawingOutDetailModel>()); }
            set
            {
                _goodsList = value;
                RaisePropertyChanged("GoodsList");
            }
        }

        /// <summary>
        /// 领用出库明细项
        /// </summary>
        public DrawingOutDetailModel SelectedGoodsItem
        {
            get { return _selectedGoodsItem; }
            set
            {
                _selectedGoodsItem = value;
                RaisePropertyChanged("SelectedGoodsItem");
            }
        }

        /// <summary>
        /// 是否显示明细
        /// </summary>
        public Visibility IsShowDetail
        {
            // The field defaults to Visibility.Visible, the enum's zero value, so the detail panel
            // starts shown while the records panel starts collapsed.
            get { return _isShowDetail; }
            set
            {
                _isShowDetail = value;
                RaisePropertyChanged("IsShowDetail");
            }
        }

        /// <summary>
        /// 是否显示物料记录信息
        /// </summary>
        public Visibility IsShowRecords
        {
            get { return _isShowRecords; }
            set
            {
                _isShowRecords = value;
                RaisePropertyChanged("IsShowRecords");
            }
        }

        /// <summary>
        /// 物料记录信息
        /// </summary>
        public ObservableCollection<YWOperateRecordModel> OperaterRecordList
        {
            // Stays null until OperationComm first loads the records.
            get { return _operaterRecordList; }
            set
            {
                _operaterRecordList = value;
                RaisePropertyChanged("OperaterRecordList");
            }
        }

        /// <summary>
        /// 明细按钮显示
        /// </summary>
        public Visibility IsShowDetailBtn
        {
            get { return _isShowDetailBtn; }
            set
            {
                _isShowDetailBtn = value;
                RaisePropertyChanged("IsShowDetailBtn");
            }
        }

        /// <summary>
        /// 是否正在加载数据
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises the notification only when the value actually changes. The other setters
                // raise it on every assignment.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnable
        {
            get { return _IsEnable; }
            set
            {
                _IsEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }

        /// <summary>
        /// 总价是否可见
        /// </summary>
        public Visibility IsShowTotalMoney
        {
            get { return _isShowTotalMoney; }
            set { _isShowTotalMoney = value; RaisePropertyChanged("IsShowTotalMoney"); }
        }

        #endregion 属性
    }
}
