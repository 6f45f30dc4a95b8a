/*
 * Lets the user browse and pick goods for the stock user's hotel. Refresh loads one 20-row page of
 * goods with GoodsState 1 and IsDelete 0 matching the name in DishKey, then rebuilds the category
 * list; Search reloads goods by category name only. The dish search command stores its text in
 * DishKey and calls Refresh, and the delete command removes an item from SelectGoodsList. Every
 * load replaces AllGoodsList or GoodsCategoryList as a whole, so bindings update through property
 * change notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PageSplit;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectGoodsViewVM:BaseViewModel
    {
        #region 变量

        private ObservableCollection<GoodsCategoryModel> _GoodsCategoryList;

        private ObservableCollection<GoodsModel> _AllGoodsList = new ObservableCollection<GoodsModel>();
        private ObservableCollection<GoodsModel> _SelectGoodsList = new ObservableCollection<GoodsModel>();
        private ObservableCollection<object> _SelectList = new ObservableCollection<object>();
        private string _dishKey;

        #endregion

        #region 构造函数

        public SelectGoodsViewVM() 
        {
            Refresh(1);
        }

        #endregion


        #region 方法

        public void Refresh(int pageIndex)
        {
            try
            {
                // The name filter comes from DishKey, and the hotel code is read from the stock
                // user on every call.
                var dishs = CommonConnect.SearchGoodsForList(new GoodsModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    GoodsName = DishKey,
                    IsDelete = 0,
                    GoodsState = 1
                }, new PageUtil(pageIndex) { Pagesize = 20 });
                AllGoodsList = dishs.ToObservableCollection();

                var searchCategory = CommonConnect.SearchGoodsCategoryForList(new GoodsCategoryModel()
                {
                    IsDelete = 0,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                });
                //去掉重复项
                List<GoodsCategoryModel> allTypeList = new List<GoodsCategoryModel>();
                // Categories are deduplicated by name, keeping the code of the first entry for
                // each distinct CategoryName, e.g. C1 Drinks, C2 Drinks, C3 Food become C1 Drinks
                // and C3 Food.
                List<GoodsCategoryModel> distictTypeList = new List<GoodsCategoryModel>();
                foreach (var v in searchCategory)
                {
                    allTypeList.Add(v);
                }
                foreach (var item in allTypeList.Select(x => x.CategoryName).Distinct().ToList())
                {
                    // The new models carry only CategoryCode and CategoryName; other fields of the
                    // fetched categories are dropped.
                    GoodsCategoryModel model = new GoodsCategoryModel();
                    var directTypeCode = allTypeList
                    .Where(x => x.CategoryName == item)
                    .First().CategoryCode;
                    model.CategoryCode = directTypeCode;
                    model.CategoryName = item;
                    distictTypeList.Add(model);
                }

                GoodsCategoryList = distictTypeList.ToObservableCollection();
            }
            catch (Exception ex)
            {

                // The exception is rethrown unchanged with its stack, so callers see the same
                // failure as without the try block.
                throw;
            }
            
        }

        /// <summary>
        /// 根据条件搜索数据
        /// </summary>
        public void Search(string typeName=null)
        {
            try
            {
                // Null and the label "所有分类" both mean no category filter; the result is always
                // page 1 of 20 and ignores DishKey.
                if (typeName == null || typeName.Equals("所有分类"))
                {
                    typeName = null;
                }
                AllGoodsList = CommonConnect.SearchGoodsForList(new GoodsModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    CategoryName = typeName,
                    IsDelete = 0,
                    GoodsState = 1,
                }, new PageUtil(1) { Pagesize = 20 }).ToObservableCollection();
            }
            catch (Exception ex)
            {

                throw;
            }

        }

        /// <summary>
        /// 搜索商品
        /// </summary>
        public RelayCommand<object> DishSearchCommand
        {
            get
            {
                // A new command is built on each read of the property rather than cached.
                return new RelayCommand<object>(DishSearchCom);
            }
        }

        public void DishSearchCom(object obj)
        {
            // A non-string parameter becomes a null key, which is stored in DishKey like any other
            // value before Refresh reloads page 1.
            string key = obj as string;
            DishKey = key;
            Refresh(1);
        }

        /// <summary>
        /// 删除已选商品
        /// </summary>
        public RelayCommand<object> DeleteItemCom
        {
            get
            {
                return new RelayCommand<object>(DeleteCom);
            }
        }

        public void DeleteCom(Object o)
        {
            // A non-GoodsModel argument becomes null; Remove then removes nothing unless the list
            // holds a null, and a missing item is ignored.
            GoodsModel xz = o as GoodsModel;

            SelectGoodsList.Remove(xz);

        }

        #endregion


        #region 属性

        public ObservableCollection<GoodsModel> AllGoodsList
        {
            get
            {
                return _AllGoodsList;
            }
            set
            {
                _AllGoodsList = value;
                RaisePropertyChanged("AllGoodsList");
            }
        }

        public ObservableCollection<GoodsModel> SelectGoodsList
        {
            get { return _SelectGoodsList; }
            set
            {
                _SelectGoodsList = value;
                RaisePropertyChanged("SelectGoodsList");
            }
        }

        public ObservableCollection<object> SelectList
        {
            get { return _SelectList; }
            set
            {
                _SelectList = value;
                RaisePropertyChanged("SelectList");
            }
        }

        public ObservableCollection<GoodsCategoryModel> GoodsCategoryList
        {
            get
            {
                // Lazily created, so the property is never null before Refresh first assigns
                // categories.
                return _GoodsCategoryList ??
                       (_GoodsCategoryList = new ObservableCollection<GoodsCategoryModel>());
            }
            set
            {
                _GoodsCategoryList = value;
                RaisePropertyChanged("GoodsCategoryList");
            }
        }

        public string DishKey
        {
            get
            {
                return this._dishKey;
            }
            set
            {
                this._dishKey = value;
                RaisePropertyChanged("DishKey");
            }
        }

        #endregion

    }
}
