/*
 * Backs a dialog that creates (type 1), edits (type 2) or views (any other type) an opening
 * stock-in document and its goods lines. The constructor stores the header and the type, and Init
 * then loads the warehouse choices, the goods lines and the operation records, and sets which
 * buttons and panels show. Each goods line is hooked to Goods_PropertyChanged, so a new Amount
 * refreshes that line's main-unit amount and a new line TotalMoney refreshes the document total.
 * Saving checks the warehouse and the lines, offers to merge duplicate lines, then calls the add
 * or edit service for the type. On success it sets IsOk and broadcasts a close message through the
 * MVVM Light messenger.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// AddOpentingStockVM.cs：新增或编辑期初入库单的视图模型
    /// 主要功能：
    /// 1. 管理期初入库单的新增、编辑和查看操作
    /// 2. 处理期初入库单主表和明细表的数据操作
    /// 3. 管理商品选择和库存计算
    /// 4. 提供重复商品合并功能
    /// 5. 支持不同操作类型（新增、编辑、查看）的界面展示
    /// 6. 查看期初入库单的详细信息和操作记录
    /// </summary>
    public class AddOpentingStockVM : BaseViewModel
    {
        #region 变量
        /// <summary>
        /// Each command is built on the first read of its property and reused after that.
        /// </summary>
        private RelayCommand _addGoodsCommand;
        private RelayCommand _saveCommand;
        private RelayCommand _removeCommand;
        /// <summary>
        /// 商品总数
        /// </summary>
        private int _goodsNum;
        /// <summary>
        /// 总金额
        /// </summary>
        private long _totalMoney;
        /// <summary>
        /// 仓库集合
        /// </summary>
        private ObservableCollection<WarehouseModel> _WarehouseList;
        /// <summary>
        /// 选中的仓库
        /// </summary>
        private WarehouseModel _SelectedWarehouse;
        /// <summary>
        /// IsOk 是否点击了保存
        /// </summary>
        public bool IsOk { get; set; }
        /// <summary>
        /// 确定按钮的显示隐藏 
        /// </summary>
        private Visibility _IsShowOkBtn;
        /// <summary>
        /// 主表的数据
        /// </summary>
        private OpentingStockModel _opentingStock;

        /// <summary>
        /// 货品集合
        /// </summary>
        private ObservableCollection<OpentingStockDetailModel> _goodsList;

        /// <summary>
        /// 选中的货品数据
        /// </summary>
        private OpentingStockDetailModel _selectedGoodsItem;

        /// <summary>
        /// 是否可编辑
        /// </summary>
        private bool _isEnable;
        
        /// <summary>
        /// 期初入库单记录集合
        /// </summary>
        private ObservableCollection<YWOperateRecordModel> _operaterRecordList;
        /// <summary>
        /// 操作类型1=新增,2=编辑,3=查看
        /// </summary>
        private int _operationType = 1;
        /// <summary>
        /// 是否显示详情窗体
        /// </summary>
        private Visibility _isShowDetail = Visibility.Visible;
        /// <summary>
        /// 是否显示操作记录窗体
        /// </summary>
        private Visibility _isShowRecords = Visibility.Collapsed;

        /// <summary>
        /// 是否查看详情按钮的显示和隐藏
        /// </summary>
        private Visibility _IsShowDetailBtn = Visibility.Collapsed;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="opentingStock">期初入库主表数据</param>
        /// <param name="operationType">操作类型1=新增,2=编辑,3=查看</param>
        public AddOpentingStockVM( OpentingStockModel opentingStock,int operationType)
        {
            // The header has to be set before Init, because Init reads its OpentingStockNo,
            // WarehouseCode and Remark through the backing field.
            OpentingStock = opentingStock;
            // The type has to be stored before Init branches on it. Any value other than 1 or 2
            // takes the read-only view branch.
            _operationType = operationType;
            Init();
        }

        /// <summary>
        /// Init 初始化
        /// </summary>
        private void Init()
        {
            //查询仓库集合
            WarehouseModel warhouseModel = new WarehouseModel
            {
                HotelCode = StockUsers.GetStockUser().HotelCode
            };
            //新增时条件查询启用的数据
            if (_operationType != 3)
            {
                // View mode skips this filter, so a disabled or deleted warehouse still appears
                // and an existing document's warehouse can still be matched.
                warhouseModel.WarehouseState = 1;
                warhouseModel.IsDelete = 0;
            }
            // The warehouse list is limited to the current hotel and to the current user's id. The
            // next call passes it, together with this document's number, to the service that
            // builds the final list.
            var warehouseList = StockConnect.SearchManagerWarehouseByUsidForList(warhouseModel, StockUsers.GetStockUser().UserId);
            //新增时 查出来的仓库在期初入库单中已添加的仓库中删除 得到的新的Warehouse集合 
            warehouseList = StockConnect.GetOpengtingWarehouseList(new OpentingStockModel {
                HotelCode =StockUsers.GetStockUser().HotelCode,
                OpentingStockNo = OpentingStock.OpentingStockNo
            }, warehouseList);

            //插入请选择
            warehouseList.Insert(0, new WarehouseModel { WarehouseName = "请选择", WarehouseCode = null });

            // The placeholder has a null WarehouseCode and sits at index 0, so it is always the
            // first choice shown.
            WarehouseList = warehouseList.ToObservableCollection();
            // For a header with no warehouse code, as on a new document, this matches the
            // placeholder. If nothing matches, the SelectedWarehouse getter later substitutes a
            // fresh model.
            SelectedWarehouse = WarehouseList.FirstOrDefault(x => x.WarehouseCode == _opentingStock.WarehouseCode);
            Remark = OpentingStock.Remark;
            // Add mode starts with no lines and needs no detail load. GoodsList stays as the empty
            // collection that the lazy getter creates.
            if (_operationType == 1)//新增
            {
                IsShowDetailBtn = Visibility.Collapsed;
                IsShowOkBtn = Visibility.Visible;
                IsEnable = true;
            } 
            else if(_operationType==2)//编辑
            {
                IsShowDetailBtn = Visibility.Collapsed;
                IsShowOkBtn = Visibility.Visible;
                IsEnable = true;
                // Edit mode keeps the OK button and editing, and also loads the saved lines so
                // they can be changed.
                LoadDetail();//加载期初入库单详情
            }
            else
            {
                // View mode hides OK and disables editing. Only this mode shows the switch button
                // and loads the operation records.
                IsShowOkBtn = Visibility.Collapsed;
                IsEnable = false;
                LoadDetail();
                //是否显示切换的按钮
                IsShowDetailBtn = Visibility.Visible;
                //加载期初入库单记录
                OperaterRecordList = StockConnect.SearchOperateRecordForList(new YWOperateRecordModel
                {
                    RecordNo = OpentingStock.OpentingStockNo
                });
            }
        }

        /// <summary>
        /// 加载期初入库单详情
        /// </summary>
        private void LoadDetail()
        {
            // Every unit relation is fetched once with an empty filter, and each line then picks
            // its own relations by GoodsCode.
            var goodsUnit = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
            // The lines are loaded by the document number used as OrderNo, and they replace
            // GoodsList through its setter.
            GoodsList = StockConnect.SearchOpentingDetalList(new OpentingStockDetailModel
            {
                OrderNo = OpentingStock.OpentingStockNo
            }).ToObservableCollection();
            // Each line's GoodsCode must have a main unit and a relation for its stored UnitCode
            // in the list, because both lookups dereference the result. The document total then
            // sums every line with a null TotalMoney counted as 0.
            foreach (var item in GoodsList)
            {
                item.UnitList = goodsUnit.Where(x => x.GoodsCode == item.GoodsCode).ToList();
                item.SelectUnit = item.UnitList.Where(x => x.UnitCode == item.UnitCode).FirstOrDefault();
                item.MainUnitName = item.UnitList.Where(x => x.IsMainCode == 1).FirstOrDefault().UnitName;
                // The main-unit amount is the stored amount times the ratio of the line's unit.
                // For example, 5 of a unit with ratio 12 gives 60.
                item.MainUnitAmount = item.Amount * item.UnitList.Where(x => x.UnitCode == item.UnitCode).FirstOrDefault().Ratio;
                // The handler is attached only after these values are set, so none of the
                // assignments above trigger a recalculation.
                item.PropertyChanged += Goods_PropertyChanged;
            }
            //计算总金额
            TotalMoney = GoodsList.Sum(x => x.TotalMoney??0);
            //货品数量
            GoodsNum = GoodsList.Count();
        }

        /// <summary> 
        /// 增加货品命令
        /// </summary>
        public ICommand AddGoodsCommand
        {
            get
            {
                if (_addGoodsCommand == null)
                {
                    _addGoodsCommand = new RelayCommand((parm) =>
                    {
                        AddGoodsCommandFunc();
                    });
                }
                return (System.Windows.Input.ICommand)_addGoodsCommand;
            }
        }
        /// <summary>
        /// 增加货品
        /// </summary>
        private void AddGoodsCommandFunc()
        {
            // ShowDialog blocks until the picker closes, and its view model is read only after
            // that.
            SelectGoodsView selectGoodsWin = new SelectGoodsView(null, false, 1);
            selectGoodsWin.ShowDialog();
            // A State of 1 means the picker was confirmed. Any other state adds nothing.
            if (selectGoodsWin._vm.State == 1)//点了保存按钮
            {
                //已选中的货品
                var selectGoodsList = selectGoodsWin._vm.GoodsInfoUnitList;
                // The unit relations are reloaded on each add, so the new lines use the current
                // list.
                var goodsUnit = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
                foreach (var item in selectGoodsList)
                {
                    OpentingStockDetailModel goods = new OpentingStockDetailModel
                    {
                        UnitList = goodsUnit.Where(x => x.GoodsCode == item.GoodsCode).ToList(),
                        GoodsName = item.GoodsName,
                        GoodsCode = item.GoodsCode,
                    };
                    // The unit flagged as the stock unit is preferred, and the main unit is the
                    // fallback. Each relation needs a non-null IsStockCode, and at least one of
                    // the two units must exist.
                    IEnumerable<GoodsUnitRelaModel> unitList = goods.UnitList.Where(cc => cc.IsStockCode.Value == 1);
                    goods.SelectUnit = unitList.Count() == 0 ? goods.UnitList.Where(cc => cc.IsMainCode == 1).First() : unitList.First();
                    goods.MainUnitName = goods.UnitList.Where(x => x.IsMainCode == 1).FirstOrDefault()?.UnitName;
                    // New lines start at 100 in the selected unit, and the main-unit amount is
                    // derived from it using the selected unit's ratio.
                    goods.Amount = 100;
                    // For example, a selected unit with ratio 12 gives 1200. When the selected
                    // unit is the main unit, 100 is used directly whatever its ratio is.
                    goods.MainUnitAmount = goods.SelectUnit.IsMainCode == 1 ? 100 : (goods.SelectUnit.Ratio ?? 0) * 100;
                    // The handler is attached after Amount is set, so the main-unit amount above
                    // has to be computed by hand.
                    goods.PropertyChanged += Goods_PropertyChanged;
                    GoodsList.Add(goods);
                    // The count is incremented here instead of recounted. TotalMoney is left as it
                    // is, because the new lines have not set a line total.
                    GoodsNum = GoodsNum + 1;
                }
            }
        }

        /// <summary>
        /// 监听货品数量和货品的金额的属性变化  改变总金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Goods_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OpentingStockDetailModel goodModel;
            if ((goodModel = (sender as OpentingStockDetailModel)) != null)
            {
                // Only Amount and TotalMoney are handled, and other properties are ignored. A
                // change of SelectUnit alone does not refresh MainUnitAmount. A change of
                // TotalMoney re-sums every line, with null counted as 0.
                if (e.PropertyName.Equals("Amount"))//如果是数量属性改变
                {
                    // When the selected unit is the main unit, the amount is copied straight
                    // across. Otherwise it is multiplied by the unit's ratio: 3 units with ratio
                    // 12 gives 36 in the main unit. A missing ratio or amount counts as 0.
                    if (goodModel.UnitList.Where(x => x.IsMainCode == 1).FirstOrDefault().UnitCode == goodModel.SelectUnit.UnitCode)
                    {
                        goodModel.MainUnitAmount = goodModel.Amount ?? 0;
                    }
                    else
                    {
                        goodModel.MainUnitAmount = (goodModel.SelectUnit.Ratio ?? 0) * (goodModel.Amount ?? 0);
                    }
                }
                else if (e.PropertyName.Equals("TotalMoney"))//如果是总金额属性改变
                {
                    //计算总金额 
                    TotalMoney = GoodsList.Sum(x => x.TotalMoney??0);
                }
            }
        }
        /// <summary>
        /// 保存命令
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand((parm) =>
                    {
                        SaveCommandFunc();
                    });
                }
                return (System.Windows.Input.ICommand)_saveCommand;
            }
        }
        /// <summary>
        /// 保存命令
        /// </summary>
        private void SaveCommandFunc()
        {
            //校验如果保存为空不允许保存
            if (SelectedWarehouse.WarehouseCode == null)
            {
                // This catches both the placeholder and the fresh model that the getter
                // substitutes when nothing is selected, since their codes are null.
                NotificationShowMessage.NotificationShow.ShowWarningBox("仓库不能为空！");
                return;
            }
            if (GoodsList.Count() <= 0)
            {
                NotificationShowMessage.NotificationShow.ShowWarningBox("货品不能为空");
                return;
            }
            // Lines count as duplicates only when name, code and selected unit all match. The same
            // goods in two different units stays as two lines. Every line needs a SelectUnit for
            // this grouping.
            var repeatGoodsList = GoodsList.GroupBy(p => new { p.GoodsName, p.GoodsCode, p.SelectUnit.UnitCode }).Where(g => g.Count() > 1).Select(g => new { g.Key });
            if (repeatGoodsList != null && repeatGoodsList.Count() > 0)
            {
                // The names are joined with "、", and the trailing separator is trimmed. For
                // example, goods A and B give "A、B".
                string str = "";
                foreach (var item in repeatGoodsList)
                {
                    str = str + item.Key.GoodsName + "、";
                }

                str = str.TrimEnd('、');

                // Only a result of true merges the lines. Any other answer returns without saving,
                // and the list is left unchanged.
                var result = MELREVIO.Controls.CustomControls.UMessageBox.Show("提示", "货品：" + str + "重复，是否自动合并？");
                if (result == true)//需要自动合并
                {
                    foreach (var item in repeatGoodsList)
                    {
                        // Matching here uses code and unit only, not the name that was also part
                        // of the group key.
                        var goodsSelect = GoodsList.Where(x => x.GoodsCode == item.Key.GoodsCode && x.SelectUnit.UnitCode == item.Key.UnitCode).ToList();
                        // The first matching line takes the summed Amount and TotalMoney, and Sum
                        // skips null values. For example, amounts 3 and 5 merge into 8. Both
                        // assignments go through Goods_PropertyChanged, so the first line's
                        // main-unit amount and the document total are recalculated.
                        var goodsAmount = goodsSelect.Sum(x => x.Amount);
                        goodsSelect.FirstOrDefault().Amount = goodsAmount;
                        goodsSelect.FirstOrDefault().TotalMoney = goodsSelect.Sum(x => x.TotalMoney);
                        // The loop starts at index 1, so the first line, which now holds the sums,
                        // is kept and every other match is removed.
                        for (int i = 1; i < goodsSelect.Count(); i++)
                        {
                            GoodsList.Remove(goodsSelect[i]);
                        }
                    }
                    GoodsNum = GoodsList.Count();
                }
                else
                {
                    return;
                }
            }
            // The header is built fresh from the current choices and the current user. Id and the
            // document number are copied only in edit mode, so the service can tell which document
            // it is.
            var openting = new OpentingStockModel
            {
                WarehouseCode = SelectedWarehouse.WarehouseCode,
                Remark = Remark,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                SiteCode = StockUsers.GetStockUser().SiteCode,
                BusinessSource = StockUsers.GetStockUser().BusinessSource,
            };
            // For a type other than 1 or 2, no service is called, and this empty text fails the
            // success check below.
            string returnMsg = "";
            if (_operationType == 1)//新增
            {
                openting.Creater = StockUsers.GetStockUser().UserId;
                returnMsg=StockConnect.AddOpentingStock(openting,GoodsList.ToList());
            }
            else if (_operationType == 2)//编辑
            {
                openting.Id = OpentingStock.Id;
                openting.OpentingStockNo = OpentingStock.OpentingStockNo;
                openting.Modifier = StockUsers.GetStockUser().UserId;
                returnMsg = StockConnect.EditOpentingStock(openting, GoodsList.ToList());
            }

            // Success is recognised only by the exact returned text "成功". Any other text is shown
            // as a warning, and the dialog stays open.
            if (returnMsg.Equals("成功"))
            {
                NotificationShowMessage.NotificationShow.ShowSuccessBox("成功");
                // IsOk is set before the close message is sent, so it is already true when any
                // receiver of that message acts on it.
                IsOk = true;
                //关闭窗体发送消息
                Messenger.Default.Send<string>("AddOpentintStockViewClose");
            }
            else
            {
                NotificationShowMessage.NotificationShow.ShowWarningBox(returnMsg);
            }
        }

        /// <summary>
        /// 删除货品命令
        /// </summary>
        public ICommand RemoveCommand
        {
            get
            {
                if (_removeCommand == null)
                {
                    _removeCommand = new RelayCommand((parm) =>
                    {
                        RemoveCommandFunc();
                    });
                }
                return (System.Windows.Input.ICommand)_removeCommand;
            }
        }
        /// <summary>
        /// 删除货品
        /// </summary>
        private void RemoveCommandFunc()
        {
            // The getter never returns null and substitutes a fresh model when nothing is
            // selected. This check returns early whenever the selected line has no goods code.
            if (SelectedGoodsItem?.GoodsCode == null)
            {
                return;
            }
            // After the removal, both the count and the total are recomputed from the remaining
            // lines.
            GoodsList.Remove(SelectedGoodsItem);
            //计算货品数量
            GoodsNum = GoodsList.Count();
            //计算总金额
            TotalMoney = GoodsList.Sum(x => x.TotalMoney ?? 0);
        }
        /// <summary>
        /// 显示操作记录
        /// </summary>
        public void showRecords()
        {
            // The detail and record panels are switched as a pair, so exactly one of them is
            // visible. The detail panel is the one shown by default.
            IsShowDetail = Visibility.Collapsed;
            IsShowRecords = Visibility.Visible;
        }
        /// <summary>
        /// 显示期初入库单详情
        /// </summary>
        public void showDeatil()
        {
            IsShowDetail = Visibility.Visible;
            IsShowRecords = Visibility.Collapsed;
        }
        #region 属性
        /// <summary>
        /// 商品总数
        /// </summary>
        public int GoodsNum
        {
            get
            {
                return _goodsNum;
            }
            set
            {
                // Change notification is raised on every set, even when the value does not change.
                _goodsNum = value;
                RaisePropertyChanged("GoodsNum");
            }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public long TotalMoney
        {
            get
            {
                return _totalMoney;
            }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// 仓库选择
        /// </summary>
        public ObservableCollection<WarehouseModel> WarehouseList
        {
            get
            {
                // This lazy getter never returns null. Reading it after null was assigned creates
                // a new empty collection.
                return _WarehouseList ?? (_WarehouseList = new ObservableCollection<WarehouseModel>());
            }
            set
            {
                _WarehouseList = value;
                RaisePropertyChanged("WarehouseList");
            }
        }

        /// <summary>
        /// 选中的仓库
        /// </summary>
        public WarehouseModel SelectedWarehouse
        {
            get
            {
                // Substituting a fresh model keeps the save check from dereferencing null when no
                // warehouse was matched or selected.
                return _SelectedWarehouse ?? (_SelectedWarehouse = new WarehouseModel());
            }
            set
            {
                _SelectedWarehouse = value;
                RaisePropertyChanged("SelectedWarehouse");
            }
        }

        /// <summary>
        /// 确定按钮的显示与隐藏
        /// </summary>
        public Visibility IsShowOkBtn
        {
            get
            {
                // Init sets this for every operation type.
                return _IsShowOkBtn;
            }
            set
            {
                _IsShowOkBtn = value;
                RaisePropertyChanged("IsShowOkBtn");
            }
        }



        /// <summary>
        /// 期初入库单主表
        /// </summary>
        public OpentingStockModel OpentingStock
        {
            get
            {
                // Assigning a new header after construction does not rerun Init, so the loaded
                // lists keep the old document's data.
                return _opentingStock;
            }
            set
            {
                _opentingStock = value;
                RaisePropertyChanged("OpentingStock");
            }
        }

        /// <summary>
        /// 货品集合
        /// </summary>
        public ObservableCollection<OpentingStockDetailModel> GoodsList
        {
            get
            {
                // In add mode, the first read creates the empty collection that new goods lines
                // are added to.
                return _goodsList ?? (_goodsList = new ObservableCollection<OpentingStockDetailModel>());
            }
            set
            {
                _goodsList = value;
                RaisePropertyChanged("GoodsList");
            }
        }

        /// <summary>
        /// 选中的货品
        /// </summary>
        public OpentingStockDetailModel SelectedGoodsItem
        {
            get
            {
                // The placeholder model created here is what RemoveCommandFunc rejects through its
                // GoodsCode check.
                return _selectedGoodsItem ?? (_selectedGoodsItem = new OpentingStockDetailModel());
            }
            set
            {
                _selectedGoodsItem = value;
                RaisePropertyChanged("SelectedGoodsItem");
            }
        }

        /// <summary>
        /// 是否可编辑 TRUE可编辑 FALSE 不可编辑  根据单据状态判断只有新增和编辑的状态时为TRUE
        /// </summary>
        public bool IsEnable
        {
            get
            {
                // This defaults to false and is set to true only in add and edit modes.
                return _isEnable;
            }
            set
            {
                _isEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }

        /// <summary>
        /// 期初入库单操作记录集合
        /// </summary>
        public ObservableCollection<YWOperateRecordModel> OperaterRecordList
        {
            get
            {
                // This stays null unless the view branch of Init has loaded the records.
                return _operaterRecordList;
            }
            set
            {
                _operaterRecordList = value;
                RaisePropertyChanged("OperaterRecordList");
            }
        }

        /// <summary>
        /// 是否显示详情窗体
        /// </summary>
        public Visibility IsShowDetail
        {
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
        /// 是否显示操作记录窗体
        /// </summary>
        public Visibility IsShowRecords
        {
            get
            {
                // The records panel starts collapsed and is shown only through showRecords.
                return _isShowRecords;
            }
            set
            {
                _isShowRecords = value;
                RaisePropertyChanged("IsShowRecords");
            }
        }
        /// <summary>
        /// 是否查看详情按钮的显示和隐藏
        /// </summary>
        public Visibility IsShowDetailBtn
        {
            get
            {
                // This defaults to collapsed, and only view mode makes it visible.
                return _IsShowDetailBtn;
            }
            set
            {
                _IsShowDetailBtn = value;
                RaisePropertyChanged("IsShowDetailBtn");
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // The value is copied from the header in Init and sent back with the header on
                // save.
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        #endregion
    }
}
