/*
 * Drives the form for creating, editing or viewing a stock check and its detail lines, and also
 * holds a small bindable boolean wrapper. The constructor's type picks the mode: 0 loads nothing
 * and saves as Add, 1 reloads the check and saves as Modify, and 2 reloads it read-only with the
 * add and OK buttons hidden. Init fills the warehouse list, then Refresh loads an existing check's
 * warehouse, time and lines from StockConnect. Setting SelectedWarehouse wipes the lines and
 * totals, so the warehouse must be chosen before lines are loaded or added. Goods arrive from the
 * SelectGoodsView dialog with quantities scaled by 100 and money by 10000, and SaveMethod
 * validates, fills AddCheck and posts check and lines together.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.View;
using SelectGoodsView = ALMERO.StockManage.ChildWindow.SelectGoodsView;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// Bindable wrapper around one boolean; every set raises PropertyChanged for "Valid", even when
    /// the value does not change.
    /// </summary>
    public class ValidModel : BaseViewModel
    {
        private bool _valid;

        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; RaisePropertyChanged("Valid"); }
        }
    }

    /// <summary>
    /// Backs the add, edit and view window for one check. The constructor, Init and Refresh must
    /// run in that order.
    /// </summary>
    public class AddCheckManageVM : BaseViewModel
    {
        /// <summary>
        /// Mode given to the constructor: 0, 1 or 2. It decides the warehouse filtering in Init,
        /// whether Refresh loads data, and which operation type SaveMethod records.
        /// </summary>
        int operateType;

        private RelayCommand _SaveCommand;

        private RelayCommand _ConfirmCommand;

        private RelayCommand _AddGoods;

        private RelayCommand _DetailCommand;

        private RelayCommand _OperationCommand;

        private RelayCommand _removeCommand;

        /// <summary>
        /// Backs IsEnable. The constructor sets it true, then false in mode 2.
        /// </summary>
        private bool _IsEnable;

        private CheckDetailModel _selectCheckDetail;

        /// <summary>
        /// Detail lines of the check. They are emptied on every SelectedWarehouse change and
        /// reloaded by Refresh.
        /// </summary>
        private ObservableCollection<CheckDetailModel> _CheckDetailList;

        private ObservableCollection<WarehouseModel> _CheckWarehouseList;

        /// <summary>
        /// Placeholder entry "请选择" until a real warehouse is picked. Only CheckData rejects the
        /// placeholder.
        /// </summary>
        private WarehouseModel _selectedWarehouse;

        private CheckModel _addCheck;

        private DateTime? _SelectCheckTime;

        private ObservableCollection<YWOperateRecordModel> _operaterRecordList;

        /// <summary>
        /// Records panel starts hidden; DetailComm and OperationComm switch between it and the
        /// detail panel.
        /// </summary>
        private Visibility _isShowRecords = Visibility.Collapsed;

        /// <summary>
        /// Left at default(Visibility), which is Visible, so the detail panel shows at first. The
        /// same default makes the OK and add buttons visible unless mode 2 hides them.
        /// </summary>
        private Visibility _isShowDetail;

        private Visibility _IsShowDetailBtn = Visibility.Collapsed;

        private Visibility _IsShowOkBtn;

        private Visibility _AddBtnShow;

        private int _GoodsNum;

        /// <summary>
        /// Sum of the lines' DifferenceMoney. It is reset to 0 whenever the warehouse changes.
        /// </summary>
        private long? _TotalMoney=0;

        /// <summary>
        /// Valiate rejects the save when this text is blank; it starts as "0".
        /// </summary>
        public string amountText = "0";


        /// <summary>
        /// type 2 disables editing, shows the detail button and hides the OK and add buttons. Any
        /// other value leaves editing enabled.
        /// </summary>
        public AddCheckManageVM(CheckModel checkModel, int type = 0)
        {
            operateType = type;
            IsEnable = true;
            if (type == 2)
            {
                IsEnable = false;
                IsShowDetailBtn = Visibility.Visible;
                IsShowOkBtn = Visibility.Collapsed;
                AddBtnShow = Visibility.Collapsed;
            }
            // AddCheck must be set before Refresh, which reads its CheckTime, CheckWarehouseCode
            // and CheckNo.
            AddCheck = checkModel;
            // Init runs first so Refresh can look up the check's warehouse in the list Init built.
            Init();
            Refresh();
        }

        /// <summary>
        /// Builds the warehouse drop-down and selects its placeholder. That selection also clears
        /// any detail lines.
        /// </summary>
        private void Init()
        {
            // Defaults the check time to now. Refresh overwrites it in modes 1 and 2.
            SelectCheckTime = DateTime.Now;

            #region 仓库下拉框
            //仓库下拉框绑定

            WarehouseModel warehouse = new WarehouseModel();
            if (operateType != 2)
            {
                warehouse.WarehouseState = (short)HotelWarehouseState.StartUsing;
            }

            warehouse.HotelCode = StockUsers.GetStockUser().HotelCode;
            // The query always asks for warehouses in use for the current hotel, whatever the
            // mode.
            var listSource = StockConnect.SearchWarehouseForList(new WarehouseModel { WarehouseState = (short)HotelWarehouseState.StartUsing, HotelCode = StockUsers.GetStockUser().HotelCode });

            //判断是否开启所属仓库，开启按地点查询仓库是否包含本人-开启
            var isOpen = StockConnect.SearchSysParameterForList(new StockSysParaModel { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single().FirstValue;
            // Single() throws unless exactly one "W-EJCK" parameter row exists for the hotel.
            // Filtering applies only outside mode 2, when the value is "1", and when the user id
            // is not "admin" in any letter case.
            if (operateType != 2 && isOpen == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")//开启-显示所属仓库
            {
                // Warehouses assigned to the current user; the list below keeps only those.
                var searchList = StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel() { HotelCode = StockUsers.GetStockUser().HotelCode, UserId = StockUsers.GetStockUser().UserId });

                List<WarehouseModel> tmpList = new List<WarehouseModel>();
                foreach (var item in listSource)
                {
                    // Keeps a warehouse when any manager row has the same WarehouseCode, so
                    // duplicate manager rows add it only once.
                    if (searchList.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault() != null)
                    {
                        tmpList.Add(item);
                    }
                }
                // Replaces the full list with the filtered one. It may be empty before the
                // placeholder is added.
                listSource = tmpList.ToObservableCollection();
            }
            // The placeholder goes in at index 0 in every case, so the list is never empty and
            // First() below cannot throw.
            listSource.Insert(0, new WarehouseModel { WarehouseName = "请选择" });
            CheckWarehouseList = listSource;

            // Selecting through the property clears CheckDetailList, GoodsNum and TotalMoney as a
            // side effect.
            SelectedWarehouse = CheckWarehouseList.First();

            #endregion
        }

        /// <summary>
        /// In modes 1 and 2, loads the stored check back into the form. Mode 0 keeps the fresh
        /// state Init left.
        /// </summary>
        private void Refresh()
        {
            if (operateType != 0)
            {
                SelectCheckTime = AddCheck.CheckTime;
                if (CheckWarehouseList.Any())
                {
                    // Matches the stored warehouse code. When it is missing from the filtered
                    // list, the placeholder is selected instead.
                    var result = CheckWarehouseList.FirstOrDefault(x => x.WarehouseCode == AddCheck.CheckWarehouseCode);

                    if (result == null)
                    {
                        SelectedWarehouse = CheckWarehouseList.First();
                    }
                    else
                    {
                        SelectedWarehouse = result;
                    }
                }

                // Loaded after the warehouse is selected because the SelectedWarehouse setter
                // clears CheckDetailList. Reversing the order would drop every loaded line.
                CheckDetailList = StockConnect.SelectCheckDetailForList(new CheckDetailModel
                {
                    CheckNo = AddCheck.CheckNo,

                });

                // The line count stands for the check's total items.
                GoodsNum = CheckDetailList.Count();

                foreach (var checkDetailModel in CheckDetailList)
                {
                    // Restores each line's chosen unit from its stored CheckUnitCode. The result
                    // is null when no unit matches, and SingleOrDefault throws when two do.
                    checkDetailModel.SelectUnit = checkDetailModel.UnitList.SingleOrDefault(x => x.UnitCode == checkDetailModel.CheckUnitCode);
                }

                // E.g. lines with DifferenceMoney 500, -200 and null sum to 300, since Sum over
                // nullable values skips nulls.
                TotalMoney = CheckDetailList.Sum(x => x.DifferenceMoney);
            }
        }

        /// <summary>
        /// Save-time checks in order; the first failure shows its warning and stops the save.
        /// </summary>
        private bool Valiate()
        {
            // Only null is rejected here. The placeholder warehouse passes this check.
            if (SelectedWarehouse == null)
            {
                NotificationShow.ShowWarningBox("盘存仓库不能为空！");
                return false;
            }
            if (!SelectCheckTime.HasValue)
            {
                NotificationShow.ShowWarningBox("盘存时间不允许为空！");
                return false;
            }
            // At least one detail line is required.
            if (!CheckDetailList.Any())
            {
                NotificationShow.ShowWarningBox("请添加货品！");
                return false;
            }
            // Any line whose scaled real amount is below zero blocks the save.
            var count = CheckDetailList.Where(x => x.RealAmount < 0).Count();
            if (count > 0)
            {
                NotificationShow.ShowWarningBox("实盘数量不能小于0！");
                return false;
            }
            if (string.IsNullOrWhiteSpace(amountText))
            {
                NotificationShow.ShowWarningBox("实盘数量不能为空！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查信息
        /// </summary>
        /// <returns></returns>
        public bool CheckData()
        {
            // Rejects both no selection and the "请选择" placeholder. It is called before opening the
            // goods picker.
            if (SelectedWarehouse == null || SelectedWarehouse.WarehouseName == "请选择")
            {
                NotificationShow.ShowWarningBox("请选择仓库！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// type 0 saves a draft with CheckState 0; type 1 confirms with CheckState 1 and sets the
        /// auditor. Confirming needs an authority check first.
        /// </summary>
        private void SaveMethod(int type)
        {
            if (type == 1)
            {
                // Business source 1 needs TSQX0082 and source 2 needs CYTSQX0044. Any other source
                // confirms with no authority check.
                if ((int?)StockUsers.GetStockUser().BusinessSource == 1)//员餐
                {
                    if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, AuthorityCode.TSQX0082))
                    {
                        // The modal dialog lets another user grant the missing authority.
                        VerifyAuthority v = new VerifyAuthority(new string[]{AuthorityCode.TSQX0082},StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                        v.ShowDialog();
                        // Closing the dialog without success cancels the whole save before any
                        // validation.
                        if (!v.IsSuccess)
                        {
                            return;
                        }
                    }
                }
                else if ((int?)StockUsers.GetStockUser().BusinessSource == 2)
                {
                    if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, AuthorityCode.CYTSQX0044))
                    {
                        VerifyAuthority v = new VerifyAuthority(new string[] { AuthorityCode.CYTSQX0044 },StockUsers.GetStockUser().HotelCode) { Owner = Application.Current.MainWindow };
                        v.ShowDialog();
                        if (!v.IsSuccess)
                        {
                            return;
                        }
                    }
                }
            }
            if (Valiate())
            {
                AddCheck.CheckWarehouseCode = SelectedWarehouse.WarehouseCode;
                AddCheck.CheckTime = SelectCheckTime;
                // Reset to draft state, then raised to 1 below when confirming.
                AddCheck.CheckState = 0;
                AddCheck.TotalItems = GoodsNum;
                AddCheck.TotalMoney = TotalMoney;
                AddCheck.SiteCode = StockUsers.GetStockUser().SiteCode;
                AddCheck.HotelCode = StockUsers.GetStockUser().HotelCode;
                AddCheck.Creater = StockUsers.GetStockUser().UserId;
                AddCheck.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                // Stays 0 in mode 2, since neither branch below assigns it.
                var operaterType = 0;
                if (type==1)
                {
                    AddCheck.CheckState = 1;
                    AddCheck.Auditor = StockUsers.GetStockUser().UserId;     
                }
                if (operateType == 0)
                {
                    // New check: confirming records Confirm, plain saving records Add. Creater is
                    // the current user.
                    operaterType = type == 1 ? YWOperateType.Confirm : YWOperateType.Add;
                    AddCheck.Creater = StockUsers.GetStockUser().UserId; 
                }

                else if (operateType == 1)
                {
                    // Existing check: records Confirm or Modify and stamps Modifier. Creater was
                    // already overwritten above with the current user.
                    operaterType = type == 1 ? YWOperateType.Confirm : YWOperateType.Modify;
                    AddCheck.Modifier = StockUsers.GetStockUser().UserId;                       
                }

                // Sends the header and a List copy of the lines together. A false Result shows an
                // error and leaves the window open.
                if (StockConnect.SaveCheckAndDetail(AddCheck, CheckDetailList.ToList(),operaterType).Result)
                {
                    NotificationShow.ShowSuccessBox("成功！");
                    // Broadcasts the close message that the window listens for.
                    Messenger.Default.Send<string>("CloseAddCheckManage");
                }
                else
                {
                    NotificationShow.ShowErrorBox("失败！");
                }
            }
        }

        public ICommand SaveCommand
        {
            get
            {

                // Command created once on first access and reused; the parameter is ignored.
                return _SaveCommand ?? (_SaveCommand = new RelayCommand(param => SaveComm()
                    ));
            }
        }
        /// <summary>
        /// Save without confirming: state 0 and no authority prompt.
        /// </summary>
        public void SaveComm()
        {
            SaveMethod(0);
        }

        public ICommand ConfirmCommand
        {
            get
            {

                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param => ConfirmComm()
                    ));
            }
        }
        /// <summary>
        /// Confirmation asks first because a confirmed check locks earlier documents.
        /// </summary>
        public void ConfirmComm()
        {
            // Anything but an explicit true, including null, cancels.
            if (UMessageBox.Show("提示", "请确认盘存时间，盘存后之前单据不允许修改！") != true)
                return;
            SaveMethod(1);

        }

        public ICommand AddGoodsCommand
        {
            get
            {

                return _AddGoods ?? (_AddGoods = new RelayCommand(param => addGoods()
                    ));
            }
        }
        /// <summary>
        /// Opens the goods picker for the selected warehouse and turns each chosen item into a
        /// detail line with scaled quantities and money.
        /// </summary>
        public void addGoods()
        {
            //数量放大倍数
            int numberRate = 100;
            //金额放大倍数
            int moneyRate = 10000;

            try
            {
                // Stops with a warning when no real warehouse is selected.
                if (CheckData())
                {
                    // The second argument is passed as false to the picker.
                    var win = new SelectGoodsView(SelectedWarehouse.WarehouseCode, false);
                    win.ShowDialog();
                    // Only State 1 from the dialog's view model lets the chosen goods be added.
                    if (win._vm.State == 1)
                    {
                        var goodsInfoUnitList = win._vm.GoodsInfoUnitList;
                        // Fetched with an empty filter model. Every line below picks its units
                        // from this one result by GoodsCode.
                        var goodsUnitList = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
                        foreach (var item in goodsInfoUnitList)
                        {
                            // Goods already in the list are skipped, so picking the same item
                            // twice adds one line.
                            if (CheckDetailList.Where(cc => cc.GoodsCode == item.GoodsCode).Count() <= 0)
                            {
                                //所有的存货的基本单位都是存货单位转换后的.
                                var infoModel = new CheckDetailModel();

                                infoModel.GoodsName = item.GoodsName;
                                infoModel.GoodsCode = item.GoodsCode;

                                // All unit relations of this goods item, offered as the line's
                                // unit choices.
                                infoModel.UnitList = goodsUnitList.Where(x => x.GoodsCode == item.GoodsCode).ToList();

                                //取存货单位名称赋值给基本单位名称
                                var stockUnit = goodsUnitList.Where(x => x.GoodsCode == item.GoodsCode && x.UnitCode == item.UnitCode).First();
                                               
                                // When the picked unit is flagged as the stock unit, quantities
                                // convert through its Ratio. Otherwise the main unit is used as
                                // is. First() throws if the picked unit has no relation row.
                                if (stockUnit.IsStockCode == (int)GoodsUnitIsStock.IsSto)
                                {
                                    infoModel.UnitCode = item.UnitCode;
                                    infoModel.UnitName = stockUnit.UnitName;


                                    // E.g. StockNum 3 with Ratio 12 gives 36 main units, stored as
                                    // 3600 after scaling by 100.
                                    var amountavg = item.StockNum * stockUnit.Ratio;
                                    // The cast truncates, so 1.239 main units becomes 123, not
                                    // 124.
                                    infoModel.MainUnitAmount = (int)(amountavg*numberRate);
                                    infoModel.AccMainUnitAmount = infoModel.MainUnitAmount;
                                    infoModel.MainUnitName = goodsUnitList.FirstOrDefault(x => x.IsMainCode == (int)GoodsUnitISMain.IsMain && x.GoodsCode == item.GoodsCode )?.UnitName;
                                    infoModel.SelectUnit = stockUnit;
                                }
                                else
                                {
                                    //赋值为主单位名称
                                    infoModel.SelectUnit = goodsUnitList.Where(x=>x.GoodsCode == item.GoodsCode && x.IsMainCode == (int)GoodsUnitISMain.IsMain).First();
                                    // Fallback path: the main unit becomes the line's unit, so
                                    // StockNum is already in main units. First() throws if the
                                    // item has no main unit.
                                    infoModel.UnitCode = infoModel.SelectUnit.UnitCode;
                                    infoModel.UnitName = infoModel.SelectUnit.UnitName;
                                    infoModel.MainUnitName = infoModel.UnitName;
                                    // E.g. StockNum 2.5 becomes 250.
                                    infoModel.MainUnitAmount = (int)(item.StockNum * numberRate);
                                    infoModel.AccMainUnitAmount = infoModel.MainUnitAmount;
                                }

                                // Book quantity in the picked unit, scaled by 100 and truncated.
                                infoModel.AccountNumber = (int)(item.StockNum * numberRate);
                                // E.g. StockMoney 12.3456 becomes 123456 after scaling by 10000.
                                infoModel.AccountMoney = (long)(item.StockMoney * moneyRate);
                                // Real count starts equal to the book count until the user edits
                                // it.
                                infoModel.RealAmount = infoModel.AccountNumber;
                                CheckDetailList.Add(infoModel);
                                // Only the count is updated here. TotalMoney is recomputed by
                                // RemoveCom and Refresh.
                                GoodsNum += 1;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        public ICommand DetailCommand
        {
            get
            {

                return _DetailCommand ?? (_DetailCommand = new RelayCommand(param => DetailComm()
                    ));
            }
        }
        /// <summary>
        /// Shows the detail panel and hides the records panel.
        /// </summary>
        public void DetailComm()
        {
            IsShowDetail = Visibility.Visible;
            IsShowRecords = Visibility.Collapsed;
        }

        public ICommand OperationCommand
        {
            get
            {

                return _OperationCommand ?? (_OperationCommand = new RelayCommand(param => OperationComm()
                    ));
            }
        }
        /// <summary>
        /// Shows the operation records for this check number and hides the details. The list is
        /// fetched again on each call.
        /// </summary>
        public void OperationComm()
        {
            IsShowDetail = Visibility.Collapsed;
            IsShowRecords = Visibility.Visible;
            OperaterRecordList = StockConnect.SearchOperateRecordForList(new YWOperateRecordModel() { RecordNo = AddCheck.CheckNo });
        }

        public ICommand RemoveCommand
        {
            get
            {

                return _removeCommand ?? (_removeCommand = new RelayCommand(param => RemoveCom()
                    ));
            }
        }
        public void RemoveCom()
        {
            // SelectCheckDetail never returns null; with nothing selected it gives a fresh model,
            // so Remove finds no match and the list stays unchanged.
            CheckDetailList.Remove(SelectCheckDetail);
            // Both totals are recomputed from what remains, so they stay consistent after a
            // removal.
            GoodsNum = CheckDetailList.Count;
            TotalMoney = CheckDetailList.Sum(x => x.DifferenceMoney);
        }

        public bool IsEnable
        {
            get { return _IsEnable; }
            set
            {
                _IsEnable = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Lazily creates an empty model, so a binding or RemoveCom never receives null.
        /// </summary>
        public CheckDetailModel SelectCheckDetail
        {
            get { return _selectCheckDetail ?? (_selectCheckDetail = new CheckDetailModel()); }
            set
            {
                _selectCheckDetail = value;
                RaisePropertyChanged("SelectCheckDetail");
            }
        }

        /// <summary>
        /// Created empty on first read, so callers can Add or Clear without a null check.
        /// </summary>
        public ObservableCollection<CheckDetailModel> CheckDetailList
        {
            get { return _CheckDetailList ?? (_CheckDetailList = new ObservableCollection<CheckDetailModel>()); }
            set
            {
                _CheckDetailList = value;
                RaisePropertyChanged("CheckDetailList");
            }
        }

        public ObservableCollection<WarehouseModel> CheckWarehouseList
        {
            get { return _CheckWarehouseList ?? (_CheckWarehouseList = new ObservableCollection<WarehouseModel>()); }
            set
            {
                _CheckWarehouseList = value;
                RaisePropertyChanged("CheckWarehouseList");
            }
        }

        /// <summary>
        /// Every assignment clears the lines and zeroes GoodsNum and TotalMoney before storing the
        /// new warehouse, even when the same warehouse is set again.
        /// </summary>
        public WarehouseModel SelectedWarehouse
        {
            get { return _selectedWarehouse; }
            set { CheckDetailList.Clear(); GoodsNum = 0; TotalMoney = 0; _selectedWarehouse = value; RaisePropertyChanged("SelectedWarehouse"); }
        }

        /// <summary>
        /// Created empty on first read when no check was supplied.
        /// </summary>
        public CheckModel AddCheck
        {
            get { return _addCheck ?? (_addCheck = new CheckModel()); }
            set
            {
                _addCheck = value;
                RaisePropertyChanged("AddCheck");
            }
        }

        /// <summary>
        /// Nullable. Valiate blocks the save when it has no value.
        /// </summary>
        public DateTime? SelectCheckTime
        {
            get { return _SelectCheckTime; }
            set
            {
                _SelectCheckTime = value;
                RaisePropertyChanged("SelectCheckTime");
            }
        }

        public ObservableCollection<YWOperateRecordModel> OperaterRecordList
        {
            get { return _operaterRecordList; }
            set
            {
                _operaterRecordList = value;
                RaisePropertyChanged("OperaterRecordList");
            }
        }

        /// <summary>
        /// Collapsed at start; it becomes Visible through OperationComm.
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

        public Visibility IsShowDetail
        {
            get { return _isShowDetail; }
            set
            {
                _isShowDetail = value;
                RaisePropertyChanged("IsShowDetail");
            }
        }

        /// <summary>
        /// Visible only in mode 2.
        /// </summary>
        public Visibility IsShowDetailBtn
        {
            get { return _IsShowDetailBtn; }
            set
            {
                _IsShowDetailBtn = value;
                RaisePropertyChanged("IsShowDetailBtn");
            }
        }

        public Visibility IsShowOkBtn
        {
            get { return _IsShowOkBtn; }
            set
            {
                _IsShowOkBtn = value;
                RaisePropertyChanged("IsShowOkBtn");
            }
        }

        public Visibility AddBtnShow
        {
            get { return _AddBtnShow; }
            set
            {
                _AddBtnShow = value;
                RaisePropertyChanged("AddBtnShow");
            }
        }

        /// <summary>
        /// Number of detail lines, saved as TotalItems. addGoods raises it by one per new line.
        /// </summary>
        public int GoodsNum
        {
            get { return _GoodsNum; }
            set
            {
                _GoodsNum = value;
                RaisePropertyChanged("GoodsNum");
            }
        }

        /// <summary>
        /// Nullable sum saved as the check's TotalMoney, in the same scaled units as the lines'
        /// money.
        /// </summary>
        public long? TotalMoney
        {
            get { return _TotalMoney; }
            set
            {
                _TotalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }
    }
}
