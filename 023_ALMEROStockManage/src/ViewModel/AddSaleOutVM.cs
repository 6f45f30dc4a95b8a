/*
 * Backs a window that creates, edits or views one sale-out (goods leaving stock) document, made of
 * a header model and a list of detail rows. The constructor's mode argument picks the case: 0
 * starts an empty document, 1 loads an existing one read-only, and 2 loads one for editing; Init
 * then fills the header when a document number is given. addGoods appends rows picked in a goods
 * dialog, and CheckData validates the rows and offers to merge duplicates. SaveMethod stores the
 * document unconfirmed, and ComfirmMethod checks a permission, stores it as confirmed through a
 * stock-subtracting service call and prints it. Both send "CloseAddSaleOut" through the default
 * messenger on success, and the two record/detail methods switch which pane is visible.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.View;
using SelectGoodsView = ALMERO.StockManage.ChildWindow.SelectGoodsView;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared;
using StockModels.ModelSet;
using StockModels.PrintModel;

#endregion

namespace ALMERO.StockManage.ViewModel
{
    public class AddSaleOutVM : BaseViewModel
    {
        #region 变量

        /// <summary>
        /// Document number passed to the constructor; it is assigned only in mode 1, so in the
        /// other modes showRecords queries with a null record number.
        /// </summary>
        private readonly string _Account_No;
        /// <summary>
        /// Mode chosen at construction. SaveMethod and ComfirmMethod act only for 0 (new) and 2
        /// (edit). Mode 1 loads rows for viewing and hides the add button and the OK button.
        /// </summary>
        private readonly int type;
        public string amountText;

        /// <summary>
        /// Defaults are set first, then the mode branch loads detail rows, and Init runs last. When
        /// a number is given, Init overwrites the DateTime.Now default with the stored sale time.
        /// </summary>
        public AddSaleOutVM(YWSaleOutDetailWarehouseModel saleItem, string Account_No, int para = 0)
        {
            amountText = "0";
            // The header starts as an empty model so that Init can write SaleNo into it before
            // querying the service.
            _selectAllSaleOut = new YWSaleOutModel();
            _selectAllSaleOutList = new ObservableCollection<YWSaleOutModel>();
            _IsEnable = true;
            _selectAllSaleOutDetailList = new ObservableCollection<YWSaleOutDetailModel>();
            _TotalMoney = default(decimal);
            _selectTime = DateTime.Now;
            _IsShowDetailBtn = Visibility.Collapsed;
            _isShowRecords = Visibility.Collapsed;
            _SaleTotalMoney = new long?(0);
            type = para;
            // Read-only view: inputs are disabled, and the detail button is shown while the OK and
            // add buttons are hidden.
            if (para == 1)
            {
                IsEnable = false;
                IsShowDetailBtn = Visibility.Visible;
                IsShowOkBtn = Visibility.Collapsed;
                _Account_No = Account_No;
                AddBtnShow = Visibility.Collapsed;
                SelectAllSaleOutDetailList =
                       StockConnect.SearchSaleOutDetailForList(new YWSaleOutDetailModel
                       { SaleNo = Account_No });
                // GoodsNum counts detail rows, not quantities. SaleTotalMoney sums the rows'
                // SaleTotalMoney and is set only in this view mode.
                GoodsNum = SelectAllSaleOutDetailList.Count();
                SaleTotalMoney = SelectAllSaleOutDetailList.Sum(x => x.SaleTotalMoney);
                foreach (var item in SelectAllSaleOutDetailList)
                {
                    // Each row gets the unit and warehouse objects that match its stored codes.
                    // First() throws InvalidOperationException when a row's code has no match in
                    // its list.
                    item.GoodsUnitRelaItem =
                        item.GoodsUnitRelaList.Where(
                            x => x.UnitCode == item.SaleUnitCode).First();
                    item.WarehouseItem =
                        item.WarehouseList.Where(
                            gu => gu.WarehouseCode == item.SaleWarehouseCode).First();
                    // Quantity in the main unit is the unit ratio times the amount. For example,
                    // ratio 12 and amount 3 give 36, and a null ratio gives 0.
                    item.MainUnitAmount = (item.GoodsUnitRelaItem.Ratio??0) * item.Amount;
                    // The main unit name is taken from the row's unit marked IsMainCode == 1. If
                    // there is none, it is null.
                    item.MainUnitName = item.GoodsUnitRelaList.Where(x => x.IsMainCode == 1).FirstOrDefault()?.UnitName;
                }
            }
            // Edit mode loads rows the same way as view mode, but keeps inputs enabled and leaves
            // the buttons at their defaults.
            if (para == 2)
            {
                IsEnable = true;
                SelectAllSaleOutDetailList =
                       StockConnect.SearchSaleOutDetailForList(new YWSaleOutDetailModel
                       { SaleNo = Account_No });
                GoodsNum = SelectAllSaleOutDetailList.Count();
                foreach (var item in SelectAllSaleOutDetailList)
                {
                    item.GoodsUnitRelaItem =
                        item.GoodsUnitRelaList.Where(
                            x => x.UnitCode == item.SaleUnitCode).First();
                    // A row whose stored warehouse is no longer in its warehouse list gets a null
                    // WarehouseItem instead of throwing. CheckData then blocks saving until a
                    // warehouse is chosen.
                    if (item.WarehouseList.Where(gu => gu.WarehouseCode == item.SaleWarehouseCode).Count() == 0)
                    {
                        item.WarehouseItem = null;
                    }
                    else
                    {
                        item.WarehouseItem = item.WarehouseList.Where(gu => gu.WarehouseCode == item.SaleWarehouseCode).First();
                    }
                    item.MainUnitAmount = (item.GoodsUnitRelaItem.Ratio??0) * item.Amount;
                    item.MainUnitName = item.GoodsUnitRelaList.Where(x => x.IsMainCode == 1).FirstOrDefault()?.UnitName;
                }
            }
            Init(saleItem, Account_No);
        }

        /// <summary>
        /// With a document number, this replaces the header with the one returned by SearchSaleOut
        /// and copies its sale time, total and audit time into the bound properties. With no
        /// number, it only marks the new header as state 0.
        /// </summary>
        public void Init(YWSaleOutDetailWarehouseModel saleItem, string Account_No)
        {
            if (!string.IsNullOrEmpty(Account_No))
            {
                SelectAllSaleOut.SaleNo = Account_No;
                SelectAllSaleOut = StockConnect.SearchSaleOut(SelectAllSaleOut);
                SelectAllotTime = SelectAllSaleOut.SaleTime;
                // The header total is cast to decimal when copied into TotalMoney.
                TotalMoney = (decimal)SelectAllSaleOut.TotalMoney;
                SelectAduitTime = SelectAllSaleOut.AuditTime;
            }
            else
            {
                SelectAllSaleOut.SaleState = 0;
            }
        }

        #endregion

        #region 公共属性

        private YWSaleOutModel _selectAllSaleOut;

        /// <summary>
        /// Header of the sale-out document. SaveMethod and ComfirmMethod fill in its user, site,
        /// state and totals just before sending it.
        /// </summary>
        public YWSaleOutModel SelectAllSaleOut
        {
            get { return _selectAllSaleOut; }
            set
            {
                _selectAllSaleOut = value;
                RaisePropertyChanged("SelectAllSaleOut");
            }
        }

        private ObservableCollection<YWSaleOutModel> _selectAllSaleOutList;

        public ObservableCollection<YWSaleOutModel> SelectAllSaleOutList
        {
            get { return _selectAllSaleOutList; }
            set
            {
                _selectAllSaleOutList = value;
                RaisePropertyChanged("SelectAllSaleOutList");
            }
        }
        private bool _IsEnable;

        /// <summary>
        /// Gates whether the window's inputs can be edited. The constructor sets it false only for
        /// mode 1.
        /// </summary>
        public bool IsEnable
        {
            get { return _IsEnable; }
            set
            {
                _IsEnable = value;
                RaisePropertyChanged("IsEnabled");
            }
        }
        private YWSaleOutDetailModel _selectAllSaleOutDetail;

        public YWSaleOutDetailModel SelectAllSaleOutDetail
        {
            get { return _selectAllSaleOutDetail = new YWSaleOutDetailModel(); }
            set
            {
                _selectAllSaleOutDetail = value;
                RaisePropertyChanged("SelectAllSaleOutDetail");
            }
        }

        private ObservableCollection<YWSaleOutDetailModel> _selectAllSaleOutDetailList;

        /// <summary>
        /// Rows shown in the detail grid. CheckData may merge entries in place, and the same
        /// collection is sent to the service on save or confirm.
        /// </summary>
        public ObservableCollection<YWSaleOutDetailModel> SelectAllSaleOutDetailList
        {
            get { return _selectAllSaleOutDetailList; }
            set
            {
                _selectAllSaleOutDetailList = value;
                RaisePropertyChanged("SelectAllSaleOutDetailList");
            }
        }

        /// <summary>
        /// Number of detail rows. addGoods adds one per added row, and the constructor and
        /// CheckData recount it from the list.
        /// </summary>
        private int _GoodsNum;

        public int GoodsNum
        {
            get { return _GoodsNum; }
            set
            {
                _GoodsNum = value;
                RaisePropertyChanged("GoodsNum");
            }
        }

        private decimal? _TotalMoney;

        public decimal? TotalMoney
        {
            get { return _TotalMoney; }
            set
            {
                _TotalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        private DateTime? _selectTime;

        /// <summary>
        /// Sale time picked in the window. CheckData requires a value, and both save paths copy it
        /// into the header's SaleTime.
        /// </summary>
        public DateTime? SelectAllotTime
        {
            get { return _selectTime; }
            set
            {
                _selectTime = value;
                RaisePropertyChanged("SelectAllotTime");
            }
        }

        private DateTime? _SelectAduitTime;

        public DateTime? SelectAduitTime
        {
            get { return _SelectAduitTime; }
            set
            {
                _SelectAduitTime = value;
                RaisePropertyChanged("SelectAduitTime");
            }
        }

        private Visibility _isShowDetail;

        /// <summary>
        /// IsShowDetail and IsShowRecords are set as opposites by showDeatil and showRecords, so
        /// only one of the two panes is visible at a time.
        /// </summary>
        public Visibility IsShowDetail
        {
            get { return _isShowDetail; }
            set
            {
                _isShowDetail = value;
                RaisePropertyChanged("IsShowDetail");
            }
        }

        private Visibility _IsShowDetailBtn;

        public Visibility IsShowDetailBtn
        {
            get { return _IsShowDetailBtn; }
            set
            {
                _IsShowDetailBtn = value;
                RaisePropertyChanged("IsShowDetailBtn");
            }
        }
        private Visibility _IsShowOkBtn;

        public Visibility IsShowOkBtn
        {
            get { return _IsShowOkBtn; }
            set
            {
                _IsShowOkBtn = value;
                RaisePropertyChanged("IsShowOkBtn");
            }
        }

        private Visibility _isShowRecords;

        public Visibility IsShowRecords
        {
            get { return _isShowRecords; }
            set
            {
                _isShowRecords = value;
                RaisePropertyChanged("IsShowRecords");
            }
        }

        private Visibility _AddBtnShow;

        public Visibility AddBtnShow
        {
            get { return _AddBtnShow; }
            set
            {
                _AddBtnShow = value;
                RaisePropertyChanged("AddBtnShow");
            }
        }

        private ObservableCollection<YWOperateRecordModel> _operaterRecordList;

        public ObservableCollection<YWOperateRecordModel> OperaterRecordList
        {
            get { return _operaterRecordList; }
            set
            {
                _operaterRecordList = value;
                RaisePropertyChanged("OperaterRecordList");
            }
        }

        private object _selectSaleOutWareDetail;

        public object SelectSaleOutWareDetail
        {
            get { return _selectSaleOutWareDetail; }
            set
            {
                _selectSaleOutWareDetail = value;
                RaisePropertyChanged("SelectSaleOutWareDetail");
            }
        }

        private long? _SaleTotalMoney;

        /// <summary>
        /// Nullable long sum of row totals, shown in view mode. SaveMethod computes the header's
        /// SaleTotalMoney separately from the rows.
        /// </summary>
        public long? SaleTotalMoney
        {
            get { return _SaleTotalMoney; }
            set
            {
                _SaleTotalMoney = value;
                RaisePropertyChanged("SaleTotalMoney");
            }
        }

        #endregion

        #region 逻辑方法

        /// <summary>
        /// Runs the checks in order: sale time, non-empty list, each row's amount and warehouse,
        /// the amount text, then duplicates. The first two only record failure and keep checking. A
        /// failing row, empty amount text or a declined merge returns false at once.
        /// </summary>
        public bool CheckData()
        {
            bool result = true;
            if (!SelectAllotTime.HasValue)
            {
                NotificationShow.ShowWarningBox("请输入出库时间！");
                result = false;
            }
            if (SelectAllSaleOutDetailList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请添加货品！");
                result = false;
            }
            // The loop stops at the first row whose amount is not greater than zero or whose
            // warehouse is unset, and shows only that row's warning.
            foreach (var item in SelectAllSaleOutDetailList)
            {
                if (item.Amount > 0)
                {
                }
                else
                {
                    NotificationShow.ShowWarningBox("出库数量不允许为空或0！");
                    return false;
                }
                if (item.WarehouseItem == null)
                {
                    NotificationShow.ShowWarningBox("出库仓库不允许为空！");
                    return false;
                }
            }
            if (string.IsNullOrWhiteSpace(amountText))
            {
                NotificationShow.ShowWarningBox("请输入出库数量！");
                return false;
            }
            // Rows count as duplicates when they share goods name, goods code, selected unit code
            // and warehouse code. Only groups with more than one row are kept.
            var repeatGroups = SelectAllSaleOutDetailList.GroupBy(p => new { p.GoodsName, p.GoodsCode, p.GoodsUnitRelaItem.UnitCode, p.SaleWarehouseCode })
                .Where(g => g.Count() > 1)
                .Select(g => new { Key = g.Key });
            if (repeatGroups != null && repeatGroups.Count() > 0)
            {
                var repeatgoodName = "";
                foreach (var item in repeatGroups)
                {
                    repeatgoodName += item.Key.GoodsName + "、";
                }
                repeatgoodName = repeatgoodName.TrimEnd('、');
                // If the user accepts the merge, each duplicate group is folded into its first
                // row. Declining makes the whole check fail.
                if (UMessageBox.Show("提示", "货品：" + repeatgoodName + "重复，是否自动合并？") == true)
                {
                    foreach (var item in repeatGroups)
                    {
                        // Rows to merge are found by goods code, unit code and warehouse code.
                        var items = SelectAllSaleOutDetailList.Where(x => x.GoodsCode == item.Key.GoodsCode
                   && x.GoodsUnitRelaItem.UnitCode == item.Key.UnitCode
                   && x.SaleWarehouseCode == item.Key.SaleWarehouseCode).ToList();
                        // For example, rows with amounts 3 and 5 leave one row with amount 8 and
                        // the sum of both money totals; the second row is removed from the bound
                        // list.
                        var amounts = items.Sum(x => x.Amount);
                        items.FirstOrDefault().Amount = amounts;
                        items.FirstOrDefault().SaleTotalMoney = items.Sum(x => x.SaleTotalMoney);
                        for (int i = 1, j = items.Count(); i < j; i++)
                        {
                            SelectAllSaleOutDetailList.Remove(items[i]);
                        }
                    }
                    // The count is refreshed because merging removed rows.
                    GoodsNum = SelectAllSaleOutDetailList.Count();
                }
                else
                {
                    return false;
                }
            }
            return result;
        }

        private ICommand _SaveComm;

        /// <summary>
        /// The command is created on first read and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand SaveComm
        {
            get
            {
                return _SaveComm ?? (_SaveComm =
                                     new RelayCommand(param => SaveMethod()));
            }
        }

        /// <summary>
        /// Validation runs first and may merge rows. The warehouse check comes next, and only then
        /// are header fields filled and the service called. Any mode other than 0 or 2 does nothing
        /// after the checks.
        /// </summary>
        public void SaveMethod()
        {
            if (!CheckData()) return;
            // A return value of 1 means some row's warehouse is not among the hotel's enabled
            // warehouses; a warning has already been shown.
            if (SupplierWarehouse(SelectAllSaleOutDetailList.ToList()) == 1)
            {
                return;
            }
            SelectAllSaleOut.SaleTotalMoney = SelectAllSaleOutDetailList.Sum(x => x.SaleTotalMoney);
            switch (type)
            {
                case 0://新增
                    SelectAllSaleOut.IsConfirm = 0; //保存是否确认
                    SelectAllSaleOut.TotalItems = SelectAllSaleOutDetailList.Count;
                    SelectAllSaleOut.SaleTime = SelectAllotTime;
                    SelectAllSaleOut.SaleState = 0;//保存状态为未确认
                    SelectAllSaleOut.Creater = StockUsers.GetStockUser().UserId;
                    SelectAllSaleOut.SiteCode = StockUsers.GetStockUser().SiteCode;
                    SelectAllSaleOut.HotelCode = StockUsers.GetStockUser().HotelCode;
                    SelectAllSaleOut.Auditor = "";
                    SelectAllSaleOut.IsDifference = 0;
                    SelectAllSaleOut.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                    var operateRecord = new YWOperateRecordModel
                    {
                        OperateType = 0,
                        Operator = StockUsers.GetStockUser().UserId
                    };
                    // Mode 0 saves a new unconfirmed document (state 0, no auditor). Any result
                    // other than the text "失败" counts as success.
                    if (StockConnect.SaveSaleOutDatailListInfo(SelectAllSaleOut, SelectAllSaleOutDetailList, operateRecord, 1) != "失败")
                    {
                        NotificationShow.ShowSuccessBox("成功！");
                        // The close message is sent only when the save succeeded.
                        Messenger.Default.Send("CloseAddSaleOut");
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(StockConstants.Failure);
                    }
                    break;
                case 2:
                    SelectAllSaleOut.IsConfirm = 0; //保存是否确认
                    SelectAllSaleOut.TotalItems = SelectAllSaleOutDetailList.Count;
                    // Editing resets the header TotalMoney to 0 and saves through the update call,
                    // which reports success as a bool.
                    SelectAllSaleOut.TotalMoney = 0;
                    SelectAllSaleOut.SaleState = 0;//保存状态
                    SelectAllSaleOut.SaleTime = SelectAllotTime;
                    SelectAllSaleOut.Creater = StockUsers.GetStockUser().UserId;
                    SelectAllSaleOut.SiteCode = StockUsers.GetStockUser().SiteCode;
                    SelectAllSaleOut.HotelCode = StockUsers.GetStockUser().HotelCode;
                    SelectAllSaleOut.Auditor = "";
                    SelectAllSaleOut.IsDifference = 0;
                    SelectAllSaleOut.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                    var operateRecordTwo = new YWOperateRecordModel
                    {
                        OperateType = 1,
                        Operator = StockUsers.GetStockUser().UserId
                    };
                    if (StockConnect.UpdateSaleOutDatailListInfo(SelectAllSaleOut, SelectAllSaleOutDetailList, operateRecordTwo, 0))
                    {
                        NotificationShow.ShowSuccessBox("成功！");
                        // The window is only asked to close after a successful update; on failure
                        // it stays open with the rows intact.
                        Messenger.Default.Send("CloseAddSaleOut");
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(StockConstants.Failure);
                    }
                    break;
            }
        }

        private ICommand _ConfirmComm;

        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm =
                                        new RelayCommand(param => ComfirmMethod()));
            }
        }

        /// <summary>
        /// Order matters: first the permission check, then data validation, then the warehouse
        /// check, and only then the stock-subtracting save. Any failing step returns without
        /// contacting the save service.
        /// </summary>
        public void ComfirmMethod()
        {

            // The permission code checked depends on BusinessSource (1 or 2). Any other source
            // skips the permission check entirely.
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                //验证权限
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0079))
                {
                    // When the user lacks the right, a modal verification dialog owned by the main
                    // window asks for someone who has it. Confirmation continues only if that
                    // dialog reports success.
                    VerifyAuthority au = new VerifyAuthority(new[] { StockConstants.TSQX0079 }, StockUsers.GetStockUser().HotelCode);
                    au.Owner = Application.Current.MainWindow;
                    au.ShowDialog();
                    if (!au.IsSuccess)
                    {
                        return;
                    }
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                //验证权限
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0040))
                {
                    VerifyAuthority au = new VerifyAuthority(new[] { StockConstants.CYTSQX0040 }, StockUsers.GetStockUser().HotelCode);
                    au.Owner = Application.Current.MainWindow;
                    au.ShowDialog();
                    if (!au.IsSuccess)
                    {
                        return;
                    }
                }
            }


            if (!CheckData()) return;

            // Exceptions from the warehouse check, save or print land in the outer catch below.
            try
            {
                if (SupplierWarehouse(SelectAllSaleOutDetailList.ToList()) == 1)
                {
                    return;
                }
                switch (type)
                {
                    case 0://新增确认
                        SelectAllSaleOut.IsConfirm = 0; //保存是否确认
                        SelectAllSaleOut.TotalItems = SelectAllSaleOutDetailList.Count;
                        // Confirming marks the header state 1 and stamps the current user and time
                        // as auditor. The final argument of the subtract call is 0 for a new
                        // document and 1 for an edited one.
                        SelectAllSaleOut.TotalMoney = 0;
                        SelectAllSaleOut.SaleTime = SelectAllotTime;
                        SelectAllSaleOut.SaleState = 1;//保存状态确认
                        SelectAllSaleOut.Creater = StockUsers.GetStockUser().UserId;
                        SelectAllSaleOut.SiteCode = StockUsers.GetStockUser().SiteCode;
                        SelectAllSaleOut.HotelCode = StockUsers.GetStockUser().HotelCode;
                        SelectAllSaleOut.Auditor = StockUsers.GetStockUser().UserId;
                        SelectAllSaleOut.AuditTime = DateTime.Now;
                        SelectAllSaleOut.IsDifference = 0;
                        SelectAllSaleOut.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                        var operateRecordThree = new YWOperateRecordModel
                        {
                            OperateType = 0,
                            Operator = StockUsers.GetStockUser().UserId
                        };
                        // Result state 0 means stored and stock subtracted, and its No is the
                        // document number used to fetch print data. State 1 shows the failure box.
                        // Any other state shows nothing and leaves the window open.
                        var result = StockConnect.SaveSaleOutSubtractStockRecord(SelectAllSaleOutDetailList,
                                                                                 StockUsers.GetStockUser().UserId, SelectAllSaleOut, operateRecordThree, 0);
                        if (result.State == 0)
                        {
                            var printData = StockConnect.GetGoodOutPrintData(new YWSaleOutModel() { SaleNo = result.No }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockTypeEnum.SaleOutStock);
                            try
                            {
                                // The catch rethrows the print exception unchanged. Any print
                                // failure therefore skips the success box and close message and
                                // goes to the outer handler.
                                StockPrint.StockRealPrint.FrontPrint<GoodsOutPrintModel>(printData, "GoodsOutRenderer");
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                            NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send("CloseAddSaleOut");
                        }
                        else if (result.State == 1)
                        {
                            NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                    case 2:
                        SelectAllSaleOut.IsConfirm = 0; //保存是否确认
                        SelectAllSaleOut.TotalItems = SelectAllSaleOutDetailList.Count;
                        SelectAllSaleOut.TotalMoney = 0;
                        SelectAllSaleOut.SaleTime = SelectAllotTime;
                        SelectAllSaleOut.SaleState = 1;//保存状态确认
                        SelectAllSaleOut.Creater = StockUsers.GetStockUser().UserId;
                        SelectAllSaleOut.SiteCode = StockUsers.GetStockUser().SiteCode;
                        SelectAllSaleOut.HotelCode = StockUsers.GetStockUser().HotelCode;
                        SelectAllSaleOut.Auditor = StockUsers.GetStockUser().UserId;
                        SelectAllSaleOut.AuditTime = DateTime.Now;
                        SelectAllSaleOut.IsDifference = 0;
                        SelectAllSaleOut.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                        var operateRecordFour = new YWOperateRecordModel
                        {
                            OperateType = 0,
                            Operator = StockUsers.GetStockUser().UserId
                        };
                        // Same flow as the new-document branch, but the trailing flag is 1.
                        var result2 = StockConnect.SaveSaleOutSubtractStockRecord(SelectAllSaleOutDetailList,
                                                          StockUsers.GetStockUser().UserId, SelectAllSaleOut, operateRecordFour, 1);
                        if (result2.State == 0)
                        {
                            var printData = StockConnect.GetGoodOutPrintData(new YWSaleOutModel() { SaleNo = result2.No }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockTypeEnum.SaleOutStock);
                            try
                            {
                                StockPrint.StockRealPrint.FrontPrint<GoodsOutPrintModel>(printData, "GoodsOutRenderer");
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                            NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send("CloseAddSaleOut");
                        }
                        else if (result2.State == 1)
                        {
                            NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception whose message contains "库存不足" is shown to the user as a warning,
                // and the window stays open. Every other exception is rethrown to the caller.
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

        private ICommand _AddGoods;

        public ICommand AddGoodsComm
        {
            get
            {
                return _AddGoods ?? (_AddGoods =
                                     new RelayCommand(param => addGoods()));
            }
        }

        /// <summary>
        /// The enabled-warehouse list for the current hotel is queried again for each row. The
        /// method returns 1 at the first row whose SaleWarehouseCode is missing from that list, and
        /// 0 if every row passes or the list is empty.
        /// </summary>
        private int SupplierWarehouse(List<YWSaleOutDetailModel> saleout)
        {
            foreach (var item in saleout)
            {
                var suppliers =
                         StockConnect.SearchSupplierForList(new SupplierModel { Stop = 1, HotelCode = StockUsers.GetStockUser().HotelCode }, null).List;
                if (StockConnect.SearchWarehouseForList(new WarehouseModel { WarehouseState = 1, HotelCode = StockUsers.GetStockUser().HotelCode }).Where(x => x.WarehouseCode == item.SaleWarehouseCode).ToList().Count == 0)
                {
                    NotificationShow.ShowWarningBox("仓库已禁用，不允许确认出库或反确认出库");
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Opens the goods picker modally. Only when its view model reports State 1 does it build
        /// one detail row per chosen goods, all using the warehouse selected in the picker.
        /// </summary>
        public void addGoods()
        {
            var window = new SelectGoodsView(null, true, 0);
            window.ShowDialog();
            if (window._vm.State == 1)
            {
                var goodsList = window._vm.GoodsInfoUnitList;
                // All unit relations are fetched once, and each new row keeps only those whose
                // goods code matches its own.
                var goodsUnitRela =
                    StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
                foreach (var item in goodsList)
                {
                    var sellTemp = new YWSaleOutDetailModel();
                    sellTemp.GoodsCode = item.GoodsCode;
                    sellTemp.GoodsName = item.GoodsName;
                    sellTemp.GoodsUnitRelaList =
                            goodsUnitRela.Where(x => x.GoodsCode == item.GoodsCode).ToList();
                    // 出库仓库
                    sellTemp.SaleWarehouseCode = window._vm.SelectWarehouseItem.WarehouseCode;
                    // The row's existing WarehouseItem object is filled in with the picked
                    // warehouse code and name.
                    sellTemp.WarehouseItem.WarehouseCode = window._vm.SelectWarehouseItem.WarehouseCode;
                    sellTemp.WarehouseItem.WarehouseName = window._vm.SelectWarehouseItem.WarehouseName;
                    var data = item.GoodsUnitRelaList.Where(unit => unit.IsStockCode.Value == 1);
                    // The unit shown first is the goods' unit flagged as stock unit (IsStockCode
                    // 1). If none is flagged, the first unit flagged as main (IsMainCode 1) in the
                    // row's list is used.
                    sellTemp.GoodsUnitRelaItem = (data.Count() == 0 ? sellTemp.GoodsUnitRelaList.Where(cc => cc.IsMainCode == 1).First() : data.First());
                    sellTemp.MainUnitName = sellTemp.GoodsUnitRelaItem.UnitName;
                    // Multiplication binds tighter than ??, so this is (100 * Ratio) ?? 0. For
                    // example, ratio 12 gives 1200 and a null ratio gives 0, matching the default
                    // amount of 100 set below.
                    sellTemp.MainUnitAmount = 100 * sellTemp.GoodsUnitRelaItem.Ratio ?? 0;
                    sellTemp.SaleTotalMoney = 0;
                    sellTemp.SaleUnitCode = sellTemp.GoodsUnitRelaItem.UnitCode;
                    sellTemp.Amount = 100;
                    SelectAllSaleOutDetailList.Add(sellTemp);
                    // The count is incremented per added row rather than recounted from the list.
                    GoodsNum = GoodsNum + 1;
                }
            }
        }

        // 查看操作记录
        private ICommand _OperationComm;

        public ICommand OperationComm
        {
            get
            {
                return _OperationComm ?? (_OperationComm = new RelayCommand(param =>
                                                                                        showRecords()));
            }
        }

        /// <summary>
        /// Swaps the panes to show the operation history and loads the records for the document
        /// number kept at construction.
        /// </summary>
        public void showRecords()
        {
            IsShowDetail = Visibility.Collapsed;
            IsShowRecords = Visibility.Visible;

            OperaterRecordList =
                StockConnect.SearchOperateRecordForList(new YWOperateRecordModel { RecordNo = _Account_No });
        }

        private ICommand _DetailComm;

        public ICommand DetailComm
        {
            get
            {
                return _DetailComm ?? (_DetailComm = new RelayCommand(param =>
                                                                                  showDeatil()));
            }
        }

        /// <summary>
        /// Swaps back to the detail pane. No data is reloaded.
        /// </summary>
        public void showDeatil()
        {
            IsShowDetail = Visibility.Visible;
            IsShowRecords = Visibility.Collapsed;
        }

        /// <summary>
        /// A new MvvmLight RelayCommand is built on every read, forwarding the command parameter to
        /// ExcuteDelete.
        /// </summary>
        public ICommand DeleteAllotGoodsComm
        {
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(x => ExcuteDelete(x)); }
        }

        private ICommand _deleteComm;

        public void ExcuteDelete(object obj)
        {
        }

        #endregion
    }
}
