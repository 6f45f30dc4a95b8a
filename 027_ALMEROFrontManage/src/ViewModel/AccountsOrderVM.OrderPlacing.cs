/*
 * Places the new dishes of the open order from the order screen: it checks permission and dish
 * state, saves the order, refreshes the tables, then prints kitchen and receipt tickets.
 * PlaceOrderMethod runs these steps in order and stops with a warning at the first check that
 * fails, so nothing is saved unless every check passes. For group orders it either adds a group
 * surcharge or lets the user reassign dishes in a dialog before saving. Printing runs only after
 * the save reports success. AddCookPrintDish turns order dishes into printable kitchen lines.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Dining;
using ALMERO.Services.ServiceConnect;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.FrontManage.ChildView;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using System.Text;
using SocketBase;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Utils;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region Method
        #region 下单
        /// <summary>
        /// Each early return leaves OrderDishesList and the saved order unchanged; only the save
        /// call and the later print steps have effects outside this view model.
        /// </summary>
        public void PlaceOrderMethod()
        {
            // Scales the group's per-diner AvgMoney into the same units as Amount*Price, which
            // AddCookPrintDish divides by 100 for display.
            const int percent = 100; //百分比

            try
            {
                #region 权限验证
                if (!User.VerifyRolePerm(Constants.CYTSQX0013))
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                    return;
                }
                #endregion

                #region 未点菜不允许下单
                if (OrderDishesList.Count == 0)
                {
                    NotificationShow.ShowWarningBox("请先添加菜品才能下单！");
                    return;
                }
                #endregion

                #region 已下架菜不允许下单        
                // Rows with no Id are the ones this call adds; any of them that is off shelf
                // (IsHitShelve 0) or deleted (IsDelete 1) blocks the whole order.
                if (OrderDishesList.Where(x => x.Id == null && (x.IsHitShelve == 0 || x.IsDelete == 1)).ToList().Count != 0)
                {
                    NotificationShow.ShowWarningBox("部分菜品已下架或删除,不允许下单！");
                    return;
                }
                // A set dish passes the row check above even if one of its components is off shelf
                // or deleted, so the components of each new set dish are checked too.
                ObservableCollection<YUOrderDishes> customColumns = OrderDishesList.Where(x => x.MenuDishDetail.Count > 0 && x.Id == null).ToObservableCollection();
                if (customColumns != null)
                {
                    foreach (var customColumn in customColumns)
                    {
                        if (customColumn.MenuDishDetail.Where(x => x.IsHitShelve == 0 || x.IsDelete == 1).ToList().Count != 0)
                        {
                            NotificationShow.ShowWarningBox("部分菜品已下架或删除,不允许下单！");
                            return;
                        }
                    }

                }

                #endregion

                #region 无新点菜不允许下单
                // Already saved rows alone give nothing to place, so at least one row without an
                // Id is required.
                if (OrderDishesList.Where(x => x.Id == null).ToList().Count == 0)
                {
                    NotificationShow.ShowWarningBox("没有点菜信息！");
                    return;
                }
                #endregion

                #region 部分菜定量验证
                List<YUOrderDishes> cookOrderDshList = OrderDishesList.Where(x => x.Id == null).ToList();
                // The sell-out list is fetched once for the current hotel and site and reused for
                // every dish checked below.
                ObservableCollection<YUSellout> sellOutList = ALMERO.Services.ServiceConnect.FrontConnect.SearchSellOutForList(new YUSellout
                    {
                        CreateTime = DateTime.Now,
                        HotelCode = User.GetSiteCode().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode
                    }).ToObservableCollection();
                foreach (var orderDish in cookOrderDshList)
                {
                    // Placing stops at the first dish for which the sell-out check returns false;
                    // dishes after it are not checked.
                    if (!NoPlaceOrderDishSellOut(orderDish.DishCode, sellOutList, true))
                    {
                        return;
                    }
                }
                #endregion
                if (OrderItem.OrderType == 2)
                {
                    // The previously saved dishes are looked up by orderNo, which is wrapped in
                    // single quotes before it is sent.
                    List<YUOrderDishes> orderDishesModels = FrontConnect.SearchOrderDishesForList(new YUOrderDishes { OrderNo = "'" + orderNo + "'" });
                    // When no saved dish apart from those with TurnInDishFlag 1 exists, this is
                    // the group's first placing: the new dishes are flagged as group dishes and a
                    // surcharge is added.
                    if (orderDishesModels.Where(x => x.TurnInDishFlag != 1).ToList().Count <= 0)
                    {
                        OrderDishesList.Where(x => x.TurnInDishFlag != 1).ToList().ForEach(a =>
                        {
                            if (a.Id == null)
                            {
                                a.IsGroupDish = 1;
                            }
                        });
                        ObservableCollection<YDGroupDinner> groupList =
                            ALMERO.Services.ServiceConnect.SysConnect.SearchGroupForList(new YDGroupDinner
                            {
                                GroupCode = OrderItem.GroupDinnerCode,
                                HotelCode = User.GetUser().HotelCode
                            });
                        if (groupList.Any())
                        {
                            int? dinerPrice = ((int?)(groupList.First().AvgMoney*percent))*OrderItem.DinerNum;
                            // Sums Amount*Price over every row that does not have TurnInDishFlag
                            // 1, both saved and new.
                            int? totalPrice = OrderDishesList.Where(x => x.TurnInDishFlag != 1).Sum(x => (int?)(x.Amount*x.Price));
                            int? groupSurcharge = dinerPrice - totalPrice;
                            OrderSurcharge os = new OrderSurcharge
                            {
                                OrderNo = OrderItem.OrderNo,
                                TableCode = OrderItem.TableCode,
                                Price = groupSurcharge,
                                Type = 7
                            };
                            OrderSurchargeList.Add(os);
                        }

                    }

                    else
                    {
                        // On later placings for a group order, the user assigns the new dishes in
                        // a dialog. Closing the dialog without setting flag cancels the whole
                        // placing.
                        DishBelongToView dbtView =
                            new DishBelongToView(OrderDishesList.Where(x => x.TurnInDishFlag != 1 && x.Id == null).ToList());
                        dbtView.ShowDialog();
                        if (dbtView.flag == true)
                        {
                            // OrderDishesList is replaced by the dialog's list, so the save and
                            // the printing below use the dishes as edited in the dialog.
                            OrderDishesList = dbtView._vm.OrderDishesList;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                YUOperation operation = new YUOperation()
                {
                    Computer = User.GetHostName(),
                    Creater = User.GetUser().UserId,
                    Ip = User.GetHostIp(),
                    SideCode = User.GetSiteCode().SiteCode,
                    TableNumber = OrderItem.TableNumber
                };
                // Counts the dishes already saved, before the save below adds the new ones. A
                // count above zero later marks the receipt as an add-on bill.
                PressCount = FrontConnect.SelectBaseOrderDishesList(new YUOrderDishes { OrderNo = OrderItem.OrderNo }).ToList().Count;
                // The save counts as successful only when the service returns exactly the string
                // "成功"; any other reply shows the failure box.
                if (FrontConnect.AddAllOrderDishes(OrderDishesList.ToList(), orderNo, OrderItem.IsWaiting, operation, OrderItem.TableNumber, User.GetSiteCode().HotelCode) == "成功")
                {
                    NotificationShow.ShowSuccessBox("下单成功！");
                    #region 刷新消费人数
                    // The consumption count is reread from the service after the save, and the
                    // order is edited only when it differs from the value held locally.
                    int? consume = FrontConnect.SelectOrderDishConsume(new YUOrder
                    {
                        OrderNo = OrderItem.OrderNo,
                        HotelCode = User.GetUser().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode
                    });
                    if (consume != OrderItem.DishConsume)
                    {
                        FrontConnect.EditOrder(new YUOrder
                        {
                            OrderNo = OrderItem.OrderNo,
                            RelaCode = OrderItem.RelaCode,
                            DishConsume = consume, TableCode = OrderItem.TableCode,SiteCode = OrderItem.SiteCode
                        });
                    }
                    #endregion

                    List<RefreshTableState> table = new List<RefreshTableState>();
                    #region 串台与取消串台
                    // When LinkType is 1, every table in OrderList is refreshed, or only the
                    // current table if OrderList is empty; any other LinkType refreshes just the
                    // current table.
                    if (LinkType == 1)
                    {
                        if (OrderList.Any())
                        {
                            OrderList.ToList().ForEach(x => table.Add(new RefreshTableState() { TableCode = x.TableCode }));
                        }
                        else
                        {
                            table.Add(new RefreshTableState() { TableCode = OrderAccountCollect.UOrder.TableCode });
                        }
                    }
                    else
                    {
                        table.Add(new RefreshTableState() { TableCode = OrderAccountCollect.UOrder.TableCode });
                    }
                    #endregion
                    MessageEx.RefreshTableState(table);
                    // The "CloseAccountsOrder" message is sent before printing begins, so any
                    // print failure below does not hold up the refresh of the ordering screen.
                    Messenger.Default.Send("CloseAccountsOrder");//刷新点菜界面
                    //先下单成功再打印
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // The print steps run on the UI thread through Dispatcher.Invoke and block
                        // until they finish. The dishes to print are the rows in OrderDishesList
                        // that have no Id.
                        List<YUOrderDishes> yuOrderDishList = OrderDishesList.Where(x => x.Id == null).ToList();
                        #region 厨打
                        // Kitchen printing runs only when the parameter value is "1". Its
                        // exceptions are shown as warnings, so the receipt below still prints.
                        if (GetParaFristValue() == "1")
                        {
                            try
                            {
                                FrontConnect.KitchenPrint(OrderItem, yuOrderDishList, new List<int>() { 2, 3 }, null, false);
                            }
                            catch (Exception ex)
                            {
                                NotificationShow.ShowWarningBox(ex.Message);
                            }
                        }
                        #endregion
                        #region 打印
                        PrintMainModel printMainModel = new PrintMainModel();
                        printMainModel.OrderNo = OrderItem.OrderNo;
                        printMainModel.DishNumber = OrderItem.DinerNum;
                        if (!string.IsNullOrWhiteSpace(OrderItem.TableName))
                        {
                            // Example: table number 12 with name Hall gives "12(Hall)"; with a
                            // blank name the receipt shows only "12".
                            printMainModel.TableNo = OrderItem.TableNumber + "(" + OrderItem.TableName + ")";
                        }
                        else
                        {
                            printMainModel.TableNo = OrderItem.TableNumber;
                        }
                        printMainModel.SubmitTime = OrderItem.CreateTime.ToString();
                        printMainModel.WaiterName = OrderItem.WaiterName;
                        printMainModel.PrintDetailsList = AddPrintDish(yuOrderDishList);
                        // SumMoney is the decimal sum of each detail line's TotalMoney, as built
                        // by AddPrintDish.
                        printMainModel.SumMoney =
                            printMainModel.PrintDetailsList.Sum(x => Convert.ToDecimal(x.TotalMoney)).ToString();
                        printMainModel.AllRemark = OrderItem.Remark;
                        printMainModel.SubmitTime = OrderItem.CreateTime.ToString();
                        printMainModel.DocName = "PressTableDoc"; //菜单名称（前台配置部分，打印那里配置的打印单名称对应）
                        // PressCount was taken before the save, so any earlier placing on this
                        // order gives the add-on bill name.
                        if (PressCount > 0)
                        {
                            printMainModel.BillName = "压台单【加】";
                        }
                        else
                        {
                            printMainModel.BillName = "压台单";
                        }
                        printMainModel.NumberCopies = PrintSetConfig.GetOrderCopies();
                        // The configured format string is tested for "76", then "58", then "A4",
                        // and the first match wins. If none matches, PrintFormat keeps its default
                        // value.
                        if (PrintSetConfig.GetOrderPrintFormat().Contains("76"))
                        {
                            printMainModel.PrintFormat = (short)PrintFormat.Print76;
                        }
                        else if (PrintSetConfig.GetOrderPrintFormat().Contains("58"))
                        {
                            printMainModel.PrintFormat = (short)PrintFormat.Print58;
                        }
                        else if (PrintSetConfig.GetOrderPrintFormat().Contains("A4"))
                        {
                            printMainModel.PrintFormat = (short)PrintFormat.PrintA4;
                        }
                        printMainModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        printMainModel.DataID = new List<string>() { OrderItem.OrderNo }; //订单号
                        // Keeps only the uppercase ASCII letters of the order number; for example
                        // "AB123" becomes "AB".
                        printMainModel.PrintBillType = System.Text.RegularExpressions.Regex.Replace(printMainModel.OrderNo, "[^A-Z]+", ""); //打印单类型
                        try
                        {
                            // A missing receipt printer only ends the print lambda. The order is
                            // already saved and the kitchen tickets are already sent by this
                            // point.
                            if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                            {
                                NotificationShow.ShowWarningBox("没有找到压台单打印机!请重新设置打印机！");
                                return;
                            }
                            FrontRealPrint.FrontPrint(printMainModel, "PressTableRenderer");
                        }
                        catch (Exception ex)
                        {
                            NotificationShow.ShowWarningBox(ex.Message);
                            return;
                        }
                    }
                        #endregion
                    );
                }
                else
                {
                    NotificationShow.ShowErrorBox("下单失败！");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one kitchen line per ordinary dish and one line per component of a set dish. When
        /// isCall is true, the quantity of non-gift dishes is taken from SurplusAmount instead of
        /// ViewAmount.
        /// </summary>
        private List<PrintDetailsModel> AddCookPrintDish(List<YUOrderDishes> parmOrderDishList, bool isCall = false)
        {
            List<PrintDetailsModel> cookDishList = new List<PrintDetailsModel>();
            foreach (var orderDish in parmOrderDishList)
            {
                #region 判断是否为套餐
                // A non-empty MenuDishDetail marks a set dish. Its component lines carry no price
                // and use only CookingRemark, not the CookList names.
                if (orderDish.MenuDishDetail.Count > 0)
                {
                    foreach (var menuDish in orderDish.MenuDishDetail)
                    {
                        // Gift dishes (IsGiving 1) get a "[赠]" prefix, and waiting dishes get a
                        // "待叫/" prefix on the remark. IsWaiting comes from the component, while
                        // the remark prefix depends on the parent dish.
                        PrintDetailsModel printDetailsModel = new PrintDetailsModel()
                        {
                            DishTypeCode = menuDish.DishTypeCode,
                            DishTypeName = menuDish.DishTypeName,
                            UnitName = menuDish.UnitTitle,
                            DishCode = menuDish.DishCode,
                            DishName = orderDish.IsGiving == 1 ? "[赠]" + menuDish.DishName : menuDish.DishName,
                            Number =
                                decimal.Parse((menuDish.ViewAmount*orderDish.ViewAmount).ToString())
                                    .ToString("0.##########"),
                            Remark =
                                orderDish.IsWaiting == 1
                                    ? "待叫/" + orderDish.CookingRemark
                                    : orderDish.CookingRemark,
                            IsWaiting = menuDish.IsWaiting.ToString()
                        };
                        if (isCall)
                        {
                            // Gift dishes keep their ordered quantity even for a call print.
                            if (orderDish.IsGiving != 1)
                            {
                                printDetailsModel.Number =
                                    decimal.Parse((menuDish.ViewAmount*orderDish.SurplusAmount).ToString())
                                        .ToString("0.##########");
                            }
                        }
                        cookDishList.Add(printDetailsModel);

                    }
                }
                #endregion
                #region 非套餐菜
                else
                {
                    //拼接备注
                    StringBuilder sb = new StringBuilder();
                    // The remark is CookingRemark followed by the CookList names joined with "、".
                    // For example, remark "R" with names A and B gives "R、A、B"; an empty remark
                    // gives "A、B".
                    sb.Append(orderDish.CookingRemark);
                    foreach (var cookRemark in orderDish.CookList)
                    {
                        if (sb.Length == 0)
                        {
                            sb.Append(cookRemark.DishName);
                        }
                        else
                        {
                            sb.Append("、");
                            sb.Append(cookRemark.DishName);
                        }
                    }

                    PrintDetailsModel printDetailsModel = new PrintDetailsModel()
                    {
                        DishTypeCode = orderDish.DishTypeCode,
                        DishTypeName = orderDish.DishTypeName,
                        UnitName = orderDish.UnitTitle,
                        DishCode = orderDish.DishCode,
                        Price = (orderDish.Price/100.0d).ToString(),
                        DishName = orderDish.IsGiving == 1 ? "[赠]" + orderDish.DishName : orderDish.DishName,
                        Number = orderDish.ViewAmount.ToString(),
                        Remark = orderDish.IsWaiting == 1 ? "待叫/" + sb.ToString() : sb.ToString(),
                        IsWaiting = orderDish.IsWaiting.ToString()
                    };
                    if (isCall)
                    {
                        if (orderDish.IsGiving != 1)
                        {
                            printDetailsModel.Number = orderDish.SurplusAmount.ToString();
                        }
                    }
                    cookDishList.Add(printDetailsModel);
                }
                #endregion

            }
            return cookDishList;
        }
        #endregion
        #region 菜单操作
        public RelayCommand<object> AlterDishCom
        {
            // A new RelayCommand wrapping alterDishMethod is created on every read of the
            // property.
            get { return new RelayCommand<object>(alterDishMethod); }
        }
        #endregion
        #endregion
    }
}
