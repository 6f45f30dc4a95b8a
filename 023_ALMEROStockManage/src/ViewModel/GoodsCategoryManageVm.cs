/*
 * Loads the hotel's goods categories, turns the flat list into a tree for the view, and lets the
 * user open the category dialog or delete the selected category. GetGoodsCategoryItem runs at
 * construction and again after each successful delete, so the tree is rebuilt from the server at
 * those points. CategoryItem is the selection that both commands act on.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 商品分类ViewModel
    /// </summary>
    public class GoodsCategoryManageVm : BaseViewModel
    {
        #region 变量


        /// <summary>
        /// The category selected in the view. It is null until something is selected, and both
        /// commands read it.
        /// </summary>
        private GoodsCategoryModel _categoryItem;
        private ObservableCollection<GoodsCategoryModel> _categoryItems = new ObservableCollection<GoodsCategoryModel>();
        private ObservableCollection<ComboxTreeCommom> _treeViewList = new ObservableCollection<ComboxTreeCommom>();
        private RelayCommand _ShowCertainGoodsCategoryWindowCommand;// 显示商品类别窗体
        private RelayCommand _DeleteGoodsCategoryCommand;// 删除商品类别
        #endregion

        #region 构造函数 
        public GoodsCategoryManageVm()
        {
            GetGoodsCategoryItem();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 获取商品分类
        /// </summary>
        public void GetGoodsCategoryItem()
        {
            // The list is cleared and then refilled as flat nodes, one per category. Bind's
            // result, which holds only the roots, then replaces it.
            TreeViewList.Clear();
            GoodsCategoryModel model = new GoodsCategoryModel() { HotelCode = StockUsers.GetStockUser().HotelCode };
            CategoryItems = StockConnect.SearchGoodsCategoryForList(model);
            foreach (GoodsCategoryModel item in CategoryItems)
            {
                ComboxTreeCommom com = new ComboxTreeCommom();
                com.Code = item.CategoryCode;
                com.Title = item.CategoryName;
                com.ParentCode = item.CategoryParentCode;
                TreeViewList.Add(com);
            }
            ObservableCollection<ComboxTreeCommom> comboxs = Bind(TreeViewList);
            TreeViewList = comboxs;
        }

        /// <summary>
        /// 绑定tree数据
        /// </summary>
        /// <param name="nodes">数据集合</param>
        /// <returns></returns>
        public ObservableCollection<ComboxTreeCommom> Bind(ObservableCollection<ComboxTreeCommom> nodes)
        {
            ObservableCollection<ComboxTreeCommom> treeList = new ObservableCollection<ComboxTreeCommom>();

            // Nodes with ParentCode "0" become roots, and the rest go under the node FindParent
            // finds. For example, A (code 1, parent 0) and B (code 2, parent 1) give [A] with B as
            // A's child. A node whose parent code matches nothing is in no tree.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == "0")
                {
                    treeList.Add(nodes[i]);
                }
                else
                {
                    ComboxTreeCommom val = FindParent(nodes, nodes[i].ParentCode.ToString());
                    if (val != null)
                    {
                        nodes[i].Parent = val;
                        val.Children.Add(nodes[i]);
                    }
                }
            }
            return treeList;
        }


        /// <summary>
        /// 递归找到父结点
        /// </summary>
        /// <param name="nodes">源数据集合</param>
        /// <param name="id">要查找的ID</param>
        /// <returns></returns>
        private ComboxTreeCommom FindParent(ObservableCollection<ComboxTreeCommom> nodes, string id)
        {
            if (nodes == null)
            {
                return null;
            }
            // Depth-first search over the flat list and each node's children, so a parent listed
            // after its child is still found. It returns the first match, or null.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Code == id)
                {
                    return nodes[i];
                }
                ComboxTreeCommom treeNode = FindParent(nodes[i].Children, id);
                if (treeNode != null)
                {
                    return treeNode;
                }
            }
            return null;
        }

        /// <summary>
        /// 删除分类
        /// </summary>
        private void _goodsCategoryCom()
        {
            // Nothing is sent when there is no selection or when the selection is a top-level
            // category (ParentCode "0"). Otherwise the server's reply decides: SUCCESS reloads the
            // tree, and any other text is shown as an error.
            if (CategoryItem == null)
            {
                NotificationShow.ShowInformationBox("请选择分类");
                return;
            }
            else if (CategoryItem.CategoryParentCode == "0")
            {
                NotificationShow.ShowInformationBox("不允许删除顶级分类");
                return;
            }
            string isSucceed = StockConnect.DeleteGoodsCategory(CategoryItem);
            if (isSucceed.Equals(StockConstants.SUCCESS) == true)
            {
                NotificationShow.ShowSuccessBox("删除成功!");
                GetGoodsCategoryItem();
            }
            else
            {
                NotificationShow.ShowErrorBox(isSucceed);
            }

        }
        #endregion

        #region 属性
        /// <summary>
        /// 显示商品类别窗体
        /// </summary>
        public ICommand ShowCertainGoodsCategoryWindowCommand
        {
            get
            {
                return this._ShowCertainGoodsCategoryWindowCommand ?? (this._ShowCertainGoodsCategoryWindowCommand = new RelayCommand((param) => _ShowCertainGoodsCategoryCom()));
            }
        }

        private void _ShowCertainGoodsCategoryCom()
        {
            // Passes the current selection, which may be null, and blocks until the dialog closes.
            AddGoodsCategory win = new AddGoodsCategory(CategoryItem);
            win.ShowDialog();
        }
        /// <summary>
        /// 删除商品类别
        /// </summary>
        public ICommand DeleteGoodsCategoryCommand
        {
            get
            {
                return this._DeleteGoodsCategoryCommand ?? (this._DeleteGoodsCategoryCommand = new RelayCommand((param) => _goodsCategoryCom()));
            }
        }


        /// <summary>
        /// 商品分类vm
        /// </summary>
        public GoodsCategoryModel CategoryItem
        {
            get
            {
                return _categoryItem;
            }
            set
            {
                this._categoryItem = value;
                this.RaisePropertyChanged("CategoryItem");
            }
        }

        /// <summary>
        /// 商品分类list
        /// </summary>
        public ObservableCollection<GoodsCategoryModel> CategoryItems
        {
            get
            {
                return _categoryItems;
            }
            set
            {
                this._categoryItems = value;
                this.RaisePropertyChanged("CategoryItems");
            }
        }

        /// <summary>
        /// 树形结果
        /// </summary>
        public ObservableCollection<ComboxTreeCommom> TreeViewList
        {
            get
            {
                return _treeViewList;
            }
            set { this._treeViewList = value; this.RaisePropertyChanged("TreeViewList"); }
        }
         #endregion
    }
}
