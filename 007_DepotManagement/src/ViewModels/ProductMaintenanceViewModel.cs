/*
 * Backs a depot screen for keeping the goods catalogue: a category tree, a goods list, a
 * sale-point filter and an Excel import. Refresh loads categories, goods and sale points from the
 * warehouse and hotel services, and Bind turns the flat category list into the tree held in
 * outputList. The tree commands edit that tree in place, and FindDownward and FindDownwardEdit
 * walk it to find a parent node or the one node in edit mode. The goods commands open the
 * AddProduct dialog or send status changes, then reload the list. ImportExcelToGoods creates the
 * missing warehouses, categories and units for each spreadsheet row, then saves the goods with a
 * stock-in record.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Common;
using Common.Event;
using DepotManagement.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Depot;
using Common.Utils;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Commands;
using Model;
using System.Linq;
using Common.ViewModelBase;
using System.Windows.Input;
using Common.ShowWindow;

namespace DepotManagement.ViewModels
{
    public class ProductMaintenanceViewModel : BaseViewModel
    {
        private ObservableCollection<WGoodsCategory> _twGoodsCategory1;
        private ObservableCollection<WGoods> _twGoodsStores;
        private WGoods _addGoods = null;
        private string _searchText;
        private ObservableCollection<THSettlement> _SaleSizeList;
        /// <summary>
        /// Starts as an empty settlement so SelectSaleSize.Code can be read before Refresh has
        /// picked an entry.
        /// </summary>
        private THSettlement _selectsalesize = new THSettlement();
        private bool isImportOk = false;

        public ProductMaintenanceViewModel()
            : base()
        {
            // Refresh rethrows every service exception, so a failed load makes construction itself
            // throw.
            Refresh();
        }

        /// <summary>
        /// Reloads all three data sets, replacing the collections. This resets the goods filter and
        /// the sale-point selection and rebuilds the category tree from scratch.
        /// </summary>
        public void Refresh()
        {
            GoodsCategoryList = new ObservableCollection<WGoodsCategory>();
            TWGoodsCategory v = new TWGoodsCategory();
            try
            {
                GoodsCategoryList = ServiceConnect.WareHouseConnect.SearchWGoodsCategory(v);

                if (GoodsCategoryList != null && GoodsCategoryList.Count > 0)
                {
                    foreach (WGoodsCategory vm in this.GoodsCategoryList)
                    {
                        // Keeps a copy of each category's title as it was loaded.
                        vm.Old_Cate_Title = vm.CateTitle;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }


            // Bind inserts the synthetic root into GoodsCategoryList as well, so that list also
            // starts with the "全部分类" entry.
            outputList = Bind(GoodsCategoryList);


            GoodsesList = new ObservableCollection<WGoods>();
            TWGoods o = new TWGoods();
            try
            {
                GoodsesList = ServiceConnect.WareHouseConnect.SearchWGoods(o, "0");
            }
            catch (Exception)
            {
                throw;
            }

            try
            {
                // Loads the sale points of the current hotel under the given parent code.
                SaleSizeList = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { ParentCode = "'YW-SR-XF'", HotelCode = User.GetHotel().HotelCode });

                // A leading "全部" entry with a null Code lets the search run without a sale-point
                // value.
                SaleSizeList.Insert(0, new THSettlement { Name = "全部", Code = null });

                if (!string.IsNullOrEmpty(o.SaleSize))
                {
                    SelectSaleSize = SaleSizeList.FirstOrDefault((x) => { return x.Code == o.SaleSize; });
                }
                else
                {
                    SelectSaleSize = SaleSizeList[0];
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public ObservableCollection<WGoodsCategory> outputList { get; set; }

        /// <summary>
        /// Builds the tree by attaching each node to the node whose CateCode matches its
        /// ParentCateCode. The same objects are shared with the flat list. Because FindDownward
        /// searches the whole flat list, parents need not come before their children. For example,
        /// category X with parent "0" goes under the inserted root, and Y with ParentCateCode equal
        /// to X's code goes under X. A node whose parent code matches nothing is left out of the
        /// tree.
        /// </summary>
        private ObservableCollection<WGoodsCategory> Bind(ObservableCollection<WGoodsCategory> nodes)
        {
            var output = new ObservableCollection<WGoodsCategory>();

            // The synthetic root has code "0" and the only "-1" parent, so it becomes the single
            // top node. Categories created by the import use parent "0" and land under it.
            nodes.Insert(0, new WGoodsCategory { CateCode = "0", CateTitle = "全部分类", ParentCateCode = "-1" });

            for (int i = 0; i < nodes.Count; i++)
            {
                //0 是root节点


                if (nodes[i].ParentCateCode == "-1")
                {
                    output.Add(nodes[i]);
                }
                else
                {
                    var node = FindDownward(nodes, nodes[i].ParentCateCode);
                    if (node != null)
                    {
                        node.TwGoodsCategories.Add(nodes[i]);
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Depth-first search that returns the first node with the given CateCode, checking each
        /// node before its children. It returns null for a null collection or when there is no
        /// match.
        /// </summary>
        private WGoodsCategory FindDownward(ObservableCollection<WGoodsCategory> nodes, string id)
        {
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].CateCode == id)
                {
                    return nodes[i];
                }
                var node1 = FindDownward(nodes[i].TwGoodsCategories, id);
                if (node1 != null)
                {
                    return node1;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search for the first node with IsVisibility set. The add and edit handlers
        /// set that flag on the node being edited, so this finds the pending edit.
        /// </summary>
        private WGoodsCategory FindDownwardEdit(ObservableCollection<WGoodsCategory> nodes)
        {
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsVisibility)
                {
                    return nodes[i];
                }
                var node1 = FindDownwardEdit(nodes[i].TwGoodsCategories);
                if (node1 != null)
                {
                    return node1;
                }
            }
            return null;
        }

        public ObservableCollection<WGoodsCategory> GoodsCategoryList
        {
            get { return _twGoodsCategory1 ?? (_twGoodsCategory1 = new ObservableCollection<WGoodsCategory>()); }
            set
            {
                _twGoodsCategory1 = value;
                RaisePropertyChanged("GoodsCategoryList");
            }
        }

        public ObservableCollection<WGoods> GoodsesList
        {
            get { return _twGoodsStores ?? (_twGoodsStores = new ObservableCollection<WGoods>()); }
            set
            {
                _twGoodsStores = value;
                RaisePropertyChanged("GoodsesList");
            }
        }

        public WGoods AddgGoods
        {
            get { return _addGoods ?? (_addGoods = new WGoods()); }
            set
            {
                _addGoods = value;
                RaisePropertyChanged("AddgGoods");
            }
        }

        /// <summary>
        /// Opens the product dialog, pre-filling the category when the command parameter is a
        /// category node. After the dialog closes it runs a full Refresh, which also rebuilds the
        /// tree and resets the sale-point selection.
        /// </summary>
        void ExecAdd(object obj)
        {
            var wgoodscategory = obj as WGoodsCategory;
            WGoods g = new WGoods();
            if (wgoodscategory != null)
            {
                g = new WGoods { CateCode = wgoodscategory.CateCode };
            }
            var sd = new AddProduct(g);
            sd.Owner = Application.Current.MainWindow;
            sd.ShowDialog();

            this.Refresh();
        }

        bool CanExecAdd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Each read of a command property builds a new DelegateCommand.
        /// </summary>
        public DelegateCommand<object> AddCommand
        {
            get { return new DelegateCommand<object>(ExecAdd, CanExecAdd); }
        }

        public ICommand SearchCommand
        {
            get { return new DelegateCommand<string>(this.ExcuteSearchCommand); }
        }

        /// <summary>
        /// Searches by the typed title and the selected sale point's Code, which is null for the
        /// "全部" entry. The command parameter is not used.
        /// </summary>
        private void ExcuteSearchCommand(string s)
        {
            TWGoods o = new TWGoods { GoodsTitle = this.SearchText, SaleSize = this.SelectSaleSize.Code };
            this.GoodsesList = ServiceConnect.WareHouseConnect.SearchWGoods(o, "0");
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        public ObservableCollection<THSettlement> SaleSizeList
        {
            get
            {
                if (_SaleSizeList == null)
                {
                    _SaleSizeList = new ObservableCollection<THSettlement>();
                }
                return _SaleSizeList;
            }
            set
            {
                _SaleSizeList = value;
                RaisePropertyChanged("SaleSizeList");
            }
        }

        public THSettlement SelectSaleSize
        {
            get { return _selectsalesize; }
            set
            {
                _selectsalesize = value;
                RaisePropertyChanged("SelectSaleSize");
            }
        }

        /// <summary>
        /// Loads the goods for a clicked category. The synthetic root (parent "-1") queries with an
        /// empty filter; any other node filters by its own CateCode.
        /// </summary>
        public void QueryWGoodsBySelectCategory(WGoodsCategory _wgoddscategory)
        {
            if (_wgoddscategory == null)
            {
                return;
            }

            GoodsesList = new ObservableCollection<WGoods>();

            TWGoods Twgoods = null;
            //进入界面时候
            if (_wgoddscategory.ParentCateCode == "-1")
            {
                Twgoods = new TWGoods();
            }
            else
            {
                Twgoods = new TWGoods { CateCode = _wgoddscategory.CateCode };
            }

            try
            {
                GoodsesList = ServiceConnect.WareHouseConnect.SearchWGoods(Twgoods, "0");
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 控件行为

        /// <summary>
        /// Runs when the tree selection moves while a node is in edit mode. An unsaved new node is
        /// removed from its parent. A renamed node gets its title reloaded from the server and
        /// leaves edit mode.
        /// </summary>
        public void ChangedSelectedTreeView()
        {
            var nodeTemp = FindDownwardEdit(outputList);
            if (nodeTemp == null) return;

            if (nodeTemp.IsAddFlag)
            {
                var temp = FindDownward(outputList, nodeTemp.ParentCateCode);
                if (temp != null) temp.TwGoodsCategories.Remove(nodeTemp);
            }
            //修改回退
            else
            {
                var o = new TWGoodsCategory();
                o.CateCode = nodeTemp.CateCode;
                var categorys = ServiceConnect.WareHouseConnect.SearchWGoodsCategory(o);
                // When several categories come back, the title of the last one is kept.
                foreach (TWGoodsCategory wGoodsCategory in categorys)
                {
                    nodeTemp.CateTitle = wGoodsCategory.CateTitle;
                }

                nodeTemp.IsVisibility = false;
            }
        }

        #region 商品类型树形菜单

        public ICommand AddTreeViewItemCommand
        {
            get { return new DelegateCommand<WGoodsCategory>(AddTreeViewItemHandle); }
        }

        public ICommand DeleteTreeViewItemCommand
        {
            get { return new DelegateCommand<WGoodsCategory>(DeleteTreeViewItemHandle); }
        }

        public ICommand UpdateTreeViewItemCommand
        {
            get { return new DelegateCommand<WGoodsCategory>(UpdateTreeViewItemHandle); }
        }

        public ICommand SaveTreeViewItemCommand
        {
            get { return new DelegateCommand<WGoodsCategory>(SaveTreeViewItemHandle); }
        }

        public ICommand CancelTreeViewItemCommand
        {
            get { return new DelegateCommand<WGoodsCategory>(CancelTreeViewItemHandle); }
        }

        /// <summary>
        /// Adds a blank child at the top of the given node and opens it for input. It has no
        /// CateCode or Id until SaveTreeViewItemHandle assigns them.
        /// </summary>
        public void AddTreeViewItemHandle(WGoodsCategory wgoods)
        {
            if (wgoods == null) return;

            var t = new WGoodsCategory { ParentCateCode = wgoods.CateCode };
            wgoods.TwGoodsCategories.Insert(0, t);
            t.IsAddFlag = true;
            t.IsVisibility = true;
            t.IsSelected = true;
        }

        /// <summary>
        /// 删除类别
        /// </summary>
        /// <param name="wgoods"></param>
        public void DeleteTreeViewItemHandle(WGoodsCategory wgoods)
        {
            bool? u = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            if (!u.Equals(true))
            {
                return;
            }

            if (wgoods == null) return;

            if (FindDownwardEdit(outputList) != null)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "存在正在编辑或新增的类别" });
                return;
            }

            if (!wgoods.Id.HasValue)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该类别不存在" });
                return;
            }

            var temp = FindDownward(outputList, wgoods.ParentCateCode);

            // A parent with neither code nor title ends the delete without a request.
            if (string.IsNullOrEmpty(temp.CateCode) && string.IsNullOrEmpty(temp.CateTitle))
            {
                return;
            }

            {
                //请求服务器
                string result = ServiceConnect.WareHouseConnect.DeleteWGoodsCategory(new TWGoodsCategory { CateTitle = wgoods.CateTitle, CateCode = wgoods.CateCode, Id = wgoods.Id, IsChanged = true, IsDeleted = false });
                // On success the node is removed only from the local tree; the flat
                // GoodsCategoryList still holds it until the next Refresh.
                if (result.Equals(Constants.SUCCESS))
                {
                    temp.TwGoodsCategories.Remove(wgoods);
                    return;
                }

                // ERROR2 is the server's answer when goods still belong to this category.
                if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该类别下有物品存在" });
                    return;
                }

                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "保存失败" });
            }
        }


        /// <summary>
        /// 编辑名称
        /// </summary>
        /// <param name="wgoods"></param>
        public void UpdateTreeViewItemHandle(WGoodsCategory wgoods)
        {
            if (wgoods == null) return;

            wgoods.IsAddFlag = false;
            wgoods.IsVisibility = true;
            wgoods.IsSelected = true;
        }


        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="wgoods"></param>
        public void SaveTreeViewItemHandle(WGoodsCategory wgoods)
        {
            if (wgoods == null) return;

            if (string.IsNullOrEmpty(wgoods.CateTitle))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "请输入类型名称" });
                return;
            }

            // Edit mode ends before the request, so the node stays closed even if the server
            // rejects it.
            wgoods.IsVisibility = false;

            var pingyin = new GetPingyin();
            var temp = FindDownward(outputList, wgoods.ParentCateCode);
            TWGoodsCategory tempGoodsCategory;
            // New categories get a fresh serial code and take their parent's code. FirstLetter is
            // built from the title by the pinyin converter.
            if (wgoods.IsAddFlag)
            {
                tempGoodsCategory = new TWGoodsCategory
                {
                    CateCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WFL),
                    CateTitle = wgoods.CateTitle,
                    FirstLetter = !string.IsNullOrEmpty(wgoods.CateTitle) ? pingyin.Convert(wgoods.CateTitle, false) : string.Empty,
                    HotelCode = wgoods.HotelCode,
                    Id = wgoods.Id,
                    IsChanged = false,
                    IsDeleted = false,
                    ParentCateCode = temp.CateCode
                };
            }
            else
            {
                tempGoodsCategory = new TWGoodsCategory
                {
                    CateTitle = wgoods.CateTitle,
                    FirstLetter = !string.IsNullOrEmpty(wgoods.CateTitle) ? pingyin.Convert(wgoods.CateTitle, false) : string.Empty,
                    Id = wgoods.Id,
                    IsChanged = true,
                    IsDeleted = false
                };

            }

            //请求服务器
            var res = ServiceConnect.WareHouseConnect.UpdateorAddWGoodsCategory(tempGoodsCategory);

            // ERROR0 means the save failed and ERROR2 means the title already exists. Any other
            // reply is treated as success.
            if (res.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "保存失败" });
                return;
            }

            if (res.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该类别已存在" });
                return;
            }

            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.SUCCESS });

            // A new node reads its Id and CateCode back from the server by the new code. Later
            // deletes need that Id.
            if (wgoods.IsAddFlag)
            {
                var t = ServiceConnect.WareHouseConnect.SearchWGoodsCategory(new TWGoodsCategory { CateCode = tempGoodsCategory.CateCode });
                wgoods.Id = t.First().Id;
                wgoods.CateCode = t.First().CateCode;
            }
        }


        /// <summary>
        /// Cancel for one node: a pending new node is removed from its parent, and an edited node
        /// gets its stored title back and leaves edit mode.
        /// </summary>
        public void CancelTreeViewItemHandle(WGoodsCategory wgoods)
        {
            if (wgoods == null) return;

            if (wgoods.IsAddFlag)
            {
                var temp = FindDownward(outputList, wgoods.ParentCateCode);
                if (temp != null) temp.TwGoodsCategories.Remove(wgoods);
            }
            else
            {
                var o = new TWGoodsCategory();
                o.CateCode = wgoods.CateCode;
                var categorys = ServiceConnect.WareHouseConnect.SearchWGoodsCategory(o);
                foreach (TWGoodsCategory wGoodsCategory in categorys)
                {
                    wgoods.CateTitle = wGoodsCategory.CateTitle;
                }
                wgoods.IsVisibility = false;
            }
        }

        #endregion

        #region 列表商品行为

        public ICommand StopItemCommand
        {
            get { return new DelegateCommand<WGoods>(ExcuteStopCommand); }
        }

        public ICommand DeleteItemCommand
        {
            get { return new DelegateCommand<WGoods>(ExcuteDelCommand); }
        }

        public ICommand UpdateItemCommand
        {
            get { return new DelegateCommand<WGoods>(UpdateItemHandle); }
        }

        /// <summary>
        /// Edits the given goods in the same AddProduct dialog. Afterwards it reloads the
        /// unfiltered list, so any active search is dropped.
        /// </summary>
        private void UpdateItemHandle(WGoods obj)
        {
            AddProduct dd = new AddProduct(obj);
            dd.Owner = Application.Current.MainWindow;
            dd.Header = "修改货品";
            dd.ShowDialog();
            this.RefreshGoodsList();
        }

        /// <summary>
        /// Flips Stop between 1 and 0 and sends only Id and the new Stop value. A value of 1
        /// becomes 0; any other value, such as 0, becomes 1. The list is reloaded only on success.
        /// </summary>
        public void ExcuteStopCommand(WGoods obj)
        {
            AddgGoods = obj;

            var o = new TWGoods { Id = AddgGoods.Id };
            //修改状态
            if (AddgGoods.Stop == 1)
            {
                o = new TWGoods { Id = AddgGoods.Id, Stop = 0 };
            }
            else
            {
                o = new TWGoods { Id = AddgGoods.Id, Stop = 1 };
            }


            if (!ServiceConnect.WareHouseConnect.UpdateWGoods(o))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "操作失败" });
                return;
            }

            this.RefreshGoodsList();
        }

        /// <summary>
        /// Clears the current collection before replacing it, then reloads all goods without a
        /// title or sale-point filter.
        /// </summary>
        private void RefreshGoodsList()
        {
            this.GoodsesList.Clear();
            TWGoods o = new TWGoods();
            try
            {
                GoodsesList = ServiceConnect.WareHouseConnect.SearchWGoods(o, "0");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Soft-deletes by sending Stop = -1 after confirmation. The delete is refused if any store
        /// record for the goods code has stock. For example, warehouses holding 0 and 3 units block
        /// it because of the 3.
        /// </summary>
        public void ExcuteDelCommand(WGoods obj)
        {
            bool? u = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            if (!u.Equals(true)) return;

            AddgGoods = obj;
            TWGoods o = new TWGoods { Id = AddgGoods.Id, Stop = -1 };

            TWGoodsStore store = new TWGoodsStore();
            store.GoodsCode = AddgGoods.GoodsCode;
            var storeClient = ServiceConnect.WareHouseConnect.QueryWGoodsStore(store);
            foreach (var goodsStoreClient in storeClient)
            {
                if (goodsStoreClient.GoodsStoreNum > 0)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "此商品有库存不能删除！" });
                    return;
                }
            }
            if (!ServiceConnect.WareHouseConnect.UpdateWGoods(o))
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "删除失败" });
                return;
            }

            this.RefreshGoodsList();
        }

        #endregion

        #endregion

        #region 导入的方法

        /// <summary>
        /// Imports one goods item per spreadsheet row and returns false if any row throws. Rows
        /// handled before the failing one have already been sent to the server, and later rows are
        /// not processed. The Excel read sits outside the try, so a failure to open the file
        /// reaches the caller.
        /// </summary>
        public bool ImportExcelToGoods(string excelFilePath)
        {
            int defaultRebate = 100;
            bool flag = true;

            string hotelCode = User.GetUser().HotelCode;
            var pingyin = new GetPingyin();
            var dt = ALMERO.Common.Utils.GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);

            try
            {
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        TWGoods Twgoods = new TWGoods();
                        TWGoodsStore TwgoodsStore = new TWGoodsStore();
                        TWGoodsInDetail Twgoodsindetail = new TWGoodsInDetail();
                        TWGoodsIn Twgoodsin = new TWGoodsIn();

                        #region 货品

                        //如果在数据库存在，则不执行数据
                        if (ServiceConnect.WareHouseConnect.SearchWGoods(new TWGoods { GoodsTitle = dt.Rows[i]["名称"].ToString() }, "1").Count > 0)
                        {
                            continue;
                        }

                        #region 仓库:

                        //得到仓库表
                        var twwarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(new TWWarehouse { HotelCode = hotelCode, WarehouseTitle = dt.Rows[i]["仓库"].ToString() }, "1");


                        /*如果仓库表里面没有改仓库，就新加一条表的数据*/
                        if (!twwarehouses.Any())
                        {
                            //仓库:产生编码
                            string warehouseCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WCK);
                            TwgoodsStore.WarehouseCode = warehouseCode;
                            Twgoodsindetail.WarehouseCode = warehouseCode;
                            Twgoodsin.WarehouseCode = warehouseCode;

                            ServiceConnect.WareHouseConnect.UpdateorAddWWarehouse(new TWWarehouse
                                {
                                    WarehouseCode = warehouseCode,
                                    HotelCode = hotelCode,
                                    WarehouseTitle = dt.Rows[i]["仓库"].ToString(),
                                    Temp = 0,
                                    Stop = 0
                                });
                        }
                        else
                        {
                            TwgoodsStore.WarehouseCode = twwarehouses.First().WarehouseCode;
                            Twgoodsindetail.WarehouseCode = twwarehouses.First().WarehouseCode;
                            Twgoodsin.WarehouseCode = twwarehouses.First().WarehouseCode;
                        }

                        #endregion

                        #region 类别:

                        // A category is matched by title and hotel. A new one is created as a
                        // top-level child of the "0" root, with its pinyin first letter.
                        var twgoodcategorys = ServiceConnect.WareHouseConnect.SearchWGoodsCategory1(new TWGoodsCategory() { CateTitle = dt.Rows[i]["类别"].ToString(), HotelCode = hotelCode });
                        if (twgoodcategorys.Length == 0)
                        {
                            TWGoodsCategory twgoodcategory = new TWGoodsCategory();
                            twgoodcategory.HotelCode = hotelCode;
                            twgoodcategory.CateCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WFL);
                            twgoodcategory.CateTitle = dt.Rows[i]["类别"].ToString();
                            twgoodcategory.FirstLetter = pingyin.Convert(dt.Rows[i]["类别"].ToString(), false);
                            twgoodcategory.ParentCateCode = "0";

                            Twgoods.CateCode = twgoodcategory.CateCode;

                            ServiceConnect.WareHouseConnect.UpdateorAddWGoodsCategory(twgoodcategory);
                        }
                        else
                        {
                            Twgoods.CateCode = twgoodcategorys.First().CateCode;
                        }

                        #endregion

                        #region 单位:

                        // Units are matched by title alone. A missing one is created with a new
                        // serial code.
                        var twgoodsunits = ServiceConnect.WareHouseConnect.SearchWGoodsUnit(new TWGoodsUnit { UnitTitle = dt.Rows[i]["单位"].ToString() });
                        if (twgoodsunits.Count <= 0)
                        {
                            string wdw = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WDW);
                            string dw = dt.Rows[i]["单位"].ToString();
                            Twgoods.UnitCode = wdw;

                            ServiceConnect.WareHouseConnect.UpdateorAddWGoodsUnit(new TWGoodsUnit { UnitCode = wdw, UnitTitle = dw });
                        }
                        else
                        {
                            Twgoods.UnitCode = twgoodsunits.First().UnitCode;
                        }

                        #endregion

                        #region 商品信息(易变部分)

                        // Every imported goods item gets a fresh serial code, which links the
                        // goods record and its stock-in detail.
                        string whpp = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WHP);

                        Twgoods.GoodsCode = whpp;
                        Twgoods.Barcode = (dt.Rows[i]["条形码"] != null ? dt.Rows[i]["条形码"].ToString() : "");
                        Twgoods.GoodsTitle = dt.Rows[i]["名称"].ToString();
                        Twgoods.Spell = pingyin.Convert(dt.Rows[i]["名称"].ToString(), false);

                        Twgoods.MiniSale = 1;
                        Twgoods.HotelCode = hotelCode;
                        // A null or DBNull 售价 becomes 0.
                        Twgoods.MiniPrice = (dt.Rows[i]["售价"] == null || dt.Rows[i]["售价"] == DBNull.Value
                                                 ? 0
                                                 : Convert.ToDecimal(dt.Rows[i]["售价"]));

                        // A blank 员工价 leaves MiniInPrice null; otherwise the text is parsed as a
                        // decimal.
                        if (dt.Rows[i]["员工价"].ToString().Trim() == "")
                        {
                            Twgoods.MiniInPrice = null;
                        }
                        else
                        {
                            Twgoods.MiniInPrice = Convert.ToDecimal(dt.Rows[i]["员工价"].ToString());
                        }

                        Twgoods.Remark = (dt.Rows[i]["备注"] != null ? dt.Rows[i]["备注"].ToString() : "");
                        Twgoods.Sale = 1;

                        // Imported goods start with Stop = 1, the value that ExcuteStopCommand
                        // flips to 0.
                        Twgoods.Stop = 1;

                        // The sale point is looked up by the row's 销售点 name. If nothing matches,
                        // First throws and the import ends with false.
                        string xiaoshoudianzhi = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { ParentCode = "'YW-SR-XF'", Name = dt.Rows[i]["销售点"].ToString() }).First().Code;

                        Twgoods.SaleSize = xiaoshoudianzhi;
                        Twgoods.SaleByZero = 0;


                        string wrkd = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WRKD);
                        TWGoodsInDetail[] inDetails = new TWGoodsInDetail[1];

                        Twgoodsin.HotelCode = hotelCode;
                        Twgoodsin.InCode = wrkd;
                        // Total value is purchase price times quantity; for example 2.5 × 40 gives
                        // an InMoney of 100.
                        Twgoodsin.InMoney = Convert.ToDecimal(dt.Rows[i]["进货价"]) * Convert.ToDecimal(dt.Rows[i]["数量"]);
                        Twgoodsin.InTime = DateTime.Now;
                        Twgoodsin.InType = "2";
                        Twgoodsin.Creater = User.GetUser().Name;
                        // The stock-in header gets InType "2", a rebate of 100 and the current
                        // user as creator.
                        Twgoodsin.Rebate = defaultRebate;

                        Twgoodsindetail.GoodsCode = whpp;
                        Twgoodsindetail.HotelCode = hotelCode;

                        // Only a null cell gives 0 here. A DBNull 进货价 goes to Convert.ToDecimal,
                        // which throws and ends the import.
                        Twgoodsindetail.InPrice = (dt.Rows[i]["进货价"] == null
                                                       ? 0
                                                       : Convert.ToDecimal(dt.Rows[i]["进货价"]));
                        Twgoodsindetail.InCode = wrkd;
                        Twgoodsindetail.GoodsNum = (Convert.ToDouble(dt.Rows[i]["数量"]));

                        decimal? price = (dt.Rows[i]["进货价"] == null
                                                       ? 0
                                                       : Convert.ToDecimal(dt.Rows[i]["进货价"]));
                        inDetails[0] = Twgoodsindetail;

                        TWUnitAccount twUnitAccount = new TWUnitAccount { Price = price };

                        //异常情况可能会出班
                        try
                        {
                            // Goods, stock-in header, its single detail and the unit price go to
                            // the server in one call.
                            ServiceConnect.WareHouseConnect.SaveWGoods_in(Twgoods, Twgoodsin, inDetails.ToList(),
                                                                                     twUnitAccount);
                        }
                        catch
                        {
                            throw;
                        }

                        #endregion

                        #endregion
                    }
                }

                // IsImportOk becomes true only when every row has been saved or skipped without an
                // exception.
                IsImportOk = true;
            }
            catch (Exception)
            {
                IsImportOk = false;
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Raises property change so bound views can react to the import result. ImportExcelToGoods
        /// also returns the same outcome.
        /// </summary>
        public bool IsImportOk
        {
            get { return isImportOk; }
            set
            {
                isImportOk = value;
                RaisePropertyChanged("IsImportOk");
            }
        }

        #endregion
    }
}
