/*
 * Handles the order actions of the quick-service ordering screen: swapping dishes inside set or
 * group menus, parking (hanging up) an order, taking a parked order back, choosing a table,
 * editing the order remark, withdrawing an order, changing a dish's cooking options, and saving
 * the order. The actions share the view model's state: OrderDishesList, orderNo, relaCode,
 * SnackTable, OrderNoListPro, OrderItem and the SnackFlag and ViewFlag flags. An empty orderNo
 * makes InsertOrderInfo create a new order, while TakeOrderMethod fills orderNo so the next save
 * appends dishes to the existing order. Hanging up saves through InsertOrderInfo first and calls
 * ClearOrderInfo only after that save succeeds, so the screen is reset only once the lines are
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 更换套菜

        /// <summary>
        /// Swaps one child dish of a set menu for an alternative chosen in a dialog, or falls back
        /// to the group-menu flow when the line's MenuCode is not a set menu. Each path that
        /// reaches the end calls RefushDish; the early returns skip it.
        /// </summary>
        private void EasyMenuReplaceMethod(object o)
        {
            // A price in yuan times 100 gives the integer SumMoney stored on the line.
            int zp = 100;//-------一元的比例
            var selectedDish = o as YUOrderDishes;
            // Anything other than a YUOrderDishes line, null included, is ignored.
            if (selectedDish == null)
            {
                return;
            }
            //开台前无需验证沽清数量
            if (selectedDish.Id != null && SnackFlag == 0)
            {
                // A line with an Id is already saved; with SnackFlag 0 such a line cannot be
                // swapped here.
                return;
            }
            // IsPackage 1 looks MenuCode up as a set menu; a null dishModel in the reply sends
            // control to the group-menu check below.
            var menuModel = ServiceConnect.SysConnect.SelectDishMenuByDishCode(new DishModel()
            {
                DishCode = selectedDish.MenuCode,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode,
                SearchTime = DateTime.Now,
                IsPackage = 1
            });
            if (menuModel.dishModel != null)
            {
                // Finds the menu's definition row for this slot by matching OrderNumber;
                // ChangeDishType 3 marks a slot with no alternatives, which only raises a warning.
                var detailList = menuModel.EasylistDishs.Where(x => x.OrderNumber == selectedDish.OrderNumber).FirstOrDefault();
                if (detailList.ChangeDishType == 3)
                {
                    NotificationShow.ShowWarningBox("无备选菜");
                    return;
                }
                // Candidate dishes for the slot are built from the definition row, the currently
                // chosen DishCode and the menu's WxOrderType; an empty result is refused with the
                // same warning.
                var list = GetMenuDishDetailModels(detailList, selectedDish.DishCode, menuModel.dishModel.WxOrderType).ToObservableCollection();
                if (list.Count == 0)
                {
                    NotificationShow.ShowWarningBox("无备选菜");
                    return;
                }
                foreach (var mdl in list)
                {
                    // Each candidate's SelloutNum is lowered by what GetSelloutAmount reports for
                    // its DishCode before the dialog shows it.
                    mdl.SelloutNum -= (int)GetSelloutAmount(mdl.DishCode); ;
                }

                // Takes the first order line that shares the selected line's MenuAndDetailGuid;
                // its Amount scales the displayed set price and it is the line whose price
                // difference is recomputed after a swap.
                var orderDishs = OrderDishesList.Where(x => x.MenuAndDetailGuid == selectedDish.MenuAndDetailGuid).FirstOrDefault();
                //计算当前套菜价
                var easyMenuAmount = orderDishs.Amount * selectedDish.Amount ?? 1;
                //套菜单个菜品归类到一种，获取套菜标题
                var easyMenuTitle = selectedDish.DishName;
                // The dialog gets the candidates, the scaled amount, the current dish name as
                // title and the current price, with a null price passed as 0.
                var winReplace = new ALMERO.FrontManage.ChildView.EasyMenuReplaceDish(list, easyMenuAmount, easyMenuTitle, selectedDish.Price ?? 0)
                {
                    Owner = Application.Current.MainWindow,
                };
                winReplace.ShowDialog();
                // A cancelled dialog leaves the line unchanged.
                if (winReplace.vm.IsSave)
                {
                    // Reloads the chosen dish from the on-shelf, not-deleted catalogue to take its
                    // own unit and price. If nothing matches, the swap is refused, as an order with
                    // such a dish is.
                    var dd = ServiceConnect.SysConnect.SearchDish(new DishModel() { DishCode = winReplace.vm.SelectEasyMenuDish.DishCode, IsHitShelve = 1, HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode, SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode, IsDelete = 0 }, null).List.FirstOrDefault();
                    if (dd == null)
                    {
                        NotificationShow.ShowWarningBox("菜品已下架或删除,不允许替换！");
                        return;
                    }

                    // Name and code come from the dialog's choice, while unit and price come from
                    // the catalogue record, so the swap uses the catalogue's current price.
                    selectedDish.DishName = winReplace.vm.SelectEasyMenuDish.DishName;
                    selectedDish.DishCode = winReplace.vm.SelectEasyMenuDish.DishCode;
                    selectedDish.UnitTitle = dd.UnitTitle;
                    selectedDish.Price = dd.Price;
                    // Example: Amount 2 and Price 12.5 give 2 × 12.5 × 100 = 2500.
                    selectedDish.SumMoney = (int)(selectedDish.Amount * selectedDish.Price * zp);

                    // Catalogue dishes flagged IsTemporary get the temporary-dish handling applied
                    // to the swapped line.
                    if (dd.IsTemporary == 1)
                    {

                        //开台不需要判断临时菜
                        TempDishMethod(selectedDish);
                    }

                    //计算差价
                    CountDifferencePrice(orderDishs);
                }

            }
            else if (IsGroupMenu(selectedDish))
            {
                //如果是组菜
                GroupMenuChangeDish(selectedDish);
            }
            // Refreshes the dish display after a swap, a cancelled dialog or the group-menu path.
            RefushDish();
        }

        /// <summary>
        /// 组菜换菜
        /// </summary>
        /// <param name="selectedDish"></param>
        /// <returns></returns>
        private bool GroupMenuChangeDish(YUOrderDishes selectedDish)
        {
            // IsPackage 2 asks for the group-menu form of MenuCode, the same query IsGroupMenu
            // uses.
            var menuInfo = new DishModel();
            menuInfo.DishCode = selectedDish.MenuCode;
            menuInfo.SiteCode = User.GetSiteCode().SiteCode;
            menuInfo.HotelCode = User.GetUser().HotelCode;
            menuInfo.SearchTime = DateTime.Now;
            menuInfo.IsPackage = 2;
            //查询已经下单信息
            var activeOrderDishes = OrderDishesList;
            // Before the table is opened (SnackFlag 0), only lines with an Id, meaning already
            // saved, count as already ordered for the selection dialog.
            if (SnackFlag == 0)
            {
                activeOrderDishes = OrderDishesList.Where(x => x.Id != null).ToObservableCollection();
            }
            // The parent line of the group is the one with the same MenuAndDetailGuid whose own
            // DishCode equals the child's MenuCode.
            var OldSelectedOrderDish = OrderDishesList.Where(x => x.MenuAndDetailGuid == selectedDish.MenuAndDetailGuid && x.DishCode == selectedDish.MenuCode).FirstOrDefault();
            var view = new GroupMenuSelectDishView(menuInfo, activeOrderDishes, 1, OldSelectedOrderDish)
            {
                Owner = Application.Current.MainWindow,
            };
            view.ShowDialog();
            if (view.vm.IsSuccess)
            {
                // On success the dialog's full selection replaces the parent line's child dishes.
                SetMenuDishDetail(OldSelectedOrderDish, view.vm.AllSelectedDishList);

            }
            // Returns true whether the dialog succeeded or was cancelled.
            return true;
        }

        /// <summary>
        /// 是否是组菜
        /// </summary>
        /// <param name="selectedDish"></param>
        /// <returns></returns>
        private bool IsGroupMenu(YUOrderDishes selectedDish)
        {
            // Without a MenuAndDetailGuid the line belongs to no menu, so no server call is made.
            if (!string.IsNullOrEmpty(selectedDish.MenuAndDetailGuid))
            {
                var dd = ServiceConnect.SysConnect.SelectDishMenuByDishCode(new DishModel()
                {
                    DishCode = selectedDish.MenuCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    SearchTime = DateTime.Now,
                    IsPackage = 2
                });
                if (dd.dishModel == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 挂单
        /// <summary>
        /// Each read of the property builds a new command bound to HangUpOrderMethod.
        /// </summary>
        public RelayCommand HangUpOrderComm { get { return new RelayCommand(HangUpOrderMethod); } }
        /// <summary>
        /// Parks the current order: it checks state, makes sure a table is known, saves through
        /// InsertOrderInfo, then clears the screen for the next order.
        /// </summary>
        public void HangUpOrderMethod()
        {
            // An order with any account entry cannot be parked.
            if (AccountsList.Count > 0)
            {
                NotificationShow.ShowWarningBox("有账务未结，不允许挂单！");
                return;
            }
            if (OrderDishesList.Count == 0)
            {
                NotificationShow.ShowWarningBox("空单不能挂单");
                return;
            }
            // UMessageBox.Show returns a nullable bool, so both a No and a closed box count as a
            // refusal.
            var resultHangUp = UMessageBox.Show(Constants.TOOLTIPTITLE, "确认要挂单吗？");
            if (resultHangUp != true)
            {
                return;
            }
            //取单时临时取的餐桌
            if (String.IsNullOrEmpty(OrderNoListPro))
            {
                //选择餐桌
                var winTable = new SelectTable(2);
                winTable.ShowDialog();
                // Flag 1 means a table was picked; any other value aborts the hang-up with nothing
                // saved.
                if (winTable._VM.Flag == 1)
                {
                    OrderNoListPro = ((TableModel)winTable._VM.SelectedItem).TableNumber;
                    SnackTable = (TableModel)winTable._VM.SelectedItem;
                }
                else
                {
                    return;
                }
            }
            //固台模式
            if (String.IsNullOrEmpty(SnackTable.TableCode))
            {
                // A table known only by number is looked up by number within this hotel and site
                // to obtain its full record, TableCode included.
                SnackTable = ServiceConnect.SysConnect.SearchTableForList(new TableModel() { IsDelete = 0, TableNumber = OrderNoListPro, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode })
                    .FirstOrDefault();
            }

            // ClearOrderInfo runs only after a successful save, so unsaved lines are kept on failure.
            if (!InsertOrderInfo())
            {
                return;
            }

            ClearOrderInfo();
            // With ViewFlag 1 the hosting view's dish-control event is raised again after the
            // reset.
            if (ViewFlag == 1)
            {
                //表示在零点餐饮管理界面调用的XieChangeEvent方法
                ControlOrderDishEvent(null, null);
            }
        }
        #endregion

        #region 取单
        /// <summary>
        /// Each read of the property builds a new command bound to TakeOrderMethod.
        /// </summary>
        public RelayCommand TakeOrderComm { get { return new RelayCommand(TakeOrderMethod); } }
        public void TakeOrderMethod()
        {
            //判断是否已经开台
            if (OrderDishesList.Count > 0)
            {
                NotificationShow.ShowWarningBox("请将当前记录买单或者挂单后，才能取单！");
                return;
            }
            var view = new SnackTakeOrderView()
            {
                Owner = Application.Current.MainWindow
            };
            view.ShowDialog();
            // Only a confirmed dialog whose selected order has an OrderNo is acted on; otherwise
            // the screen keeps its empty state.
            if (view.VM.flag)
            {
                if (view.VM.SelectedItemOrder.OrderNo != null)
                {
                    // orderNo and relaCode are set along with the mode flags before the Init
                    // calls, so those values are already in place when the calls run; SnackFlag 1
                    // also lets saved lines be swapped in EasyMenuReplaceMethod.
                    orderNo = view.VM.SelectedItemOrder.OrderNo;
                    relaCode = view.VM.SelectedItemOrder.RelaCode;
                    ViewFlag = 0;
                    OpenTableFlag = 1;
                    SnackFlag = 1;
                    LinkType = 0;
                    InitBillingMethod();
                    InitList();
                    MemberDiscount();
                    InitBaseDishInfo();

                    // After loading, SnackTable is looked up again from OrderNoListPro and
                    // filtered to an exact TableNumber match; with no match it becomes null.
                    SnackTable = ServiceConnect.SysConnect.SearchTableForList(new TableModel() { IsDelete = 0, TableNumber = OrderNoListPro, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode })
                        .Where(x => x.TableNumber == OrderNoListPro).FirstOrDefault();
                }
            }


        }
        #endregion

        #region 选擇餐桌

        public RelayCommand SelectTableComm
        {
            get { return new RelayCommand(SelectTableMethod); }
        }
        /// <summary>
        /// Lets the user pick a table for the current order; a cancelled dialog keeps the previous
        /// table.
        /// </summary>
        public void SelectTableMethod()
        {
            var winTable = new SelectTable(2);
            winTable.ShowDialog();
            if (winTable._VM.Flag == 1)
            {
                OrderNoListPro = ((TableModel)winTable._VM.SelectedItem).TableNumber;
                SnackTable = (TableModel)winTable._VM.SelectedItem;
            }
        }
        #endregion

        #region 备注

        public RelayCommand OrderRemarkComm { get { return new RelayCommand(OrderRemarkCommMethod); } }
        public void OrderRemarkCommMethod()
        {
            var orderRemark = new OrderRemark("客单备注")
            {
                Owner = Application.Current.MainWindow
            };
            // The dialog opens with the current remark and writes back only when flag is set, so
            // cancelling keeps the old text.
            orderRemark._VM.Remark = OrderItem.Remark;
            orderRemark.ShowDialog();
            if (orderRemark._VM.flag)
            {
                OrderItem.Remark = orderRemark._VM.Remark;
            }
        }
        #endregion

        #region 撤单

        public RelayCommand SnackWithdrawalComm
        {
            get
            {
                return new RelayCommand(SnackWithdrawalCommMethod);
            }
        }

        /// <summary>
        /// Withdraws the current order after a permission check, a confirmation and a check that no
        /// payment is recorded.
        /// </summary>
        private void SnackWithdrawalCommMethod()
        {
            try
            {
                if (!User.VerifyRolePerm(Constants.CYTSQX0003))//撤单权限
                {
                    NotificationShow.ShowWarningBox("该用户没有撤单权限！");
                    return;
                }
                // The confirmation is shown before the payment check, so a confirmed withdrawal
                // can still be refused below.
                var result = UMessageBox.Show("提示", "是否确认撤单！");
                if (result != true)
                {
                    return;
                } if (OrderAccountCollect.SumSK != 0)
                {
                    NotificationShow.ShowWarningBox("该订单已有账务，不允许撤单！");
                    return;
                }
                // An order never saved has no OrderNo, so it is only cleared locally without a
                // server call.
                if (String.IsNullOrEmpty(OrderItem.OrderNo))
                {
                    ClearOrderInfo();
                    NotificationShow.ShowSuccessBox("成功！");
                }
                else
                {
                    //撤单 挂单标识设为1
                    OrderItem.DiscardFlag = (short)1;
                    // EditOrder returns a status string; anything other than Constants.SUCCESS is
                    // shown to the user as the warning text and the screen keeps the order.
                    var dd = ServiceConnect.FrontConnect.EditOrder(OrderItem);
                    if (dd == Constants.SUCCESS)
                    {
                        ClearOrderInfo();
                        NotificationShow.ShowSuccessBox("成功！");
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(dd);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region 换菜

        public RelayCommand<object> SnackAlterDishCom
        {
            get { return new RelayCommand<object>(SnackAlterDishComMethod); }
        }
        /// <summary>
        /// Opens the dish-change dialog for one line and applies the chosen cooking options when it
        /// reports success.
        /// </summary>
        private void SnackAlterDishComMethod(object o)
        {
            var item = o as YUOrderDishes;
            // Registers a handler while the dialog is open. It removes the first unsaved line
            // (Id null) whose DishCode matches the message; saved lines are never removed.
            Action<YUOrderDishes> handler = (msg) =>
            {
                foreach (var m in OrderDishesList)
                {
                    if (m.DishCode == msg.DishCode)
                    {
                        if (m.Id == null)
                        {
                            OrderDishesList.Remove(m);
                            break;
                        }
                    }
                }
            };
            // The handler is registered only for the dialog's lifetime and unregistered right
            // after the modal call returns, so messages sent later do not remove lines.
            Messenger.Default.Register<YUOrderDishes>(this, handler);
            var winAlterDish = new AlterDishView(item, 0, this, 1)
            {
                Owner = Application.Current.MainWindow
            };
            winAlterDish.ShowDialog();
            Messenger.Default.Unregister<YUOrderDishes>(this, handler);
            if (winAlterDish._VM.IsSnackOK)
            {
                // IsSnackOK gates applying the checked cooking list to the line.
                CountDishCook(item, winAlterDish._VM.CheckedCookList);
            }
            // The display is refreshed even when the dialog was cancelled, since the message
            // handler may already have removed lines.
            RefushDish();
        }
        #endregion


        #region 保存订单
        /// <summary>
        /// 保存订单信息
        /// </summary>
        public bool InsertOrderInfo()
        {
            // Saves the order: checks permission, table and dish availability, applies sell-out
            // limits, then creates a new order or adds the lines to the existing one, and returns
            // whether the save succeeded.
            bool result = false;
            if (!User.VerifyRolePerm(Constants.CYTSQX0002))//开台权限
            {
                NotificationShow.ShowWarningBox("该用户没有开台权限！");
                return result;
            }
            //是否是固台或者快餐，快餐界面取单时需要改变固台标识
            if (String.IsNullOrEmpty(orderNo) && String.IsNullOrEmpty(OrderNoListPro))
            {
                NotificationShow.ShowWarningBox("请先选择桌台");
                return false;
            }
            //首先验证菜品
            if (OrderDishesList.Where(x => x.IsHitShelve == 0 || x.IsDelete == 1).ToList().Count != 0)
            {
                NotificationShow.ShowWarningBox("部分菜品已下架或删除,不允许下单！");
                return false;
            }

            //首先验证套菜子菜品
            var menusDish = OrderDishesList.Where(x => x.MenuDishDetail.Count > 0).ToObservableCollection();
            if (menusDish != null)
            {
                foreach (var items in menusDish)
                {
                    if (items.MenuDishDetail.Where(x => x.IsHitShelve == 0 || x.IsDelete == 1).ToList().Count != 0)
                    {
                        NotificationShow.ShowWarningBox("部分菜品已下架或删除,不允许下单！");
                        return false;
                    }
                }
            }
            //查询当前沽清信息
            var observableSellOut = ServiceConnect.FrontConnect.SearchSellOutForList(new YUSellout()
            {
                CreateTime = DateTime.Now,
                HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode,
                SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode
            }).ToObservableCollection();
            //查询对应菜品的沽清信息并减去数量
            if (!SnackOrderDishSellOut(null, observableSellOut, true))
            {
                return false;
            }


            // An empty orderNo means no order exists yet, so a new one is created with fresh
            // serial codes.
            if (String.IsNullOrEmpty(orderNo))
            {
                //新单
                var models = new YUOrder();
                ///餐桌编号
                models.TableCode = SnackTable.TableCode;
                models.TableNumber = SnackTable.TableNumber;
                /// 用餐人数
                models.DinerNum = SnackTable.PeopleNum;
                ///订单编号
                models.OrderNo = ServiceConnect.SysConnect.GetSerialCode(Constants.UDDH);
                /// 订单关系编号
                models.RelaCode = ServiceConnect.SysConnect.GetSerialCode(Constants.DDGX);
                /// 酒店编号
                models.HotelCode = User.GetSiteCode().HotelCode;
                /// 站点编号
                models.SiteCode = User.GetSiteCode().SiteCode;
                /// 创建人
                models.Creater = User.GetUser().UserId;
                //订单类型
                models.OrderType = 0;
                // New orders are written with OrderType 0 and SnackFlag 1, an empty table list and
                // an empty reservation, plus the operator's host IP, host name and site.
                models.SnackFlag = 1;
                result = ServiceConnect.FrontConnect.SnackOpenTableBusinessHandle(models, new List<TableModel>(),
                    new YUReserve(),
                    new YUOperation() { Ip = User.GetHostIp(), Computer = User.GetHostName(), SideCode = User.GetSiteCode().SiteCode },
                    OrderDishesList.ToList());
                // After success the new order number and relation code are kept for later saves,
                // and the stored order is reloaded into the account totals.
                if (result)
                {
                    //返回当前订单号
                    orderNo = models.OrderNo;
                    //返回当前订单关系编号
                    relaCode = models.RelaCode;
                    //返回当前订单
                    OrderAccountCollect.UOrder = ServiceConnect.FrontConnect.SearchOrderForList(new YUOrder() { OrderNo = orderNo, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).ToList().FirstOrDefault();
                }
            }
            else
            {
                #region 已有订单
                var operation = new YUOperation()
                {
                    Computer = User.GetHostName(),
                    Creater = User.GetUser().UserId,
                    Ip = User.GetHostIp(),
                    SideCode = User.GetSiteCode().SiteCode,
                    TableNumber = OrderItem.TableNumber
                };
                // For an existing order the current lines are sent with the order number, the
                // table number and an operation record built from OrderItem.
                result = ServiceConnect.FrontConnect.SnackInsertOrderDish(OrderDishesList.ToList(), orderNo, operation, SnackTable.TableNumber, User.GetUser().HotelCode);
            }
            #endregion

            if (!result)
            {
                NotificationShow.ShowWarningBox("插入订单信息失败");
                return false;
            }
            //更新订单信息
            int? ConsumeNum;
            // Example: Consume 150 and Giving 20 give 130; the order is updated only when this
            // differs from OrderItem.DishConsume.
            ConsumeNum = OrderAccountCollect.Consume - OrderAccountCollect.Giving;
            if (ConsumeNum != OrderItem.DishConsume)
            {
                ServiceConnect.FrontConnect.EditOrder(new YUOrder() { OrderNo = orderNo, RelaCode = relaCode, DishConsume = ConsumeNum, SnackFlag = 1 });
            }
            // A successful save marks the table as opened.
            OpenTableFlag = 1;
            return result;

        }
        #endregion

        /// <summary>
        /// 清空订单信息
        /// </summary>
        private void ClearOrderInfo()
        {
            // Resets the order state for a new order; the lines are cleared before the collect
            // object, accounts and surcharges are replaced.
            orderNo = "";
            relaCode = "";
            OrderDishesList.Clear();
            orderNoList = "";
            OrderAccountCollect = new OrderAccountsSet();
            AccountsList.Clear();
            OrderSurchargeList.Clear();
            OrderDishesList.Clear();
            DinerNum = 0;
            GroupBalanceDetail = "";
            MinChargeDetail = "";
            OrderItem = new YUOrder();
            TotalNum = 0;

            // In fixed-table mode the table stays selected between orders; otherwise it is cleared
            // along with OrderNoListPro.
            if (!IsFixTable)
            {
                SnackTable.TableNumber = null;
                OrderNoListPro = "";
            }
            if (ViewFlag == 1)
            {
                //表示在零点餐饮管理界面调用的XieChangeEvent方法
                ControlOrderDishEvent(null, null);
            }
            // The fresh OrderItem gets the current time and a serial number one above the server's
            // value for the span from time to now.
            OrderItem.CreateTime = DateTime.Now;
            //查询流水号
            OrderItem.SerialNumber = (ServiceConnect.FrontConnect.SelectOrderSerialNumber(new YUOrder() { HotelCode = User.GetUser().HotelCode, BeginTime = time, EndTime = DateTime.Now }) ?? 0) + 1;
        }

        /// <summary>
        /// 获取营业时间
        /// </summary>
        private static DateTime GetBusinessTime()
        {
            // Returns today's date at midnight unless the hotel constant gives another time.
            var resulTime = DateTime.Now.Date;
            var lts = ServiceConnect.FrontConnect.LS_SearchHSysConstant(new THSysConstant { HotelCode = User.GetUser().HotelCode }); //常量参数
            // Single throws unless exactly one T_HTIME constant exists for the hotel.
            var value = lts.Where(x => x.Code == "T_HTIME").ToList().Single().FirstValue;
            // The value "25:00" keeps midnight; any other value is read as hours:minutes, so
            // "06:30" gives today at 06:30.
            if (value != "25:00")
            {
                var timeArray = value.Split(':');
                resulTime = DateTime.Now.Date.AddHours(Convert.ToInt32(timeArray[0])).AddMinutes(Convert.ToInt32(timeArray[1]));
            }
            return resulTime;
        }
    }
}
