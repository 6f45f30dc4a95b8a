/*
 * Backs a dish picker that loads a hotel's dishes 20 per page, limited to dishes with IsDelete 0
 * and IsHitShelve 1, and also loads the list of dish types for the type filter. Refresh fetches
 * dishes by name (DishKey) and marks the dishes on the fetched page that the caller pre-selected.
 * It also rebuilds the type list, with duplicates removed and headed by 所有分类 (all categories).
 * Search re-fetches page 1 by type name instead. Pre-selected dishes go to SelectList and, sorted
 * by DishNumber, to SelectDishList, from which DeleteCom removes entries.
 */
namespace MELREVIO.MarketingManagement.ViewModel
{
    using ALMERO.SvcModel.Food;
    using ALMERO.SvcModel.PageSplit;
    using GalaSoft.MvvmLight.Command;
    using MELREVIO.MarketingManagement.ServiceConnect;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.UserCommon;
    using MELREVIO.Shared.Utils;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class SelectDishViewVM : BaseViewModel
    {
        private string _dishKey;
        /// <summary>
        /// Set to true once Refresh receives a non-empty preset list; this class never sets it
        /// back.
        /// </summary>
        public bool result;
        private DataPage<SelectDishInfoModel> _page;
        private ObservableCollection<DishTypeModel> _dishTypelList;
        private ObservableCollection<SelectDishInfoModel> _AllDishList = new ObservableCollection<SelectDishInfoModel>();
        private ObservableCollection<SelectDishInfoModel> _SelectDishList = new ObservableCollection<SelectDishInfoModel>();
        private ObservableCollection<object> _SelectList = new ObservableCollection<object>();
        public int flag;

        public SelectDishViewVM(List<SelectDishInfoModel> dishList)
        {
            Refresh(1, dishList);
        }

        public void Refresh(int pageIndex, List<SelectDishInfoModel> dishList)
        {
            try
            {
                // DishTypeCode is sent as null, so this query never narrows by type.
                Page = MarketingConnect.SelectDishTableForPage(new ALMERO.SvcModel.Food.DishModel { HotelCode = StockUsers.GetStockUser().HotelCode, DishName = this.DishKey, DishTypeCode = null,IsDelete=0,IsHitShelve=1 }, new PageUtil(pageIndex) { Pagesize = 20 });
                // AllDishList becomes the page's own list, so only the current 20 rows can be
                // marked as checked.
                AllDishList = Page.List;
                if (dishList != null && dishList.Count > 0)
                {
                    foreach(SelectDishInfoModel item in AllDishList)
                    {
                        foreach (SelectDishInfoModel model in dishList)
                        {
                            // Dishes are matched by DishNumber. A preset dish that is not on this
                            // page is left out of SelectList but still appears in SelectDishList.
                            if(item.DishNumber==model.DishNumber)
                            {
                                item.IsChecked = true;
                                SelectList.Add(model);

                            }
                        }
                    }
                    SelectDishList = dishList.OrderBy(x => x.DishNumber).ToObservableCollection<SelectDishInfoModel>();
                    result = true;
                    
                }
                // The type list is rebuilt on every Refresh, including each name search.
                List<DishTypeModel> temp = new List<DishTypeModel>();
                List<DishTypeModel> tempList = new List<DishTypeModel>();
                ALMERO.SvcModel.Food.DishTypeModel type = new ALMERO.SvcModel.Food.DishTypeModel();
                type.IsDelete = 0;
                type.HotelCode = StockUsers.GetStockUser().HotelCode;
                // Only types with IsDelete 0 for the current hotel are fetched.
                var type2 = MarketingConnect.SearchDishType(type).ToList();
                foreach(var item in type2)
                {
                    temp.Add(item);
                }
                // Types that share a TypeName merge into one entry that keeps the first one's
                // TypeCode. For example, two "Soup" types with codes A and B become one "Soup"
                // with code A.
                foreach (var item in temp.Select(x => x.TypeName).Distinct().ToList())
                {
                    DishTypeModel model = new DishTypeModel();
                    model.TypeCode = temp.Where(x => x.TypeName == item).First().TypeCode;
                    model.TypeName = item;
                    tempList.Add(model);

                }
                DishTypelList = tempList.ToObservableCollection<DishTypeModel>();
                // The 所有分类 entry, with a null code, is inserted at index 0 after the list is set,
                // so it always comes first; Search treats that name as no type filter.
                DishTypelList.Insert(0, new DishTypeModel() { TypeName = "所有分类", TypeCode = null });
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Always loads page 1 with 20 rows, sending only the hotel, type name and the two flags.
        /// DishKey therefore does not narrow this query, and no rows are re-marked as checked.
        /// </summary>
        public void Search(string typeName = null)
        {
            try
            {
                // Both null and 所有分类 mean no type filter.
                if (typeName == null || typeName.Equals("所有分类"))
                {
                    typeName = null;
                }
                Page = MarketingConnect.SelectDishTableForPage(new ALMERO.SvcModel.Food.DishModel { HotelCode = StockUsers.GetStockUser().HotelCode, TypeName = typeName,IsDelete=0,IsHitShelve=1 }, new PageUtil(1) { Pagesize = 20 });
                AllDishList = Page.List;
            }
            catch (Exception)
            {
                throw;
            }

        }

        public DataPage<SelectDishInfoModel> Page
        {
            get
            {
                // Never returns null; an empty page is created on the first read.
                return this._page ?? (this._page = new DataPage<SelectDishInfoModel>());
            }
            set
            {
                this._page = value;
                base.RaisePropertyChanged("Page");
            }
        }      
    
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DishSearchCommand

        {

            get

            {

                // Each read creates a new command instance.
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(DishSearchCom);

            }

        }
        public void DishSearchCom(object obj)
        {
            // A non-string argument clears the name key.
            var name = obj as string;
            this.DishKey = name;
                // With a null preset, Refresh leaves SelectList and SelectDishList as they are and
                // marks nothing on the new page.
                Refresh(MarketingConstants.PageIndex, null);
        }
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DeleteItemCom

        {

            get

            {

                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(DeleteCom);

            }

        }
        public void DeleteCom(object o)
        {
            // Removes the dish from SelectDishList only; SelectList and IsChecked stay unchanged,
            // and Remove does nothing for a null or absent dish.
            var dish = o as SelectDishInfoModel;
            SelectDishList.Remove(dish);
        }

        #region 属性
        public ObservableCollection<SelectDishInfoModel> AllDishList
        {
            get
            {
                return _AllDishList;
            }
            set
            {
                _AllDishList = value;
                base.RaisePropertyChanged("AllDishList");
            }
        }
        public ObservableCollection<SelectDishInfoModel> SelectDishList
        {
            get
            {
                return _SelectDishList;
            }
            set
            {
                _SelectDishList = value;
                base.RaisePropertyChanged("SelectDishList");
            }
        }
        public ObservableCollection<object> SelectList
        {
            get
            {
                return _SelectList;
            }
            set
            {
                _SelectList = value;
                base.RaisePropertyChanged("SelectList");
            }
        }
        public ObservableCollection<DishTypeModel> DishTypelList
        {
            // Created lazily, so bindings never see null.
            get { return _dishTypelList ?? (_dishTypelList = new ObservableCollection<DishTypeModel>()); }
            set
            {
                _dishTypelList = value;
                RaisePropertyChanged("DishTypelList");
            }
        }
        public string DishKey
        {
            get
            {
                return _dishKey;
            }
            set
            {
                _dishKey = value;
                base.RaisePropertyChanged("DishKey");
            }
        }
        #endregion
    }
}
