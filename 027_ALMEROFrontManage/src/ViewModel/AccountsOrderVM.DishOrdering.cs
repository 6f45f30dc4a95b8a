/*
 * Keeps the order's dish lines and bill totals in step when a dish quantity is edited. The change
 * command finds the edited line and turns its shown quantity into a stored amount. It then checks
 * sell-out stock from the front service and rolls the line back if a check refuses. Otherwise it
 * reprices the line and recomputes TotalNum, Consume and DiscountedConsume. The amount-lost
 * command only drops zero-quantity lines that have no Id, then refreshes the same totals.
 * SnackFlag picks between two matching rules and two stock checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using ALMERO.FrontManage.Model;
using ALMERO.Services.ServiceConnect;
using System.Windows;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {


        #region 点菜相关
        /// <summary>
        /// 菜品数量发生改变
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DishAmountChangeCommand
        {
            get
            {
                // A new command is built on every read of the property, so two reads give two
                // instances, both calling DishAmountChangeMethod.
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(new Action<object>(DishAmountChangeMethod));
            }
        }

        private void DishAmountChangeMethod(object o)
        {
            var selectedDish = o as YUOrderDishes;
            if (selectedDish == null)
            {
                return;
            }
            // With SnackFlag 0 only lines without an Id match, so placed lines are not edited
            // here. With SnackFlag 1 placed lines match too, but gift lines (IsGiving 1) do not.
            // Dish code, MenuAndDetailGuid and SnackDishGuid must agree in both cases, and edit is
            // the first match.
            var editDish = OrderDishesList.Where(x => x.DishCode == selectedDish.DishCode&&x.MenuAndDetailGuid==selectedDish.MenuAndDetailGuid && 
            ((x.Id.HasValue == false && SnackFlag == 0 && x.SnackDishGuid == selectedDish.SnackDishGuid) || (SnackFlag == 1 && x.SnackDishGuid == selectedDish.SnackDishGuid && x.IsGiving != 1))).ToList();

            if (editDish.Any())
            {
                var edit = editDish.FirstOrDefault();
                // Gift lines keep a negative Amount, so a gift with ViewAmount 2 stores Amount -2.
                // This is set before the stock checks, which count it; a check that refuses the
                // new quantity puts the line back to the Amount kept here.
                var amountBefore = edit.Amount;
                edit.Amount = edit.IsGiving == 1 ? -edit.ViewAmount : edit.ViewAmount;
                // A zero or null line is removed here only when the selected dish has IsWeigh
                // other than 0, and this skips the stock checks and repricing. The removed line is
                // the first zero line among the matches, which need not be edit.
                if (editDish.Where(x => x.ViewAmount <= 0 || x.ViewAmount == null).Any() && selectedDish.IsWeigh != 0)
                {
                    OrderDishesList.Remove(editDish.Where(x => x.ViewAmount <= 0 || x.ViewAmount == null).First());
                }
                else
                {
                    // Stock is fetched from the service on every change, for the current time and
                    // the user's hotel and site codes. SellOutList keeps only this dish's entries,
                    // and only its first entry is checked.
                    ObservableCollection<YUSellout> SellOutAllMenu = ServiceConnect.FrontConnect.SearchSellOutForList(new YUSellout { CreateTime = DateTime.Now, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).ToObservableCollection();
                    SellOutList = SellOutAllMenu.Where(x =>x.DishCode == selectedDish.DishCode).ToObservableCollection();
                    if (SellOutList.Count > 0)
                    {
                        // A null SelloutNum blocks the dish just like 0. The line goes back to its
                        // old quantity, so it still matches the bill's old amounts.
                        if (SellOutList.First().SelloutNum == 0 || SellOutList.First().SelloutNum == null)
                        {
                            NotificationShow.ShowWarningBox("该菜品库存不足");
                            edit.Amount = amountBefore;
                            edit.ViewAmount = edit.IsGiving == 1 ? -amountBefore : amountBefore;
                            return;
                        }
                    }

                    if (SnackFlag == 0)
                    {
                        // A false result stops the update and puts the line back to its old
                        // quantity, which SumMoney and the bill totals still hold.
                        if (NoPlaceOrderDishSellOut(selectedDish.DishCode, SellOutAllMenu, false) == false)
                        {
                            edit.Amount = amountBefore;
                            edit.ViewAmount = edit.IsGiving == 1 ? -amountBefore : amountBefore;
                            return;
                        }
                    }
                    else
                    {
                        if (SnackOrderDishSellOut(selectedDish, SellOutAllMenu, false) == false)
                        {
                            edit.Amount = amountBefore;
                            edit.ViewAmount = edit.IsGiving == 1 ? -amountBefore : amountBefore;
                            return;
                        }
                    }

                    int cookMoney = 0;
                    if (edit.CookList.Count>0)
                    {
                        // Each cooking extra adds its price converted to int, and a null price
                        // counts as 0.
                        edit.CookList.ToList().ForEach(x =>{cookMoney +=(x.Price==null?0:(int)x.Price);});
                    }
                    // ViewAmount 3 at Price 20 with extras priced 5 and 3 gives 3*20+8 = 68. Gifts
                    // keep a positive ViewAmount, so they are priced like any other line.
                    edit.SumMoney = (int?)(edit.ViewAmount*edit.Price+cookMoney);
                    if (SnackFlag == 1)
                    {
                        // In snack mode, a non-gift line that already has a SurplusAmount gets it
                        // reset to the new shown quantity. A null SurplusAmount stays null.
                        if (edit.IsGiving!=1 && edit.SurplusAmount != null)
                        {
                            edit.SurplusAmount = edit.ViewAmount;
                        }
                    }
                }
                // TotalNum counts lines, not portions, so lines with quantities 3 and 1 give 2.
                // DiscountedConsume takes DiscountPrice where set, else SumMoney, and is
                // recomputed only while isDiscount is true.
                TotalNum = OrderDishesList.Count;
                OrderAccountCollect.Consume = OrderDishesList.Sum(x => x.SumMoney);
                if (OrderAccountCollect.isDiscount)
                {
                    OrderAccountCollect.DiscountedConsume = OrderDishesList.Sum(x => (x.DiscountPrice != null) ? x.DiscountPrice : x.SumMoney);
                }
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<object> DishAmountLostCommand
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(new Action<object>(DishAmountLostMethod));
            }
        }

        private void DishAmountLostMethod(object o)
        {
            var selectedDish = o as YUOrderDishes;
            if (selectedDish == null)
            {
                return;
            }
            // Only lines with IsWeigh 0 are handled here; other lines are removed by
            // DishAmountChangeMethod. For any other value nothing happens, not even a totals
            // refresh.
            if (selectedDish.IsWeigh == 0)
            {
                // Matching uses the dish code and a null Id only, without SnackFlag,
                // MenuAndDetailGuid or SnackDishGuid. The line removed is therefore the first zero
                // line among all unplaced lines with that dish code.
                var editDish = OrderDishesList.Where(x => x.DishCode == selectedDish.DishCode && x.Id == null).ToList();
                //菜品数量为0，且已点菜的不删除
                if (editDish.Any() && editDish.Where(x => x.ViewAmount <= 0 || x.ViewAmount == null).Any())
                {
                    OrderDishesList.Remove(editDish.Where(x => x.ViewAmount <= 0 || x.ViewAmount == null).First());
                }
                TotalNum = OrderDishesList.Count;
                OrderAccountCollect.Consume = OrderDishesList.Sum(x => x.SumMoney);
                if (OrderAccountCollect.isDiscount)
                {
                    OrderAccountCollect.DiscountedConsume = OrderDishesList.Sum(x => (x.DiscountPrice != null)?x.DiscountPrice:x.SumMoney);
                }
            }
        }

        public TableModel SnackTable
        {
            // The TableModel is created on first read and reused after that. Setting null makes
            // the next read create a fresh one.
            get { return snackTable ?? (snackTable = new TableModel()); }
            set { snackTable = value; }
        }
        public ICommand SelectDishComm
        {
            get
            {
                // Unlike the other commands, this one is built once and cached in _SelectDish, and
                // its parameter is ignored.
                if (_SelectDish == null)
                {
                    _SelectDish = new RelayCommand((param) =>
                    {
                        SelectDish();
                    });
                }
                return _SelectDish;
            }
        }
        public void SelectDish()
        {
            SearchBaseDish(null, 0, false);
        }
        #endregion

        public GalaSoft.MvvmLight.Command.RelayCommand<object> SetGQComm
        {
            get
            {
                // Like DishAmountChangeCommand, a new command is built on every read, and
                // SetGQCommMethod receives the command parameter.
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(new Action<object>(SetGQCommMethod));
            }
        }
    }
}
