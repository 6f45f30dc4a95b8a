/*
 * Loads the dishes of one order that may be discounted into OrderDishesList, chosen by the
 * Is_Discount mode given to the constructor. In pre-settlement mode (1) it keeps every non-gift
 * dish with a dish code and at least one remaining portion, ordered by Id. In ordering mode (0) it
 * also looks each dish up in the dish catalogue and keeps only those whose catalogue entry is
 * marked discountable. Any other mode leaves the list empty. The checked list, the item list and
 * State are exposed for the view but are not filled here.
 */
using System;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel;
using GalaSoft.MvvmLight.Messaging;
using System.Linq;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Food;
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using System.Collections.Generic;
using ALMERO.SvcModel.Report;
using ALMERO.Services;
using ALMERO.FrontPrint;
using System.Windows;
using log4net;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 折扣菜相关页面的ViewModel类
    /// </summary>
    public class DiscountedDishesVM : BaseViewModel
    {
        #region 属性
        private ObservableCollection<YUOrderDishes> _orderDishesList;
        /// <summary>
        /// 已点菜的列表
        /// </summary>
        public ObservableCollection<YUOrderDishes> OrderDishesList
        {
            // Created lazily on first read, so bindings never see null; InitList adds to this
            // instance, and the lazy creation itself raises no change notification.
            get { if (_orderDishesList == null) { _orderDishesList = new ObservableCollection<YUOrderDishes>(); } return _orderDishesList; }
            set { _orderDishesList = value; RaisePropertyChanged("OrderDishesList"); }
        }
        private ObservableCollection<YUOrderDishes> _orderDishesListCheck;
        /// <summary>
        /// 勾选的折扣菜列表
        /// </summary>
        public ObservableCollection<YUOrderDishes> OrderDishesListCheck
        {
            get { if (_orderDishesListCheck == null) { _orderDishesListCheck = new ObservableCollection<YUOrderDishes>(); } return _orderDishesListCheck; }
            set { _orderDishesListCheck = value; RaisePropertyChanged("OrderDishesListCheck"); }
        }

        private ObservableCollection<object> _orderDishesItem;
        /// <summary>
        /// 已点菜对象的列表
        /// </summary>
        public ObservableCollection<object> OrderDishesItem
        {
            get { if (_orderDishesItem == null) { _orderDishesItem = new ObservableCollection<object>(); } return _orderDishesItem; }
            set { _orderDishesItem = value; RaisePropertyChanged("OrderDishesItem"); }
        }
        private int _state;
        /// <summary>
        /// 公共的State字段
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public DiscountedDishesVM(string order_no = null, int Is_Discount = 0)
        {
            // All loading happens synchronously in the constructor through service calls.
            InitList(order_no, Is_Discount);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="order_no">订单号</param>
        /// <param name="Is_Discount">Is_Discount=1取当前点菜,菜的打折价(预结算);Is_Discount=0取当前点菜列表</param>
        private void InitList(string order_no = null, int Is_Discount = 0)
        {
            // Compared with the catalogue's IsDiscount flag, which happens only in ordering mode.
            int IsDiscount = 1;//菜品可以打折
            //预结算
            if (Is_Discount == 1)
            {
                List<YUOrderDishes> list = ServiceConnect.FrontConnect.SearchOrderDishesForList(new YUOrderDishes { OrderNo = order_no });
                // Sorted by Id so the display order follows that key rather than the order the
                // service returns.
                foreach (YUOrderDishes YUOrderDishes in list.OrderBy(x => x.Id).ToObservableCollection())
                {
                    // Remaining portions take precedence over the ordered amount: ordered 3 with 0
                    // remaining gives 0 and the dish is dropped, while a null remaining count
                    // falls back to 3. A null result fails the >= 1 test.
                    decimal? Amount = (YUOrderDishes.SurplusAmount == null ? YUOrderDishes.Amount : YUOrderDishes.SurplusAmount);//取剩余份数,如果为空则为总份数
                    // A null gift flag is treated as not a gift.
                    Int32 IsGiving = ((Int32?)(YUOrderDishes.IsGiving)) ?? 0;
                    //拉出非赠送的菜
                    if (IsGiving != 1)
                    {
                        //可加菜,份数大于0,特定菜
                        if (Amount >= 1 && YUOrderDishes.DishCode != null)
                        {
                            OrderDishesList.Add(YUOrderDishes);
                        }
                    }
                }
            }
            //点菜界面
            else if (Is_Discount == 0)
            {
                YUOrderDishes m = new YUOrderDishes();
                m.OrderNo = order_no;
                ObservableCollection<YUOrderDishes> list = ServiceConnect.FrontConnect.SearchOrderDishesForList(m).ToObservableCollection();
                foreach (YUOrderDishes YUOrderDishes in list)
                {
                    Int32 DishFlag = ((Int32?)(YUOrderDishes.DishFlag)) ?? 0;
                    // Dishes with DishFlag 10 are skipped before any catalogue lookup.
                    if (DishFlag != 10)
                    {
                        // The catalogue lookup is restricted to the current hotel and site with
                        // IsHitShelve 1, and only the first returned entry is used.
                        DishModel DishModel = ServiceConnect.SysConnect.SearchDish(new DishModel { DishCode = YUOrderDishes.DishCode, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode, IsHitShelve = 1 }, null).List.First();
                        decimal? Amount = (YUOrderDishes.SurplusAmount == null ? YUOrderDishes.Amount : YUOrderDishes.SurplusAmount);//取剩余份数,如果为空则为总份数
                        Int32 IsGiving = ((Int32?)(YUOrderDishes.IsGiving)) ?? 0;
                        //拉出非赠送的菜
                        if (IsGiving != 1)
                        {
                            //可加菜,份数大于0,特定菜
                            if (Amount >= 1 && DishModel.IsDiscount == IsDiscount && YUOrderDishes.DishCode != null)
                            {
                                // In this mode a dish is added only when its catalogue entry has
                                // IsDiscount equal to 1, on top of the gift, portion and dish-code
                                // rules shared with pre-settlement mode.
                                OrderDishesList.Add(YUOrderDishes);
                            }
                        }
                    }
                }
            }
        }
    }

}
