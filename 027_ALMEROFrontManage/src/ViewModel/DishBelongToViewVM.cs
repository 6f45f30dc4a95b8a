/*
 * Prepares dishes for choosing whether each one belongs inside or outside a group meal. Every dish
 * gets the same two-item option list, a preselected option and a matching IsGroupDish value, and
 * the dishes are then exposed as an observable collection for binding. The constructor always
 * marks every dish as outside the group meal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel.User;
using ALMERO.FrontManage.ChildView;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.FrontManage.Model;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Dining;
namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 选择菜品所属团餐内外ViewModel
    /// </summary>
    public class DishBelongToViewVM : BaseViewModel
    {
        ObservableCollection<YUOrderDishes> _orderDishesList;

        public ObservableCollection<YUOrderDishes> OrderDishesList
        {
            get
            {
                return _orderDishesList ?? (_orderDishesList =new ObservableCollection<YUOrderDishes>());
            }
            set 
            {
                _orderDishesList = value;
                RaisePropertyChanged("OrderDishesList");
            }
        }

        YUOrderDishes _orderDishesItem;

        /// <summary>
        /// The getter substitutes a new empty dish when none is set, so it never returns null.
        /// </summary>
        public YUOrderDishes OrderDishesItem
        {
            get
            {
                return _orderDishesItem ?? (_orderDishesItem =new YUOrderDishes());
            }
            set
            {
                _orderDishesItem = value;
                RaisePropertyChanged("OrderDishesItem");
            }
        }

        List<SelectDishBelongModel> _SelectDishBelongList;

        public List<SelectDishBelongModel> SelectDishBelongList
        {
            get
            {
                if (_SelectDishBelongList==null)
                {
                    // Built once and shared by every dish in Init, so each dish's SelectDishBelong
                    // is an item of its own option list; Value null means outside and 1 means
                    // inside.
                    _SelectDishBelongList=new List<SelectDishBelongModel>() 
                    {
                        new SelectDishBelongModel(){Value=null,Name= "团餐外" },
                        new SelectDishBelongModel(){Value=1,Name= "团餐内" }
                    };
                }
                return _SelectDishBelongList;
            }
            set
            {
                _SelectDishBelongList = value;
                RaisePropertyChanged("SelectDishBelongList");
            }
        }

        public DishBelongToViewVM(List<YUOrderDishes> orderDishesList)
        {
            Init(orderDishesList, true);
        }
        /// <summary>
        /// 设置菜品所属
        /// </summary>
        /// <param name="orderDishesList"></param>
        /// <param name="flag">true--团餐外，false-团餐内</param>
        public void Init(List<YUOrderDishes> orderDishesList,bool flag)
        {
            // IsGroupDish mirrors the option's Value: null for outside, 1 for inside.
            short? groupType = 1;
            try
            {
               
                // A null list throws before any dish is changed, and the catch rethrows the
                // exception unchanged.
                foreach (var dish in orderDishesList)
                {
                    dish.SelectDishBelongList = SelectDishBelongList;
                    // The flag picks the first option (Value null) or the option with Value 1;
                    // First throws if a replaced list lacks such an item.
                    dish.SelectDishBelong = flag ? SelectDishBelongList.First() : SelectDishBelongList.Where(x => x.Value == 1).First();
                    dish.IsGroupDish = flag ? null : groupType;
                }
                // The caller's dish objects are changed in place before they are put in the bound
                // collection.
                OrderDishesList = orderDishesList.ToObservableCollection();
            }
            catch (Exception) { throw; }
        }
        
    }
}
