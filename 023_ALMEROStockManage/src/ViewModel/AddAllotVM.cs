/*
 * Backs the window for creating, viewing or editing a stock transfer document, which moves goods
 * from a source warehouse to a destination warehouse. The constructor's mode number (0 new, 1
 * view, 2 edit) sets which controls show and whether existing detail lines load. It then calls
 * Init, which fills both warehouse lists and, for a given document number, the header, selections
 * and dates. addGoods appends lines from a goods picker, and the grid edits them in
 * AllotDetailList. SaveMethod and ComfirmMethod both run CheckData first, which may merge
 * duplicate lines, then copy the selections into AddAllot, pass header and lines to StockConnect,
 * and on success send "CloseAddAllotWindow" through the MvvmLight messenger.
 */
using ALMERO.Common;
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
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// The view model's state is set up once in the constructor; the mode stored in type later
    /// decides which branch SaveMethod and ComfirmMethod take.
    /// </summary>
    public class AddAllotVM : BaseViewModel
    {
        //单号
        string _allotNo;
        //新增：0，查看：1，修改：2
        int type;

        /// <summary>
        /// Any para other than 1 or 2 acts as new mode: the detail list stays empty and the control
        /// defaults hold. Init runs last in every mode because it reads type to choose the
        /// warehouse filter. _allotNo is stored only in view mode, and showRecords later queries
        /// operation records by it.
        /// </summary>
        public AddAllotVM(string allotNo,int para=0)
        {
            type = para;
            if (para == 1)
            {
                // View mode makes the form read-only: it shows the detail and money parts, hides
                // the OK and add-goods buttons, and disables editing through IsEnabled.
                IsShowDetailBtn = Visibility.Visible;
                IsShowOkBtn = Visibility.Collapsed;
                IsShowMoney = Visibility.Visible;
                IsEnabled = false;
                _allotNo = allotNo;
                AddBtnShow = Visibility.Collapsed;
                // Loads every saved detail line of this document number from StockConnect.
                AllotDetailList = StockConnect.SelectAllotDetailForList(new StockModels.ModelSet.AllotDetailModel() { AllotNo = allotNo });
                // GoodsNum mirrors the line count shown to the user.
                GoodsNum = AllotDetailList.Count();

                foreach (var item in AllotDetailList)
                {
                    // Each loaded line's UnitCode must appear in its own UnitList; First throws
                    // InvalidOperationException otherwise.
                    item.SelectUnit = item.UnitList.Where(cc => cc.UnitCode == item.UnitCode).First();
                    // The ?? binds looser than *, so this is (Ratio * Amount) ?? 0: a ratio of 12
                    // and an amount of 3 give 36, and a null ratio or amount gives 0.
                    item.MainUnitAmount = item.SelectUnit.Ratio * item.Amount ?? 0;
                    // Takes the name of the unit flagged IsMainCode == 1; if no unit carries that
                    // flag the name stays null.
                    item.MainUnitName = item.UnitList.FirstOrDefault(x => x.IsMainCode == 1)?.UnitName;
                }
            }
            // Edit mode loads and prepares the lines exactly as view mode does, but leaves the
            // controls enabled and the button visibilities at their defaults.
            if (para == 2)
            {
                AllotDetailList = StockConnect.SelectAllotDetailForList(new StockModels.ModelSet.AllotDetailModel() { AllotNo = allotNo });
                GoodsNum = AllotDetailList.Count();

                foreach (var item in AllotDetailList)
                {
                    item.SelectUnit = item.UnitList.Where(cc => cc.UnitCode == item.UnitCode).First();
                    item.MainUnitAmount = item.SelectUnit.Ratio * item.Amount ?? 0;
                    item.MainUnitName = item.UnitList.FirstOrDefault(x => x.IsMainCode == 1)?.UnitName;
                }
            }
            Init(allotNo);
        }
        /// <summary>
        /// Builds the destination list from all of the hotel's warehouses and the source list from
        /// only those the current user manages. Each list gets a placeholder entry at index 0. With
        /// a document number it also loads the header and restores its selections, money and times.
        /// </summary>
        public void Init(string allotNo)
        {
            // Both warehouse queries share this filter, keyed on the current user's hotel code.
            StockModels.ModelSet.WarehouseModel warehouseCon = new StockModels.ModelSet.WarehouseModel() { HotelCode = StockUsers.GetStockUser().HotelCode};
            //查看
            if (type != 1)
            {
                // Outside view mode only warehouses with WarehouseState 1 are offered. View mode
                // lists every state, so a saved document's warehouses can still be matched below.
                warehouseCon.WarehouseState = 1;
            }
            // Destination choices are not limited by the user's management rights, unlike the
            // source list built below.
            var inlist = StockConnect.SearchWarehouseForList(warehouseCon);
            // The placeholder has a null WarehouseCode, and that null is how CheckData and
            // addGoods detect that nothing has been chosen yet.
            inlist.Insert(0, new StockModels.ModelSet.WarehouseModel { WarehouseName = "请选择", WarehouseCode = null });
            InWarehouseList = inlist;
            //权限
            var outlist = StockConnect.SearchManagerWarehouseByUsidForList(warehouseCon, StockUsers.GetStockUser().UserId);
            outlist.Insert(0, new StockModels.ModelSet.WarehouseModel { WarehouseName = "请选择", WarehouseCode = null });
            OutWarehouseList = outlist.ToObservableCollection();
            if (!string.IsNullOrEmpty(allotNo))
            {
                AddAllot = StockConnect.SelectAllotByAllotNo(allotNo);
                // Shows the header's stored total rather than summing the lines.
                TotalMoney = (decimal?)AddAllot.TotalMoney;
                // If the saved source warehouse is not among the warehouses this user manages in
                // the current state filter, the "请选择" placeholder is selected instead.
                SelectedOutWarehouse = OutWarehouseList.Where(c => c.WarehouseCode == AddAllot.OutWarehouseCode).FirstOrDefault() ?? OutWarehouseList[0];
                // Unlike the source selection there is no fallback here: if the saved destination
                // is missing from InWarehouseList, First throws.
                SelectedInWarehouse = InWarehouseList.Where(cc => cc.WarehouseCode == AddAllot.InWarehouseCode).First();
                // The explicit cast requires the saved header to carry an AllotTime; a null value
                // throws.
                SelectAllotTime = (DateTime)AddAllot.AllotTime;
                SelectAduitTime = AddAllot.AuditTime;
            }
            else
            {
                // Matching on the Id of element 0 returns element 0 itself, since the scan starts
                // there. Both selections therefore start on the placeholder.
                SelectedOutWarehouse = OutWarehouseList.FirstOrDefault(x => x.Id == OutWarehouseList[0].Id);
                SelectedInWarehouse = InWarehouseList.FirstOrDefault(x => x.Id == InWarehouseList[0].Id);
            }
        }
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        public bool CheckData() {

            // The header checks form an else-if chain, so only the first failure is shown. A
            // failure only clears flag; execution still reaches the amount-text and duplicate
            // checks below, which can prompt or return false on their own.
            bool flag = true;
            // An empty code means the source placeholder (or the initial empty model) is still
            // selected.
            if (string.IsNullOrEmpty(SelectedOutWarehouse.WarehouseCode))
            {
                NotificationShow.ShowWarningBox("调出仓库不能为空！");
                flag = false;
            }
            else if (string.IsNullOrEmpty(SelectedInWarehouse.WarehouseCode))
            {
                NotificationShow.ShowWarningBox("调入仓库不能为空！");
                flag = false;
            }
            else if (SelectedOutWarehouse.WarehouseCode == SelectedInWarehouse.WarehouseCode)
            {
                // Moving stock from a warehouse into itself is rejected by comparing codes, not
                // object references.
                NotificationShow.ShowWarningBox("调出仓库不能和调入仓库一样！");
                flag = false;
            }
            else if (AllotDetailList.Count == 0)
            {
                // A document needs at least one line; the per-line quantity check is reached only
                // when lines exist.
                NotificationShow.ShowWarningBox("请添加货品！");
                flag = false;
            }
            else
            {
                foreach (var item in AllotDetailList)
                {
                    // A line counts as having no quantity when its Amount prints as empty or
                    // equals zero. The loop stops at the first such line, so only one warning
                    // appears however many lines fail.
                    if (string.IsNullOrEmpty(item.Amount.ToString()) || item.Amount == 0)
                    {
                        NotificationShow.ShowWarningBox("请输入调拨数量！");
                        flag = false;
                        break;
                    }
                }
            }
            // amountText is a public field that starts at "0". When it is null, empty or
            // whitespace, the method returns false at once, before duplicates are looked for.
            if (string.IsNullOrWhiteSpace(amountText))
            {
                NotificationShow.ShowWarningBox("请输入调拨数量！");
                return false;
            }
            //判断当前单是否包含重复数据
            var repeatlist = AllotDetailList.GroupBy(p => new { p.GoodsName, p.GoodsCode,p.SelectUnit.UnitCode}).Where(g => g.Count() > 1).Select(g => new { g.Key });
            //当前列表包含重复数据
            if (repeatlist != null && repeatlist.Count()>0)
            {
                // Lines with the same goods name, goods code and selected unit code form a
                // duplicate group. Each group's goods name is joined here with 、 into the prompt
                // text. For duplicate groups A and B, the loop builds "A、B、" and the trim leaves
                // "A、B".
                string key = "";
                foreach (var item in repeatlist)
                {
                    key += item.Key.GoodsName + "、";
                }
                key=key.TrimEnd('、');
                // Declining the merge returns false, so the caller stops and the lines stay as
                // they are. Accepting merges every duplicate group and then continues to the final
                // result.
                if (UMessageBox.Show("提示", "货品：" + key + "重复，是否自动合并？") == true)
                {
                    // repeatlist is a deferred query, so enumerating it here runs the grouping
                    // again. GroupBy reads the whole source when the first group is requested, so
                    // removing lines inside this loop does not change the groups being walked.
                    using (var c = repeatlist.GetEnumerator())
                    {
                        while (c.MoveNext())
                        {
                            var item = c.Current;
                            // Gathers, in list order, every line whose goods code and selected
                            // unit match the group key.
                            var dopbtch = AllotDetailList.Where(x => x.GoodsCode == item.Key.GoodsCode&& x.SelectUnit.UnitCode==item.Key.UnitCode).ToList();
                            //调拨数量
                            dopbtch.FirstOrDefault().Amount = dopbtch.Sum(x => x.Amount);
                            //总金额
                            dopbtch.FirstOrDefault().TotalMoney = dopbtch.Sum(x => x.TotalMoney);
                            // The first matching line keeps the summed Amount and TotalMoney, and
                            // the lines from index 1 onward are removed. For example, amounts 5, 3
                            // and 2 leave one line with 10.
                            for (int i = 1; i < dopbtch.Count(); i++)
                            {
                                AllotDetailList.Remove(dopbtch[i]);
                            }
                        }
                    }
                    // Recounts the lines after removals so the displayed goods count matches the
                    // merged list.
                    GoodsNum = AllotDetailList.Count();
                }
                else
                {
                    return false;
                }
            }
            // Merging does not reset flag, so an earlier header or quantity failure still makes
            // this false.
            return flag;
        }
        #region==========数据绑定==========
        /// <summary>
        /// 调拨明细
        /// </summary>
        ObservableCollection<StockModels.ModelSet.AllotDetailModel> _allotDetailList = new ObservableCollection<StockModels.ModelSet.AllotDetailModel>();
        /// <summary>
        /// The grid binds here; adding or removing items notifies through the ObservableCollection
        /// itself, while replacing the whole collection raises this property's change.
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.AllotDetailModel> AllotDetailList
        {
            get { return _allotDetailList; }
            set
            {
                _allotDetailList = value;
                RaisePropertyChanged("AllotDetailList");
            }
        }
        /// <summary>
        /// 调拨详情选中行
        /// </summary>
        object _selectAllotDetail;
        public object SelectAllotDetail
        {
            get { return _selectAllotDetail; }
            set
            {
                _selectAllotDetail = value;
                RaisePropertyChanged("SelectAllotDetail");
            }
        }
        /// <summary>
        /// 调拨数量
        /// </summary>
        public string amountText = "0";
        /// <summary>
        /// 调出仓库，选中名称
        /// </summary>
        StockModels.ModelSet.WarehouseModel _SelectedOutWarehouse = new StockModels.ModelSet.WarehouseModel();
        /// <summary>
        /// Starts as an empty model whose WarehouseCode is null until Init selects an entry.
        /// SaveMethod and ComfirmMethod copy its code into AddAllot.OutWarehouseCode.
        /// </summary>
        public StockModels.ModelSet.WarehouseModel SelectedOutWarehouse
        {
            get { return _SelectedOutWarehouse; }
            set
            {
                _SelectedOutWarehouse = value;
                RaisePropertyChanged("SelectedOutWarehouse");

            }
        }
        /// <summary>
        /// 调入仓库，选中名称
        /// </summary>
        StockModels.ModelSet.WarehouseModel _SelectedInWarehouse = new StockModels.ModelSet.WarehouseModel();
        /// <summary>
        /// Same pattern as the source selection; its code is copied into AddAllot.InWarehouseCode
        /// on save and confirm.
        /// </summary>
        public StockModels.ModelSet.WarehouseModel SelectedInWarehouse
        {
            get { return _SelectedInWarehouse; }
            set
            {
                _SelectedInWarehouse = value;
                RaisePropertyChanged("SelectedInWarehouse");

            }
        }

        /// <summary>
        /// 调出仓库集合
        /// </summary>
        ObservableCollection<StockModels.ModelSet.WarehouseModel> _OutWarehouseList = new ObservableCollection<StockModels.ModelSet.WarehouseModel>();
        /// <summary>
        /// Placeholder first, then the warehouses the user manages; replaced as a whole by Init.
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.WarehouseModel> OutWarehouseList
        {
            get { return _OutWarehouseList; }
            set
            {
                _OutWarehouseList = value;
                RaisePropertyChanged("OutWarehouseList");
            }
        }
        /// <summary>
        /// 调入仓库集合
        /// </summary>
        ObservableCollection<StockModels.ModelSet.WarehouseModel> _InWarehouseList = new ObservableCollection<StockModels.ModelSet.WarehouseModel>();
        /// <summary>
        /// Placeholder first, then the hotel's warehouses under the state filter chosen in Init.
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.WarehouseModel> InWarehouseList
        {
            get { return _InWarehouseList; }
            set
            {
                _InWarehouseList = value;
                RaisePropertyChanged("InWarehouseList");
            }
        }

        /// <summary>
        /// 调拨单主表实体
        /// </summary>
        StockModels.ModelSet.AllotModel _addAllot = new StockModels.ModelSet.AllotModel();
        /// <summary>
        /// A fresh empty header for new documents, replaced by the loaded one in Init. The save and
        /// confirm paths write the selected warehouses, time, state and user fields into it before
        /// sending it.
        /// </summary>
        public StockModels.ModelSet.AllotModel AddAllot
        {
            get => _addAllot;
            set
            {
                _addAllot = value;
                RaisePropertyChanged("AddAllot");
            }
        }
        /// <summary>
        /// 调拨时间
        /// </summary>
        private DateTime _selectTime = DateTime.Now;
        /// <summary>
        /// Defaults to the moment the view model is created; Init overwrites it from a loaded
        /// header, and save and confirm copy it into AllotTime.
        /// </summary>
        public DateTime SelectAllotTime
        {
            get { return _selectTime; }
            set
            {
                _selectTime = value;
                RaisePropertyChanged("SelectAllotTime");

            }
        }
        /// <summary>
        /// 审核时间
        /// </summary>
        private DateTime? _SelectAduitTime;
        /// <summary>
        /// Loaded from the header's AuditTime; neither save path writes it back.
        /// </summary>
        public DateTime? SelectAduitTime
        {
            get { return _SelectAduitTime; }
            set
            {
                _SelectAduitTime = value;
                RaisePropertyChanged("SelectAduitTime");

            }
        }
        /// <summary>
        /// 列表详情
        /// </summary>
        Visibility _isShowDetail;
        /// <summary>
        /// showDeatil and showRecords always set this and IsShowRecords to opposite values, so only
        /// one of the two panels is visible.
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
        /// 详情按钮是否显示
        /// </summary>
        Visibility _IsShowDetailBtn = Visibility.Collapsed;
        /// <summary>
        /// Collapsed by default; only the view-mode constructor branch makes it visible.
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
        /// <summary>
        /// 确定按钮显示
        /// </summary>
        Visibility _IsShowOkBtn;
        /// <summary>
        /// Left at Visibility's default value, Visible, unless view mode collapses it.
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
        /// 操作记录显示
        /// </summary>
        Visibility _isShowRecords= Visibility.Collapsed;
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
        /// 添加物品按钮显示
        /// </summary>
        Visibility _AddBtnShow;
        /// <summary>
        /// Also defaults to Visible; view mode collapses it so no goods can be added to a read-only
        /// document.
        /// </summary>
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
        ObservableCollection<StockModels.ModelSet.YWOperateRecordModel> _operaterRecordList;
        /// <summary>
        /// Stays null until showRecords loads the records for _allotNo.
        /// </summary>
        public ObservableCollection<StockModels.ModelSet.YWOperateRecordModel> OperaterRecordList
        {
            get { return _operaterRecordList; }
            set
            {
                _operaterRecordList = value;
                RaisePropertyChanged("OperaterRecordList");
            }
        }
        /// <summary>
        /// 添加的货品数量
        /// </summary>
        int _GoodsNum;
        /// <summary>
        /// Set to the line count on load and after merging; addGoods raises it by one for each
        /// appended line.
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
        /// 单据总价
        /// </summary>
        decimal? _TotalMoney=0;
        /// <summary>
        /// Starts at 0, is overwritten by the loaded header's total, and grows in addGoods by each
        /// new line's TotalMoney. Nullable addition turns the sum null if either side is null.
        /// </summary>
        public decimal? TotalMoney
        {
            get { return _TotalMoney; }
            set
            {
                _TotalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// Collapsed unless the constructor runs in view mode.
        /// </summary>
        Visibility _IsShowMoney= Visibility.Collapsed;
        public Visibility IsShowMoney
        {
            get { return _IsShowMoney; }
            set
            {
                _IsShowMoney = value;
                RaisePropertyChanged("IsShowMoney");
            }
        }
        //是否可编辑
        private bool _IsEnabled=true;
        /// <summary>
        /// False only in view mode, which makes the bound inputs read-only.
        /// </summary>
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        #endregion=======数据绑定===========

        #region========command===

        RelayCommand _SaveComm;
        public ICommand SaveComm
        {
            // The command is created on first access and cached, so every binding shares one
            // instance.
            get { return _SaveComm ?? (_SaveComm = new RelayCommand(param => SaveMethod())); }
        }
        /// <summary>
        /// Saves without posting stock. New mode inserts the header and lines through
        /// SaveAllotAndDetail, edit mode updates them through UpdateAllotAndDetail, and both set
        /// state 填写单. Any other mode does nothing after validation.
        /// </summary>
        public void SaveMethod()
        {
            if (!CheckData())
            {
                return;
            }
            try
            {
                switch (type)
                {
                    case 0:
                        //添加数据
                        AddAllot.OutWarehouseCode = this.SelectedOutWarehouse.WarehouseCode;
                        // IsConfirm is set to 0 on every save and confirm path in this class.
                        AddAllot.InWarehouseCode = this.SelectedInWarehouse.WarehouseCode;
                        AddAllot.IsConfirm = 0;
                        AddAllot.AllotTime = SelectAllotTime;
                        AddAllot.AllotState = (short)AllotState.填写单;
                        // Only new documents get their business source, creator, site and hotel
                        // stamped from the current user.
                        AddAllot.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                        AddAllot.Creater = StockUsers.GetStockUser().UserId;
                        AddAllot.SiteCode = StockUsers.GetStockUser().SiteCode;
                        AddAllot.HotelCode = StockUsers.GetStockUser().HotelCode;
                        //保存
                        if (StockConnect.SaveAllotAndDetail(AddAllot, AllotDetailList.ToList(), StockUsers.GetStockUser().UserId))
                        {
                            // A false return leaves the window open and shows
                            // StockConstants.Failure instead.
                            NotificationShow.ShowSuccessBox("成功！");
                            // The close message is sent only when the save succeeded.
                            Messenger.Default.Send("CloseAddAllotWindow");
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                    // The edit path records only the current user as Modifier; creator, site,
                    // hotel and source keep their loaded values.
                    case 2:
                        AddAllot.OutWarehouseCode = this.SelectedOutWarehouse.WarehouseCode;
                        AddAllot.InWarehouseCode = this.SelectedInWarehouse.WarehouseCode;
                        AddAllot.IsConfirm = 0;
                        AddAllot.AllotTime = SelectAllotTime;
                        AddAllot.AllotState = (short)AllotState.填写单;
                        AddAllot.Modifier = StockUsers.GetStockUser().UserId;
                        if (StockConnect.UpdateAllotAndDetail(AddAllot, AllotDetailList.ToList(), StockUsers.GetStockUser().UserId))
                        {
                            NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send("CloseAddAllotWindow");
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception whose message contains "库存不足" is shown to the user as a warning.
                // Any other exception is rethrown, and throw; keeps the original stack trace.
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

        RelayCommand _ConfirmComm;
        public ICommand ConfirmComm
        {
            get { return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(param => ComfirmMethod())); }
        }
        /// <summary>
        /// Confirms the transfer and posts stock. It first runs a permission check, then
        /// validation, then saves through SaveAllotStockRecord with state 青菜出库. A successful save
        /// is followed by printing the bill.
        /// </summary>
        public void ComfirmMethod()
        {
            //权限验证
            if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSource.系统内部)
            {
                // Which permission code is checked depends on the user's business source. A user
                // lacking it must pass the modal VerifyAuthority dialog, owned by the main window,
                // and only IsSuccess lets the confirm continue.
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0077))
                {
                    VerifyAuthority par = new VerifyAuthority(new string[] { StockConstants.TSQX0077 }, StockUsers.GetStockUser().HotelCode);
                    par.Owner = Application.Current.MainWindow;
                    par.ShowDialog();
                    if (!par.IsSuccess)
                    {
                        return;
                    }
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSource.酒店)
            {
                // Users whose business source is neither of the two values skip the permission
                // check entirely and go straight to validation.
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0038))
                {
                    VerifyAuthority par = new VerifyAuthority(new string[] { StockConstants.CYTSQX0038 }, StockUsers.GetStockUser().HotelCode);
                    par.Owner = Application.Current.MainWindow;
                    par.ShowDialog();
                    if (!par.IsSuccess)
                    {
                        return;
                    }
                }
            }
            // Validation runs after the permission step, so the authority dialog appears before
            // any data warnings.
            if(!CheckData())
            {
                return;
            }
            try
            {
                // isSuccess stays false in view mode and any other mode, and in that case printing
                // is skipped.
                bool isSuccess = false;
                string newAllotNo = "";
                switch (type)
                {
                    //记账
                    case 0:
                        //添加数据
                        AddAllot.OutWarehouseCode = this.SelectedOutWarehouse.WarehouseCode;
                        AddAllot.InWarehouseCode = this.SelectedInWarehouse.WarehouseCode;
                        AddAllot.IsConfirm = 0;
                        AddAllot.AllotTime = SelectAllotTime;
                        AddAllot.AllotState = (short)AllotState.青菜出库;
                        AddAllot.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                        AddAllot.Creater = StockUsers.GetStockUser().UserId;
                        AddAllot.SiteCode = StockUsers.GetStockUser().SiteCode;
                        AddAllot.HotelCode = StockUsers.GetStockUser().HotelCode;
                        //保存
                        isSuccess = StockConnect.SaveAllotStockRecord(AddAllot, AllotDetailList.ToList(), StockUsers.GetStockUser().UserId, 0,out newAllotNo);
                        if (isSuccess)
                        {
                            // The document number generated by the save is stored in the header
                            // before printing, so AllotBillPrint receives it. In edit mode the
                            // loaded number is kept and the out value is not used.
                            this.AddAllot.AllotNo = newAllotNo;
                            NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send("CloseAddAllotWindow");
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                    // Edit mode calls the same save with 1 instead of 0. Unlike SaveMethod's edit
                    // path, it also overwrites the creator, site, hotel and business source with
                    // the current user's values.
                    case 2:
                        AddAllot.OutWarehouseCode = this.SelectedOutWarehouse.WarehouseCode;
                        AddAllot.InWarehouseCode = this.SelectedInWarehouse.WarehouseCode;
                        AddAllot.IsConfirm = 0;
                        AddAllot.AllotTime = SelectAllotTime;
                        AddAllot.AllotState = (short)AllotState.青菜出库;
                        AddAllot.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                        AddAllot.Creater = StockUsers.GetStockUser().UserId;
                        AddAllot.SiteCode = StockUsers.GetStockUser().SiteCode;
                        AddAllot.HotelCode = StockUsers.GetStockUser().HotelCode;
                        //保存
                        isSuccess = StockConnect.SaveAllotStockRecord(AddAllot, AllotDetailList.ToList(), StockUsers.GetStockUser().UserId, 1,out newAllotNo);
                        if (isSuccess)
                        {
                            NotificationShow.ShowSuccessBox("成功！");
                            Messenger.Default.Send("CloseAddAllotWindow");
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(StockConstants.Failure);
                        }
                        break;
                    default:
                        break;
                }
                //打印
                if (isSuccess)
                {
                    // Printing happens after the success and close messages. An exception thrown
                    // here goes to the same catch as a save failure.
                    StockConnect.AllotBillPrint(AddAllot);
                }
            }
            catch (Exception ex)
            {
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

        RelayCommand _AddGoods;
        public ICommand AddGoodsComm
        {
            get { return _AddGoods ?? (_AddGoods = new RelayCommand(param => addGoods())); }
        }
        /// <summary>
        /// Requires a chosen source warehouse, opens the goods picker modally for it, and appends
        /// one detail line per picked goods item. Lines are added only when the picker's view model
        /// reports State 1. Duplicates are not checked here; CheckData merges them later.
        /// </summary>
        public void addGoods()
        {
            // A null code means the source placeholder is still selected.
            if (SelectedOutWarehouse.WarehouseCode == null)
            {
                NotificationShow.ShowWarningBox("请选择调出仓库！");
                return;
            }
            SelectGoodsView _selectDlg = new SelectGoodsView(SelectedOutWarehouse.WarehouseCode,false,0) ;
            _selectDlg.ShowDialog();
            if (_selectDlg._vm.State==1)
            {
                ObservableCollection<StockModels.ModelSet.GoodsCategoryInfoUnitModel> newGoodsList = _selectDlg._vm.GoodsInfoUnitList;
                // Loads all goods-unit relations once with an empty filter model; each new line
                // then keeps only the relations of its own goods code.
                var unitlist=StockConnect.SearchGoodsUnitRelaForList(new StockModels.ModelSet.GoodsUnitRelaModel());
                foreach (var item in newGoodsList)
                {
                    StockModels.ModelSet.AllotDetailModel model = new StockModels.ModelSet.AllotDetailModel();
                    model.UnitList = unitlist.Where(x => x.GoodsCode == item.GoodsCode).ToList();
                    model.GoodsName = item.GoodsName;
                    model.GoodsCode = item.GoodsCode;
                    var goodsUnitList = item.GoodsUnitRelaList.Where(cc => cc.IsStockCode == 1);
                    // The unit is the first one the picked goods flags IsStockCode == 1. If there
                    // is none, it falls back to the first unit in UnitList flagged IsMainCode ==
                    // 1, and First throws if that is missing too.
                    model.SelectUnit = goodsUnitList.Count() == 0 ? model.UnitList.Where(cc => cc.IsMainCode == 1).First() : goodsUnitList.First();
                    // Here the main unit name is the selected unit's name, whereas loaded lines
                    // look up the unit flagged IsMainCode.
                    model.MainUnitName = model.SelectUnit.UnitName;
                    // New lines start with Amount at 100, and MainUnitAmount is 100 times the
                    // selected unit's ratio.
                    model.MainUnitAmount = 100 * model.SelectUnit.Ratio ?? 0;
                    // For example, a selected unit with Ratio 12 gives MainUnitAmount 1200, and a
                    // null Ratio gives 0.
                    model.Amount = 100;

                    AllotDetailList.Add(model);
                    // GoodsNum is kept in step by increments here rather than by recounting the
                    // list.
                    GoodsNum += 1;
                    TotalMoney += model.TotalMoney;
                }
            }
        }

        RelayCommand _OperationComm;
        public ICommand OperationComm
        {
            get { return _OperationComm ?? (_OperationComm = new RelayCommand(param => showRecords())); }
        }
        /// <summary>
        /// Swaps the detail panel for the records panel and queries operation records whose
        /// RecordNo is _allotNo, which the constructor sets only in view mode.
        /// </summary>
        public void showRecords()
        {
            IsShowDetail = Visibility.Collapsed;
            IsShowRecords = Visibility.Visible;
            OperaterRecordList = StockConnect.SearchOperateRecordForList(new StockModels.ModelSet.YWOperateRecordModel() { RecordNo = _allotNo });
        }
        RelayCommand _DetailComm;
        public ICommand DetailComm
        {
            get { return _DetailComm ?? (_DetailComm = new RelayCommand(param => showDeatil())); }
        }
        /// <summary>
        /// Swaps back to the detail panel; the record list already loaded is kept.
        /// </summary>
        public void showDeatil()
        {
            IsShowDetail = Visibility.Visible;
            IsShowRecords = Visibility.Collapsed;
        }
        RelayCommand _deleteComm;
        public ICommand DeleteComm
        {
            get { return _deleteComm ?? (_deleteComm = new RelayCommand(param => deleteComm())); }
        }
        public void deleteComm()
        {
        }

        #endregion
    }
}
