/*
 * Adds a dish to the current order when its code is picked, either by raising the quantity of a
 * matching unsaved row or by building a new order row, and keeps the order totals in step.
 * SetGQCommMethod drives the flow: it reads today's sell-out record for the dish, checks remaining
 * stock, loads the dish definition, and then either calls SetDishAmountAndSumMoney on an existing
 * plain dish or creates a new YUOrderDishes row. Set menus get child rows from SetMenuDishDetail,
 * taken either from the fixed detail list or from the user's picks in a dialog. Each change to a
 * row's SumMoney is added to OrderAccountCollect.Consume, and to DiscountedConsume while a
 * discount is active. SnackFlag decides whether already saved rows count when matching rows and
 * when checking stock.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.FrontPrint;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common.Module;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ALMERO.SvcModel.PageSplit;
using System.Windows.Threading;
using ALMERO.SvcModel;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// Handles a dish pick: the parameter is the dish code string, and each call adds one unit
        /// of it, or the table count for a banquet order.
        /// </summary>
        private void SetGQCommMethod(object o)
        {
            var viewAmount = 1;
            var DishCode = o as string;
            //获取沽清列表

            SellOutList= Services.ServiceConnect.FrontConnect.SearchSellOutForList(new YUSellout { CreateTime = DateTime.Now, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode, DishCode = DishCode }).ToObservableCollection();
            // Only the first sell-out record is used; with no record the dish has no stock limit
            // and all stock checks below are skipped.
            if (SellOutList.Count > 0)
            {
                // A record whose SelloutNum is 0 or null blocks the dish outright, before any
                // other lookup.
                if (SellOutList.First().SelloutNum == 0||SellOutList.First().SelloutNum==null)
                {
                    NotificationShow.ShowWarningBox("该菜品库存不足");
                    return;
                }
            }

            var model = new DishModel();
            model.DishCode = DishCode;
            model.IsHitShelve = 1;
            model.HotelCode = User.GetSiteCode().HotelCode;
            model.SiteCode = User.GetSiteCode().SiteCode;
            // Loads the on-shelf dish definition and takes the first result, so the lookup must
            // return at least one dish.
            var dishItem = SysConnect.SearchDish(model, null).List[0];
            List<YUOrderDishes> allList = new List<YUOrderDishes>();
            // With SnackFlag 0 only unsaved rows (Id null) can be merged into; otherwise saved
            // rows count too. Given rows are always excluded.
            if(SnackFlag==0)
            {
                allList = OrderDishesList.Where(unit => unit.Id == null && unit.IsGiving != 1).ToList();
            }
            else
            {
                allList = OrderDishesList.Where(x => x.IsGiving != 1).ToList();
            }
            var OrderDishesesList = allList.Where(unit => unit.DishCode == DishCode).ToList();
            // Only a plain dish that is neither a set menu nor temporary is merged into an
            // existing row; set menus and temporary dishes always get a new row.
            if (OrderDishesesList.Count > 0 && dishItem.IsPackage == 0 && dishItem.IsTemporary != 1)
            {
                // Single expects exactly one matching row; two or more matching rows make it
                // throw.
                var item = OrderDishesesList.Single();
                if (SellOutList.Count>0)
                {
                    if (DishIsSellOutByDishCode(item)){return;}
                }
                // The old total is kept so only the difference is added to the order totals.
                // Example: SumMoney 60 becomes 90, so Consume grows by 30.
                var oldSumMoney = item.SumMoney;
                SetDishAmountAndSumMoney(item);
                OrderAccountCollect.Consume = OrderAccountCollect.Consume + (item.SumMoney - oldSumMoney);
                if (OrderAccountCollect.isDiscount)
                {
                    OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + (item.SumMoney - oldSumMoney);
                }
            }
            else
            {
                if(SellOutList.Count>0)
                {
                    // New row stock check: greatAmount is the quantity about to be added, 1 by
                    // default.
                    decimal greatAmount = 1;//要加菜的菜品数量
                    if (OrderItem.OrderType == 1)
                    {
                        // A banquet order adds one unit per table, and a null table count counts
                        // as 0.
                        greatAmount = OrderItem.BanquetTable==null? 0 : (decimal)OrderItem.BanquetTable;//宴会桌加菜数量
                    }
                    if (dishItem.IsPackage==0)//是单品
                    {
                        decimal count1 = GetSellCountByDishCodeFromMenu(dishItem.DishCode);
                        if (SnackFlag == 1)//点到零食的菜也卖出去了
                        {
                            // In snack mode every row of this dish already in the list, saved or
                            // not, counts as sold.
                            greatAmount += OrderDishesList.Where(x => x.DishCode == dishItem.DishCode).Sum(y => y.ViewAmount) ?? 0;
                        }
                        // Example: SelloutNum 10 with 8 already counted allows one more unit (9),
                        // but a 3-table banquet gives 11 and is refused.
                        if (greatAmount + count1 > SellOutList.First().SelloutNum)
                        {
                            NotificationShow.ShowWarningBox("该菜品库存不足");
                            return;
                        }
                    }
                    else
                    {
                        // For a set menu the sold count is the sum of ViewAmount on rows with the
                        // menu's own code, limited to unsaved rows when SnackFlag is 0.
                        var list = OrderDishesList.Where(x => x.DishCode == dishItem.DishCode).ToList();
                        decimal count2 = 0;
                        if (SnackFlag == 0)
                        {
                            count2 = list.Where(x => x.Id == null).Sum(y => y.ViewAmount)??0;
                        }
                        else
                        {
                            count2 = list.Sum(x => x.ViewAmount)??0;
                        }
                        if (greatAmount + count2 > SellOutList.First().SelloutNum)
                        {
                            NotificationShow.ShowWarningBox("该菜品库存不足");
                            return;
                        }
                    }

                }
                var dishItemModel = new YUOrderDishes();
                dishItemModel.DishName = dishItem.DishName;
                dishItemModel.Amount = viewAmount;
                dishItemModel.ViewAmount = viewAmount;
                dishItemModel.CookingRemark = null;
                dishItemModel.Discount = 100;
                dishItemModel.SumMoney = dishItem.Price;
                dishItemModel.Operator = StockUsers.GetStockUser().UserId;
                dishItemModel.Price = dishItem.Price;
                dishItemModel.DishCode = DishCode;
                dishItemModel.DishFlag = 0;
                dishItemModel.IsAllowGive = (short?)dishItem.IsGiving;
                dishItemModel.DishTypeCode = dishItem.DishTypeCode;
                // IsOutwarehouse is copied from the view model's DishItemModel property, not from
                // the dish definition.
                dishItemModel.IsOutwarehouse = DishItemModel.IsOutwarehouse;
                dishItemModel.DishTypeName = dishItem.TypeName;
                dishItemModel.BatchNumber = OrderAccountCollect.UOrder.BatchNumber;
                dishItemModel.IsWaiting = 0;
                dishItemModel.UnitTitle = dishItem.UnitTitle;
                dishItemModel.HotelCode = User.GetSiteCode().HotelCode;
                dishItemModel.SiteCode = User.GetSiteCode().SiteCode;
                if (dishItem.IsWeighDish == 1)
                {
                    dishItemModel.IsWeigh=0;
                }
                if (OrderItem.OrderType == 1)
                {
                    // Only while the banquet order has no saved rows apart from those with
                    // TurnInDishFlag 1 is the quantity scaled to the table count.
                    if (OrderDishesList.Where(x => x.TurnInDishFlag != 1 && x.Id != null).Count() <= 0)
                    {
                        // The table count is cast to int for the money, so a fractional count is
                        // truncated. Example: price 30 with 5 tables gives amount 5 and SumMoney
                        // 150.
                        dishItemModel.Amount = (decimal?)OrderItem.BanquetTable; dishItemModel.ViewAmount = (decimal?)OrderItem.BanquetTable; dishItemModel.SumMoney = dishItem.Price * (int?)OrderItem.BanquetTable;
                    }
                }
                if (dishItem.IsTemporary == 1)
                {
                    dishItemModel.IsTempDish = 1;
                    // A temporary dish is added only if TempDishMethod returns true; otherwise
                    // nothing is inserted and totals stay unchanged.
                    if (!TempDishMethod(dishItemModel))
                    {
                        return;
                    }
                }
                if (dishItem.IsPackage == 1)
                {
                    // IsPackage 1 is a fixed set menu: its non-alternative detail rows become the
                    // child rows.
                    var list = SysConnect.SelectEasyMenuDishDetailForList(new MenuDishDetailModel() { MenuCode = dishItem.DishCode, IsAlternative = 0 }).ToObservableCollection();
                    SetMenuDishDetail(dishItemModel, list);
                }
                else if (dishItem.IsPackage == 2)
                {
                    // IsPackage 2 lets the user pick the contents in a modal dialog, given the
                    // current mergeable rows; cancelling or failing adds nothing.
                    var view = new GroupMenuSelectDishView(dishItem, allList.ToObservableCollection());
                    view.Owner = Application.Current.MainWindow;
                    view.ShowDialog();
                    if (!view.vm.IsSuccess)
                    {
                        return;
                    }
                    SetMenuDishDetail(dishItemModel, view.vm.AllSelectedDishList);
                }
                // A fresh 32-character hex GUID without hyphens identifies this row.
                dishItemModel.SnackDishGuid = Guid.NewGuid().ToString().Replace("-","");
                // New rows go to the top of the list, and the row count and totals rise only after
                // the row is in place.
                OrderDishesList.Insert(0, dishItemModel);
                TotalNum = TotalNum + 1;
                OrderAccountCollect.Consume = OrderAccountCollect.Consume + dishItemModel.SumMoney;
                if (OrderAccountCollect.isDiscount)
                {
                    OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + dishItemModel.SumMoney;
                }
            }
        }

        /// <summary>
        /// 设置单品数量加减
        /// </summary>
        /// <param name="orderDishes"></param>
        private void SetDishAmountAndSumMoney(YUOrderDishes orderDishes)
        {
            var viewAmount = 1;
            orderDishes.SumMoney = orderDishes.SumMoney + orderDishes.DishPrice;
            orderDishes.ViewAmount = orderDishes.ViewAmount + viewAmount;
            orderDishes.Amount = orderDishes.ViewAmount;
            if (OrderItem.OrderType == 1)
            {
                // While the banquet order has no saved rows, the quantity is reset to the table
                // count instead of incremented.
                if (OrderDishesList.Where(x => x.Id != null).Count() <= 0)
                {
                    orderDishes.Amount = (decimal?)OrderItem.BanquetTable; orderDishes.ViewAmount = (decimal?)OrderItem.BanquetTable; orderDishes.SumMoney = orderDishes.Price * (int?)OrderItem.BanquetTable;
                }
            }
        }

        /// <summary>
        /// 设置套餐详情
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="menuDishList"></param>
        private void SetMenuDishDetail(YUOrderDishes orderItem, ObservableCollection<MenuDishDetailModel> menuDishList)
        {
            orderItem.IsShowDetail = true;
            orderItem.MenuDishDetail.Clear();
            // Loads every on-shelf dish of the site, with DishCode null, to look up each detail's
            // type, unit and give flag.
            var list = SysConnect.SearchDish(new DishModel() { DishCode = null, IsHitShelve = 1, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }, null).List;
            // One GUID is shared by the parent row and all its children, linking them through
            // MenuAndDetailGuid.
            var guid = Guid.NewGuid().ToString().Replace("-", "");
            foreach (var menuDishDetailModel in menuDishList)
            {
                var dishModel = list.Where(x => x.DishCode == menuDishDetailModel.DishCode).FirstOrDefault();
                if (dishModel != null)
                {
                    YUOrderDishes orderDishes = new YUOrderDishes();
                    // Quantity is the per-item amount times the number of times it was picked.
                    // Example: 2 × 3 = 6. A fixed set menu's rows, never picked, count once.
                    orderDishes.ViewAmount = orderDishes.Amount = menuDishDetailModel.Amount * (menuDishDetailModel.SelectedCount ?? 1);
                    // The child total is cast to int, dropping fractions. Example: price 12.5 ×
                    // amount 3 = 37.5 gives 37.
                    orderDishes.SumMoney = (int)(menuDishDetailModel.Price * orderDishes.Amount);
                    orderDishes.DishName = menuDishDetailModel.DishName;
                    orderDishes.CookingRemark = null;
                    orderDishes.Discount = 100;
                    orderDishes.Operator = StockUsers.GetStockUser().UserId;
                    orderDishes.Price = menuDishDetailModel.Price;
                    orderDishes.DishCode = menuDishDetailModel.DishCode;
                    // Child rows carry DishFlag 9 and the parent's dish code as MenuCode, which
                    // marks them as set menu contents.
                    orderDishes.DishFlag = 9;
                    orderDishes.IsAllowGive = (short?)dishModel.IsGiving;
                    orderDishes.DishTypeCode = dishModel.DishTypeCode;
                    orderDishes.IsOutwarehouse = DishItemModel.IsOutwarehouse;
                    orderDishes.DishTypeName = dishModel.TypeName;
                    orderDishes.BatchNumber = OrderAccountCollect.UOrder.BatchNumber;
                    orderDishes.IsWaiting = 0;
                    orderDishes.UnitTitle = dishModel.UnitTitle;
                    orderDishes.HotelCode = User.GetSiteCode().HotelCode;
                    orderDishes.SiteCode = User.GetSiteCode().SiteCode;
                    orderDishes.MenuCode = orderItem.DishCode;
                    orderDishes.MenuAndDetailGuid = guid;
                    orderDishes.OrderNumber = menuDishDetailModel.OrderNumber;
                    if (dishModel.IsTemporary == 1)
                    {
                        // Temporary child dishes also go through TempDishMethod, but the child is
                        // added whatever it returns.
                        TempDishMethod(orderDishes);
                    }
                    orderItem.MenuDishDetail.Add(orderDishes);
                }
            }
            orderItem.MenuAndDetailGuid = guid;
        }


        /// <summary>
        /// The command is created on first access and cached in _PlaceOrder, so every binding gets
        /// the same instance running PlaceOrderMethod.
        /// </summary>
        public ICommand PlaceOrder
        {
            get { return _PlaceOrder ?? (_PlaceOrder = new RelayCommand(param => PlaceOrderMethod())); }
        }
    }
}
