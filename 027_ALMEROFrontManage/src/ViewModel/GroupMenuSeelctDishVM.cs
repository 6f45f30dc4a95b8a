/*
 * Lets the user pick the dishes of a set meal category by category, checking the picks against
 * each category's choice quota and, outside reserve mode, against remaining stock, then returns
 * the result through AllSelectedDishList and IsSuccess. Either constructor stores its inputs and
 * calls Init, which loads the categories from SysConnect.SelectDishMenuByDishCode, deducts stock
 * already used by the current order and may pre-check the dishes of an earlier selection. The
 * grid, add and reduce commands keep each category's AllSelectedChoiceCount equal to the summed
 * SelectedCount of its checked dishes. SaveCommandFun accepts the result only when every
 * category's total equals its ChoiceCount. Each warning is followed by a
 * GroupMenuSelectDishSetActivate message, and a successful save sends GroupMenuSelectDishClose.
 */
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class GroupMenuSeelctDishVM : BaseViewModel
    {
        /// <summary>
        /// True only when the second constructor is used; it turns off every stock check and leaves
        /// Dish.SearchTime untouched.
        /// </summary>
        private bool _isReserve;
        /// <summary>
        /// When 1, Init pre-checks the dishes found in ChangeDish.MenuDishDetail.
        /// </summary>
        private int _changeDishFlag;
        /// <summary>
        /// When 1, Init pre-checks the dishes found in SelectChangeDish.MenuDishDetail.
        /// </summary>
        private int _selectChangeDishFlag;
        private RelayCommand _reduceCommand;
        private RelayCommand _addCommand;
        private RelayCommand _saveCommand;
        private DishModel _Dish;
        private ObservableCollection<GroupMenuDetailModel> _GroupMenuDetailList;
        private GroupMenuDetailModel _selectGroupMenuDetail;
        private MenuDishDetailModel _SelectGroupMenuDish;
        private ObservableCollection<MenuDishDetailModel> _allSelectedDishList;
        private ObservableCollection<YUOrderDishes> _orderDishesList;
        private YUOrderDishes _changeDish;
        private SelectDishInfoModel _selectChangeDish;

        /// <summary>
        /// Order mode: orderDishesList is used to deduct stock already taken by the order, and
        /// changeDishFlag 1 with a changeDish restores that dish's earlier picks.
        /// </summary>
        public GroupMenuSeelctDishVM(DishModel dish, ObservableCollection<YUOrderDishes> orderDishesList, int changeDishFlag = 0, YUOrderDishes changeDish = null)
        {
            this.Dish = dish;
            this.OrderDishesList = orderDishesList;
            this._isReserve = false;
            this._changeDishFlag = changeDishFlag;
            this.ChangeDish = changeDish;
            this.Init();
        }

        /// <summary>
        /// Reserve mode: no stock checks are made, and changDishFlag 1 restores the picks held in
        /// selectDishInfo. OrderDishesList is set to null, but its getter then returns an empty
        /// collection, so Init deducts nothing.
        /// </summary>
        public GroupMenuSeelctDishVM(DishModel dish, int changDishFlag = 0, SelectDishInfoModel selectDishInfo = null)
        {
            this.Dish = dish;
            this._isReserve = true;
            this.OrderDishesList = null;
            this._selectChangeDishFlag = changDishFlag;
            this.SelectChangeDish = selectDishInfo;
            this.Init();
        }


        /// <summary>
        /// Each read builds a new command instance instead of caching one as the other commands do.
        /// </summary>
        public ICommand DataGridSelectItemsChangedCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(this.DataGridSelectItemsChangedCommandFun) ;
            }
        }


        /// <summary>
        /// Recomputes the category total after a dish row's checked state changes; o must be a
        /// MenuDishDetailModel or the cast throws.
        /// </summary>
        public void DataGridSelectItemsChangedCommandFun(object o)
        {
            if(o == null){
                return;
            }
            MenuDishDetailModel selectDish = (MenuDishDetailModel)o;
            // A dish belongs to the category whose ChildOrderNumber equals the dish's OrderNumber;
            // a dish with no matching category is ignored.
            GroupMenuDetailModel groupModle = this.GroupMenuDetailList.Where(x => x.ChildOrderNumber == selectDish.OrderNumber).FirstOrDefault();
            if (groupModle == null)
            {
                return;
            }

            // A checked dish whose stock is short is unchecked again, so it drops out of the sum
            // below.
            if(!_isReserve&&this.IsSellOut(groupModle,selectDish))
            {
                selectDish.IsChecked = false;
            }

            int categoryPickCountSum = 0;
            foreach (var dish in groupModle.listDishs)
            {
                if (dish.IsChecked == true)
                {
                    categoryPickCountSum += dish.SelectedCount ?? 0;
                }
            }
            // An over-quota total is only warned about; it is still stored below, and
            // SaveCommandFun rejects it later because the total must match exactly.
            if (categoryPickCountSum > groupModle.ChoiceCount)
            {
                NotificationShow.ShowWarningBox("点取数量不能大于可选数量"); 
                Messenger.Default.Send<string>("GroupMenuSelectDishSetActivate");
            }
            groupModle.AllSelectedChoiceCount = categoryPickCountSum;
        }


        #region -- ReduceCommand --
        public ICommand ReduceCommand
        {
            get
            {
                return this._reduceCommand ??
                    (this._reduceCommand = new RelayCommand((x) => { this.ReduceCommandFun(); }));
            }
        }

        /// <summary>
        /// Lowers the selected dish's count by one but never below 1, so a dish can only leave the
        /// selection by being unchecked.
        /// </summary>
        public void ReduceCommandFun()
        {
            if (this.SelectGroupMenuDish.MenuCode != null)
            {
                if (this.SelectGroupMenuDish.SelectedCount > 1)
                {
                    this.SelectGroupMenuDish.SelectedCount -= 1;
                    GroupMenuDetailModel groupModle = this.GroupMenuDetailList.Where(x =>x.ChildOrderNumber == this.SelectGroupMenuDish.OrderNumber).FirstOrDefault();
                    if (groupModle == null)
                    {
                        return;
                    }

                    // Unchecked dishes are not part of AllSelectedChoiceCount, so only a checked
                    // dish lowers the category total.
                    if (this.SelectGroupMenuDish.IsChecked == true)
                    {
                        groupModle.AllSelectedChoiceCount -= 1;
                    }
                }
            }
        }
        #endregion

        #region -- AddCommand --
        public ICommand AddCommand
        {
            get
            {
                return this._addCommand ??
                    (this._addCommand = new RelayCommand((x) => { this.AddCommandFun(); }));
            }
        }

        /// <summary>
        /// Raises the selected dish's count by one, within the category quota when the dish is
        /// checked.
        /// </summary>
        public void AddCommandFun()
        {
            if (this.SelectGroupMenuDish.MenuCode != null)
            {
               
                GroupMenuDetailModel groupModle = this.GroupMenuDetailList.Where(x => x.ChildOrderNumber == this.SelectGroupMenuDish.OrderNumber).FirstOrDefault();
                if (groupModle == null)
                {
                    return;
                }

                if (SelectGroupMenuDish.IsChecked == true)
                {
                    // Room is left only while the total is below ChoiceCount; for example,
                    // ChoiceCount 3 and total 3 shows the warning instead of adding.
                    if (groupModle.ChoiceCount > groupModle.AllSelectedChoiceCount)
                    {
                        // Stock is compared using the count before this increment; a short dish
                        // leaves both counts unchanged.
                        if (!this._isReserve && this.IsSellOut(groupModle, SelectGroupMenuDish))
                        {
                            return;
                        }

                        this.SelectGroupMenuDish.SelectedCount += 1;
                        groupModle.AllSelectedChoiceCount += 1;

                    }
                    else
                    {
                        NotificationShow.ShowWarningBox("点取数量不能大于可选数量");
                        Messenger.Default.Send<string>("GroupMenuSelectDishSetActivate");
                    }
                }
                else
                {
                   
                    // An unchecked dish is outside the category total, so its count grows without
                    // a quota check and counts only once it is checked.
                    this.SelectGroupMenuDish.SelectedCount += 1;
                }
                               
                 
            }
        }
        #endregion
        #region -- SaveCommand --
        public ICommand SaveCommand
        {
            get
            {
                return this._saveCommand ??
                    (this._saveCommand = new RelayCommand((x) => { this.SaveCommandFun(); }));
            }
        }
        #region  SaveCommandFun
        /// <summary>
        /// Collects every checked dish and accepts the selection only if each category's summed
        /// SelectedCount equals its ChoiceCount.
        /// </summary>
        public void SaveCommandFun()
        {
            ObservableCollection<MenuDishDetailModel> selectDishs = new ObservableCollection<MenuDishDetailModel>();
            // Cleared first, so any failed save leaves this list empty and IsSuccess unchanged.
            this.AllSelectedDishList.Clear();
            string strGroup = "";
            foreach (GroupMenuDetailModel v in GroupMenuDetailList)
            {
                int categoryPickCountSum = 0;
                foreach (MenuDishDetailModel d in v.listDishs)
                {
                    if (d.IsChecked == true)
                    {
                        if (!this._isReserve && this.IsSellOut(v, d))
                        {
                            // The first short-stock dish ends the save at once; IsSellOut has
                            // already shown the warning.
                            return;
                        }
                        selectDishs.Add(d);
                        categoryPickCountSum += d.SelectedCount ?? 0;
                    }
                }
                // A mismatch in either direction names the category; for categories A and B this
                // builds "A、B、", and the last separator is trimmed below to give "A、B".
                if (categoryPickCountSum != v.ChoiceCount)
                {
                    strGroup = strGroup + v.ChildName + "、";
                }
            }
            if (!string.IsNullOrEmpty(strGroup))
            {
                NotificationShow.ShowWarningBox(strGroup.Substring(0, strGroup.Length - 1) + "点取数量与可选数量不一致");
                Messenger.Default.Send<string>("GroupMenuSelectDishSetActivate");
            }
            else
            {
                // The result is stored only when every category matched.
                AllSelectedDishList = selectDishs.Copy();
                IsSuccess = true;
                Messenger.Default.Send<string>("GroupMenuSelectDishClose");
            }
        }
        /// <summary>
        /// Returns true and shows a warning when SelectedCount times Amount exceeds SelloutNum.
        /// </summary>
        private bool IsSellOut(GroupMenuDetailModel groupModle, MenuDishDetailModel menuDishModel)
        {
            bool flag = false;

            // For example, SelectedCount 3 and Amount 0.5 give 1.5, which exceeds a SelloutNum of
            // 1. If any operand is null the lifted comparison is false, so the dish counts as in
            // stock.
            var sellCount = (decimal?)menuDishModel.SelectedCount * menuDishModel.Amount;
            var surplus = (decimal?)menuDishModel.SelloutNum;
            if (sellCount > surplus)
            {
                NotificationShow.ShowWarningBox("组合：" + groupModle.ChildName + "中" + menuDishModel.DishName + "库存不足");
                Messenger.Default.Send<string>("GroupMenuSelectDishSetActivate");
                flag = true;
            }
            return flag;
        }
        #endregion
        #endregion

        #region --private methods --

        private void Init()
        {
            // Only order mode stamps the query time on the dish before the menu is loaded.
            if (!_isReserve)
            {
                this.Dish.SearchTime = DateTime.Now;
            }

            // The returned categories replace GroupMenuDetailList; each category's dishes sit in
            // its listDishs.
            DishMenuModel data = SysConnect.SelectDishMenuByDishCode(this.Dish); 
            
            this.GroupMenuDetailList = data.GroupMenuDetailList;
            // The getter never returns null, so this block also runs in reserve mode, where the
            // list is empty.
            if (this.OrderDishesList != null)
            {
                foreach (var v in this.GroupMenuDetailList)
                {
                    foreach (var menuDishDetail in v.listDishs)
                    {
                        // A null or zero SelloutNum is skipped, so no deduction is made for such
                        // dishes.
                        if (menuDishDetail.SelloutNum != null&& menuDishDetail.SelloutNum !=0)
                        {
                            var num = 0M;
                            // The usage is the dish as a component of set meals already in the
                            // order, plus the Amount of every plain order line with the same
                            // DishCode.
                            num = GetSellCountByDishCodeFromMenu(menuDishDetail.DishCode, this.OrderDishesList);
                            foreach (var y in this.OrderDishesList.Where(x => x.DishCode == menuDishDetail.DishCode))
                            {
                                num += y.Amount ?? 0;
                            }

                            // The (int) cast drops any fraction, so a usage of 2.5 lowers a
                            // SelloutNum of 10 to 8. For example, a set meal line of Amount 2
                            // whose child has Amount 1.5, plus a plain line of Amount 1, gives 4
                            // and leaves 6.
                            menuDishDetail.SelloutNum -= (int)num;
                        }

                        // Restores an earlier pick: a dish matches when both DishCode and
                        // OrderNumber agree.
                        if (_changeDishFlag == 1 && this.ChangeDish != null)
                        {
                            var changeItem = this.ChangeDish.MenuDishDetail.Where(x => x.DishCode == menuDishDetail.DishCode && x.OrderNumber == menuDishDetail.OrderNumber).FirstOrDefault();
                            if (changeItem != null)
                            {
                                menuDishDetail.IsChecked = true;
                                // The stored amount is converted back to a count of portions: a
                                // stored Amount of 3 with a per-pick Amount of 1.5 gives a
                                // SelectedCount of 2, which is also added to the category total.
                                menuDishDetail.SelectedCount = (int)(changeItem.Amount / menuDishDetail.Amount).Value;
                                v.AllSelectedChoiceCount += menuDishDetail.SelectedCount.Value;

                            }
                        }

                        // Same restore as above, but from the reserve-side selection, where the
                        // stored quantity is OrderNum.
                        if (_selectChangeDishFlag == 1)
                        {
                            var selectItem = this.SelectChangeDish.MenuDishDetail.Where(x => x.DishCode == menuDishDetail.DishCode && x.OrderNumber == menuDishDetail.OrderNumber).FirstOrDefault();
                            if (selectItem != null)
                            {
                                menuDishDetail.IsChecked = true;
                                // OrderNum 4 with a per-pick Amount of 2 gives a SelectedCount of
                                // 2; the cast truncates any remainder.
                                menuDishDetail.SelectedCount = (int)((decimal?)selectItem.OrderNum / menuDishDetail.Amount).Value;
                                v.AllSelectedChoiceCount += menuDishDetail.SelectedCount.Value;
                            }
                        }
                    }

                }
             }
        }




        /// <summary>
        /// 获得Dishs集合中菜品DishCode为dishCode的数量
        /// </summary>
        /// <param name="dishCode">菜品内码</param>
        /// <param name="dishList">dish集合</param>
        /// <returns>数量</returns>
        private static decimal GetSellCountByDishCodeFromMenu(string dishCode, IEnumerable<YUOrderDishes> dishList)
        {
            decimal sum = 0M;
            // Only order lines that carry set meal components are scanned; plain lines are counted
            // by the caller instead.
            ObservableCollection<YUOrderDishes> menuList = dishList.Where(x => x.MenuDishDetail.Count > 0)
                .Select(v => v).ToObservableCollection();

            if (menuList.Count > 0)
            {
                foreach (var item in menuList)
                {
                    var selectItems = item.MenuDishDetail.Where(d => d.DishCode == dishCode).ToList();
                    foreach (var child in selectItems)
                    {
                        // Usage is the set meal line's Amount times the component's Amount per set
                        // meal; a null in either contributes 0.
                        sum += (item.Amount * child.Amount) ?? 0;
                    }
                }
            }

            return sum;
        }
        #endregion

        #region --- Properties ---
        public DishModel Dish
        {
            get
            {
                // Like the other properties here, the getter creates an empty instance on first
                // read, so it never returns null.
                return this._Dish ?? (this._Dish = new DishModel());
            }
            set
            {
                this._Dish = value;
            }
        }
        /// <summary>
        /// 分类套餐集合
        /// </summary>
        public ObservableCollection<GroupMenuDetailModel> GroupMenuDetailList
        {
            get
            {
                return this._GroupMenuDetailList ?? (this._GroupMenuDetailList = new ObservableCollection<GroupMenuDetailModel>());
            }
            set
            {
                this._GroupMenuDetailList = value;
                this.RaisePropertyChanged("GroupMenuDetailList");
            }
        }
        /// <summary>
        /// 分类套餐中选中的
        /// </summary>
        public GroupMenuDetailModel SelectGroupMenuDetail
        {
            get
            {
                return this._selectGroupMenuDetail ?? (this._selectGroupMenuDetail = new GroupMenuDetailModel());
            }
            set
            {
                this._selectGroupMenuDetail = value;
                this.RaisePropertyChanged("SelectGroupMenuDetail");
            }
        }
        /// <summary>
        /// 选中分类套餐中的菜品
        /// </summary>
        public MenuDishDetailModel SelectGroupMenuDish
        {
            get
            {
                return this._SelectGroupMenuDish ?? (this._SelectGroupMenuDish = new MenuDishDetailModel());
            }
            set
            {
                this._SelectGroupMenuDish = value;
                this.RaisePropertyChanged("SelectGroupMenuDish");
            }
        }
        /// <summary>
        /// 选完点菜套餐之后的菜品集合
        /// </summary>
        public ObservableCollection<MenuDishDetailModel> AllSelectedDishList
        {
            get
            {
                return this._allSelectedDishList ?? (this._allSelectedDishList = new ObservableCollection<MenuDishDetailModel>());
            }
            // The setter raises no change notification.
            set
            {
                this._allSelectedDishList = value;
            }
        }
        /// <summary>
        /// 订单中的菜品集合
        /// </summary>
        public ObservableCollection<YUOrderDishes> OrderDishesList
        {
            get
            {
                return this._orderDishesList ?? (this._orderDishesList = new ObservableCollection<YUOrderDishes>());
            }
            set
            {
                this._orderDishesList = value;
                this.RaisePropertyChanged("OrderDishesList");
            }
        }

        /// <summary>
        /// 判断是否点击确定按钮
        /// </summary>
        public bool IsSuccess
        {
            // Set to true only by a SaveCommandFun call in which every category matched; it stays
            // false otherwise.
            get;
            set;
        }

        /// <summary>
        /// 要变更的菜品
        /// </summary>
        public YUOrderDishes ChangeDish
        {
            // Never returns null, so the null check in Init always passes; only _changeDishFlag
            // decides whether the restore runs.
            get { return _changeDish ?? (_changeDish = new YUOrderDishes()); }
            set { _changeDish = value; }
        }

        /// <summary>
        /// 被选取的替换菜
        /// </summary>
        public SelectDishInfoModel SelectChangeDish
        {
            // A fresh empty SelectDishInfoModel is returned when none was passed in.
            get { return _selectChangeDish ?? (_selectChangeDish = new SelectDishInfoModel()); }
            set { _selectChangeDish = value; }
        }
        #endregion




    }
}
