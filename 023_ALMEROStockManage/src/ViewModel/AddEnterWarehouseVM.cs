/*
 * Backs a window for creating, editing or viewing one inbound warehouse receipt and its goods
 * lines. The constructor fixes the mode from isEdit, sets the button and edit flags, stores the
 * receipt, then runs Init. Init loads the supplier and warehouse lists through StockConnect and,
 * when the receipt already exists, loads its lines and rebuilds each line's unit data and price.
 * addGoods appends lines chosen in a selection dialog to listgoods and rebuilds the bound
 * collection from it. Save runs IsSave, which can merge duplicate lines after asking the user,
 * fills the receipt from the selections and the current stock user, sends it, and prints it when
 * it is also audited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using ALMERO.StockManage.ServiceConnect;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using System.Windows;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Utils;
using StockModels.PrintModel;
using ALMERO.StockManage.StockPrint;
namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// The mode in _isEdit (1 add, 2 edit, 3 detail) decides the visibility flags, which lists Init
    /// filters, whether Init loads existing lines, and which service call Save makes.
    /// </summary>
    public class AddEnterWarehouseVM : BaseViewModel
    {
        #region 视图成员变量
        /// <summary>
        /// 编辑状态 1、新增 2、编辑 3、详情
        /// </summary>
        private int _isEdit = 0;
        /// <summary>
        /// 入库单对象
        /// </summary>
        private YWEnterWarehouseModel _EnterWarehouseModel;
        /// <summary>
        /// 单个入库单详情
        /// </summary>
        private YWEnterWarehouseDetailModel _EnterWarehouseDetailItem;
        /// <summary>
        /// 入库单详情集合
        /// </summary>
        private ObservableCollection<YWEnterWarehouseDetailModel> _EnterWarehouseDetailModelList;
        /// <summary>
        /// 操作记录
        /// </summary>
        private ObservableCollection<YWOperateRecordModel> _operaterRecordList;
        /// <summary>
        /// 供应商列表
        /// </summary>
        private ObservableCollection<SupplierModel> _tuSupplierList;
        /// <summary>
        /// 已选择供应商
        /// </summary>
        private SupplierModel _selectTuSupplier;
        /// <summary>
        /// IsSave refuses to save when this text is null or blank. It starts as "0" and nothing in
        /// this class changes it, so only code that binds to or sets the field can make that check
        /// fail.
        /// </summary>
        public string amountText = "0";
        /// <summary>
        /// 仓库列表
        /// </summary>
        private ObservableCollection<WarehouseModel> _tuWarehouseList;
        /// <summary>
        /// 已选择仓库
        /// </summary>
        private WarehouseModel _selectTuWarehouse;
        /// <summary>
        /// 添加货品命令
        /// </summary>
        private RelayCommand _AddGoods;
        /// <summary>
        /// 显示明细
        /// </summary>
        private Visibility _isShowDetail;
        /// <summary>
        /// 显示详情按钮
        /// </summary>
        private Visibility _IsShowDetailBtn = Visibility.Collapsed;
        /// <summary>
        /// 显示保存取消按钮
        /// </summary>
        private Visibility _IsShowOkBtn;
        /// <summary>
        /// 显示操作记录
        /// </summary>
        private Visibility _isShowRecords = Visibility.Collapsed;
        /// <summary>
        /// 状态是否可编辑
        /// </summary>
        private bool _IsEnable;
        /// <summary>
        /// 操作记录按钮命令
        /// </summary>
        private RelayCommand _OperationComm;
        /// <summary>
        /// 明细切换命令
        /// </summary>
        private RelayCommand _DetailComm;
        /// <summary>
        /// 选择供应商
        /// </summary>
        private RelayCommand _selectSupplierComm;
        /// <summary>
        /// 清空供应商
        /// </summary>
        private RelayCommand _clearComm;
        /// <summary>
        /// 总金额
        /// </summary>
        private double? _TotalMoney=0;
        /// <summary>
        /// 货品数量
        /// </summary>
        private int? _GoodsNum = 0;
        /// <summary>
        /// 选择的数据集合
        /// </summary>
        public List<YWEnterWarehouseDetailModel> listgoods = new List<YWEnterWarehouseDetailModel>();
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entermodel"></param>
        /// <param name="isEdit">1 新增 2 编辑 3 详情</param>
        public AddEnterWarehouseVM(YWEnterWarehouseModel entermodel, int isEdit)
        {
            // The mode must be stored before Init runs, because Init reads it to choose the
            // filters and to decide whether to load lines.
            _isEdit = isEdit;//设置编辑状态   
            // Only mode 3 is read-only. Every other value, including ones outside 1 to 3, takes
            // the editable branch.
            if (isEdit == 3)//详情页
            {
                IsShowDetailBtn = Visibility.Visible;
                IsShowOkBtn = Visibility.Collapsed;
                IsEnable = false;
            }
            else
            {
                IsShowDetailBtn = Visibility.Collapsed;
                IsShowOkBtn = Visibility.Visible;
                IsEnable = true;
            }
            // The receipt is set before Init because Init matches the supplier and warehouse
            // selections against its codes. If it is null, the getter supplies an empty receipt.
            EnterWarehouseModel = entermodel;
            Init();
        }

        #endregion

        #region 相关方法
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="savetype">保存类型 1保存并审核2保存</param>
        public string Save(int savetype)
        {
            // msg is returned as an empty string when validation fails or when the mode is neither
            // 1 nor 2, so the caller can tell that nothing was sent.
            string msg="";
            //供应商，仓库，收货时间，货品明细，货品数量，入库单价，
            //制单人，制单时间，入库单状态，丢失，盘点单，损坏都是系统自动添加，
            //审核人，审核时间，以及单据录入方式单独处理
            //判断必填项
            if (IsSave())
            {
                // IsSave has already rejected null supplier and warehouse codes, and both getters
                // never return null, so these reads are safe.
                EnterWarehouseModel.SupplierCode = SelectTuSupplier.SupplierCode;//供应商
                EnterWarehouseModel.InWarehouseCode = SelectTuWarehouse.WarehouseCode;//仓库
                EnterWarehouseModel.HotelCode = StockUsers.GetStockUser().HotelCode;
                EnterWarehouseModel.SiteCode = StockUsers.GetStockUser().SiteCode;
                EnterWarehouseModel.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                // GoodsNum counts lines, not quantities. addGoods adds one per line and a merge
                // resets it to the line count, so TotalItems holds the number of lines.
                EnterWarehouseModel.TotalItems = GoodsNum;//货品总量
                // The receipt total is recomputed from the lines at save time. It does not use the
                // TotalMoney property shown in the view. For example, lines worth 40 and 60 store
                // 100.
                EnterWarehouseModel.TotalMoney = EnterWarehouseDetailModelList.Sum(x => x.TotalMoney);
                // savetype 1 marks the receipt as audited by the current user at local time. Any
                // other savetype leaves the state and auditor fields as they were.
                if (savetype == 1)//审核，入库状态已审核
                {
                    EnterWarehouseModel.InWarehouseState = 1;
                    EnterWarehouseModel.Auditor = StockUsers.GetStockUser().UserId;
                    EnterWarehouseModel.AuditTime = DateTime.Now;
                }
                if (_isEdit == 1)//新增
                {
                    EnterWarehouseModel.Creater = StockUsers.GetStockUser().UserId;//制单人
                    EnterWarehouseModel.IsConfirm = 0;//未对账

                    msg=StockConnect.AddEnterWarehouse(EnterWarehouseModel, EnterWarehouseDetailModelList.ToList(), savetype);
                    long loginDate=0;
                    // The add call returns a string. Only a positive long counts as success, and
                    // that number is used as the key for the print data. Any other reply, such as
                    // an error text, is returned to the caller unchanged.
                    if(long.TryParse(msg,out loginDate) && loginDate > 0)
                    {
                       if (savetype == 1)//保存并审核
                        {
                            // A new receipt is looked up for printing by its numeric key, with an
                            // empty receipt number.
                            GoodsInPrintModel renderdata = StockConnect.GetEnterWarePrintData(loginDate,"",EnterWarehouseModel.HotelCode);
                            renderdata.InvoiceName = "入库单";
                            try
                            {
                                  // Any print exception reaches the caller of Save. By then the
                                  // receipt has already been stored by the service.
                                  StockRealPrint.FrontPrint<GoodsInPrintModel>(renderdata,"GoodsInRenderer");
                            }
                            catch (Exception e)
                            {
                               throw;
                            }
                        }
                        // Success is reported with a fixed text in place of the numeric key,
                        // whether or not printing ran.
                        msg = "成功";
                    }
                }
                // In edit mode msg is returned just as the service gives it. The print step for
                // savetype 1 runs without looking at msg.
                if (_isEdit == 2)//编辑
                {
                    EnterWarehouseModel.Modifier = StockUsers.GetStockUser().UserId;//修改人

                    msg = StockConnect.EditEnterWarehouse(EnterWarehouseModel, EnterWarehouseDetailModelList.ToList(), savetype);
                    if (savetype == 1)//保存并审核
                        {
                            // An edited receipt is looked up for printing by its receipt number,
                            // with 0 as the numeric key.
                            GoodsInPrintModel renderdata = StockConnect.GetEnterWarePrintData(0,EnterWarehouseModel.InWarehouseNo, EnterWarehouseModel.HotelCode);
                            renderdata.InvoiceName = "入库单";
                            try
                            {
                                StockRealPrint.FrontPrint<GoodsInPrintModel>(renderdata,"GoodsInRenderer");
                            }
                            catch (Exception e)
                            {
                                throw;
                            }
                        }
                }
            }

            return msg;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, showing a warning and returning
        /// false. The last step can change EnterWarehouseDetailModelList by merging duplicate
        /// lines, so Save reads the lines only after this returns true.
        /// </summary>
        bool IsSave()
        {
            // SelectTuSupplier is never null because its getter creates an empty supplier. So this
            // check is on the code, which is null when nothing was chosen or after ClearComm.
            if (SelectTuSupplier.SupplierCode == null)
            {
                NotificationShow.ShowWarningBox("供应商不允许为空！");
                return false;
            }
            // The placeholder warehouse that Init inserts has a null code, so leaving it selected
            // fails here.
            if (SelectTuWarehouse.WarehouseCode == null)
            {
                NotificationShow.ShowWarningBox("入库仓库不允许为空！");
                return false;
            }
            if (!EnterWarehouseModel.InWarehouseTime.HasValue)
            {
                NotificationShow.ShowWarningBox("收货时间不允许为空！");
                return false;
            }
            if (EnterWarehouseDetailModelList.Count <= 0)
            {
                NotificationShow.ShowWarningBox("请添加货品！");
                return false;
            }
            // Quantities must be strictly positive, so 0 is rejected. Prices may be 0 but not
            // negative.
            if (EnterWarehouseDetailModelList.ToList().Where(x => x.Amount <= 0).Any())
            {
                NotificationShow.ShowWarningBox("货品数量无效！");
                return false;
            }

            if (EnterWarehouseDetailModelList.ToList().Where(x => x.Price < 0).Any())
            {
                NotificationShow.ShowWarningBox("入库单价不能小于0！");
                return false;
            }
            if (string.IsNullOrWhiteSpace(amountText))
            {
                NotificationShow.ShowWarningBox("入库数量不能为空！");
                return false;
            }
            //判断，货品id，单位id相同的明细
            var goodslist = EnterWarehouseDetailModelList.GroupBy(p => new {p.GoodsName, p.GoodsCode,p.SelectUnit.UnitCode })
            .Where(g => g.Count() > 1)
            .Select(s=>new{s.Key});
            // Lines are duplicates when goods name, goods code and selected unit code all match.
            // GroupBy reads the whole list before it yields any group, so removing lines inside
            // the merge loop does not disturb the groups being walked.
            if (goodslist != null && goodslist.Count() > 0)
            {
                string msg = "";
                // Builds a list of the duplicated names and trims the trailing separator. For
                // example, duplicates A and B give "A、B".
                foreach (var item in goodslist)
                {
                    msg = msg + item.Key.GoodsName+"、";
                }
                msg=msg.TrimEnd('、');
                // If the user confirms, the duplicates are merged and saving continues. Declining
                // aborts the save.
                if (UMessageBox.Show("提示", "货品：" + msg + "重复，是否自动合并？")==true)
                {
                    foreach (var item in goodslist)
                    {
                        // The lines to merge are matched on goods code and unit code only, without
                        // the name. For example, three lines of one code and unit with amounts 2,
                        // 3 and 5 become a single line with amount 10.
                        var mlist=EnterWarehouseDetailModelList.Where(x=>x.GoodsCode==item.Key.GoodsCode&&x.SelectUnit.UnitCode==item.Key.UnitCode).ToList();
                        int amount =mlist.Sum(x=>x.Amount);
                        // The sum is taken before the first line is overwritten. TotalMoney is
                        // summed from the other lines' unchanged values plus the first line's own
                        // value.
                        mlist.FirstOrDefault().Amount =amount;
                        mlist.FirstOrDefault().TotalMoney = mlist.Sum(x=>x.TotalMoney);
                        // The loop starts at index 1, so the first matching line survives as the
                        // merged one.
                        for (int i = 1; i < mlist.Count(); i++)
                        {
                            EnterWarehouseDetailModelList.Remove(mlist[i]);
                        }
                    }
                    // After a merge GoodsNum is reset to the remaining line count, so TotalItems
                    // in Save matches the list.
                    GoodsNum = EnterWarehouseDetailModelList.Count();
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            try
            {
                // The warehouse filter always carries the user's hotel code. The state filter is
                // added only in the editable modes.
                WarehouseModel wh = new WarehouseModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode
                };
                // In detail mode suppliers are fetched without the Stop filter that the editable
                // modes add, so the list is not narrowed by it.
                if (_isEdit == 3)
                {
                    TuSupplierList = StockConnect.SearchSupplierForList(new SupplierModel() { HotelCode = StockUsers.GetStockUser().HotelCode }, null).List;// 绑定供应商下拉列表
                }
                else//筛选，查停用状态的供应商
                {
                    TuSupplierList = StockConnect.SearchSupplierForList(new SupplierModel() { Stop = 1, HotelCode = StockUsers.GetStockUser().HotelCode }, null).List;// 绑定供应商下拉列表
                    wh.WarehouseState = 1;//筛选，查询启用的仓库
                }

                // When no supplier code matches, FirstOrDefault gives null. The getter then turns
                // that into a fresh empty supplier, so later reads still see an object, with a
                // null code.
                if (TuSupplierList.Any())
                {
                    SelectTuSupplier = TuSupplierList.FirstOrDefault(x => x.SupplierCode == EnterWarehouseModel.SupplierCode);
                }
                var list = StockConnect.SearchManagerWarehouseByUsidForList(wh, StockUsers.GetStockUser().UserId);//绑定仓库
                // The placeholder at index 0 has a null code. For a new receipt whose
                // InWarehouseCode is null, the match on the next lines picks this placeholder,
                // because null equals null.
                list.Insert(0, new WarehouseModel() { WarehouseName = "请选择", WarehouseCode = null });
                TuWarehouseList = list.ToObservableCollection();
                if (TuWarehouseList.Any())
                {
                    SelectTuWarehouse = TuWarehouseList.FirstOrDefault(x => x.WarehouseCode == EnterWarehouseModel.InWarehouseCode);
                }

                // An existing receipt shows its stored totals instead of recomputing them, and its
                // lines are loaded by receipt number.
                if (_isEdit != 1)//非新增
                {
                    TotalMoney = EnterWarehouseModel.TotalMoney == null ? null : (double?)EnterWarehouseModel.TotalMoney;
                    GoodsNum = EnterWarehouseModel.TotalItems;
                    EnterWarehouseDetailModelList = StockConnect.SearchEnterWarehouseDetailForList(new YWEnterWarehouseDetailModel()
                    {
                        InWarehouseNo = EnterWarehouseModel.InWarehouseNo
                    });
                    //添加单位关系数据
                    foreach (var item in EnterWarehouseDetailModelList)
                    {
                        // Re-selects the unit the receipt was entered in. When the receipt's
                        // unit code is no longer in the goods' unit list, SelectUnit is null and
                        // the ratio counts as 0.
                        item.SelectUnit = item.UnitList.FirstOrDefault(x => x.UnitCode == item.InUnitCode);
                        item.MainUnitName = item.UnitList.Where(x => x.IsMainCode == 1)?.FirstOrDefault()?.UnitName;
                        // The quantity is converted to main units through the ratio. For example,
                        // 3 of a unit with ratio 12 gives 36.
                        item.MainUnitAmount = item.Amount * (item.SelectUnit?.Ratio ?? 0);
                        // Price is derived as money per main-unit quantity and truncated to a
                        // whole number. For example, 250 over 3 main units gives 83. When the unit
                        // or its ratio is missing, the main-unit quantity is 0 and the price is 0.
                        item.Price = item.MainUnitAmount != 0 ? (int)(item.TotalMoney / item.MainUnitAmount) : 0;
                    }

                    // listgoods is seeded with the loaded lines so that addGoods appends to them.
                    // If it were left empty, adding goods would drop the existing lines.
                    listgoods = EnterWarehouseDetailModelList.ToList();
                    // Operation records are loaded only in detail mode. In the other modes
                    // OperaterRecordList stays null.
                    if (_isEdit == 3)
                    {
                        OperaterRecordList = StockConnect.SearchOperateRecordForList(new YWOperateRecordModel()
                        {
                            RecordNo = EnterWarehouseModel.InWarehouseNo
                        });
                    }
                }
            }
            catch (Exception)
            {
                // Failures from any service call above propagate to the constructor's caller.
                throw;
            }
        }

        #endregion

        #region 属性
        /// <summary>
        /// 入库单对象
        /// </summary>
        public YWEnterWarehouseModel EnterWarehouseModel
        {
            get
            {
                // Created lazily so bindings and Save always get a receipt object, even if null
                // was assigned.
                return _EnterWarehouseModel ?? (_EnterWarehouseModel = new YWEnterWarehouseModel());
            }
            set
            {
                _EnterWarehouseModel = value;
                RaisePropertyChanged("EnterWarehouseModel");
            }
        }
        /// <summary>
        /// 入库明细单个对象
        /// </summary>
        public YWEnterWarehouseDetailModel EnterWarehouseDetailItem
        {
            get
            {
                return _EnterWarehouseDetailItem ?? (_EnterWarehouseDetailItem = new YWEnterWarehouseDetailModel());
            }
            set
            {
                _EnterWarehouseDetailItem = value;
                RaisePropertyChanged("EnterWarehouseDetailModel");
            }
        }
        /// <summary>
        /// 入库货品对象集合
        /// </summary>
        public ObservableCollection<YWEnterWarehouseDetailModel> EnterWarehouseDetailModelList
        {
            get
            {
                // Created on first read, so Count and Sum in IsSave and Save never see null.
                if (_EnterWarehouseDetailModelList == null)
                {
                    _EnterWarehouseDetailModelList = new ObservableCollection<YWEnterWarehouseDetailModel>();
                }
                return _EnterWarehouseDetailModelList;
            }
            set
            {
                _EnterWarehouseDetailModelList = value;
                RaisePropertyChanged("EnterWarehouseDetailModelList");
            }
        }
        /// <summary>
        /// 操作记录
        /// </summary>
        public ObservableCollection<YWOperateRecordModel> OperaterRecordList
        {
            get
            {
                // No lazy default here. This is null unless Init loaded records in detail mode.
                return _operaterRecordList;
            }
            set
            {
                _operaterRecordList = value;
                RaisePropertyChanged("OperaterRecordList");
            }
        }

        /// <summary>
        ///  供应商列表
        /// </summary>
        public ObservableCollection<SupplierModel> TuSupplierList
        {
            get
            {
                if (_tuSupplierList == null)
                {
                    _tuSupplierList = new ObservableCollection<SupplierModel>();
                }
                return _tuSupplierList;
            }
            set
            {
                _tuSupplierList = value;
                RaisePropertyChanged("TuSupplierList");
            }
        }

        /// <summary>
        /// 已选供应商
        /// </summary>
        public SupplierModel SelectTuSupplier
        {
            get
            {
                // Assigning null is allowed. The next read replaces it with an empty supplier
                // whose code is null, which IsSave then rejects.
                if (_selectTuSupplier == null)
                {
                    _selectTuSupplier = new SupplierModel();
                }
                return _selectTuSupplier;
            }
            set
            {
                _selectTuSupplier = value;
                RaisePropertyChanged("SelectTuSupplier");
            }
        }
        /// <summary>
        /// 仓库列表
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
        /// 已选择仓库
        /// </summary>
        public WarehouseModel SelectTuWarehouse
        {
            get
            {
                // Like the supplier getter, this never returns null. An unmatched selection reads
                // as an empty warehouse with a null code.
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
        /// 添加货品明细命令
        /// </summary>
        public ICommand AddGoodsComm
        {
            get
            {
                // The command is built once and cached, so every binding gets the same instance.
                return _AddGoods ?? (_AddGoods = new RelayCommand(param =>
                {
                    addGoods();
                }));
            }
        }
        /// <summary>
        /// 添加货品明细
        /// </summary>
        public void addGoods()
        {
            SelectGoodsView view = new SelectGoodsView(null, false, 1);
            view.ShowDialog();
            // The modal dialog blocks until it closes. Lines are added only when its view model
            // reports State 1.
            if (view._vm.State == 1)
            {
                var res = view._vm.GoodsInfoUnitList;
                // All goods-unit relations are fetched with an empty filter, then narrowed per
                // goods in memory.
                var itemgoods = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());

                int expirDate = 0;
                foreach (var item in res)
                {
                    YWEnterWarehouseDetailModel e = new YWEnterWarehouseDetailModel();
                    e.GoodsName = item.GoodsName;
                    e.GoodsCode = item.GoodsCode;
                    e.UnitList =itemgoods.Where(x=>x.GoodsCode==item.GoodsCode).ToList();//单位集合
                    // First throws when a goods item has no unit flagged IsMainCode == 1, which
                    // ends adding for the whole batch.
                    e.SelectUnit = e.UnitList.Where(c => c.IsMainCode == 1).First(); ;//单位
                    e.Price = 0;//默认单价        
                    // New lines start with 100 units, a main-unit quantity of 100 whatever the
                    // unit ratio is, and zero price and money.
                    e.Amount = 100;//货品数量
                    e.OldAmount = 1;//原数量
                    e.TotalMoney =0;//总价 
                    e.MainUnitName = e.SelectUnit.UnitName;//t主单位
                    e.MainUnitAmount = 100;//主单位数量
                    // GoodsNum goes up by one per added line, not by quantity.
                    GoodsNum = GoodsNum + 1;
                    // Expiry is the receipt time plus a whole number of days parsed from the goods
                    // item. For example, "30" gives 30 days after receipt. Without a receipt time
                    // or a numeric value, the expiry is not set.
                    if (EnterWarehouseModel.InWarehouseTime.HasValue && !string.IsNullOrEmpty(item.ExpirationDate) && int.TryParse(item.ExpirationDate, out expirDate))
                    {
                        e.ExpirationDate = EnterWarehouseModel.InWarehouseTime.Value.AddDays(expirDate);
                    }
                    listgoods.Add(e);
                }
                // The bound collection is replaced wholesale from listgoods, so only lines held in
                // listgoods remain visible after adding.
                EnterWarehouseDetailModelList = listgoods.ToObservableCollection();
            }
        }
        /// <summary>
        /// 显示切换按钮
        /// </summary>
        public Visibility IsShowDetailBtn
        {
            get
            {
                return _IsShowDetailBtn;
            }
            set
            {
                _IsShowDetailBtn = value;
                RaisePropertyChanged("IsShowDetailBtn");
            }
        }
        /// <summary>
        /// 显示明细详情
        /// </summary>
        public Visibility IsShowDetail
        {
            // _isShowDetail has no initializer, so it starts as Visibility.Visible, the enum's
            // zero value, while records start collapsed.
            get
            {
                return _isShowDetail;
            }
            set
            {
                _isShowDetail = value;
                RaisePropertyChanged("IsShowDetail");
            }
        }
        /// <summary>
        /// 显示操作记录
        /// </summary>
        public Visibility IsShowRecords
        {
            get
            {
                return _isShowRecords;
            }
            set
            {
                _isShowRecords = value;
                RaisePropertyChanged("IsShowRecords");
            }
        }
        /// <summary>
        ///  是否显示保存取消按钮
        /// </summary>
        public Visibility IsShowOkBtn
        {
            get
            {
                return _IsShowOkBtn;
            }
            set
            {
                _IsShowOkBtn = value;
                RaisePropertyChanged("IsShowOkBtn");
            }
        }
        /// <summary>
        /// 是否可编辑
        /// </summary>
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
        /// 切换操作记录命令
        /// </summary>
        public ICommand OperationComm
        {
            get
            {
                return _OperationComm ?? (_OperationComm = new RelayCommand(param =>
                {
                    showRecords();
                }));
            }
        }
        /// <summary>
        /// 切换入库信息明细和操作记录
        /// </summary>
        public void showRecords()
        {
            // This and showDeatil always set the two panels to opposite states, so exactly one of
            // details and records is shown.
            IsShowDetail = Visibility.Collapsed;
            IsShowRecords = Visibility.Visible;
        }
        /// <summary>
        /// 切换命令
        /// </summary>
        public ICommand DetailComm
        {
            get
            {
                return _DetailComm ?? (_DetailComm = new RelayCommand(param =>
                {
                    showDeatil();
                }));
            }
        }
        /// <summary>
        /// 切换入库信息明细
        /// </summary>
        public void showDeatil()
        {
            IsShowDetail = Visibility.Visible;
            IsShowRecords = Visibility.Collapsed;
        }
        /// <summary>
        /// 选择供应商
        /// </summary>
        public ICommand SelectSupplierComm
        {
            get
            {
                return _selectSupplierComm ?? (_selectSupplierComm = new RelayCommand(param =>
                {
                    SelectSupplierCommFunc();
                }));
            }
        }
        private void SelectSupplierCommFunc()
        {
            SelectSupplierView win = new SelectSupplierView();
            // The main window owns the dialog. If the user confirms, the selected supplier object
            // replaces the current selection.
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            if (win._vm.IsOk)
            {
                SelectTuSupplier = win._vm.SupplierModelItem;
            }
        }
        /// <summary>
        /// 清空供应商
        /// </summary>
        public ICommand ClearComm
        {
            get
            {
                return _clearComm ?? (_clearComm = new RelayCommand(param =>
                {
                    ClearCommFunc();
                }));
            }
        }
        private void ClearCommFunc()
        {
            // The current supplier object is changed in place, not replaced. If it came from
            // TuSupplierList, that list entry loses its code too, and IsSave will then reject the
            // save.
            SelectTuSupplier.SupplierCode = null;
            SelectTuSupplier.SupplierTitle = "";
        }
        /// <summary>
        /// 总金额
        /// </summary>
        public double? TotalMoney
        {
            // Set only by Init for existing receipts. Save computes the stored total from the
            // lines independently.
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
        /// 货品数量
        /// </summary>
        public int? GoodsNum
        {
            // Holds a line count: Init sets it from TotalItems, addGoods adds one per line and
            // IsSave resets it after a merge.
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

        #endregion
    }
}
