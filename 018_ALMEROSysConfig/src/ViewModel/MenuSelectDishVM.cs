/*
 * Builds a dish picker for one business site. It holds a dish-type tree and a list of orderable
 * dishes that can be narrowed by tree node or by text. Init loads both from SysConnect.
 * AllDishList keeps the full result, and DishList is what the view shows; Search and SearchBy
 * rebuild DishList from AllDishList. Each of these filters also clears SelectDishesItemList and
 * resets IsAllChecked to false, so a selection never carries over to a newly filtered list. The
 * tree starts as a flat list of DeptsTree nodes, which Bind and FindDownward link into
 * parent-child form under an added root whose code "0" stands for all categories.
 */
using ALMERO.Common;
using ALMERO.Common.Control;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALMERO.SysConfig.ViewModel
{
    public class MenuSelectDishVM : BaseViewModel
    {
        #region Feild
        /// <summary>
        /// Accumulator for the type codes collected by GetDishTypeList. It is shared across calls,
        /// so it has to be cleared before each collection, as Search does.
        /// </summary>
        List<String> strList = new List<string>();
        /// <summary>
        /// Sent as WxOrderType in both dish queries.
        /// </summary>
        private short? Type;
        /// <summary>
        /// A value of 1 selects the looser dish query in Init; any other value applies the stricter
        /// one.
        /// </summary>
        private Int32 _isAlternativeDish;
        private ObservableCollection<SelectDishInfoModel> _AllDishList = new ObservableCollection<SelectDishInfoModel>();
        private ObservableCollection<SelectDishInfoModel> _DishList = new ObservableCollection<SelectDishInfoModel>();
        private Nullable<Boolean> _IsAllChecked;
        private ObservableCollection<DishTypeModel> _dishTypelList;
        private ObservableCollection<DeptsTree> _treeViewList = new ObservableCollection<DeptsTree>();
        private ObservableCollection<Object> _SelectDishesItemList;
        private DishUnitModel _selctedDishUnit;
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="selectBusinessSiteInfo"></param>
        public MenuSelectDishVM(YUSubjectionBusiness selectBusinessSiteInfo, short? type, Int32 isAlternativeDish = 0)
        {
            // The site is set before Init, which reads its hotel and site codes. If the argument
            // is null, the getter supplies an empty YUSubjectionBusiness instead.
            SelectBusinessSiteInfo = selectBusinessSiteInfo;
            Type = type;
            _isAlternativeDish = isAlternativeDish;
            Init();
        }

        /// <summary>
        /// 初始化菜品列表
        /// </summary>
        public void Init()
        {
            #region 菜品类别树
            // Only dish types with IsDelete 0 for this site and hotel are loaded into the tree.
            ObservableCollection<DishTypeModel> dishTypeModels = SysConnect.SearchDishType(new DishTypeModel { IsDelete = 0, SiteCode = SelectBusinessSiteInfo.SiteCode, HotelCode = SelectBusinessSiteInfo.HotelCode });
            InitTree(dishTypeModels);
            #endregion
            //初始化全部菜品并拷贝至菜品List中 
            ObservableCollection<SelectDishInfoModel> temp = new ObservableCollection<SelectDishInfoModel>();
            // Both branches ask for undeleted, shelved dishes of this order type and keep only
            // IsPackage 0. The second branch also sends IsWeighDish 0 and drops dishes with
            // IsTemporary 1, so those restrictions apply only when _isAlternativeDish is not 1.
            if (_isAlternativeDish == 1)
            {
                var tmp = SysConnect.SelectDishTable(new DishModel
                                                        {
                                                            HotelCode = SelectBusinessSiteInfo.HotelCode,
                                                            SiteCode = SelectBusinessSiteInfo.SiteCode,
                                                            DishName = null,
                                                            DishTypeCode = null,
                                                            IsDelete = 0,
                                                            IsHitShelve = 1,
                                                            WxOrderType = Type,
                                                        });
                temp = tmp.Where(x => x.IsPackage == 0).ToObservableCollection();
            }
            else
            {
                var tmp = SysConnect.SelectDishTable(new DishModel
                                                        {
                                                            HotelCode = SelectBusinessSiteInfo.HotelCode,
                                                            SiteCode = SelectBusinessSiteInfo.SiteCode,
                                                            DishName = null,
                                                            DishTypeCode = null,
                                                            IsDelete = 0,
                                                            IsHitShelve = 1,
                                                            IsWeighDish=0,
                                                            WxOrderType = Type,
                                                        });
                temp = tmp.Where(x => x.IsPackage == 0 && x.IsTemporary != 1).ToObservableCollection();
            }
            AllDishList = temp;
            // DishList is filled from AllDishList through Copy. The filters below always read
            // AllDishList, which stays the unfiltered source.
            DishList = AllDishList.Copy();
            IsAllChecked = false;
        }


        /// <summary>
        /// 根据菜品名搜索
        /// </summary>
        /// <param name="dishName"></param>
        public void SearchBy(string dishName)
        {
            // Null or empty text leaves DishList as it is rather than restoring the full list, but
            // the selection is still cleared below.
            if (!String.IsNullOrEmpty(dishName))
            {
                // A dish matches when DishName or DishNumber contains the text as typed, or
                // ShortName contains it ignoring case. For example, "ab" matches a short name
                // "ABC" but not a dish name "ABC".
                var temp = AllDishList.Where(x => x.DishName.Contains(dishName) || x.ShortName.ToLower().Contains(dishName.ToLower()) || x.DishNumber.Contains(dishName)).ToList().Copy();
                DishList = temp.ToObservableCollection();
            }
            IsAllChecked = false;
            SelectDishesItemList.Clear();
        }

        /// <summary>
        /// 初始化菜品类型树列表
        /// </summary>
        private void InitTree(ObservableCollection<DishTypeModel> dishTypeModels)
        {

            //拼接菜品类别树 
            foreach (DishTypeModel item in dishTypeModels)
            {
                // Each dish type becomes a DeptsTree node: TypeCode becomes DeptCode and
                // ParentCode becomes ParentId, which Bind uses for linking.
                var Tree = new DeptsTree();
                Tree.Id = item.Id;
                Tree.DeptCode = item.TypeCode;
                Tree.DeptName = item.TypeName;
                Tree.ParentId = item.ParentCode;
                Tree.Remark = item.Remark;
                // Nodes are appended to the current TreeViewList, which Bind then replaces with
                // only the root nodes.
                TreeViewList.Add(Tree);
            }
            TreeViewList = Bind(TreeViewList);

        }


        #region 加载菜品类型树列表 父子关系
        private ObservableCollection<DeptsTree> Bind(ObservableCollection<DeptsTree> nodes)
        {
            ObservableCollection<DeptsTree> treeNodes = new ObservableCollection<DeptsTree>();
            // Adds the root first, with code "0" and parent "-1"; Search treats code "0" as all
            // dishes.
            nodes.Insert(0, new DeptsTree { DeptCode = "0", DeptName = "所有分类", ParentId = "-1" });
            for (int i = 0; i < nodes.Count; i++)
            {
                // Nodes with parent "-1" become roots. Every other node is attached as a child of
                // the node whose DeptCode equals its ParentId, so a type with ParentCode "0" lands
                // under the added root. A node whose parent code matches no node is left out of
                // the returned tree.
                if (nodes[i].ParentId == "-1")
                {
                    treeNodes.Add(nodes[i]);
                    continue;
                }
                // The parent is looked up in the flat list, which holds every node, so a child
                // listed before its parent is still attached to the same parent object.
                DeptsTree node = FindDownward(nodes, nodes[i].ParentId.ToString());
                if (node != null)
                {
                    node.DeptsTreeList.Add(nodes[i]);
                }
            }
            return treeNodes;
        }

        /// <summary>
        /// 向下查找
        /// </summary>
        /// <returns>The downward.</returns>
        /// <param name="nodes">Nodes.</param>
        /// <param name="id">Identifier.</param>
        private DeptsTree FindDownward(ObservableCollection<DeptsTree> nodes, string id)
        {
            // Depth-first search: checks each node, then that node's children, and returns the
            // first node whose DeptCode equals id. Returns null when no node matches or the list
            // is null.
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].DeptCode == id)
                    return nodes[i];
                DeptsTree dept = FindDownward(nodes[i].DeptsTreeList, id);
                if (dept != null)
                    return dept;
            }
            return null;
        }
        #endregion 

        /// <summary>
        /// 获取当前菜品父编码下所有子菜品集合
        /// </summary>
        /// <param name="deptsTree"></param>
        private List<String> GetDishTypeList(DeptsTree deptsTree)
        {
            // Adds this node's code, then each leaf child's code, recursing into children that
            // have children of their own. Example: A with leaf child B and child C, where C has
            // leaf D, yields A, B, C, D.
            strList.Add(deptsTree.DeptCode);
            foreach (var Cur in deptsTree.DeptsTreeList)
            {
                if (Cur.DeptsTreeList.Count > 0)
                {
                    GetDishTypeList(Cur);
                }
                else
                {
                    strList.Add(Cur.DeptCode);
                }
            }
            // Returns the shared strList itself, not a new list.
            return strList;
        }

        /// <summary>
        /// 核心搜索
        /// </summary>
        /// <param name="deptsTree"></param>
        public void Search(DeptsTree deptsTree)
        {
            //搜索非全部菜品项
            if (deptsTree.DeptCode != "0")
            {
                // Clears the shared accumulator, then collects the chosen node's code and every
                // code below it. Only dishes whose DishTypeCode is in that set are kept.
                strList.Clear();
                GetDishTypeList(deptsTree);
                var temp = AllDishList.Where(x => strList.Contains(x.DishTypeCode)).ToList().Copy();
                DishList = temp.ToObservableCollection();
            }
            else
            {
                // The root with code "0" shows every loaded dish.
                DishList = AllDishList.Copy();
            }
            //清除已选菜品
            SelectDishesItemList.Clear();
            // The selection and the select-all flag are reset after every tree search, whichever
            // branch ran.
            IsAllChecked = false;
        }

        #region  属性
        /// <summary>
        /// Nullable select-all flag. This class sets it only to false, on load and after each
        /// filter.
        /// </summary>
        public Nullable<Boolean> IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        public ObservableCollection<DishTypeModel> DishTypelList
        {
            get
            {
                return _dishTypelList ?? (_dishTypelList = new ObservableCollection<DishTypeModel>());
            }
            set
            {
                this._dishTypelList = value;
                RaisePropertyChanged("DishTypelList");
            }
        }

        /// <summary>
        /// 所有菜品列表
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> AllDishList
        {
            get
            {
                return this._AllDishList;
            }
            set
            {
                this._AllDishList = value;
                RaisePropertyChanged("AllDishList");
            }
        }

        /// <summary>
        /// 支持查询的菜品
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> DishList
        {
            get
            {
                return this._DishList;
            }
            set
            {
                this._DishList = value;
                RaisePropertyChanged("DishList");
            }
        }


        /// <summary>
        /// 选中菜品集合
        /// </summary>
        public ObservableCollection<Object> SelectDishesItemList
        {
            // Selected rows, held as object. Created empty on first access and cleared by Search
            // and SearchBy.
            get { return _SelectDishesItemList ?? (_SelectDishesItemList = new ObservableCollection<Object>()); }
            set
            {
                _SelectDishesItemList = value;
                RaisePropertyChanged("SelectDishesItemList");
            }
        }

        /// <summary>
        /// 选择菜品单位
        /// </summary>
        public DishUnitModel SelectedDishUnit
        {
            // Created empty on first access if none has been set.
            get { return _selctedDishUnit ?? (_selctedDishUnit = new DishUnitModel()); }
            set
            {
                _selctedDishUnit = value;
                RaisePropertyChanged("SelectedDishUnit");
            }
        }

        /// <summary>
        /// 业务场所
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// 菜品类别树
        /// </summary>
        public ObservableCollection<DeptsTree> TreeViewList
        {
            get
            {
                return this._treeViewList;
            }
            set
            {
                _treeViewList = value;
                RaisePropertyChanged("TreeViewList");
            }
        }
        #endregion
    }
}
