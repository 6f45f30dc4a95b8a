/*
 * Backs a WPF window for a goods-return document in one of three modes chosen by the constructor's
 * para: 0 creates a new document, 1 shows a read-only detail view and 2 edits an existing one. The
 * constructor loads the warehouse and supplier lists and, for modes 1 and 2, the document's detail
 * rows. Init then loads the header and picks the matching supplier and warehouse out of those
 * lists, so the lists must be filled before it runs. Bound commands add goods through a picker
 * dialog, pick or clear the supplier, switch between the detail and operation-record panels, and
 * save or confirm. Save and confirm both run CheckData, copy the selections into the header held
 * in SelectAllRetuenGoods, call StockConnect, and send "CloseAddAllReturnGoods" through the MVVM
 * Light messenger on success.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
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
    public class AllReturnGoodsVM : BaseViewModel
    {
        /// <summary>
        /// return_goods_no names the document to load, and para picks the mode, stored in type.
        /// With the default para of 0, neither branch below runs, and Init alone prepares the
        /// window.
        /// </summary>
        public AllReturnGoodsVM(String return_goods_no, int para = 0)
        {
            // type is set before anything else because SupplierWarehouseList, which the edit
            // branch calls, reads it to decide whether to filter warehouses by manager.
            this.type = para;
            // Detail view: warehouses are fetched for the hotel without the WarehouseState filter
            // that SupplierWarehouseList applies, and suppliers without the Stop filter, so a
            // document that refers to an inactive warehouse or supplier can still show it.
            if (para == 1)
            {
                ObservableCollection<WarehouseModel> warehouList = StockConnect.SearchWarehouseForList(new WarehouseModel() {
                    HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode
                });
                // A placeholder with a null WarehouseCode goes at index 0. addGoods and CheckData
                // treat a null code as "no warehouse chosen".
                warehouList.Insert(0, new WarehouseModel { WarehouseName = "请选择",WarehouseCode = null });
                OutWarehouseList = warehouList;

                //供应商
                AllSupplierList = StockConnect.SearchSupplierForList(new SupplierModel() { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode }).List;
                // Read-only setup: fields are disabled, the detail button is shown, the OK button
                // is hidden, and adding goods is hidden.
                IsEnable = false;
                IsShowDetailBtn = Visibility.Visible;
                IsShowOkBtn = Visibility.Collapsed;
                // The document number is kept only in this mode. showRecords uses it to load the
                // operation history.
                this._return_goods_no = return_goods_no;
                AddBtnShow = Visibility.Collapsed;
                SelectAllRGDDetailList = StockConnect.SearchYWReturnGoodsDetailForList(new YWReturnGoodsDetailModel() { ReturnGoodsNo = return_goods_no });
                // GoodsNum starts as the number of loaded detail rows. addGoods raises it by one
                // for each row it adds.
                this.GoodsNum = SelectAllRGDDetailList.Count();
                foreach (var item in SelectAllRGDDetailList)
                {
                    // Each row's selected unit is the entry in its own unit list whose UnitCode
                    // matches the row's stored UnitCode. If none matches, the selection stays null
                    // here.
                    item.GoodsUnitRelaItem = item.GoodsUnitRelaList.Where(gu => gu.UnitCode == item.UnitCode).FirstOrDefault();

                    item.MainUnitName = item.GoodsUnitRelaList.Where(x => x.IsMainCode == 1)?.FirstOrDefault()?.UnitName;

                    // MainUnitAmount converts the row amount with the selected unit's ratio, e.g.
                    // Amount 3 with Ratio 12 gives 36. With no selected unit the ratio falls back
                    // to 0, so the result is 0.
                    item.MainUnitAmount = item.Amount * (item.GoodsUnitRelaItem?.Ratio??0);

                }
            }

            //编辑时入参为2
            if (para == 2)
            {
                // The edit mode uses the filtered lists from SupplierWarehouseList: active
                // warehouses only, possibly narrowed to those the user manages.
                SupplierWarehouseList();

                this.IsEnable = true;
                SelectAllRGDDetailList = StockConnect.SearchYWReturnGoodsDetailForList(new YWReturnGoodsDetailModel() {  ReturnGoodsNo = return_goods_no });
                this.GoodsNum = SelectAllRGDDetailList.Count();
                foreach (var item in SelectAllRGDDetailList)
                {

                    // Unlike the detail branch, First is used here, so a row whose UnitCode has no
                    // match in its unit list throws InvalidOperationException while the window is
                    // being built.
                    item.GoodsUnitRelaItem = item.GoodsUnitRelaList.Where(gu => gu.UnitCode == item.UnitCode).First();
                    item.MainUnitName = item.GoodsUnitRelaList.Where(x => x.IsMainCode == 1)?.FirstOrDefault()?.UnitName;
                    item.MainUnitAmount = item.Amount * (item.GoodsUnitRelaItem?.Ratio ?? 0);
                }
            }
            // Init runs for every mode, after the lists and detail rows above are in place.
            Init(return_goods_no);
        }

        /// <summary>
        /// Has two paths. With a document number, it loads the header and maps its supplier,
        /// warehouse, times and total into the bound properties. Without one, it prepares an empty
        /// document with the warehouse placeholder selected.
        /// </summary>
        public void Init(String return_goods_no)
        {
            if (!string.IsNullOrEmpty(return_goods_no))
            {
                // The lookup is sent with the number written into the current header object. The
                // result then replaces that object, so later saves update the loaded header.
                SelectAllRetuenGoods.ReturnGoodsNo = return_goods_no;
                SelectAllRetuenGoods = StockConnect.SearchYWReturnGoods(SelectAllRetuenGoods);

                // The supplier and warehouse are matched by code against the lists loaded earlier.
                // When no code matches, the selection becomes null, and CheckData then throws on
                // the supplier check.
                SelectAllSupplier = (from c in AllSupplierList where c.SupplierCode == SelectAllRetuenGoods.SupplierCode select c).FirstOrDefault();

                SelectedOutWarehouse = (from c in OutWarehouseList where c.WarehouseCode == SelectAllRetuenGoods.ReturnWarehouseCode select c).FirstOrDefault();

                SelectAllotTime = SelectAllRetuenGoods.ReturnGoodsTime;
                TotalMoney = SelectAllRetuenGoods.TotalMoney==null?(decimal?)null:SelectAllRetuenGoods.TotalMoney;
                SelectAduitTime = SelectAllRetuenGoods.AuditTime;
            }
            else
            {
                SupplierWarehouseList();
                // Index 0 is always the placeholder that SupplierWarehouseList inserts, so this
                // selects the entry whose Id equals the placeholder's. That is the placeholder
                // itself, or an earlier list entry that shares its Id.
                SelectedOutWarehouse = OutWarehouseList.FirstOrDefault(x => x.Id == OutWarehouseList[0].Id);
                
            }

        }

        /// <summary>
        /// Fills OutWarehouseList and AllSupplierList for the new and edit modes. Only warehouses
        /// with WarehouseState 1 and suppliers with Stop 1 are requested.
        /// </summary>
        private void SupplierWarehouseList()
        {
            var warehouList = StockConnect.SearchWarehouseForList(new WarehouseModel() { WarehouseState = 1, HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
            // Single throws unless exactly one parameter row with this code exists for the hotel.
            var isControl = StockConnect.SearchSysParameterForList(new StockSysParaModel() { Code = "W-EJCK", HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode }).Single().FirstValue;
            // Warehouses are narrowed to the user's own only when all of these hold: the mode is
            // not the detail view, the parameter's FirstValue is "1", and the user id is not
            // "admin" in any letter case.
            if (this.type != 1 && isControl == "1" && MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                var list = StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel() { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode, UserId = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId });
                List<WarehouseModel> newList = new List<WarehouseModel>();
                foreach (var item in warehouList)
                {
                    // A warehouse is kept when at least one manager record for this user has its
                    // WarehouseCode.
                    var managermodel = list.Where(x => x.WarehouseCode == item.WarehouseCode).FirstOrDefault();
                    if(managermodel != null)
                    newList.Add(item);
                    
                }
                warehouList = newList.ToObservableCollection();
            }
            // The placeholder is inserted after filtering, so it is always present at index 0 even
            // when the user manages no warehouse.
            warehouList.Insert(0, new WarehouseModel { WarehouseName = "请选择",WarehouseCode = null });
            OutWarehouseList = warehouList;

            //供应商
            AllSupplierList = StockConnect.SearchSupplierForList(new SupplierModel() { Stop = 1, HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode }).List;
        }
        //新增时检查数据
        public bool CheckData()
        {
            // Returns false and shows a warning for the first failing check in the chain below:
            // supplier, warehouse, return time, an empty detail list, then negative amounts. If
            // all pass, it offers to merge duplicate rows.
            bool flag = true;
            // Throws if the supplier selection is null, for example after Init found no matching
            // code.
            if (string.IsNullOrEmpty(SelectAllSupplier.SupplierCode))
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请选择供应商！");
                flag = false;

            }
            else if (string.IsNullOrEmpty(SelectedOutWarehouse?.WarehouseCode))
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请选择退货仓库！");
                flag = false;

            }
            else if (!SelectAllotTime.HasValue)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入退货时间！");
                flag = false;

            }
            else if (SelectAllRGDDetailList.Count == 0)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请添加货品！");
                flag = false;
            }
            else
            {
                // Only the first row with a negative amount is reported. A zero amount passes
                // here; ComfirmMethod rejects zero separately.
                foreach (var item in SelectAllRGDDetailList)
                {
                    if (String.IsNullOrEmpty(item.Amount.ToString()) || item.Amount < 0)
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("退货数量不允许为空或负数！");
                        flag = false;
                        break;
                    }
                }
            }
            if (String.IsNullOrWhiteSpace(this.amountText))
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入退货数量！");
                return false;
            }
            //判断商品是否重复
            var duplicates = SelectAllRGDDetailList.GroupBy(p => new { p.GoodsName, p.GoodsCode, p.GoodsUnitRelaItem.UnitCode })
                                                   .Where(g => g.Count() > 1)
                                                   .Select(g => new { g.Key });
            // duplicates is a deferred query, run again by Count and by each foreach below.
            // GroupBy buffers the whole source on its first step, so removing rows inside the
            // merge loop does not disturb the groups being walked.
            if (duplicates != null && duplicates.Count() > 0)
            {
                var message = "";
                foreach (var item in duplicates)
                {
                    // The prompt lists each duplicated goods name once, joined by the Chinese
                    // enumeration comma. The trailing comma is trimmed on the next line.
                    message += item.Key.GoodsName + "、";
                }
                message = message.TrimEnd(new char[] { '、' });
                // If the user declines the merge, CheckData returns false and the save or confirm
                // stops.
                if (MELREVIO.Controls.CustomControls.UMessageBox.Show("提示", "货品：" + message + "重复，是否自动合并？") == true)
                {
                    foreach (var item in duplicates)
                    {
                        //选重复的items
                        var resultList = SelectAllRGDDetailList.Where(x => x.GoodsCode == item.Key.GoodsCode && x.GoodsUnitRelaItem.UnitCode == item.Key.UnitCode).ToList();
                        int amount = resultList.Sum(x => x.Amount);
                        // The first matching row keeps the sums and the others are removed. For
                        // example, rows of 3 and 2 units with money 30 and 20 become one row of 5
                        // with money 50.
                        resultList.FirstOrDefault().Amount = amount;
                        resultList.FirstOrDefault().TotalMoney = resultList.Sum(x => x.TotalMoney);
                        for (int i = 1; i < resultList.Count; i++)
                        {
                            SelectAllRGDDetailList.Remove(resultList[i]);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            return flag;
        }
        #region 属性
        /// <summary>
        /// Set only in the detail-view mode, and read by showRecords.
        /// </summary>
        private String _return_goods_no;
        /// <summary>
        /// Mode from the constructor's para: 0 new, 1 detail view, 2 edit. SaveMethod and
        /// ComfirmMethod switch on it, and mode 1 falls through both without saving.
        /// </summary>
        private int type;
        //退货数量
        public String amountText = "0";

        private bool _IsEnable = true;
        //编辑
        public bool IsEnable
        {
            get
            {
                return _IsEnable;
            }
            set
            {
                _IsEnable = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// 供应商列表
        /// </summary>
        private ObservableCollection<SupplierModel> _allSupplierList = new ObservableCollection<SupplierModel>();
        public ObservableCollection<SupplierModel> AllSupplierList
        {
            get
            {
                return _allSupplierList;
            }
            set
            {
                _allSupplierList = value;
                RaisePropertyChanged("AllSupplierList");
            }
        }

        /// <summary>
        /// 被选择的供应商
        /// </summary>
        private SupplierModel _selectAllSupplier = new SupplierModel();
        public SupplierModel SelectAllSupplier
        {
            get
            {
                return _selectAllSupplier;
            }
            set
            {
                _selectAllSupplier = value;
                RaisePropertyChanged("SelectAllSupplier");
            }
        }

        /// <summary>
        /// 货品  单位
        /// </summary>
        GoodsUnitRelaModel _selectAllURSItem = new GoodsUnitRelaModel();
        public GoodsUnitRelaModel SelectAllURSItem
        {
            get
            {
                return _selectAllURSItem= new GoodsUnitRelaModel();
            }
            set
            {
                _selectAllURSItem = value;
                RaisePropertyChanged("SelectAllURSItem");
            }
        }
        List<GoodsUnitRelaModel> _selectAllURSList = new List<GoodsUnitRelaModel>();
        public List<GoodsUnitRelaModel> SelectAllURSList
        {
            get
            {
                return _selectAllURSList;
            }
            set
            {

                _selectAllURSList = value;
                RaisePropertyChanged("SelectAllURSList");
            }
        }

        /// <summary>
        /// 退货详情
        /// </summary>

        private YWReturnGoodsDetailModel _selectAllRGDDetail;
        public YWReturnGoodsDetailModel SelectAllRGDDetail
        {
            get
            {
                return _selectAllRGDDetail= new YWReturnGoodsDetailModel();
            }
            set
            {
                _selectAllRGDDetail = value;
                RaisePropertyChanged("SelectAllRGDDetail");
            }
        }


        /// <summary>
        /// 存放退货的详细类
        /// </summary>
        ObservableCollection<YWReturnGoodsDetailModel> _selectAllRGDDetailList = new ObservableCollection<YWReturnGoodsDetailModel>();
        /// <summary>
        /// The working detail rows, shared by the constructor, addGoods, CheckData and both save
        /// paths. The whole collection is sent to StockConnect as the document's lines.
        /// </summary>
        public ObservableCollection<YWReturnGoodsDetailModel> SelectAllRGDDetailList
        {
            get
            {
                return _selectAllRGDDetailList;
            }
            set
            {
                _selectAllRGDDetailList = value;
                RaisePropertyChanged("SelectAllRGDDetailList");
            }
        }
        private int _GoodsNum;
        /// <summary>
        /// 货品数量
        /// </summary>
       
        public int GoodsNum
        {
            get
            {
                return _GoodsNum;
            }
            set
            {
                _GoodsNum = value;
                RaisePropertyChanged("GoodsNum");
            }
        }

        /// <summary>
        /// Starts at 0 so that addGoods can add row totals on a new document. Init overwrites it
        /// with the loaded header's total.
        /// </summary>
        decimal? _TotalMoney =0;
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal? TotalMoney
        {
            get
            {
                return _TotalMoney;
            }
            set
            {
                _TotalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }


        /// <summary>
        /// 货品实体类
        /// </summary>
        ObservableCollection<GoodsCategoryInfoUnitModel> _allGCIUlList;

        public ObservableCollection<GoodsCategoryInfoUnitModel> AllGCIUList
        {
            get
            {
                return _allGCIUlList= new ObservableCollection<GoodsCategoryInfoUnitModel>();
            }
            set
            {
                _allGCIUlList = value;
                RaisePropertyChanged("AllGCIUList");
            }
        }

        GoodsCategoryInfoUnitModel _selectAllGCIUDetail;
        public GoodsCategoryInfoUnitModel SelectAllGCIUDetail
        {
            get
            {
                return _selectAllGCIUDetail= new GoodsCategoryInfoUnitModel();
            }
            set
            {
                _selectAllGCIUDetail = value;
                RaisePropertyChanged("SelectAllGCIUDetail");
            }
        }


        /// <summary>
        /// 选择的退货仓库
        /// </summary>
        WarehouseModel _SelectedOutWarehouse = new WarehouseModel();
        public WarehouseModel SelectedOutWarehouse
        {
            get
            {
                return _SelectedOutWarehouse;
            }
            set
            {
                _SelectedOutWarehouse = value;
                RaisePropertyChanged("SelectedOutWarehouse");
            }
        }


        /// <summary>
        /// 仓库列表
        /// </summary>
        ObservableCollection<WarehouseModel> _OutWarehouseList = new ObservableCollection<WarehouseModel>();
        public ObservableCollection<WarehouseModel> OutWarehouseList
        {
            get
            {
                return _OutWarehouseList;
            }
            set
            {
                _OutWarehouseList = value;
                RaisePropertyChanged("OutWarehouseList");
            }
        }
        /// <summary>
        /// 退货单实体类
        /// </summary>
        YWReturnGoodsModel _addAllRetuenGoods = new YWReturnGoodsModel();
        /// <summary>
        /// The header sent on save and confirm. Init replaces it with the loaded header when a
        /// document number is given, otherwise it starts as an empty model.
        /// </summary>
        public YWReturnGoodsModel SelectAllRetuenGoods
        {
            get
            {
                return _addAllRetuenGoods;
            }
            set
            {
                _addAllRetuenGoods = value;
                RaisePropertyChanged("SelectAllRetuenGoods");
            }
        }
        /// <summary>
        /// Defaults to the time the view model is built, so a new document passes CheckData's time
        /// check unless the user clears the field.
        /// </summary>
        DateTime? _selectTime =DateTime.Now;
        /// <summary>
        /// 退货日期
        /// </summary>
        public DateTime? SelectAllotTime
        {
            get
            {
                return _selectTime;
            }
            set
            {
                _selectTime = value;
                RaisePropertyChanged("SelectAllotTime");
            }
        }

        /// <summary>
        /// Filled from the loaded header's AuditTime in Init. ComfirmMethod writes the new audit
        /// time to the header, not to this property.
        /// </summary>
        private DateTime? _SelectAduitTime;
        /// <summary>
        /// 已完成时间
        /// </summary>
        public DateTime? SelectAduitTime
        {
            get
            {
                return _SelectAduitTime;
            }
            set
            {
                _SelectAduitTime = value;
                RaisePropertyChanged("SelectAduitTime");
            }
        }

        /// <summary>
        /// 是否显示详情
        /// </summary>
        Visibility _isShowDetail;
        /// <summary>
        /// IsShowDetail and IsShowRecords are switched as a pair by showDeatil and showRecords, so
        /// exactly one panel is visible after either call.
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

        /// <summary>
        /// 是否显示详情按钮
        /// </summary>
        Visibility _IsShowDetailBtn = Visibility.Collapsed;
        public Visibility IsShowDetailBtn
        {
            get { return _IsShowDetailBtn; }
            set
            {
                _IsShowDetailBtn = value;
                RaisePropertyChanged("IsShowDetailBtn");
            }
        }
        /// <summary>
        /// 是否显示确认按钮
        /// </summary>
        Visibility _IsShowOkBtn;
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
        /// 是否显示记录
        /// </summary>
        Visibility _isShowRecords = Visibility.Collapsed;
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
        /// 货品新增的显示
        /// </summary>
        Visibility _AddBtnShow;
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
        /// 操作记录
        /// </summary>
        ObservableCollection<YWOperateRecordModel> _operaterRecordList;
        public ObservableCollection<YWOperateRecordModel> OperaterRecordList
        {
            get
            {
                return _operaterRecordList;
            }
            set
            {
                _operaterRecordList = value;
                RaisePropertyChanged("OperaterRecordList");
            }
        }
        /// <summary>
        /// 选择的退货单详情
        /// </summary>
        YWReturnGoodsDetailModel _selectReturnGoodsDetail;
        public YWReturnGoodsDetailModel SelectReturnGoodsDetail
        {
            get
            {
                // Created lazily on first read, so bindings never see null.
                return _selectReturnGoodsDetail ?? (_selectReturnGoodsDetail = new YWReturnGoodsDetailModel());
            }
            set
            {
                _selectReturnGoodsDetail = value;
                RaisePropertyChanged("SelectReturnGoodsDetail");
            }
        }


        #region 方法
        /// <summary>
        /// 保存数据
        /// </summary>
        private RelayCommand _SaveComm;
        public ICommand SaveComm
        {
            get
            {
                // The command is built once and cached. The command parameter is ignored.
                return _SaveComm ?? (_SaveComm = new RelayCommand(param =>
                 {
                     this.SaveMethod();
                 }));
            }
        }
        /// <summary>
        /// Saves without confirming: in both modes the header goes out as unconfirmed and
        /// unexamined. Mode 0 inserts through SaveYWReturnGoods, mode 2 updates through
        /// UpdateYWReturnGoods. Stock is not changed here; that happens only in ComfirmMethod.
        /// </summary>
        public void SaveMethod()
        {
            // CheckData may already have merged duplicate rows in SelectAllRGDDetailList before
            // this returns true.
            if (!CheckData())
                return;

            switch (this.type)
            {
                case 0:
                    // The selections are copied into the header only now, so changes in the form
                    // do not touch the header until a save.
                    SelectAllRetuenGoods.ReturnWarehouseCode = SelectedOutWarehouse.WarehouseCode;
                    SelectAllRetuenGoods.SupplierCode = SelectAllSupplier.SupplierCode;
                    SelectAllRetuenGoods.IsConfirm =(int)YWConfirmType.UnConfirm;
                    SelectAllRetuenGoods.TotalItems = SelectAllRGDDetailList.Count;
                    // The header total is taken from TotalMoney.
                    SelectAllRetuenGoods.TotalMoney =  (long?)TotalMoney;
                    SelectAllRetuenGoods.ReturnGoodsTime = SelectAllotTime;
                    SelectAllRetuenGoods.ReturnGoodsState = (int)YWState.UnExamine;
                    SelectAllRetuenGoods.Creater = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId;
                    SelectAllRetuenGoods.SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode;
                    SelectAllRetuenGoods.HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
                    SelectAllRetuenGoods.BusinessSource = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource;


                    YWOperateRecordModel records = new YWOperateRecordModel()
                    {
                        OperateType = (int?)YWOperateType.OperateTypeSave,
                        Operator = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId
                    };
                    // The success box and the close message follow a positive result only, so a
                    // failed save keeps the window open.
                    if (StockConnect.SaveYWReturnGoods(SelectAllRetuenGoods, this.SelectAllRGDDetailList, records,1) > 0)
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功！");
                        Messenger.Default.Send("CloseAddAllReturnGoods");
                    }
                    else
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(StockConstants.Failure);
                    }
                    break;
                case 2:
                    SelectAllRetuenGoods.ReturnWarehouseCode = SelectedOutWarehouse.WarehouseCode;
                    SelectAllRetuenGoods.SupplierCode = SelectAllSupplier.SupplierCode;
                    SelectAllRetuenGoods.IsConfirm = (int)YWConfirmType.UnConfirm;
                    SelectAllRetuenGoods.TotalItems = SelectAllRGDDetailList.Count;
                    SelectAllRetuenGoods.TotalMoney = (long?)TotalMoney;
                    SelectAllRetuenGoods.ReturnGoodsTime = SelectAllotTime;
                    SelectAllRetuenGoods.ReturnGoodsState = (int)YWState.UnExamine;
                    SelectAllRetuenGoods.Creater = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId;
                    SelectAllRetuenGoods.SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode;
                    SelectAllRetuenGoods.HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
                    SelectAllRetuenGoods.BusinessSource = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource;

                    // The record is written as a modify operation, while mode 0 writes a save
                    // operation.
                    YWOperateRecordModel records1 = new YWOperateRecordModel()
                    {
                        OperateType = (int?)YWOperateType.OperateTypeModify,
                        Operator = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId
                    };
                   
                    // Unlike the insert, the update reports success as a bool.
                    if (StockConnect.UpdateYWReturnGoods(SelectAllRetuenGoods, SelectAllRGDDetailList, records1,1))
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功！");
                        Messenger.Default.Send("CloseAddAllReturnGoods");
                    }
                    else
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(StockConstants.Failure);
                    }
                    break;
                default:
                    //详情
                    break;
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        private RelayCommand _ConfirmComm;
        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(param =>
                {
                    this.ComfirmMethod();
                }));
            }
        }
        /// <summary>
        /// Confirms the return and subtracts stock in one service call, then prints. The permission
        /// check runs first, then CheckData, then a stricter amount check. The header is marked
        /// ExamineFinish and stamped with the current user as auditor and the current time.
        /// </summary>
        public void ComfirmMethod()
        {

                // The permission code depends on the user's BusinessSource: TSQX0075 for stock and
                // CYTSQX0036 for cear. Any other source skips the check.
                if (MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == (int?)BusinessSource.stock)
                {
                    if (!StockConnect.UserAuthority(MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId, StockConstants.TSQX0075))
                    {
                        // A user without the permission can continue only if the modal
                        // VerifyAuthority dialog, owned by the main window, reports IsSuccess.
                        var win = new MELREVIO.CommonWindows.View.VerifyAuthority(new string[] { StockConstants.TSQX0075 }, MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode)
                        {
                            Owner = Application.Current.MainWindow
                        };
                        win.ShowDialog();
                        if (!win.IsSuccess)
                        {
                            return;
                        }
                    }
                }

                else if (MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == (int?)BusinessSource.cear)
                {
                    if (!StockConnect.UserAuthority(MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0036))
                    {
                        var win = new MELREVIO.CommonWindows.View.VerifyAuthority(new string[] { StockConstants.CYTSQX0036 }, MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode)
                        {
                            Owner = Application.Current.MainWindow
                        };
                        win.ShowDialog();
                        if (!win.IsSuccess)
                        {
                            return;
                        }
                    }
                }
            // Permission comes before validation, so the user is asked for authority even when the
            // form is incomplete.
            if (!CheckData())
                return;
            try
            {
                switch (this.type)
                {
                    case 0:
                        foreach (var item in this.SelectAllRGDDetailList)
                        {
                            // Zero amounts are rejected here in addition to the negatives
                            // CheckData rejects. The first such row stops the confirm.
                            if (item.Amount <= 0)
                            {
                                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("退货数量不允许为0！");
                                return;
                            }
                        }

                        SelectAllRetuenGoods.ReturnWarehouseCode = SelectedOutWarehouse.WarehouseCode;
                        SelectAllRetuenGoods.SupplierCode = SelectAllSupplier.SupplierCode;
                        SelectAllRetuenGoods.IsConfirm = (int)YWConfirmType.UnConfirm;
                        SelectAllRetuenGoods.TotalItems = SelectAllRGDDetailList.Count;
                        SelectAllRetuenGoods.TotalMoney = (long?)TotalMoney;
                        SelectAllRetuenGoods.ReturnGoodsTime = SelectAllotTime;
                        SelectAllRetuenGoods.ReturnGoodsState = (int)YWState.ExamineFinish;
                        SelectAllRetuenGoods.Creater = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId;
                        SelectAllRetuenGoods.SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode;
                        SelectAllRetuenGoods.HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
                        SelectAllRetuenGoods.Auditor = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId;
                        // AuditTime is set on the client at the moment of confirming.
                        SelectAllRetuenGoods.AuditTime = DateTime.Now;
                        SelectAllRetuenGoods.BusinessSource = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource;
                        YWOperateRecordModel model = new YWOperateRecordModel()
                        {
                            OperateType = YWOperateType.OperateTypeSave,
                            Operator = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId
                        };
                        // Saving the header and lines, writing the operation record and
                        // subtracting stock are all done by this single call. Its State decides
                        // what follows, and No carries the document number used for printing.
                        ReturnModel inventoryResult = StockConnect.SaveReturnGoodsSubtractStockRecord(
                        SelectAllRGDDetailList,
                        MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId,
                        SelectAllRetuenGoods,
                        model);
                        // Printing follows State 0 only. The print data is fetched again by the
                        // returned number and rendered with "GoodsReturnRenderer".
                        if (inventoryResult.State == 0)
                        {
                            //打印代码
                            try
                            {
                                StockManage.StockPrint.StockRealPrint.FrontPrint(
                                    StockConnect.GetReturnPrintData(new YWReturnGoodsModel() { ReturnGoodsNo = inventoryResult.No },
                                      MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode, MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId, StockTypeEnum.ReturnOutStock),
                                      "GoodsReturnRenderer");
                            }
                            catch (Exception)
                            {
                                // A print exception is rethrown after the save has already
                                // succeeded. The success box and close message are then skipped,
                                // and the outer catch rethrows it unless its message contains the
                                // stock-shortage text.
                                throw;
                            }
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send("CloseAddAllReturnGoods");
                        }
                        else if (inventoryResult.State == 1)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                    // The edit mode repeats the mode 0 sequence with the same service call, so an
                    // edited document is also confirmed through
                    // SaveReturnGoodsSubtractStockRecord.
                    case 2:
                        foreach (var item in this.SelectAllRGDDetailList)
                        {
                            if (item.Amount <= 0)
                            {
                                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("退货数量不允许为0！");
                                return;
                            }
                        }
                        SelectAllRetuenGoods.ReturnWarehouseCode = SelectedOutWarehouse.WarehouseCode;
                        SelectAllRetuenGoods.SupplierCode = SelectAllSupplier.SupplierCode;
                        SelectAllRetuenGoods.IsConfirm = (int)YWConfirmType.UnConfirm;
                        SelectAllRetuenGoods.TotalItems = SelectAllRGDDetailList.Count;
                        SelectAllRetuenGoods.TotalMoney = (long?)TotalMoney;
                        SelectAllRetuenGoods.ReturnGoodsTime = SelectAllotTime;
                        SelectAllRetuenGoods.ReturnGoodsState = (int)YWState.ExamineFinish;
                        SelectAllRetuenGoods.Creater = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId;
                        SelectAllRetuenGoods.SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode;
                        SelectAllRetuenGoods.HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
                        SelectAllRetuenGoods.Auditor = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId;
                        SelectAllRetuenGoods.AuditTime = DateTime.Now;
                        SelectAllRetuenGoods.BusinessSource = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource;
                        YWOperateRecordModel model2 = new YWOperateRecordModel()
                        {
                            OperateType = YWOperateType.OperateTypeSave,
                            Operator = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId
                        };
                        ReturnModel result2 = StockConnect.SaveReturnGoodsSubtractStockRecord(
                        SelectAllRGDDetailList,
                        MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId,
                        SelectAllRetuenGoods,
                        model2);
                        if (result2.State == 0)
                        {
                            //打印代码
                            try
                            {
                                StockManage.StockPrint.StockRealPrint.FrontPrint(
                                    StockConnect.GetReturnPrintData(new YWReturnGoodsModel() { ReturnGoodsNo = result2.No },
                                      MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode, MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId, StockTypeEnum.ReturnOutStock),
                                      "GoodsReturnRenderer");
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send("CloseAddAllReturnGoods");
                        }
                        else if (result2.State == 1)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions whose message contains the stock-shortage text become a warning;
                // every other exception propagates to the caller.
                if (ex.Message.Contains("库存不足"))
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message);
                }
                else
                    throw;
            }
        }



        /// <summary>
        /// 新增货品
        /// </summary>
        private RelayCommand _AddGoods;
        public ICommand AddGoodsComm
        {
            get
            {
                return _AddGoods ?? (_AddGoods = new RelayCommand(param =>
                {
                    this.addGoods();
                }));
            }
        }
        /// <summary>
        /// Opens the goods picker for the chosen warehouse and appends one detail row per picked
        /// goods. Each new row gets a default amount of 100 and a selected unit, and GoodsNum and
        /// TotalMoney are updated row by row.
        /// </summary>
        public void addGoods()
        {
            // The warehouse placeholder has a null code, so the picker cannot open until a real
            // warehouse is chosen.
            if (SelectedOutWarehouse.WarehouseCode==null)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请选择仓库！");
                return;
            }
            SelectGoodsView _sgView = new SelectGoodsView(SelectedOutWarehouse.WarehouseCode, false, 0);
            _sgView.ShowDialog();

            // Rows are added only when the picker's view model reports State 1. Any other state
            // leaves the list unchanged.
            if (_sgView._vm.State == 1)
            {
                ObservableCollection<GoodsCategoryInfoUnitModel> tempList = _sgView._vm.GoodsInfoUnitList;
                // All unit relations are fetched once with an empty filter and then split per
                // goods inside the loop.
                var allURNList = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel() { });
                foreach (GoodsCategoryInfoUnitModel item in tempList)
                {
                    YWReturnGoodsDetailModel vm = new YWReturnGoodsDetailModel();
                    vm.GoodsCode = item.GoodsCode;
                    vm.GoodsName = item.GoodsName;
                    vm.UnitCode = item.UnitCode;
                    // With the default of 100, MainUnitAmount becomes 100 times the selected
                    // unit's ratio, e.g. 1200 for a ratio of 12.
                    vm.Amount = 100;
                    vm.GoodsUnitRelaList = allURNList.Where(x => x.GoodsCode == item.GoodsCode).ToList();
                    // The stock unit is looked up in the picker item's own unit list, and
                    // IsStockCode.Value throws when that flag is null.
                    var isStock = item.GoodsUnitRelaList.Where(unit => unit.IsStockCode.Value == 1);
                    // Without a stock unit, the main unit from the fetched list is used. First
                    // throws if the goods has no unit flagged IsMainCode 1.
                    vm.GoodsUnitRelaItem = isStock.Count() == 0 ? vm.GoodsUnitRelaList.Where(cc=>cc.IsMainCode==1).First() : isStock.First();
                    vm.MainUnitName = vm.GoodsUnitRelaList.Where(x => x.IsMainCode == 1)?.FirstOrDefault()?.UnitName;
                    vm.MainUnitAmount = vm.Amount * (vm.GoodsUnitRelaItem?.Ratio??0);
                    this.SelectAllRGDDetailList.Add(vm);
                    GoodsNum += 1;
                    // TotalMoney is a nullable sum, so once either side is null the result is
                    // null.
                    TotalMoney = TotalMoney + (decimal?)vm.TotalMoney;
                }
            }
        }

        /// <summary>
        /// 操作记录
        /// </summary>
        private RelayCommand _OperationComm;
        public ICommand OperationComm
        {
            get
            {
                return _OperationComm ?? (_OperationComm = new RelayCommand(param =>
                {
                    this.showRecords();
                }));
            }
        }
        /// <summary>
        /// Loads the history on each call, by the number stored in the detail-view mode, and
        /// switches from the detail panel to the records panel.
        /// </summary>
        public void showRecords()
        {
            this.IsShowDetail = Visibility.Collapsed;
            this.IsShowRecords = Visibility.Visible;
            OperaterRecordList = StockConnect.SearchOperateRecordForList(new YWOperateRecordModel() { RecordNo = this._return_goods_no });
        }

        /// <summary>
        /// 详情
        /// </summary>
        private RelayCommand _DetailComm;
        public ICommand DetailComm
        {
            get
            {
                return _DetailComm ?? (_DetailComm = new RelayCommand(param =>
                {
                    this.showDeatil();
                }));
            }
        }
        public void showDeatil()
        {
            this.IsShowDetail = Visibility.Visible;
            this.IsShowRecords = Visibility.Collapsed;
        }

        public ICommand DeleteAllotGoodsComm
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ExcuteDelete);
            }
        }

        public void ExcuteDelete(object obj)
        {

        }

        private RelayCommand _deleteComm;

        #endregion

        #region 选择供应商的事件

        private RelayCommand _selectSupplierComm;

        public ICommand SelectSupplierComm
        {
            get
            {
                return _selectSupplierComm ?? (_selectSupplierComm = new RelayCommand(param =>
                {
                    this.SelectSupplierCommFunc();
                }));
            }
        }


        /// <summary>
        /// Replaces the selected supplier only when the picker dialog reports IsOk. Closing it
        /// otherwise keeps the current supplier.
        /// </summary>
        private void SelectSupplierCommFunc()
        {
            SelectSupplierView s = new SelectSupplierView();
            s.Owner = Application.Current.MainWindow;
            s.ShowDialog();
            if (s._vm.IsOk)
            {
                // The picked model becomes the selection as is, and SaveMethod and ComfirmMethod
                // copy its SupplierCode into the header.
                SelectAllSupplier = s._vm.SupplierModelItem;
            }
        }
        #endregion

        #region 清空供应商
        private RelayCommand _clearComm;
        public ICommand ClearComm
        {
            get
            {
                return _clearComm ?? (_clearComm = new RelayCommand(param =>
                {
                    this.ClearCommFunc();
                }));
            }
        }
        /// <summary>
        /// Clears the current supplier object in place instead of replacing it, so CheckData
        /// afterwards stops at the supplier check. When the object came from AllSupplierList
        /// through Init, that list entry is cleared too.
        /// </summary>
        private void ClearCommFunc()
        {
            SelectAllSupplier.SupplierCode = null;
            SelectAllSupplier.SupplierTitle = "";
        }
        #endregion
        #endregion


    }
}
