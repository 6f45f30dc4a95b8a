/*
 * Backs a goods-picking view. It loads the listed (IsHitShelve = 1) commodities of the current
 * user's hotel into AllGoodsList, marks those the caller had already chosen, and loads the
 * category drop-down. The constructor runs Refresh with the caller's earlier selection, which
 * fills SelectList with the caller's matching objects and SelectGoodsList with that selection
 * sorted by CommodityCode. Keyword searches go through DishSearchCom, which stores the key in
 * DishKey and calls Refresh without a selection, while Search reloads the goods by category only.
 * DeleteCom removes an item from SelectGoodsList alone.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class SelectGoodsViewVM : BaseViewModel
    {
        /// <summary>
        /// Set to true only by Refresh when it receives a non-empty selection; nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool result = false;
        public int flag;
        
        private ObservableCollection<TWCommodity> _AllGoodsList = new ObservableCollection<TWCommodity>();


        private ObservableCollection<TWCommodity> _SelectGoodsList = new ObservableCollection<TWCommodity>();

        /// <summary>
        /// 已经选择的菜品列表信息
        /// </summary>
        public ObservableCollection<TWCommodity> SelectGoodsList
        {
            get
            {
                return _SelectGoodsList;
            }
            set
            {
                _SelectGoodsList = value;
                this.RaisePropertyChanged("SelectGoodsList");
            }
        }
        
        /// <summary>
        /// Holds the caller's own commodity objects whose codes matched a loaded commodity, in
        /// AllGoodsList order.
        /// </summary>
        private ObservableCollection<object> _SelectList = new ObservableCollection<object>();

        public ObservableCollection<object> SelectList
        {
            get
            {
                return _SelectList;
            }
            set
            {
                _SelectList = value;
                this.RaisePropertyChanged("SelectList");
            }
        }
        private ObservableCollection<TWCommodityCategory> _GoodsCategoryList;
        /// <summary>
        /// 配置菜品的下拉列表
        /// </summary>
        public ObservableCollection<TWCommodityCategory> GoodsCategoryList
        {
            get
            {
                // Lazily creates an empty list, so reading the property never returns null, even
                // after the setter was given null.
                if (_GoodsCategoryList == null)
                    _GoodsCategoryList = new ObservableCollection<TWCommodityCategory>();
                return _GoodsCategoryList;
            }
            set
            {
                _GoodsCategoryList = value;
                this.RaisePropertyChanged("GoodsCategoryList");
            }
        }

        private string _dishKey = null;
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishKey
        {
            get
            {
                return _dishKey;
            }
            set
            {
                _dishKey = value;
                this.RaisePropertyChanged("DishKey");
            }
        }
        /// <summary>
        /// 初始化模型
        /// </summary>
        /// <param name="goodsModelList"></param>
        public SelectGoodsViewVM(List<TWCommodity> goodsModelList)
        {
            // A failure from the service calls in Refresh propagates out of the constructor, so
            // construction fails with it.
            Refresh(1, goodsModelList);
        }



        /// <summary>
        /// 查询菜品及菜品类别
        /// </summary>
        /// <param name="pageIndex"></param>
        public void Refresh(int pageIndex, List<TWCommodity> goodsModelList)
        {
            try
            {
                // DishKey narrows the query by commodity name and is null until a keyword search
                // sets it.
                AllGoodsList = MarketingConnect.SearchWCommodityForList(new TWCommodity
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    CommodityName = DishKey,
                    IsHitShelve = 1
                });
                // Matches by CommodityCode. For example, loaded codes A, B, C and a passed list C,
                // A check A and C, append A then C to SelectList (AllGoodsList order), and set
                // SelectGoodsList to A, C. A code repeated in the passed list is appended once per
                // copy, and SelectList is not cleared first, so it accumulates across calls.
                if (goodsModelList != null && goodsModelList.Count > 0)
                {
                    foreach (TWCommodity temp in AllGoodsList)
                    {
                        foreach (TWCommodity tempth in goodsModelList)
                        {
                            if (temp.CommodityCode == tempth.CommodityCode)
                            {
                                temp.IsChecked = true;
                                SelectList.Add(tempth);
                            }
                        }
                    }
                    // Built from the passed list, sorted by CommodityCode, not from the loaded
                    // goods, so it holds the caller's objects.
                    SelectGoodsList = goodsModelList.OrderBy(x => x.CommodityCode).ToObservableCollection();

                    result = true;
                }
                GoodsCategoryList = MarketingConnect.SearchWCommodityCategoryForList(new TWCommodityCategory
                {
                    IsDelete = 0,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                });
                // Puts an "all categories" entry with a null CategoryCode at the top of the
                // drop-down, and Search maps that name back to no category. If the service
                // returned null, the getter has already supplied an empty list for this Insert.
                GoodsCategoryList.Insert(0, new TWCommodityCategory
                {
                    CategoryName = "所有分类",

                    CategoryCode = null
                });
            }
            catch (Exception)
            {

                throw;
            }
            
        }

        /// <summary>
        /// 条件查询方法
        /// </summary>
        /// <param name="typeName"></param>
        public void Search(String typeName = null)
        {
            try
            {
                // Both null and the "all categories" entry inserted by Refresh mean no category,
                // so CategoryName is sent as null.
                if (typeName == null || typeName.Equals("所有分类"))
                {
                    typeName = null;
                }
                // Filters by category name only. DishKey is not sent here, and the loaded items
                // are not marked against SelectList.
                AllGoodsList = MarketingConnect.SearchWCommodityForList(new TWCommodity
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    CategoryName = typeName,
                    IsHitShelve = 1
                });
            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// 根据关键字查询相应菜品
        /// </summary>
        public RelayCommand<Object> DishSearchCommand
        {
            get
            {
                // Each read builds a new command instance bound to DishSearchCom.
                return new RelayCommand<Object>(DishSearchCom);
            }
        }

        public void DishSearchCom(Object obj)
        {
            // A non-string argument becomes null, which clears the name filter.
            String key = obj as String;
            DishKey = key;
            // Passing null skips the marking step, so SelectList and SelectGoodsList keep their
            // contents while the newly loaded items are not checked here.
            Refresh(MarketingConstants.PageIndex, null);
        }


        public RelayCommand<Object> DeleteItemCom
        {
            get
            {
                return new RelayCommand<Object>(DeleteCom);
            }
        }

        public void DeleteCom(Object o)
        {
            TWCommodity goodsModel = o as TWCommodity;
            // Only SelectGoodsList changes: the object stays in SelectList and its IsChecked flag
            // is left as it was. A null or non-commodity argument removes nothing.
            SelectGoodsList.Remove(goodsModel);
        }




        public ObservableCollection<TWCommodity> AllGoodsList
        {
            get
            {
                return _AllGoodsList;
            }
            set
            {
                _AllGoodsList = value;
                this.RaisePropertyChanged("AllGoodsList");
            }
        }
    }
}
