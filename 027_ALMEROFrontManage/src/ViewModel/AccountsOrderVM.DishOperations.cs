/*
 * Handles the per-dish actions on an order's dish list: editing a dish, calling waiting dishes,
 * marking dishes to wait, and returning, transferring, urging and gifting dishes. Most commands
 * take the selected rows from OrderDishesItem and filter them by OrderNo, Id, IsGiving and
 * ReturnDishesFlag. They then open a modal child window and afterwards rebuild the list. The
 * rebuild follows a fixed order: SaveNoOrderDish copies rows with no Id into NoOrderDishList
 * before the action, InitList and LoadAccount reload, and AddNoorderDish puts the cached rows back
 * at the top. RefushDish recomputes TotalNum and the two consume totals from OrderDishesList.
 * Money is kept as integers, and display text divides by 100.
 */
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// 修改菜品
        /// </summary>
        /// <param name="o"></param>
        private void alterDishMethod(object o)
        {
            // The command parameter is the clicked row; an empty OrderNo marks a dish that has not
            // been ordered yet, which takes the first branch.
            YUOrderDishes dish = o as YUOrderDishes;
            if (string.IsNullOrEmpty(dish.OrderNo))
            {
                // The handler removes the first unordered row whose DishCode and SnackDishGuid
                // match the message. The break is required because the foreach would throw on its
                // next step after the collection has been modified.
                Messenger.Default.Register<YUOrderDishes>(this, (msg) =>
                {
                        //删除数据
                        foreach (YUOrderDishes item in OrderDishesList)
                        {
                            if (item.DishCode == msg.DishCode)
                            {
                                // Rows with an Id are never removed here, and SnackDishGuid tells
                                // apart several unordered copies of the same DishCode.
                                if (!item.Id.HasValue && msg.SnackDishGuid == item.SnackDishGuid)
                                {
                                    OrderDishesList.Remove(item);
                                    break;
                                }
                            }
                        }
                    
                });
                // The second argument is 0 in this branch and 1 in the ordered-dish branch; the
                // other arguments are the same in both.
                var dishView = new ALMERO.FrontManage.ChildView.AlterDishView(dish, 0, this, 0)
                {
                    Owner = Application.Current.MainWindow
                };
                dishView.ShowDialog();
                // Totals are recomputed only when the dialog sets result; otherwise the list stays
                // as it was.
                if (dishView.result)
                    RefushDish();

            }
            else //已下单菜品只能修改做法（已经下单的菜品不能退）
            {
                // Rows with ReturnDishesFlag 1 do nothing at all, with no message.
                if (dish.ReturnDishesFlag != 1)
                {
                    // The steps after the dialog reload and restore the list whatever the dialog
                    // did, so unordered rows must be cached first or they would be lost.
                    SaveNoOrderDish();

                    var dishView = new ALMERO.FrontManage.ChildView.AlterDishView(dish, 1, this, 0)
                    {
                        Owner = Application.Current.MainWindow
                    };

                    dishView.ShowDialog();
                    // The order matters: AddNoorderDish must run after InitList and LoadAccount,
                    // or the reload would wipe the restored rows.
                    InitList();
                    LoadAccount();
                    AddNoorderDish();
                    RefushDish();
                    IsAllChecked = false;
                    OrderDishesItem = null;
                }
            }

        }

        /// <summary>
        /// 刷新菜品总额
        /// </summary>
        private void RefushDish()
        {
            // TotalNum counts rows, not quantities, so a row with ViewAmount 3 still counts as
            // one.
            TotalNum = OrderDishesList.Count;
            // sum totals every row; disCountedSum leaves out rows with IsGiving 1. Example: Price
            // 2800, ViewAmount 1.5 and one extra of Price 300, Amount 1 give 4200 + 300 = 4500 in
            // both totals, or only in sum if the row is gifted.
            int sum = 0, disCountedSum = 0, cookSum;
            foreach (YUOrderDishes item in OrderDishesList)
            {

                cookSum = 0;
                if (item.CookList.Count > 0)
                {
                    foreach (YUOrderDishes cookItem in item.CookList)
                    {
                        // Each extra adds its absolute value, truncated to an integer, so a
                        // negative extra price still raises the total.
                        cookSum += Math.Abs((int)(cookItem.Price * cookItem.Amount));
                    }
                }

                // A null ViewAmount is stored back on the row as zero, so such a row adds only its
                // extras.
                item.ViewAmount = item.ViewAmount ?? decimal.Zero;

                // The cast truncates toward zero after multiplying, so 0.5 × 2801 = 1400.5 adds
                // 1400.
                sum += (int)(item.ViewAmount * item.Price) + cookSum;

                if (item.IsGiving != 1)
                {
                    item.ViewAmount = item.ViewAmount ?? decimal.Zero;
                    disCountedSum += (int)(item.ViewAmount * item.Price) + cookSum;
                }
            }
            // The results are written to OrderAccountCollect, not returned.
            OrderAccountCollect.Consume = sum;
            OrderAccountCollect.DiscountedConsume = disCountedSum;
        }

        /// <summary>
        /// Applies an edited waiting flag, remark and cooking list to every unordered row that
        /// matches by DishCode and SnackDishGuid; the loop does not stop at the first match. Each
        /// cooking extra always gets a quantity of 1.
        /// </summary>
        public void AlterDish(YUOrderDishes dish, List<DishCookingDetailModel> cookList)
        {
            decimal amount = 1;
            foreach (YUOrderDishes item in OrderDishesList)
            {
                if (item.DishCode == dish.DishCode)
                {
                    if (!item.Id.HasValue && dish.SnackDishGuid == item.SnackDishGuid)
                    {
                        item.IsWaiting = dish.IsWaiting;
                        item.CookingRemark = dish.CookingRemark;
                        // The row total is rebuilt from scratch: Amount rounded to two decimals
                        // times Price, truncated, so extras from an earlier edit are not counted
                        // twice.
                        item.SumMoney = (int)(Math.Round(item.Amount.Value, 2) * item.Price);

                        // Builds the text for CookAndRemark: the remark first, then each extra as
                        // name(AddMoney/100), separated by "、". For example, a remark "less salt"
                        // and an extra "Spicy" with AddMoney 200 give "less salt、Spicy(2)".
                        StringBuilder sum = new StringBuilder();
                        if (!string.IsNullOrEmpty(item.CookingRemark))
                        {
                            sum.Append(item.CookingRemark);
                        }

                        // Clearing first means each edit replaces the extras, and an empty
                        // cookList leaves the row with none.
                        item.CookList.Clear();
                        if (cookList.Count > 0)
                        {
                            int addMoney = 0;
                            // One 32-character id without dashes is shared by the row and all of
                            // its new extras, which links them together.
                            string cookAndDishGuid = Guid.NewGuid().ToString().Replace("-", "");
                            foreach (DishCookingDetailModel cItem in cookList)
                            {
                                // A null AddMoney counts as 0 in the row total, but the extra's
                                // own Price and SumMoney stay null.
                                addMoney += (cItem.AddMoney ?? 0);
                                // Each extra becomes a child YUOrderDishes with DishFlag 10,
                                // Discount 100, the current user as Operator, and the current
                                // hotel and site codes.
                                item.CookList.Add(new YUOrderDishes()
                                {
                                    Amount = amount,
                                    ViewAmount = amount,
                                    SumMoney = cItem.AddMoney,
                                    DishName = cItem.CookName,
                                    CookingRemark = null,
                                    Discount = 100,
                                    Operator = StockUsers.GetStockUser().UserId,
                                    Price = cItem.AddMoney,
                                    DishCode = cItem.CookCode,
                                    DishFlag = 10,
                                    IsWaiting = 0,
                                    HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode,
                                    SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode,
                                    CookAndDishGuid = cookAndDishGuid
                                });

                                // A separator is added only when text is already there, so the
                                // first extra with no remark has no leading "、".
                                if (sum.Length > 0)
                                {
                                    sum.Append("、");
                                }
                                sum.Append(cItem.CookName);
                                sum.Append("(");
                                sum.Append(cItem.AddMoney / 100.00);
                                sum.Append(")");
                            }
                            // The summed extra prices are added once, on top of the base total set
                            // above.
                            item.SumMoney += addMoney;
                            item.CookAndDishGuid = cookAndDishGuid;
                        }
                        // An empty builder gives null, not an empty string.
                        item.CookAndRemark = sum.Length == 0 ? null : sum.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 叫菜
        /// </summary>
        public RelayCommand<object> CallDishComm
        {
            get
            {
                // Each read of the property builds a new RelayCommand around the same method.
                return new RelayCommand<object>(this.callDishMethod);
            }
        }
        /// <summary>
        /// 叫菜方法
        /// </summary>
        /// <param name="o"></param>
        private void callDishMethod(object o)
        {
            // Unordered rows are cached because a successful call reloads the list through
            // InitList.
            SaveNoOrderDish();
            ObservableCollection<YUOrderDishes> dishList = new ObservableCollection<YUOrderDishes>();
            // OrderDishesItem holds the selection as plain objects, so each is cast back to
            // YUOrderDishes.
            OrderDishesItem.ToList().ForEach(c => { dishList.Add((YUOrderDishes)c); });

            // Only ordered rows still flagged as waiting (IsWaiting 1) can be called.
            List<YUOrderDishes> list = dishList.Where(c => !string.IsNullOrEmpty(c.OrderNo) && c.IsWaiting == 1).ToList();
            if (list.Count() > 0)
            {
                //修改菜品状态
                if (ServiceConnect.FrontConnect.SaveCallDish(list))
                {
                    //叫菜打印厨房单
                    if (GetParaFristValue()=="1")
                    {
                        // The kitchen ticket is printed only when GetParaFristValue returns "1". A
                        // print exception only shows a warning, after SaveCallDish has already
                        // succeeded, and the refresh below still runs.
                        try
                        {
                            foreach (var item in list)
                            {
                                item.IsWaiting = 0;//厨房单打印时不再打印等叫菜
                            }
                            ServiceConnect.FrontConnect.KitchenPrint(OrderItem, list, new List<int> { 9 }, null, false);
                        }
                        catch (Exception ex)
                        {
                            NotificationShow.ShowWarningBox(ex.Message);
                        }
                    }

                    // The list is refreshed and the selection cleared only after the server save
                    // succeeds.
                    InitList();
                    LoadAccount();
                    AddNoorderDish();
                    OrderDishesItem = null;
                    IsAllChecked = false;

                }
                else
                {
                    NotificationShow.ShowErrorBox("失败");
                }
            }
            else
            {
                NotificationShow.ShowWarningBox("当前没有待叫菜品");
            }
        }
        /// <summary>
        /// 等叫叫菜
        /// </summary>
        public RelayCommand<object> WaitForCallDishComm
        {
            get
            {
                return new RelayCommand<object>(this.WaitForCallDishMethod);
            }
        }

        /// <summary>
        /// 等叫叫菜方法
        /// </summary>
        /// <param name="o"></param>
        private void WaitForCallDishMethod(object o)
        {
            // OrderDishesListPoint is rebuilt from the current selection on each call.
            OrderDishesListPoint.Clear();

            ObservableCollection<YUOrderDishes> list = new ObservableCollection<YUOrderDishes>();
            ObservableCollection<YUOrderDishes> list2 = new ObservableCollection<YUOrderDishes>();
            OrderDishesItem.ToList().ForEach(x => { OrderDishesListPoint.Add((YUOrderDishes)x); });
            foreach (var v in OrderDishesListPoint)
            {
                // A null Id marks an unordered row. Such rows, unless returned, get IsWaiting 1
                // set directly on the row object.
                if (v.Id == null)//未下单菜品  
                {
                    if (v.ReturnDishesFlag != 1)
                    {
                        v.IsWaiting = 1;    //等待叫数据
                        list2.Add(v);
                    }
                }
                else//已下单
                {
                    list.Add(v);
                }
            }
            // A warning appears when only ordered rows were selected, or when nothing usable was
            // selected. If any unordered row was marked, no message is shown.
            if (list.Count() > 0 && list2.Count() <= 0)
            {
                NotificationShow.ShowWarningBox("菜品已下单,当前没有可待叫的菜！");
            }
            else if (list.Count() <= 0 && list2.Count() <= 0)
            {
                NotificationShow.ShowWarningBox("请选择可待叫的菜品！");
            }
        }

        /// <summary>
        /// 退菜
        /// </summary>
        public RelayCommand<object> ReturnDishComm
        {
            get
            {
                return new RelayCommand<object>(this.returnDishMethod);
            }
        }

        /// <summary>
        /// 退菜
        /// </summary>
        private void returnDishMethod(object o)
        {
            // Unordered rows are cached because the list is reloaded after the dialog, whatever
            // its outcome.
            SaveNoOrderDish();

            ObservableCollection<YUOrderDishes> dishList = new ObservableCollection<YUOrderDishes>();
            OrderDishesItem.ToList().ForEach(c => { dishList.Add((YUOrderDishes)c); });

            // Only ordered rows that are neither gifted nor already returned may be returned.
            List<YUOrderDishes> list = dishList.Where(c => !string.IsNullOrEmpty(c.OrderNo)).ToList();
            list = list.Where(c => c.IsGiving != 1 && c.ReturnDishesFlag != 1).ToList();
            if (list.Count > 0)
            {
                // ReturnDishView is opened with a third argument of 0 here, and of 1 by the gift
                // command.
                var returnDishView = new ReturnDishView(list.ToObservableCollection(), OrderItem, 0, 0);
                returnDishView.Owner = Application.Current.MainWindow;
                // The refresh below runs whether or not the dialog confirmed anything.
                returnDishView.ShowDialog();
                InitList();
                LoadAccount();
                AddNoorderDish();
                IsAllChecked = false;
                OrderDishesItem = null;
                RefushDish();
            }
            else
            {
                NotificationShow.ShowWarningBox("当前没有可退菜品");
            }
        }

        /// <summary>
        /// 保存未下单的菜品
        /// </summary>
        private void SaveNoOrderDish()
        {
            // Cleared first so that rows from an earlier call are not cached twice.
            NoOrderDishList.Clear();
            foreach (var item in this.OrderDishesList)
            {
                if (item.Id == null)
                {
                    this.NoOrderDishList.Add(item);
                }
            }
        }
        /// <summary>
        /// 退菜后将未点下去的菜品显示到列表
        /// </summary>
        private void AddNoorderDish()
        {
            // Each cached row is inserted at index 0, so their order is reversed: cached A then B
            // end up with B first.
            foreach (var item in NoOrderDishList)
            {
                this.OrderDishesList.Insert(0,item);
            }
            RefushDish();
            // Cleared after restoring so a later restore does not insert the same rows again.
            NoOrderDishList.Clear();
        }

        /// <summary>
        /// 转菜
        /// </summary>
        public RelayCommand<object> TransferDishComm
        {
            get
            {
                return new RelayCommand<object>(this.transferDishMethod);
            }
        }
        /// <summary>
        /// 转菜
        /// </summary>
        private void transferDishMethod(object o)
        {
            // Uses the same rules as returning a dish: ordered, not gifted and not returned.
            SaveNoOrderDish();
            ObservableCollection<YUOrderDishes> dishList = new ObservableCollection<YUOrderDishes>();
            OrderDishesItem.ToList().ForEach(c => { dishList.Add((YUOrderDishes)c); });

            List<YUOrderDishes> list = dishList.Where(c => !string.IsNullOrEmpty(c.OrderNo)).ToList();
            list = list.Where(c => c.IsGiving != 1 && c.ReturnDishesFlag != 1).ToList();
            if (list.Count > 0)
            {
                // TransferDishView gets the current order and the eligible rows; the reload below
                // runs after it closes, whatever happened in it.
                var transReturnView = new TransferDishView(OrderItem, list);
                transReturnView.Owner = Application.Current.MainWindow;
                transReturnView.ShowDialog();

                InitList();
                LoadAccount();
                AddNoorderDish();
                OrderDishesItem = null;
                IsAllChecked = false;
            }
            else
            {
                NotificationShow.ShowWarningBox("当前没有可转菜品");
            }
        }


        /// <summary>
        /// 催菜
        /// </summary>
        public RelayCommand<object> UrgeDishComm
        {
            get
            {
                return new RelayCommand<object>(this.urgeDishMethod);
            }
        }
        /// <summary>
        ///催菜
        /// </summary>
        private void urgeDishMethod(object o)
        {
            // Unsent dishes are cached before urging, because InitList reloads from the server;
            // AddNoorderDish puts them back.
            SaveNoOrderDish();
            ObservableCollection<YUOrderDishes> dishList = new ObservableCollection<YUOrderDishes>();
            OrderDishesItem.ToList().ForEach(c => { dishList.Add((YUOrderDishes)c); });
            // Unlike return and transfer, gifted rows can still be urged; only unordered and
            // returned rows are left out.
            List<YUOrderDishes> list = dishList.Where(c => !string.IsNullOrEmpty(c.OrderNo)).ToList();
            list = list.Where(c => c.ReturnDishesFlag != 1).ToList();
            if (list.Count > 0)
            {
                var urge = new UrgeDishView(OrderItem, list);
                urge.Owner = Application.Current.MainWindow;
                urge.ShowDialog();

                InitList();
                LoadAccount();
                AddNoorderDish();
                OrderDishesItem = null;
                IsAllChecked = false;
            }
            else
            {
                NotificationShow.ShowWarningBox("当前没有可催菜品");
            }
        }



        /// <summary>
        /// 赠菜
        /// </summary>
        public RelayCommand<object> GiftDishComm
        {
            get
            {
                return new RelayCommand<object>(this.giftDishMethod);
            }
        }
        /// <summary>
        /// 赠菜
        /// </summary>
        private void giftDishMethod(object o)
        {
            // The gift selection is not filtered by OrderNo, so unordered rows can be gifted too.
            ObservableCollection<YUOrderDishes> dishList = new ObservableCollection<YUOrderDishes>();
            OrderDishesItem.ToList().ForEach(c => { dishList.Add((YUOrderDishes)c); });

            //如果是厨打在会重新查一次订单菜品（会把未下单的菜品重新查询回被清除掉）因此在此缓存未下单菜品
            if (SnackFlag == 0)
            {
                SaveNoOrderDish();
            }

            // Rows already gifted or returned are skipped. Among the rest, any row whose
            // IsAllowGive is not 1, or any group dish, cancels the whole action.
            List<YUOrderDishes> list = dishList.Where(c => c.IsGiving != 1 && c.ReturnDishesFlag != 1).ToList();
            if (list.Count > 0)
            {
                List<YUOrderDishes> newList = list.Where(c => c.IsAllowGive != 1).ToList();
                if (newList.Count > 0)
                {
                    // Only the first row that is not allowed is named in the warning.
                    NotificationShow.ShowWarningBox("" + newList.First().DishName + "不允许赠菜！");
                    return;
                }
                if (list.Where(c => c.IsGroupDish == 1).ToList().Any())
                {
                    NotificationShow.ShowWarningBox("团餐不允许赠菜！");
                    return;
                }
                // The dialog's third argument is 1 here, and SnackFlag is passed as the fourth
                // argument.
                var giftReturnView = new ReturnDishView(list.ToObservableCollection(), OrderItem, 1,this.SnackFlag);
                giftReturnView.Owner = Application.Current.MainWindow;
                giftReturnView.ShowDialog();
                //如果是前厅直接刷新界面
                if (SnackFlag == 0 && giftReturnView._VM.state == 1)
                {
                    // With SnackFlag 0 and a confirmed dialog (state 1), the list is reloaded and
                    // the cached rows restored. Then NoPalceDishGiftList and the remark are passed
                    // to NoPlaceDishGift.
                    InitList();
                    AddNoorderDish();
                    NoPlaceDishGift(giftReturnView._VM.NoPalceDishGiftList, giftReturnView._VM.Remark);
                }
                else if (giftReturnView._VM.state == 1)
                {
                    // For any other SnackFlag, no cache was taken and no reload happens; the
                    // dialog's OrderList is passed on instead.
                    NoPlaceDishGift((giftReturnView._VM.OrderList).ToList(), giftReturnView._VM.Remark);
                }
                //去掉已选中
                if (giftReturnView._VM.state != 1 && OrderDishesList != null)
                {
                    // When the dialog was not confirmed, every row's checkbox is cleared.
                    foreach (var v in OrderDishesList)
                    {
                        v.IsChecked = false;
                    }
                }
                // Totals are recomputed on every path that reached the dialog, confirmed or not.
                RefushDish();
                IsAllChecked = false;
                OrderDishesItem = null;
                
            }
            else
            {
                NotificationShow.ShowWarningBox("当前没有可赠菜品");
            }
        }
    }
}
