/*
 * Backs a goods management screen that shows a category tree beside a paged, filterable list of
 * goods. The constructor builds the tree and loads the first page. InitGoodsType fetches flat
 * categories from StockConnect, copies them into tree nodes and nests them through Bind and
 * FindDownward. The commands open child windows to add or edit categories and goods, toggle or
 * batch-disable goods, import, and export to Excel, then rebuild the tree or reload the list. The
 * selected tree node is shared state: it gives the category filter for each reload and is handed
 * to the child windows, and permission checks pick their authority code from the user's business
 * source, Hotel or Labour.
 */
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.CustomControls;
using System.Collections.ObjectModel;
using MELREVIO.Shared.Utils;
using System.Data;
using StockModels.ModelSet;
using StockModels.PageSplit;
using ALMERO.Common;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.ChildWindow;


namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 货品管理ViewModel
    /// </summary>
    public class GoodsManageVM : BaseViewModel
    {
        #region 字段
        //绑定货品类型列表，去除树形
        private ObservableCollection<GoodsCategoryModel> _goodsTypeList = new ObservableCollection<GoodsCategoryModel>();
        //绑定树形结构列表
        private Model.GoodsTypeTree _selectGoodsTypeTree = new Model.GoodsTypeTree();
        /// <summary>
        /// Top-level nodes of the nested category tree. InitGoodsType replaces this with the
        /// collection Bind returns, so the view binds to whatever instance the property currently
        /// holds.
        /// </summary>
        private ObservableCollection<Model.GoodsTypeTree> _goodsTypeTreeList = new ObservableCollection<Model.GoodsTypeTree>();
        //添加货品类型
        private RelayCommand _addGoodsTypeCommand;
        //修改货品类型
        private RelayCommand _modifyGoodsTypeCommand;
        //删除货品类型
        private RelayCommand _deleteGoodsTypeCommand;
        //添加
        private RelayCommand _addCommand;
        //执行导出操作
        public RelayCommand _ExecExportComm;
        //批量禁用
        private RelayCommand _batchForbidenCommand;
        //查询按钮
        private RelayCommand _goodsSearchCommand;
        //修改按钮
        private RelayCommand _modifyCommand;
        //导入按钮
        private RelayCommand _importCommand;
        //异步线程
        private bool _IsBusy = false;
        //绑定查询条件 货品名称
        private string _goodsKey;
        //是否显示禁用货品
        private bool _isForbidden;
        //货品实体
        private GoodsModel _goodsItem;
        /// <summary>
        /// Rows of the current page; Refresh replaces it with Page.List after each query.
        /// </summary>
        private ObservableCollection<GoodsModel> _goodsList;
        //排序
        private ObservableCollection<TypeName> _sortList;
        //分页实体
        private DataPage<GoodsModel> _page;
        /// <summary>
        /// Nullable so a header check box can show a third, partial state; within this class only
        /// the property accessors touch it.
        /// </summary>
        private bool? _isSelectedAll;
        //选中的货品数据
        private ObservableCollection<object> _selectedGoodsList;
        #endregion 字段

        #region 构造函数
        /// <summary>
        /// 货品管理ViewModel
        /// </summary>
        public GoodsManageVM() 
        {
            // Init runs first so the category tree exists before the first page loads; the first
            // query passes a GoodsModel with no category code set.
            Init();
            Refresh(new GoodsModel(), StockConstants.PageIndex);
        }
        #endregion 构造函数

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // The only sort option added: shown as 货品简码, keyed by GoodsSpell.
            SortList.Add(new TypeName { Name = "货品简码", Id = "GoodsSpell" });
            InitGoodsType();
        }
        #endregion 初始化

        #region 刷新
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(GoodsModel goods, int pageindex)
        {
            // IsBusy is raised before LoadData is called, and the second action passed to LoadData
            // clears it.
            IsBusy = true;
            new AsyncLoadData().LoadData(new Action(() =>
            {
                // The 全部分类 root node created in Bind has code "0"; choosing it sends an empty
                // category code in place of "0".
                goods.CategoryCode = goods.CategoryCode == "0" ? "" : goods.CategoryCode;
                // The keyword is read from the bound GoodsKey when the load runs and overwrites
                // any name the caller set on goods.
                goods.GoodsName = GoodsKey;
                goods.HotelCode = StockUsers.GetStockUser().HotelCode;
                // When disabled goods are hidden, only state 1 is requested; otherwise Refresh
                // leaves GoodsState as the caller built it, and every caller here passes a new
                // GoodsModel.
                if (!IsForbidden)
                {
                    goods.GoodsState = 1;
                }
                // The page index comes from the caller, while the page size comes from
                // StockConstants.PageSize.
                Page = StockConnect.SearchGoodsForList(goods, new StockModels.PageSplit.PageUtil(1) { PageIndex = pageindex, Pagesize = StockConstants.PageSize });
                GoodsList = Page.List;
                // The old rows are gone, so the selection is emptied; otherwise a batch disable
                // could act on rows no longer shown.
                SelectedGoodsList.Clear();
            }), new Action(() =>
            {
                IsBusy = false;
            }));
        }

        /// <summary>
        /// 初始化货品类别的树形结构
        /// </summary>
        public void InitGoodsType()
        {
            try
            {
                string hotelCode = StockUsers.GetStockUser().HotelCode;
                GoodsTypeList = StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel() { HotelCode = hotelCode });
                // Cleared before rebuilding, because this runs again after each category add or
                // edit and would otherwise collect duplicate nodes.
                GoodsTypeTreeList.Clear();
                foreach (var item in GoodsTypeList)
                {
                    // Each flat category becomes one node carrying its own code and its parent's
                    // code; nesting is left to Bind.
                    Model.GoodsTypeTree goodsTypeTree = new Model.GoodsTypeTree();
                    goodsTypeTree.Id = item.Id;
                    goodsTypeTree.Code = item.CategoryCode;
                    goodsTypeTree.Name = item.CategoryName;
                    goodsTypeTree.ParentCode = item.CategoryParentCode;
                    goodsTypeTree.Remark = item.Remark;
                    GoodsTypeTreeList.Add(goodsTypeTree);
                }
                // Bind inserts the 全部分类 root into this flat list and returns a new collection of
                // top-level nodes only, which then becomes the bound tree.
                GoodsTypeTreeList = Bind(GoodsTypeTreeList);
                
            }
            catch (Exception)
            {

                // The exception is rethrown unchanged, so a failed category load propagates out of
                // the constructor.
                throw;
            }
            
        }
        /// <summary>
        /// 树形结构节点查询 返回符合条件的父类
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private Model.GoodsTypeTree FindDownward(ObservableCollection<Model.GoodsTypeTree> nodes, string id)
        {
            // Depth-first search by Code: each node is tested before its TreeList is searched, so
            // the first match in that order wins. Example: [A(code 1, children [B(code 2)])] with
            // id "2" skips A, recurses into A's children and returns B; no match anywhere gives
            // null.
            if (nodes == null)
            {
                return null;
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                // 如果碰到子节点是目标节点，则直接返回
                if (nodes[i].Code == id)
                {
                    return nodes[i];
                }

                var node = FindDownward(nodes[i].TreeList, id);
                if (node != null)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// 树形结构数据格式转化
        /// 此方法无法判定分级，只能区分第一级
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private ObservableCollection<Model.GoodsTypeTree> Bind(ObservableCollection<Model.GoodsTypeTree> nodes)
        {
            // Nodes whose ParentCode is "-1" go into the result; every other node is appended to
            // its parent's TreeList. The parent is searched for in the whole flat list, so input
            // order does not matter, and because node objects are shared, deeper levels nest too.
            // Example: root(0,-1), A(1,-1), B(2, parent 1), C(3, parent 2) yields [root, A], with
            // B under A and C under B. A node whose parent code matches nothing is left out.
            var allNodes = new ObservableCollection<Model.GoodsTypeTree>();
            // The root is inserted into the caller's own list, here GoodsTypeTreeList, and its
            // ParentCode "-1" puts it at the top level.
            nodes.Insert(0, new Model.GoodsTypeTree() { Code = "0", Name = "全部分类", ParentCode = "-1" });
            for (var i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == "-1")
                {
                    allNodes.Add(nodes[i]);
                }
                else
                {
                    var node = FindDownward(nodes, nodes[i].ParentCode.ToString());
                    if (node != null)
                    {
                        node.TreeList.Add(nodes[i]);
                    }
                }
            }

            return allNodes;
        }

        /// <summary>
        /// 数据结构转化
        /// </summary>
        /// <returns></returns>
        private GoodsCategoryModel ConvertModel()
        {
            // Copies the selected node back into a category model for the child windows and the
            // delete call; before any selection this reads the empty node the field starts with.
            return new GoodsCategoryModel
            {
                Id = SelectGoodsTypeTree.Id,
                CategoryCode = SelectGoodsTypeTree.Code,
                CategoryName = SelectGoodsTypeTree.Name,
                CategoryParentCode = SelectGoodsTypeTree.ParentCode,
                Remark = SelectGoodsTypeTree.Remark
            };
        }
        #endregion 刷新

        #region 添加货品分类
        public ICommand AddGoodsTypeCommand
        {
            get
            {
                // Created on first read and reused afterwards; the other cached commands below
                // follow the same pattern.
                return _addGoodsTypeCommand = _addGoodsTypeCommand ?? (_addGoodsTypeCommand = new RelayCommand(param => AddGoodsTypeCom()));
            }
        }
        public void AddGoodsTypeCom()
        {
            var good = ConvertModel();

            // Add mode (true): an empty category is edited, and the selected node, converted by
            // ConvertModel, is passed as the third argument.
            var assignRoom = new ChildWindow.AddGoodsType(new GoodsCategoryModel() { }, true, good);
            assignRoom.ShowDialog();
            // After the dialog closes, whatever its outcome, the selection flag is cleared and the
            // tree is rebuilt from the server.
            SelectGoodsTypeTree.IsSelected = false;
            InitGoodsType();
        }
        #endregion 
        #region 修改货品分类
        public ICommand ModifyGoodsTypeCommand
        {
            get
            {
                return _modifyGoodsTypeCommand = _modifyGoodsTypeCommand ?? (_modifyGoodsTypeCommand = new RelayCommand(param =>ModifyGoodsTypeCom()));
            }
        }

        public void ModifyGoodsTypeCom()
        { if (!SelectGoodsTypeTree.IsSelected)
            {
                NotificationShow.ShowWarningBox("请选择您要修改的货品分类！");
                return;
            }
                if (!SelectGoodsTypeTree.Id.HasValue && SelectGoodsTypeTree.Name.Equals("全部分类"))
            {
                NotificationShow.ShowWarningBox("不允许修改全部分类！");
                return;
            }
            // Edit mode (false) works on the selected category itself, with null as the third
            // argument.
            var assignRoom = new ChildWindow.AddGoodsType(ConvertModel(),false, null);
            assignRoom.ShowDialog();
            // As with adding, the tree is rebuilt after the dialog regardless of what it returned.
            SelectGoodsTypeTree.IsSelected = false;
            InitGoodsType();
        }
        #endregion 
        #region 删除货品分类
        public ICommand DeleteGoodsTypeCommand
        {
            get
            {
                return _deleteGoodsTypeCommand = _deleteGoodsTypeCommand ?? (_deleteGoodsTypeCommand = new RelayCommand(param => DeleteGoodsTypeCom()));
            }
        }

        public void DeleteGoodsTypeCom()
        {
            if (!SelectGoodsTypeTree.IsSelected)
            {
                NotificationShow.ShowWarningBox("请选择您要删除的货品分类！");
                return;
            }
            // Same guard as editing: the 全部分类 root has no Id and can't be deleted.
            if (!SelectGoodsTypeTree.Id.HasValue && SelectGoodsTypeTree.Name.Equals("全部分类"))
            {
                NotificationShow.ShowWarningBox("不允许删除全部分类！");
                return;
            }
            // Any answer other than true, including a closed dialog, cancels the delete.
            if (WUMessageBox.Show(StockConstants.TOOLTIPTITLE, StockConstants.TOOLTIPDEL) != true)
            {
                return;
            }
            // The parent node is found by ParentCode in the bound tree so that, on success, the
            // child can be removed from its TreeList locally without a full rebuild.
            var parentNew = FindDownward(GoodsTypeTreeList, SelectGoodsTypeTree.ParentCode);
            if (!string.IsNullOrEmpty(parentNew.Code) || !string.IsNullOrEmpty(parentNew.Name))
            {
                // The server's reply string decides the notification: SUCCESS also updates the
                // local tree, ERROR2 and unknown replies warn, and Failure shows an error.
                string result = StockConnect.DeleteGoodsCategory(ConvertModel());
                if (result.Equals(StockConstants.SUCCESS))
                {
                    parentNew.TreeList.Remove(SelectGoodsTypeTree);
                    NotificationShow.ShowSuccessBox(result);
                }
                else if (result.Equals(StockConstants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
                }
                else if (result.Equals(StockConstants.Failure))
                {
                    NotificationShow.ShowErrorBox(result);
                }
                else
                {
                    NotificationShow.ShowWarningBox(result);
                }
            }
            // Selection is cleared on every path that reaches here, including a reply that was not
            // a success.
            SelectGoodsTypeTree.IsSelected = false;
        }
        #endregion 

        #region 添加
        public ICommand AddCommand
        {
            get
            {
                return _addCommand = _addCommand ?? (_addCommand = new RelayCommand(param => AddCom()));
            }
        }
        public void AddCom()
        {
            // The authority code checked depends on the business source; a user whose source is
            // neither Hotel nor Labour gets no action and no message.
            if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSourceConstants.Hotel)
            {
                if (StockConnect.UserAuthority(MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId, StockConstants.TSQX0071))
                {
                    // Only the root in the tree, with no children under it, means no categories
                    // exist yet. Example: Count 1 and the root's TreeList empty gives the warning
                    // and no dialog.
                    if (GoodsTypeTreeList.Count() == 1 && GoodsTypeTreeList.Where(x => x.TreeList.Count() == 0).ToList().Count() == 1)
                    {
                        NotificationShow.ShowWarningBox("请添加货品分类！");
                        return;
                    }
                    var good = ConvertModel();

                    // Add mode (true) with a new GoodsModel and the selected category as the third
                    // argument.
                    var goodsAdd = new ChildWindow.AddGoods(new GoodsModel(), true, good);
                    goodsAdd.ShowDialog();
                    // Reloads from the first page, filtered by the selected category.
                    Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSourceConstants.Labour)
            {
                if (StockConnect.UserAuthority(MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0032))
                {
                    // Same empty-tree test as the Hotel branch, under the Labour authority code.
                    if (GoodsTypeTreeList.Count() == 1 && GoodsTypeTreeList.Where(x => x.TreeList.Count == 0).ToList().Count == 1)
                    {
                        NotificationShow.ShowWarningBox("请添加货品分类！");
                        return;
                    }
                    var good = ConvertModel();

                    var goodsAdd = new ChildWindow.AddGoods(new GoodsModel(), true, good);
                    goodsAdd.ShowDialog();
                    Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                }
            }
            
        }
        #endregion 添加
        /// <summary>
        /// 执行导出功能
        /// </summary>
        public ICommand ExecExportComm
        {
            get
            {
                return _ExecExportComm ?? (_ExecExportComm = new RelayCommand(param => exportMethod()));
            }
        }
        /// <summary>
        ///   导出功能
        /// </summary>
        private void exportMethod()
        {
            // Exports under the sheet title 货品管理, using CreateDic for the columns,
            // CreateExportDataSoure for each batch of rows and DataTransformFunc per value; the
            // callback shows a notice that the export runs in the background.
            // CreateExportDataSoure slices its rows in 1000s, the same figure passed here.
            ExportToExcel.ExcelPartial<ImportGoodsModel, List<ImportGoodsModel>>("货品管理", CreateDic(), CreateExportDataSoure, DataTransformFunc,
                    () => { NotificationShow.ShowInformationBox("正在后台导出中，请稍后"); }, null, 1000, 10000);


        }

        /// <summary>
        /// 导出数据源
        /// </summary>
        /// <param name="exeCount"></param>
        /// <returns></returns>
        private List<ImportGoodsModel> CreateExportDataSoure(int exeCount)
        {
            var goodData = new GoodsModel();
            // This mirrors the filter built in Refresh, so the export matches the current
            // category, keyword and disabled-goods setting. The query has no paging, so call
            // exeCount takes its own 1000 rows of the full list.
            goodData.CategoryCode = SelectGoodsTypeTree.Code == "0" ? "" : SelectGoodsTypeTree.Code;
            goodData.GoodsName = GoodsKey;
            goodData.HotelCode = StockUsers.GetStockUser().HotelCode;
            if (!IsForbidden)
            {
                goodData.GoodsState = 1;
            }

            // Worked numbers: exeCount 1 gives rows 0–999; exeCount 3 skips 2000 and takes rows
            // 2000–2999. Each call fetches the whole filtered list before slicing it.
            return StockConnect.SearchImportGoodsForList(goodData).Skip((exeCount - 1) * 1000).Take(1000).ToList();

        }

        /// <summary>
        /// 导出Excel关键字
        /// 注意Linq 中的匿名对象 字典key是匿名对象属性名称（异常处理）及顺序无关
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Keys name the ImportGoodsModel properties to export, and values are the Chinese
            // header text for each column.
            return new Dictionary<string, string>
            {
                {"GoodsName","货品名称"},
                {"GoodsSpell","货品简码"},
                {"CategoryName","货品类别"},
                {"MainUnitName","主单位"},
                {"RelateUnitFirst","副单位(1)"},
                {"RatioFirst","换算比例(1)"},
                {"RelateUnitSecond","副单位(2)"},
                {"RatioSecond","换算比例(2)"},
                {"RelateUnitThird","副单位(3)"},
                {"RatioThird","换算比例(3)"},
                {"BarCode","货品条码"},
                {"Remark","货品规格"},
                {"ExpirationDate","售卖周期"},
                {"MaxInPrice","采购最高限价"},
                {"CostCardStandardPrice","成本卡标准价"},
                {"GoodsState","状态"}
            };
        }

        /// <summary>
        /// Identity transform: every value is exported as fetched and the property name is ignored.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            return value;
        }
        #region 查询
        public ICommand GoodsSearchCommand
        {
            get
            {
                return _goodsSearchCommand = _goodsSearchCommand ?? (_goodsSearchCommand = new RelayCommand(param => GoodsSearchCom()));
            }
        }
        public void GoodsSearchCom()
        {
            // Only the category is set here; the keyword and the disabled-goods flag are read
            // inside Refresh.
            Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
        }
        #endregion 查询

        #region 编辑货品信息
        public ICommand ModifyCommand
        {
            get
            {
                return _modifyCommand = _modifyCommand ?? (_modifyCommand = new RelayCommand(param => ModifyCom()));
            }
        }

        public void ModifyCom()
        {
            // The selected category goes along as the third argument, as in AddCom.
            var good = ConvertModel();
            // Edits the bound GoodsItem; if the view never set one, the getter supplies a new
            // empty GoodsModel.
            var goodsModify = new ChildWindow.AddGoods(GoodsItem, false, good);
            goodsModify.ShowDialog();
            // The list is reloaded only when the dialog reports a result of true.
            if (goodsModify.result)
            {
                Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
            }
        }
        #endregion 修改

        #region 是否禁用
        public GalaSoft.MvvmLight.Command.RelayCommand<GoodsModel> ForbiddenCommand
        {
            get
            {
                // Unlike the cached commands, a new command object is created on every read of
                // this property.
                return new GalaSoft.MvvmLight.Command.RelayCommand<GoodsModel>(ForbiddenCom);
            }
        }

        private void ForbiddenCom(GoodsModel obj)
        {
            if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSourceConstants.Hotel)
            {
                if (StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0072))
                {
                    // Toggle: 0 becomes 1, and any other value becomes 0 (0 disabled, 1 enabled,
                    // per the batch comment below).
                    if (obj.GoodsState == 0)
                    {
                        obj.GoodsState = 1;
                    }
                    else
                    {
                        obj.GoodsState = 0;
                    }
                    // In the Hotel branch the list is reloaded whether or not ModifyGoods reports
                    // success.
                    StockConnect.ModifyGoods(obj);
                    Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSourceConstants.Labour)
            {
                if (StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0033))
                {
                    if (obj.GoodsState == 0)
                    {
                        obj.GoodsState = 1;
                    }
                    else
                    {
                        obj.GoodsState = 0;
                    }
                    // In the Labour branch the returned flag is checked: true shows success and
                    // reloads, false shows 失败 and leaves the list as it is.
                    if (StockConnect.ModifyGoods(obj))
                    {
                        NotificationShow.ShowSuccessBox("成功");
                        Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
                        return;
                    }
                    NotificationShow.ShowWarningBox("失败");
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                }
            }
            
        }

        #endregion

        #region 接口货品信息
        public ICommand ImportCommand
        {
            get
            {
                return _importCommand = _importCommand ?? (_importCommand = new RelayCommand(param => ImportCom()));
            }
        }

        public void ImportCom()
        {
            var goodsImport = new ChildWindow.ImportGoods();
            goodsImport.ShowDialog();
            Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
        }
        #endregion 接口货品信息

        #region 批量禁用
        public ICommand BatchForbidenCommand
        {
            get
            {
                return _batchForbidenCommand = _batchForbidenCommand ?? (_batchForbidenCommand = new RelayCommand(param => BatchForbidenFunc()));
            }
        }

        public void BatchForbidenFunc()
        {
            // An empty selection stops before any permission check or server call.
            if (SelectedGoodsList.Count() <= 0)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请先勾选要用禁用的货品");
                return;
            }
            // Hotel and Labour users need their own authority code; users with any other source
            // skip the check and go on to the batch update.
            if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSourceConstants.Hotel)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0072))
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                    return;
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSourceConstants.Labour)
            {
                if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0033))
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                    return;
                }
            }
            List<GoodsModel> batchForbiden = new List<GoodsModel>();
            foreach (var item in SelectedGoodsList)
            {
                // Items that aren't GoodsModel are skipped. Each payload holds only the Id, state
                // 0, the current user as modifier and the local time, not the whole row.
                GoodsModel model = item as GoodsModel;
                if (null != model)
                {
                    batchForbiden.Add(new GoodsModel
                    {
                        Id = model.Id,
                        GoodsState = 0,   //0:禁用,1:启用
                        Modifier = StockUsers.GetStockUser().UserId,
                        ModifyTime = DateTime.Now,
                    });
                }
            }

            string str = StockConnect.BatchEditGoods(batchForbiden);
            // Success is matched against the literal 成功, not StockConstants.SUCCESS as in the
            // category delete, and only success reloads the list.
            if (str.Equals("成功"))
            {
                NotificationShow.ShowSuccessBox(str);
                Refresh(new GoodsModel() { CategoryCode = SelectGoodsTypeTree.Code }, StockConstants.PageIndex);
            }
            else
            {
                NotificationShow.ShowWarningBox(str);
            }
        }
        #endregion

        #region 绑定属性
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Notifies only on an actual change, so repeated sets of the same value raise no
                // event.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        /// <summary>
        /// 货品名称
        /// </summary>
        public string GoodsKey
        {
            get { return _goodsKey; }
            set
            {
                // Notifies on every set; the new keyword is used at the next Refresh, not
                // immediately.
                _goodsKey = value;
                RaisePropertyChanged("GoodsKey");
            }
        }
        /// <summary>
        /// 是否显示禁用货品
        /// </summary>
        public bool IsForbidden
        {
            get { return _isForbidden; }
            set
            {
                // Read by Refresh and by the export; changing it does not reload the list by
                // itself.
                _isForbidden = value;
                RaisePropertyChanged("IsForbidden");
            }
        }
        /// <summary>
        /// 货品实体
        /// </summary>
        public GoodsModel GoodsItem
        {
            // Lazily created, so ModifyCom always has a model to pass even before a row is bound.
            get { return _goodsItem = _goodsItem ?? (_goodsItem = new GoodsModel()); }
            set
            {
                _goodsItem = value;
                RaisePropertyChanged("GoodsItem");
            }
        }
        /// <summary>
        /// 绑定货品列表
        /// </summary>
        public ObservableCollection<GoodsModel> GoodsList
        {
            // Lazily created empty, so the view has a list to bind before the first load finishes.
            get { return _goodsList = _goodsList ?? (_goodsList = new ObservableCollection<GoodsModel>()); }
            set
            {
                _goodsList = value;
                RaisePropertyChanged("GoodsList");
            }
        }
        /// <summary>
        /// 绑定货品类型列表
        /// </summary>
        public ObservableCollection<GoodsCategoryModel> GoodsTypeList
        {
            get { return _goodsTypeList; }
            set
            {
                _goodsTypeList = value;
                RaisePropertyChanged("GoodsTypeList");
            }
        }
        public Model.GoodsTypeTree SelectGoodsTypeTree
        {
            // Starts as an empty node with IsSelected false, which the category commands treat as
            // nothing selected.
            get { return _selectGoodsTypeTree; }
            set
            {
                _selectGoodsTypeTree = value;
                RaisePropertyChanged("SelectGoodsTypeTree");
            }
        }
        public ObservableCollection<Model.GoodsTypeTree> GoodsTypeTreeList
        {
            get { return _goodsTypeTreeList; }
            set
            {
                _goodsTypeTreeList = value;
                RaisePropertyChanged("GoodsTypeTreeList");
            }
        }
        /// <summary>
        /// 排序集合
        /// </summary>
        public ObservableCollection<TypeName> SortList
        {
            // Lazily created on first read, which happens in Init when the sort option is added.
            get { return _sortList = _sortList ?? (_sortList = new ObservableCollection<TypeName>()); }
            set
            {
                _sortList = value;
                RaisePropertyChanged("SortList");
            }
        }
        /// <summary>
        /// 绑定分页
        /// </summary>
        public DataPage<GoodsModel> Page
        {
            // An empty page stands in until the first query result replaces it.
            get { return _page = _page ?? (_page = new DataPage<GoodsModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 是否全选状态
        /// </summary>
        public bool? IsSelectedAll
        {
            get
            {
                return _isSelectedAll;
            }
            set
            {
                _isSelectedAll = value;
                this.RaisePropertyChanged("IsSelectedAll");
            }
        }

        /// <summary>
        /// 选择的货品列表
        /// </summary>
        public ObservableCollection<object> SelectedGoodsList
        {
            get
            {
                // Refresh clears this instance in place rather than replacing it, so the view's
                // binding keeps pointing at the same collection.
                return _selectedGoodsList = _selectedGoodsList ?? (_selectedGoodsList = new ObservableCollection<object>());
            }
            set
            {
                _selectedGoodsList = value;
                this.RaisePropertyChanged("SelectedGoodsList");
            }
        }
        #endregion 绑定属性
    }
}
