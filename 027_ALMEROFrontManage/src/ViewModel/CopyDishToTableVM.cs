/*
 * Backs a dialog that copies dishes from one order onto other open orders under the same RelaCode,
 * then prints a press-table bill for each target order. The constructor stores the source order
 * and calls Init, which loads the dishes that can be copied and the candidate target orders.
 * ConfirmCommand runs ExecConfirm, which validates the selections, counts dishes already on each
 * target, calls the copy service and prints. The four collection properties are shared between the
 * view and ExecConfirm: the List properties hold what can be chosen and the Item properties hold
 * what was chosen.
 */
using ALMERO.Common;
using ALMERO.FrontPrint;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using System.Text.RegularExpressions;

namespace ALMERO.FrontManage.ViewModel
{
    public class CopyDishToTableVM : BaseViewModel
    {
        /// <summary>
        /// Created on the first read of ConfirmCommand and reused after that.
        /// </summary>
        private RelayCommand _ConfirmCom;

        /// <summary>
        /// Groups the linked orders; Init uses it to find the orders that dishes can be copied
        /// onto.
        /// </summary>
        private string RelaCode = string.Empty;

        /// <summary>
        /// The source order. Init removes it from the target list and reads its copyable dishes.
        /// </summary>
        private string OrderNo = string.Empty;

        /// <summary>
        /// Chosen dishes, held as plain objects. ExecConfirm casts each one to CopyOrderDishes, so
        /// any other type throws.
        /// </summary>
        private ObservableCollection<object> _placeDishesItem;

        private ObservableCollection<CopyOrderDishes> _placeDishesList;

        private ObservableCollection<YUOrder> _linkTableList;

        /// <summary>
        /// Chosen target orders. ExecConfirm casts each one to YUOrder.
        /// </summary>
        private ObservableCollection<object> _linkTableItem;

        /// <summary>
        /// Loads all data at once, so both service calls must succeed before the view model exists.
        /// </summary>
        public CopyDishToTableVM(string relaCode, string orderNo)
        {
            RelaCode = relaCode;
            OrderNo = orderNo; Init();
        }

        #region 初始化
        private void Init()
        {
            // Fills the dish list from the source order.
            PlaceDishesList = ServiceConnect.FrontConnect.SelectCopyDishes(new CopyOrderDishes { OrderNo = OrderNo });
            // Filters for orders that are not discarded and not checked out, in the current hotel
            // and site.
            var tableModelList = ServiceConnect.FrontConnect.SearchOrderAndTableForList(new YUOrder
            {
                RelaCode = RelaCode,
                DiscardFlag = 0,
                CheckoutState = 0,
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode
            }).ToObservableCollection();

            // Single throws unless the source order appears exactly once in the results, so a
            // source that is discarded or checked out makes construction fail.
            var mainOrder = tableModelList.ToList().Where(x => x.OrderNo == OrderNo).Single();
            // Whatever remains after the source is removed becomes the set of possible targets.
            tableModelList.Remove(mainOrder);
            LinkTableList = tableModelList;
        }
        #endregion

        #region 确认
        public ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmCom ?? (_ConfirmCom = new RelayCommand(param => ExecConfirm()));
            }
        }

        /// <summary>
        /// Stops at the first failed check and shows a warning. The copy only runs once there is at
        /// least one dish, every dish has an amount and at least one table is chosen.
        /// </summary>
        private void ExecConfirm()
        {
            ObservableCollection<CopyOrderDishes> selectPlacelist = new ObservableCollection<CopyOrderDishes>();
            PlaceDishesItem.ToList().ForEach(c =>
            {
                selectPlacelist.Add((CopyOrderDishes)c);
            });
            if (!selectPlacelist.Any())
            {
                NotificationShow.ShowWarningBox("所选菜品不允许为空");
                return;
            }
            if (selectPlacelist.Where(x => x.Amount == null).Any())
            {
                NotificationShow.ShowWarningBox("所选菜品数量不允许为空");
                return;
            }
            ObservableCollection<YUOrder> selectLinkTablelist = new ObservableCollection<YUOrder>();
            LinkTableItem.ToList().ForEach(c =>
            {
                selectLinkTablelist.Add((YUOrder)c);
            });
            if (!selectLinkTablelist.Any())
            {
                NotificationShow.ShowWarningBox("所选桌台不允许为空");
                return;
            }
            //获取已下单菜品数量
            Dictionary<string, int> orderDishCount = new Dictionary<string, int>();
            // Counts each target's dishes before the copy, so a table that already had dishes
            // later gets the "added" bill name. Dictionary.Add throws if the same OrderNo is
            // chosen twice.
            foreach (var item in selectLinkTablelist)
            {
                var num = ServiceConnect.FrontConnect.SelectBaseOrderDishesList(new YUOrderDishes
                {
                    OrderNo = item.OrderNo
                }).
                               ToList().Count();
                orderDishCount.Add(item.OrderNo, num);
            }

            //获取所选桌台数
            int tableCount = selectLinkTablelist.Count;

            // Each dish goes to every chosen table, so the total needed is Amount × tableCount.
            // For example, Amount 2 across 3 tables needs 6, so a SelloutNum of 5 blocks the copy.
            // A null SelloutNum skips the check.
            if (selectPlacelist.ToList().Where(x => x.SelloutNum != null && x.SelloutNum < (x.Amount * tableCount)).Any())
            {
                NotificationShow.ShowWarningBox("下单数量不允许大于沽清数量");
                return;
            }


            // Records who ran the copy and from which machine, and passes it to the service.
            var yuoperation = new YUOperation();
            yuoperation.Computer = User.GetHostName();
            yuoperation.Creater = User.GetUser().UserId;
            yuoperation.Ip = User.GetHostIp();
            yuoperation.SideCode = ALMERO.Common.User.GetSiteCode().SiteCode;

            // Gets a separate list that the service can replace through ref with its converted
            // dishes. The second print list below is built from that returned list.
            var returnOrderDishList = selectPlacelist.Copy().ToList();

            // Success is shown only when the service returns exactly the success string. Any other
            // string counts as failure.
            if ("成功" == ServiceConnect.FrontConnect.CopyOrderDishesToTable(selectPlacelist.ToList(), selectLinkTablelist.ToList(),
                yuoperation, User.GetSiteCode().HotelCode, ref returnOrderDishList))
            {
                NotificationShow.ShowSuccessBox("成功！");

                // Invoke is synchronous, so all printing finishes before the close message below
                // is sent. A return inside the lambda ends only the printing, not ExecConfirm.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Prices are divided by this value. For example, Price 2500 × Amount 2 / 100
                    // gives 50.
                    int unit = 100;
                    // Without a P_QYCD row for this hotel and site, nothing is printed.
                    if (ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel
                    {
                        Code = "P_QYCD",
                        HotelCode = User.GetSiteCode().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode
                    }).FirstOrDefault()?.FirstValue == "1")
                    {

                        #region 出菜后，优先打印出品单也要打印压台单
                        // This list is built only when the parameter's first value is "1", and it
                        // is used only for the emptiness check below. It takes lines from the
                        // original selection whose Id is null: recipe items with their amounts
                        // multiplied by the dish amount, otherwise the dish itself.
                        List<PrintDetailsModel> printOrderDishesPlanent1 = new List<PrintDetailsModel>();
                        foreach (var v in selectPlacelist.ToList())//后台方法转化之后《原菜单》
                        {
                            if (v.Id == null)//基本菜，不通过菜谱出菜的菜品
                            {
                                if (v.MenuDetailList.Count > 0)//菜谱出菜的菜品
                                {
                                    foreach (var k in v.MenuDetailList)
                                    {
                                        PrintDetailsModel printDetailsModel = new PrintDetailsModel
                                        {
                                            DishTypeCode = k.TypeCode,
                                            DishTypeName = k.TypeName,
                                            UnitName = k.UnitTitle,
                                            DishCode = k.DishCode,
                                            DishName = k.DishName,
                                            Number = (k.Amount * v.Amount).ToString(),
                                            IsWaiting = "0"
                                        };
                                        printOrderDishesPlanent1.Add(printDetailsModel);
                                    }
                                }
                                else
                                {
                                    PrintDetailsModel printDetailsModel = new PrintDetailsModel
                                    {
                                        DishTypeCode = v.TypeCode,
                                        DishTypeName = v.TypeName,
                                        UnitName = v.UnitTitle,
                                        DishCode = v.DishCode,
                                        DishName = v.DishName,
                                        Number = v.Amount.ToString(),
                                        IsWaiting = "0"
                                    };
                                    printOrderDishesPlanent1.Add(printDetailsModel);
                                }
                            }
                        }
                        // An empty list skips printing for every table. The dialog still closes
                        // because the message is sent after Invoke.
                        if (printOrderDishesPlanent1.Count <= 0)
                        {
                            NotificationShow.ShowWarningBox("没有点菜信息！");
                            return;
                        }
                        #endregion
                    }

                    List<PrintDetailsModel> printOrderDishesPlanent = new List<PrintDetailsModel>();
                    // Each dish whose Id is null adds one priced line. Its recipe items follow as
                    // indented lines with no price, and group dishes get a prefix. The amount is
                    // formatted with "0.##", so 1.50 prints as "1.5".
                    foreach (var v in returnOrderDishList.ToList())//后台方法转化之后《新菜单》
                    {
                        if (v.Id == null)//基本菜，不通过菜谱出菜的菜品
                        {
                            PrintDetailsModel printDetailsModel = new PrintDetailsModel
                            {
                                DishTypeCode = v.TypeCode,
                                DishTypeName = v.TypeName,
                                UnitName = v.UnitTitle,
                                DishCode = v.DishCode,
                                DishName = v.IsGroup == 1 ? "[团]" + v.DishName : v.DishName,
                                Number = v.Amount.Value.ToString("0.##") + "/" + v.UnitTitle,
                                IsWaiting = "0",
                                TotalMoney = v.Price != null ? (v.Price * v.Amount / unit).ToString() : "0"
                            };

                            printOrderDishesPlanent.Add(printDetailsModel);
                            // Recipe lines leave TotalMoney null. Convert.ToDecimal turns a null
                            // string into 0, so these lines add nothing to SumMoney.
                            if (v.MenuDetailList.Count > 0)//菜谱出菜的菜品
                            {
                                foreach (var k in v.MenuDetailList)
                                {
                                    PrintDetailsModel printDetailsModel2 = new PrintDetailsModel
                                    {
                                        DishTypeCode = k.TypeCode,
                                        DishTypeName = k.TypeName,
                                        UnitName = k.UnitTitle,
                                        DishCode = k.DishCode,
                                        DishName = v.IsGroup == 1 ? "  [团]" + k.DishName : "  " + k.DishName,
                                        Number = k.Amount.Value.ToString("0.##") + "/" + k.UnitTitle,
                                        IsWaiting = "0",
                                    };
                                    printOrderDishesPlanent.Add(printDetailsModel2);
                                }
                            }
                        }
                    }

                    //桌台
                    foreach (var item in selectLinkTablelist)
                    {
                        // Every chosen order was added to orderDishCount above, so the count is
                        // found. It stays 0 only for tables that had no dishes before the copy.
                        int ordkey = 0;
                        if (orderDishCount.Where(x => x.Key == item.OrderNo).Any())
                        {
                            //已下菜品数量
                            ordkey = orderDishCount[item.OrderNo];
                        }

                        // Every table's bill shares the same detail list and SumMoney. PrintFormat
                        // checks "76", "58" and "A4" in that order and gives 1, 0 or 2, or null
                        // when none of them match. PrintBillType keeps only the uppercase A–Z
                        // letters of the order number, so "XS0012" gives "XS".
                        PrintMainModel printMainModel = new PrintMainModel
                        {
                            //订单编号
                            OrderNo = item.OrderNo,
                            //就餐人数
                            DishNumber = item.DinerNum,
                            //台位号
                            TableNo = string.IsNullOrWhiteSpace(item.TableName) ? item.TableNumber : item.TableNumber + "(" + item.TableName + ")",
                            //压台单
                            BillName = ordkey > 0 ? "压台单【加】" : "压台单",
                            //下单时间
                            SubmitTime = item.CreateTime.ToString(),
                            //桌川服务员名称
                            WaiterName = item.WaiterName,

                            PrintDetailsList = printOrderDishesPlanent,
                            //总计备注
                            AllRemark = item.Remark,
                            DocName = "PressTableDoc",
                            NumberCopies = PrintSetConfig.GetOrderCopies(),
                            PrintFormat = PrintSetConfig.GetOrderPrintFormat().Contains("76") ? 1
                                                                                          : PrintSetConfig.GetOrderPrintFormat().Contains("58") ? 0
                                                                                          : PrintSetConfig.GetOrderPrintFormat().Contains("A4") ? 2 : (short?)null,
                            //打印时间
                            PrintTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            DataID = new List<string> { item.OrderNo },
                            //打印前缀
                            PrintBillType = Regex.Replace(item.OrderNo, @"[^A-Z]+", ""),

                            SumMoney = printOrderDishesPlanent.Sum(x => Convert.ToDecimal(x.TotalMoney)).ToString()
                        };
                        try
                        {
                            // When no printer is set, the return ends the whole print action, so
                            // none of the remaining tables are printed.
                            if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                            {
                                NotificationShow.ShowWarningBox("没有找到压台单打印机!请重新设置打印机！");
                                return;
                            }
                            FrontRealPrint.FrontPrint(printMainModel, "PressTableRenderer");
                        }
                        catch (Exception ex)
                        {
                            // A print error also stops the loop, so later tables are not printed.
                            // The dialog still closes.
                            NotificationShow.ShowWarningBox(ex.Message);
                            return;//出菜失败
                        }
                    }


                }));

                // Sent after every successful copy, whatever happened during printing.
                Messenger.Default.Send("CloseCopyDishToTable");
            }
            else
            {
                // Nothing is printed and the dialog stays open.
                NotificationShow.ShowErrorBox("失败！");
            }
        }

        #endregion

        #region 属性
        /// <summary>
        /// The getter creates an empty collection on first read, so ExecConfirm never enumerates
        /// null. The setter replaces the collection and raises a change notification.
        /// </summary>
        public ObservableCollection<object> PlaceDishesItem
        {
            get
            {
                return _placeDishesItem ?? (_placeDishesItem = new ObservableCollection<object>());
            }
            set
            {
                _placeDishesItem = value;
                RaisePropertyChanged("PlaceDishesItem");
            }
        }

        /// <summary>
        /// Replaced by Init with the source order's copyable dishes. It is lazily created like the
        /// other properties.
        /// </summary>
        public ObservableCollection<CopyOrderDishes> PlaceDishesList
        {
            get
            {
                return _placeDishesList ?? (_placeDishesList = new ObservableCollection<CopyOrderDishes>());
            }
            set
            {
                _placeDishesList = value;
                RaisePropertyChanged("PlaceDishesList");
            }
        }

        /// <summary>
        /// Holds the open orders linked to RelaCode, without the source order.
        /// </summary>
        public ObservableCollection<YUOrder> LinkTableList
        {
            get
            {
                return _linkTableList ?? (_linkTableList = new ObservableCollection<YUOrder>());
            }
            set
            {
                _linkTableList = value;
                RaisePropertyChanged("LinkTableList");
            }
        }

        /// <summary>
        /// Read by ExecConfirm after the dishes are validated. An empty selection stops the copy.
        /// </summary>
        public ObservableCollection<object> LinkTableItem
        {
            get
            {
                return _linkTableItem ?? (_linkTableItem = new ObservableCollection<object>());
            }
            set
            {
                _linkTableItem = value;
                RaisePropertyChanged("LinkTableItem");
            }
        }
        #endregion


    }
}
