/*
 * Backs a screen that shows one reservation order, lets staff add or return dishes, and saves the
 * edits. The constructor calls Init, which reloads the order from FrontConnect, along with its
 * first table for dine-in, its dish rows and its operation history. LoadSeectListData turns the
 * flat dish rows into display models, derives the money totals, and splits fee and discount rows
 * off into CostList. AddDishMethod and SubtractDishMethod change ReserveDishList through modal
 * dialogs, offset the change in consumption through SysTotalMoney, and queue an operation record.
 * SaveMethod validates with CheckData, sends the order, dishes and queued records in one update,
 * and on success reloads through Init and notifies the view.
 */
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common;
using MELREVIO.Controls.NotificationShowMessage;
using System.Text;
using System.Windows;
using ALMERO.FrontManage.ChildView;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.FrontManage.ViewModel
{
    public class ConfirmOrderDetailVM : BaseViewModel
    {
        /// <summary>
        /// Dining type given by the caller. It is compared with FoodCostType.DineIn and
        /// WaimaiDelivery to choose which table loading, validation and save fields apply; any
        /// other value skips both branches.
        /// </summary>
        private short? DiningType;
        /// <summary>
        /// Backing fields for the three commands, each created on the first read of its ICommand
        /// property and reused afterwards.
        /// </summary>
        public RelayCommand _SaveComm, _AddDishComm, _SubtractDishComm;

        /// <summary>
        /// Integer backing fields for the bound money properties; amounts stay whole numbers, and
        /// only the method label divides a unit price by 100 for display.
        /// </summary>
        private int _totalSumMoney, _sysTotalMoney, _packagefee, _dispatchfee, _consumeMoney, _discountTotalMoney;

        /// <summary>
        /// Raw dish rows from the last non-empty load in Init; an empty result leaves the previous
        /// rows in place.
        /// </summary>
        private List<YUReserveDish> yUReserveDishList = new List<YUReserveDish>();

        /// <summary>
        /// Fee and discount rows (FoodFlag.优惠, 系统优惠, 配送费, 打包费) split off from the menu by
        /// LoadSeectListData; SaveMethod sends them along with the menu for delivery orders.
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> CostList = new ObservableCollection<SelectDishInfoModel>();

        /// <summary>
        /// Init only needs Reserve.OrderNo from the passed order, because it replaces Reserve with
        /// the stored copy whenever the lookup finds one.
        /// </summary>
        public ConfirmOrderDetailVM(YUReserve reserve, short? type)
        {
            Reserve = reserve;
            DiningType = type;

            Init();
        }


        /// <summary>
        /// Rebuilds every view of the order from FrontConnect, keyed by Reserve.OrderNo. Both the
        /// constructor and a successful save call it, so it must replace state rather than append
        /// to it; the dish and operation lists are replaced only when the server returns rows.
        /// </summary>
        private void Init()
        {
            try
            {
                // With no match the passed object stays, and the later queries still use its
                // OrderNo.
                var resList = FrontConnect.SearchYUReserveForList(new YUReserve { OrderNo = Reserve.OrderNo });
                if (resList.Any())
                {
                    Reserve = resList.First();
                }

                //加载桌台数据
                if (DiningType == (short)FoodEntity.FoodCostType.DineIn)
                {
                    var reserveTableList = FrontConnect.SearchYUReserveTableForList(new YUReserveTable() { ReserveOrderNo = Reserve.OrderNo });
                    if (reserveTableList.Any())
                    {
                        // Only the first table's number is shown, even when the order holds
                        // several tables.
                        Reserve.ReserveTable = reserveTableList.FirstOrDefault().TableNumber;
                    }
                }

                //加载预定菜品数据
                var dishlist = FrontConnect.SearchYUReserveDishForList(new YUReserveDish { ReserveOrderNo = Reserve.OrderNo });
                if (dishlist.Any())
                {
                    // With no dish rows nothing below runs, so the menu and totals from an earlier
                    // load stay on screen.
                    yUReserveDishList = dishlist;
                    LoadSeectListData(dishlist);
                }

                //操作记录
                List<YUOperation> operationVMList = new List<YUOperation>();
                // History is filtered by both the order number and the reloaded order's SiteCode.
                var operationlist = FrontConnect.SearchOperationForList(new YUOperation { OrderNo = Reserve.OrderNo, SideCode = Reserve.SiteCode });
                if (operationlist.Any())
                {
                    foreach (var item in operationlist)
                    {
                        // Rows created by the system account get the same literal as their display
                        // name.
                        if (item.Creater == "System")
                        {
                            item.CreaterName = "System";
                        }
                        operationVMList.Add(item);
                    }
                    OperationList = operationVMList.ToObservableCollection();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns flat dish rows into display models. Top-level rows are those missing MenuCode or
        /// MenuAndDetailGuid; child rows of a set menu have both, so they are attached under their
        /// parent instead of listed. Preparation-method rows (FoodFlag.菜品做法) are never listed alone
        /// but folded into the single dish that shares their CookAndDishGuid. The totals are
        /// derived from the full list first, because the fee and discount rows they read are
        /// removed from ReserveDishList by the split at the end.
        /// </summary>
        private void LoadSeectListData(List<YUReserveDish> dishList)
        {
            // Clears the collection that is bound now; the end of the method assigns a new
            // filtered collection, so the final menu is a fresh instance.
            ReserveDishList.Clear();
            SelectDishInfoModel tempModel = null;
            dishList.ForEach(item =>
            {
                //非子级菜
                if (string.IsNullOrEmpty(item.MenuCode) || string.IsNullOrEmpty(item.MenuAndDetailGuid))
                {
                    //菜品不属于做法菜品
                    if (item.DishFlag != (int)FoodEntity.FoodFlag.菜品做法)
                    {
                        // The line total is quantity times unit price, and the discounted amount
                        // is a per-unit value times quantity. Example: Amount 2, UnitPrice 1500
                        // and WxDiscountMoney 1200 give SumMoney 3000 and WxDiscountMoney 2400. A
                        // null operand makes the product null.
                        tempModel = new SelectDishInfoModel()
                        {
                            DishName = item.DishName,
                            DishCode = item.DishCode,
                            UnitTitle = item.UnitName,
                            Price = item.UnitPrice,
                            Remark = item.Remark,
                            OrderNum = item.Amount,
                            SumMoney = item.Amount * item.UnitPrice,
                            DishFlag = item.DishFlag,
                            CookAndDishGuid = item.CookAndDishGuid, //厨师做法guid
                            MenuCode = item.MenuCode,
                            MenuAndDetailGuid = item.MenuAndDetailGuid,
                            OrderNumber = item.OrderNumber,
                            WxDiscount = item.WxDiscount,   //优惠折扣
                            WxDiscountMoney = item.WxDiscountMoney * item.Amount,   //优惠后的价格
                            WxDiscountWay = item.WxDiscountWay, //优惠方式
                        };

                        if (tempModel.DishFlag == (short)FoodEntity.FoodFlag.打包费)
                        {
                            tempModel.DishName = "打包费";
                            // Packaging rows get a fixed label and take their discounted amount
                            // from Price, not multiplied by Amount; PackageFee later sums this
                            // value.
                            tempModel.WxDiscountMoney = item.Price; //打包费或者配送费加载优惠后的价格
                        }
                        else if (tempModel.DishFlag == (short)FoodEntity.FoodFlag.配送费)
                        {
                            tempModel.DishName = "配送费";
                            // Delivery fee rows are handled the same way and feed DispatchFee.
                            tempModel.WxDiscountMoney = item.Price; //打包费或者配送费加载优惠后的价格
                        }
                        //添加子级菜
                        if (string.IsNullOrEmpty(item.MenuCode) && !string.IsNullOrEmpty(item.MenuAndDetailGuid))
                        {
                            // A parent set menu has MenuAndDetailGuid but no MenuCode; its
                            // children share that GUID and carry the parent's DishCode as their
                            // MenuCode. Children live only in MenuDishDetail, so they never enter
                            // the totals below.
                            foreach (var ctem in dishList.Where(x => (x.MenuAndDetailGuid == item.MenuAndDetailGuid && x.MenuCode == item.DishCode)).ToObservableCollection())
                            {
                                SelectDishInfoModel tempSonModel = new SelectDishInfoModel()
                                {
                                    WxDiscount = ctem.WxDiscount,   //优惠
                                    WxDiscountMoney = ctem.WxDiscountMoney, //优惠后的价格
                                    WxDiscountWay = ctem.WxDiscountWay, //优惠方式 //优惠方式
                                    DishName = ctem.DishName,
                                    DishCode = ctem.DishCode,
                                    UnitTitle = ctem.UnitName,
                                    Price = ctem.UnitPrice,
                                    Remark = ctem.Remark,
                                    OrderNum = ctem.Amount,
                                    MenuCode = ctem.MenuCode,
                                    MenuAndDetailGuid = ctem.MenuAndDetailGuid
                                };
                                tempModel.MenuDishDetail.Add(tempSonModel);
                            }

                            // Set even when no child row matched.
                            tempModel.IsShowDetail = true;
                        }

                        if (!string.IsNullOrEmpty(item.CookAndDishGuid)) //菜品为单品
                        {
                            // Only a single dish (FoodFlag.单品) that has a CookAndDishGuid collects
                            // preparation rows; rows with other flags keep the GUID but get no
                            // methods and no surcharge.
                            if (item.DishFlag == (short)FoodEntity.FoodFlag.单品)
                            {
                                //菜品对应做法
                                List<YUReserveDish> cookDishList = dishList.Where(x => x.DishFlag == (short)FoodEntity.FoodFlag.菜品做法 && x.CookAndDishGuid == item.CookAndDishGuid).ToList();

                                // CookAndRemark starts with the dish's own remark, then adds each
                                // method name with its unit price divided by 100, joined by '、'.
                                // Example: remark 'mild' and one method 'spicy' with UnitPrice 200
                                // give 'mild、spicy(2)'.
                                StringBuilder builder = new StringBuilder();

                                if (!string.IsNullOrEmpty(item.Remark)) //菜品备注
                                {
                                    builder.Append(item.Remark);
                                }

                                int cookAddMoney = 0;

                                foreach (var ctem in cookDishList)
                                {
                                    tempModel.CookList.Add(new SelectDishInfoModel()
                                    {
                                        WxDiscount = ctem.WxDiscount,   //优惠
                                        WxDiscountMoney = ctem.WxDiscountMoney, //优惠后的价格
                                        WxDiscountWay = ctem.WxDiscountWay, //优惠方式
                                        DishName = ctem.DishName,
                                        DishCode = ctem.DishCode,
                                        UnitTitle = ctem.UnitName,
                                        Price = ctem.Price,
                                        Remark = ctem.Remark,
                                        CookAndDishGuid = ctem.CookAndDishGuid,
                                        DishFlag = ctem.DishFlag
                                    });
                                    // The surcharge uses Price times Amount, with a null Price
                                    // counting as 0, while the text label shows UnitPrice.
                                    // Example: methods at Price 300 × 1 and Price 100 × 2 give
                                    // cookAddMoney 500.
                                    cookAddMoney += (ctem.Price == null ? 0 : (int)ctem.Price) * ctem.Amount;
                                    if (builder.Length > 0)
                                    {
                                        builder.Append("、");
                                    }
                                    builder.Append(ctem.DishName);
                                    builder.Append("(");
                                    builder.Append(((double)ctem.UnitPrice / 100));
                                    builder.Append(")");
                                }

                                tempModel.CookAddMoney = cookAddMoney;  //加载总的做法金额
                                // The surcharge is added on top of quantity × unit price;
                                // continuing the examples, SumMoney 3000 becomes 3500.
                                tempModel.SumMoney = tempModel.SumMoney + cookAddMoney; //菜品的总价，单价+做法

                                //有使用优惠方式
                                if (item.WxDiscountWay == (short)FoodEntity.FoodDiscountWayType.加价)
                                {
                                    // Under FoodDiscountWayType.加价 the surcharge is scaled by
                                    // WxDiscount as a percentage with integer division. Example:
                                    // WxDiscount 80 and cookAddMoney 500 add 400; a null
                                    // WxDiscount makes the result null.
                                    tempModel.WxDiscountMoney = tempModel.WxDiscountMoney + (item.WxDiscount * cookAddMoney / 100); //加价
                                }
                                else //折扣
                                {
                                    // Any other way, including no discount way, adds the full
                                    // surcharge, so SumMoney and WxDiscountMoney rise by the same
                                    // amount.
                                    tempModel.WxDiscountMoney = tempModel.WxDiscountMoney + cookAddMoney; //加价
                                }
                                // Stays null when there is neither a remark nor a method.
                                tempModel.CookAndRemark = builder.Length == 0 ? null : builder.ToString();
                            }
                        }
                        //添加
                        ReserveDishList.Add(tempModel);
                    }
                }
            });

            // Only real dish rows count, summed by SumMoney. Sum over nullable ints skips nulls
            // and returns 0 for an empty set, so .Value does not throw here or in the sums below.
            ConsumeMoney = ReserveDishList.ToList() //消费金额
                                          .Where(x => x.DishFlag != (int)FoodEntity.FoodFlag.优惠 && x.DishFlag != (int)FoodEntity.FoodFlag.系统优惠 && x.DishFlag != (int)FoodEntity.FoodFlag.配送费 && x.DishFlag != (int)FoodEntity.FoodFlag.打包费)
                                          .Sum(x => x.SumMoney).Value;
            // System discount rows hold signed amounts and the sum is negated. A row of -500
            // yields SysTotalMoney 500, which lowers the total; a row of 500 yields -500, which
            // raises it.
            SysTotalMoney = -(ReserveDishList.ToList() //系统优惠
                                          .Where(x => x.DishFlag == (int)FoodEntity.FoodFlag.系统优惠)
                                          .Sum(x => x.WxDiscountMoney).Value);
            // Fee totals read WxDiscountMoney, which for these rows was set from Price above.
            PackageFee = ReserveDishList.ToList()       //打包费
                                          .Where(x => x.DishFlag == (int)FoodEntity.FoodFlag.打包费)
                                          .Sum(x => x.WxDiscountMoney).Value;
            DispatchFee = ReserveDishList.ToList()      //配送费
                                          .Where(x => x.DishFlag == (int)FoodEntity.FoodFlag.配送费)
                                          .Sum(x => x.WxDiscountMoney).Value;
            // Every row with any discount way contributes SumMoney minus WxDiscountMoney, fee rows
            // included; a row where either value is null is skipped by Sum.
            DiscountTotalMoney = ReserveDishList.ToList() //优惠
                                          .Where(x => x.WxDiscountWay.HasValue)
                                          .Sum(x => (x.SumMoney - x.WxDiscountMoney)).Value;

            // Example: ConsumeMoney 10000, PackageFee 200, DispatchFee 500, DiscountTotalMoney
            // 1000 and SysTotalMoney 300 give 9400.
            TotalSumMoney = ConsumeMoney + PackageFee + DispatchFee - DiscountTotalMoney - SysTotalMoney;

            //附加菜单 
            CostList = ReserveDishList.Where(x => x.DishFlag == (int)FoodEntity.FoodFlag.优惠 || x.DishFlag == (int)FoodEntity.FoodFlag.系统优惠 ||
                                                  x.DishFlag == (int)FoodEntity.FoodFlag.配送费 || x.DishFlag == (int)FoodEntity.FoodFlag.打包费).ToObservableCollection();

            //菜单
            ReserveDishList = ReserveDishList.Where(x => x.DishFlag != (int)FoodEntity.FoodFlag.优惠 && x.DishFlag != (int)FoodEntity.FoodFlag.系统优惠 && x.DishFlag != (int)FoodEntity.FoodFlag.配送费 && x.DishFlag != (int)FoodEntity.FoodFlag.打包费).ToObservableCollection();
        }

        /// <summary>
        /// 确认修改保存
        /// </summary>
        public ICommand SaveComm
        {
            // Created once and cached; the command parameter is ignored.
            get { return _SaveComm ?? (_SaveComm = new RelayCommand(para => SaveMethod())); }
        }

        /// <summary>
        /// Builds a partial order holding only the fields that matter for the dining type, then
        /// sends it with the dish rows and the queued operation records in one call.
        /// </summary>
        private void SaveMethod()
        {
            try
            {
                List<SelectDishInfoModel> dishInfoList = new List<SelectDishInfoModel>();

                if (!CheckData())
                {
                    return;
                }

                // A fresh object carries only the edited fields, not a copy of Reserve.
                YUReserve yUReserve = new YUReserve();

                yUReserve.OrderNo = Reserve.OrderNo;
                yUReserve.Remark = Reserve.Remark;

                yUReserve.WxDiningType = DiningType;
                // Consumption sent to the server is the sum of discounted amounts over menu rows
                // only; rows in CostList are left out.
                yUReserve.WxDishConsume = ReserveDishList.Sum(x => x.WxDiscountMoney);
                if (DiningType == (short)FoodEntity.FoodCostType.DineIn) //堂食
                {
                    yUReserve.MealNumber = Reserve.MealNumber;
                }
                else if (DiningType == (short)FoodEntity.FoodCostType.WaimaiDelivery) //外卖
                {
                    yUReserve.Name = Reserve.Name;
                    yUReserve.WxPhone = Reserve.WxPhone;
                    yUReserve.WxRoomNo = Reserve.WxRoomNo;

                    int? wxDishConsume = yUReserve.WxDishConsume, wxDishConsumeOld = Reserve.WxDishConsume;
                    // The difference is old minus new consumption, or null if either side is null.
                    // Example: old 5000 and new 5600 after adding a dish give -600.
                    int? priceDiference = wxDishConsume == null || wxDishConsumeOld == null ? (int?)null : (-(wxDishConsume.GetValueOrDefault() - wxDishConsumeOld.GetValueOrDefault()));
                    // A null difference also enters this branch, since a lifted != against null
                    // yields true.
                    if (priceDiference != 0)
                    {
                        SelectDishInfoModel sysDisModel = new SelectDishInfoModel();
                        sysDisModel.DishFlag = (int)FoodEntity.FoodFlag.系统优惠;
                        sysDisModel.OrderNum = 1;
                        sysDisModel.DishName = "系统优惠";
                        sysDisModel.Price = priceDiference;
                        sysDisModel.Remark = "系统优惠价格";
                        sysDisModel.WxDiscountMoney = sysDisModel.Price;
                        // The adjustment counts once at full value: WxDiscount 100, with the
                        // discounted amount equal to the price.
                        sysDisModel.WxDiscount = 100;
                        // The adjustment is held only for this save and sent after the rows
                        // already in CostList. Init reassigns CostList from the reloaded order
                        // after a successful save.
                        dishInfoList.Add(sysDisModel);
                    }
                    // For delivery the request holds the fee rows, the adjustment and then the
                    // menu, and Union drops repeats under the model's equality. For dine-in and
                    // other types dishInfoList stays empty.
                    dishInfoList = CostList.Union(dishInfoList).Union(ReserveDishList).ToList();
                }

                // On success the order is reloaded so lists and totals match stored data. Queued
                // records are cleared so the next save does not send them again.
                if (FrontConnect.UpdateWXDCReserve(yUReserve, dishInfoList, AddDishOperationList))
                {
                    Init();
                    AddDishOperationList.Clear();
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);

                    // MVVM Light delivers this only to registered recipients of type
                    // ConfirmOrderDetailView.
                    Messenger.Default.Send<ConfirmOrderDetailVM, ConfirmOrderDetailView>(this);
                }
                else
                {
                    NotificationShow.ShowErrorBox(Constants.Failure);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Shows a warning and returns false at the first failed check. Dine-in needs a meal count
        /// above zero, and delivery needs a contact name, phone and address that are not blank;
        /// other dining types pass unchecked.
        /// </summary>
        private bool CheckData()
        {
            if (DiningType == (short)FoodEntity.FoodCostType.DineIn) //堂食
            {
                if (Reserve.MealNumber == null || Reserve.MealNumber <= 0)
                {
                    NotificationShow.ShowWarningBox("用餐人数不能为空或者小于0！");
                    return false;
                }
            }
            else
            {
                if (DiningType == (short)FoodEntity.FoodCostType.WaimaiDelivery) //外卖
                {
                    if (string.IsNullOrWhiteSpace(Reserve.Name))
                    {
                        NotificationShow.ShowWarningBox("联系人不能为空！");
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(Reserve.WxPhone))
                    {
                        NotificationShow.ShowWarningBox("联系电话不能为空！");
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(Reserve.WxRoomNo))
                    {
                        NotificationShow.ShowWarningBox("送餐地址不能为空！");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 新增菜按钮
        /// </summary>
        public ICommand AddDishComm
        {
            // Created once and cached; the parameter is ignored.
            get { return _AddDishComm ?? (_AddDishComm = new RelayCommand(para => AddDishMethod())); }
        }

        /// <summary>
        /// Requires permission CYTSQX0058. The dialog's flag tells whether the user confirmed; on
        /// cancel nothing changes.
        /// </summary>
        private void AddDishMethod()
        {
            if (!User.VerifyRolePerm(Constants.CYTSQX0058))
            {
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }

            AddDish add = new AddDish();
            add.ShowDialog();
            if (add._VM.flag)
            {
                AddDishOperationList.Add(add._VM.OperationModel);

                // Union drops any chosen row that is equal to one already on the menu.
                List<SelectDishInfoModel> ReserveDishList1 = ReserveDishList.Union(add._VM.SelectList).ToList();
                ReserveDishList = ReserveDishList1.ToObservableCollection();

                // When every chosen row is new, ConsumeMoney and SysTotalMoney rise by the same
                // amount and TotalSumMoney stays the same. Example: adding a 1500 dish moves
                // ConsumeMoney from 10000 to 11500 and SysTotalMoney from 0 to 1500.
                // DiscountTotalMoney is not recomputed on this path.
                int addDishMoney = add._VM.SelectList.Sum(x => x.SumMoney).Value;
                ConsumeMoney = ReserveDishList.ToList() //消费金额
                                              .Where(x => x.DishFlag != (int)FoodEntity.FoodFlag.优惠 &&
                                                          x.DishFlag != (int)FoodEntity.FoodFlag.系统优惠 &&
                                                          x.DishFlag != (int)FoodEntity.FoodFlag.配送费 &&
                                                          x.DishFlag != (int)FoodEntity.FoodFlag.打包费)
                                              .Sum(x => x.SumMoney).Value;
                SysTotalMoney += addDishMoney;
                TotalSumMoney = ConsumeMoney + PackageFee + DispatchFee - DiscountTotalMoney - SysTotalMoney;
            }
        }

        /// <summary>
        /// 退菜按钮
        /// </summary>
        public ICommand SubtractDishComm
        {
            // Created once and cached; the parameter is ignored.
            get { return _SubtractDishComm ?? (_SubtractDishComm = new RelayCommand(para => SubtractDishMethod())); }
        }

        /// <summary>
        /// Requires permission CYTSQX0059 and at least one selected row.
        /// </summary>
        private void SubtractDishMethod()
        {
            if (!User.VerifyRolePerm(Constants.CYTSQX0059))
            {
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }

            if (SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择需要操作的菜品！");
                return;
            }

            List<SelectDishInfoModel> dishModelList = new List<SelectDishInfoModel>();
            // SelectList holds plain objects from the view and each one is cast, so an item of any
            // other type throws InvalidCastException.
            SelectList.ToList().ForEach(x => { dishModelList.Add((SelectDishInfoModel)x); });

            SubtractDishView sub = new SubtractDishView(dishModelList);
            sub.ShowDialog();
            if (sub._VM.flag)
            {
                List<SelectDishInfoModel> SurDish = sub._VM.SurplusDishList.ToList();

                // Rows the dialog reports as returned are removed with Except, then the remaining
                // quantities from SurplusDishList are added back; both steps rely on the model's
                // equality.
                List<SelectDishInfoModel> ReserveDishList1 = ReserveDishList.ToList().Except(sub._VM.ReserveDishList)   //转换list，用于删除该List中的子项
                                                                           .ToList().Union(SurDish).ToList();
                ReserveDishList = ReserveDishList1.ToObservableCollection();

                AddDishOperationList.Add(sub._VM.OperationModel);

                // The selected rows may no longer be on the menu, so the selection is emptied.
                SelectList.Clear();
                //重算消费金额

                DiscountTotalMoney = ReserveDishList.ToList()
                                            .Where(x => x.WxDiscountWay != null)      //退菜后剩下的优惠订单
                                            .ToList()
                                            .Sum(x => (x.SumMoney - x.WxDiscountMoney)).Value;

                ConsumeMoney = ReserveDishList.ToList() //消费金额
                                              .Where(x => x.DishFlag != (int)FoodEntity.FoodFlag.优惠 &&
                                                          x.DishFlag != (int)FoodEntity.FoodFlag.系统优惠 &&
                                                          x.DishFlag != (int)FoodEntity.FoodFlag.配送费 &&
                                                          x.DishFlag != (int)FoodEntity.FoodFlag.打包费)
                                              .Sum(x => x.SumMoney).Value;
                // Mirrors the add path. When the returned rows leave in full, returning a 1500
                // dish lowers both ConsumeMoney and SysTotalMoney by 1500. Unlike adding,
                // DiscountTotalMoney is recomputed first, so discounts removed with the dish can
                // change the total.
                int addDishMoney = sub._VM.ReserveDishList.Sum(x => x.SumMoney).Value;
                SysTotalMoney -= addDishMoney;
                TotalSumMoney = ConsumeMoney + PackageFee + DispatchFee - DiscountTotalMoney - SysTotalMoney;
            }
        }

        /// <summary>
        /// 订单信息
        /// </summary>
        private YUReserve _Reserve = new YUReserve();

        /// <summary>
        /// Init swaps in a whole new object, and this notification lets bindings follow it.
        /// </summary>
        public YUReserve Reserve
        {
            get { return this._Reserve; }
            set
            {
                this._Reserve = value;
                this.RaisePropertyChanged("Reserve");
            }
        }

        /// <summary>
        /// 菜品数据
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> _reserveDishList = new ObservableCollection<SelectDishInfoModel>();

        /// <summary>
        /// Reassigned after each load, add and return rather than only edited in place, so views
        /// must rebind through this notification.
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> ReserveDishList
        {
            get { return this._reserveDishList; }
            set
            {
                this._reserveDishList = value;
                this.RaisePropertyChanged("ReserveDishList");
            }
        }

        /// <summary>
        /// 选取订单数据
        /// </summary>
        private ObservableCollection<object> _SelectList = new ObservableCollection<object>();

        /// <summary>
        /// Filled by the view with the chosen rows; SubtractDishMethod reads them and then clears
        /// the list.
        /// </summary>
        public ObservableCollection<object> SelectList
        {
            get { return _SelectList; }
            set
            {
                _SelectList = value;
                RaisePropertyChanged(nameof(SelectList));
            }
        }


        /// <summary>
        /// 操作历史
        /// </summary>
        private ObservableCollection<YUOperation> _operationList = new ObservableCollection<YUOperation>();

        /// <summary>
        /// Replaced only when the server returns history rows.
        /// </summary>
        public ObservableCollection<YUOperation> OperationList
        {
            get { return _operationList; }
            set
            {
                _operationList = value;
                this.RaisePropertyChanged(nameof(OperationList));
            }
        }

        /// <summary>
        /// Payable amount, ConsumeMoney + PackageFee + DispatchFee − DiscountTotalMoney −
        /// SysTotalMoney, recomputed after each load, add and return.
        /// </summary>
        public int TotalSumMoney
        {
            get { return _totalSumMoney; }
            set
            {
                _totalSumMoney = value;
                this.RaisePropertyChanged("TotalSumMoney");
            }
        }

        /// <summary>
        /// Negated sum of system discount rows at load, then shifted by the value of dishes added
        /// or returned.
        /// </summary>
        public int SysTotalMoney
        {
            get { return _sysTotalMoney; }
            set
            {
                _sysTotalMoney = value;
                this.RaisePropertyChanged("SysTotalMoney");
            }
        }

        /// <summary>
        /// Set only at load; adds and returns leave it unchanged.
        /// </summary>
        public int PackageFee
        {
            get { return _packagefee; }
            set
            {
                _packagefee = value;
                this.RaisePropertyChanged("PackageFee");
            }
        }

        /// <summary>
        /// Set only at load; adds and returns leave it unchanged.
        /// </summary>
        public int DispatchFee
        {
            get { return _dispatchfee; }
            set
            {
                _dispatchfee = value;
                this.RaisePropertyChanged("DispatchFee");
            }
        }

        /// <summary>
        /// Sum of SumMoney over dish rows, recomputed after each load, add and return.
        /// </summary>
        public int ConsumeMoney
        {
            get { return _consumeMoney; }
            set
            {
                _consumeMoney = value;
                this.RaisePropertyChanged("ConsumeMoney");
            }
        }

        /// <summary>
        /// Recomputed at load and after a return, but not after an add.
        /// </summary>
        public int DiscountTotalMoney
        {
            get { return _discountTotalMoney; }
            set
            {
                _discountTotalMoney = value;
                this.RaisePropertyChanged("DiscountTotalMoney");
            }
        }

        /// <summary>
        /// Operation records queued by the add and return dialogs since the last successful save;
        /// SaveMethod sends them and clears the list on success.
        /// </summary>
        private List<YUOperation> _addDishOperationList = new List<YUOperation>();
        /// <summary>
        /// 操作记录
        /// </summary>
        public List<YUOperation> AddDishOperationList
        {
            get { return _addDishOperationList; }
            set
            {
                _addDishOperationList = value;
                this.RaisePropertyChanged("AddDishOperationList");
            }
        }
    }
}
