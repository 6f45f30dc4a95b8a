/*
 * Handles dish-line work for snack (fast-food) and restaurant orders held in OrderDishesList. It
 * cancels a gift on a line, attaches cooking extras to a dish as priced child lines, sends kitchen
 * printing, checks ordered quantities against sell-out stock limits, and settles a fast-food bill
 * with a payment type taken from a system parameter. SnackFlag 1 selects fast-food counting; the
 * restaurant rules mostly count only lines without an Id. Every stock check adds set-menu contents
 * through GetSellCountByDishCodeFromMenu, and some checks overwrite the shared SellOutList field,
 * which DishIsSellOutByDishCode later reads with First(), so it needs a non-empty list set
 * beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common;
using System.Windows.Threading;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// 快餐结账 枚举 1、现金  2、银行卡  3、支付宝  4、微信 5、会员卡 6、挂账 7、挂房帐  8、其他
        /// </summary>
        enum KCZFSF
        {
            /// <summary>
            /// Placeholder at 0 so the payment members take the values 1 to 8 listed in the
            /// summary; an Enum.Parse of a numeric parameter in FastFoodPayByParams lands on them
            /// directly, and 0 maps here and leads to no settlement.
            /// </summary>
            无,
            现金,
            银行卡,
            支付宝,
            微信,
            会员卡,
            挂账,
            挂房帐,
            其他
        }

        #region 赠送 取消赠送
        /// <summary>
        /// 取消赠送
        /// </summary>
        /// <param name="selectedDish"></param>
        /// <returns></returns>
        public bool CancelGift(YUOrderDishes selectedDish)
        {
            try
            {
                // Matches by SnackDishGuid rather than by reference, and only a line still marked
                // as a gift; when none matches nothing changes but the method still returns true.
                YUOrderDishes cancelDish = OrderDishesList.Where(x => x.SnackDishGuid == selectedDish.SnackDishGuid && x.IsGiving == (short)1).FirstOrDefault();
                if (cancelDish != null)
                {
                    // Quantities are restored from the selected dish's ViewAmount, and the reason
                    // and discount price are cleared so the line is priced normally again.
                    cancelDish.IsGiving = (short)0;
                    cancelDish.SurplusAmount = selectedDish.ViewAmount;
                    cancelDish.Amount = selectedDish.ViewAmount;
                    cancelDish.GivingReason = "";
                    cancelDish.DiscountPrice = null;
                }
                return true;
            }
            catch (Exception)
            {
                // Rethrow keeps the original stack, so any failure reaches the caller unchanged.
                throw;
            }
        }
        #endregion

        #region 菜品加料
        /// <summary>
        /// 菜品加料
        /// </summary>
        /// <param name="cookDish"></param>
        /// <param name="selectedCookList"></param>
        public void CountDishCook(YUOrderDishes cookDish, List<DishCookingDetailModel> selectedCookList)
        {
            // Every extra is recorded as a child line of quantity 1.
            decimal num = 1;
            int sumCookMoney = 0;
            // A fresh 32-character key per call ties the dish and all of its new extra lines
            // together through CookAndDishGuid.
            string cookAndDishGuid = Guid.NewGuid().ToString().Replace("-", "");
            StringBuilder cookAndRemark = new StringBuilder();

            // The dish's own cooking remark, if any, leads the combined remark, followed by the
            // extras.
            if (!string.IsNullOrEmpty(cookDish.CookingRemark))
            {
                cookAndRemark.Append(cookDish.CookingRemark);
            }
            // Clearing the list first replaces earlier extras instead of stacking them. The dish's
            // SumMoney is first reduced by the surcharges from a previous call.
            cookDish.SumMoney = cookDish.SumMoney - cookDish.CookList.Sum(x => x.SumMoney ?? 0);
            cookDish.CookList.Clear();

            foreach (var item in selectedCookList)
            {
                // Surcharges are integers, apparently in units of 1/100, since the remark below
                // divides by 100.
                sumCookMoney = sumCookMoney + (item.AddMoney ?? 0);
                // Each extra becomes a child line with DishFlag 10, discount 100 and price and
                // total equal to its surcharge, stamped with the current user and site codes.
                cookDish.CookList.Add(new YUOrderDishes
                {
                    Amount = num,
                    ViewAmount = num,
                    SumMoney = item.AddMoney,
                    DishName = item.CookName,
                    CookingRemark = null,
                    Discount = 100,
                    Operator = StockUsers.GetStockUser().UserId,
                    Price = item.AddMoney,
                    DishCode = item.CookCode,
                    DishFlag = (short)10,
                    IsWaiting = 0,
                    HotelCode = Common.User.GetSiteCode().HotelCode,
                    SiteCode = Common.User.GetSiteCode().SiteCode,
                    CookAndDishGuid = cookAndDishGuid
                });
                // Separator only between entries, so the first entry has no leading mark unless a
                // cooking remark came first.
                if (cookAndRemark.Length > 0)
                {
                    cookAndRemark.Append("、");
                }
                cookAndRemark.Append(item.CookName);
                cookAndRemark.Append("(");
                // The surcharge is shown divided by 100, e.g. AddMoney 250 for an egg appends
                // "(2.5)" after its name.
                cookAndRemark.Append(item.AddMoney / (double)100);
                cookAndRemark.Append(")");
            }
            // Worked example: SumMoney 3000 with old extras of 200 drops to 2800 above; new extras
            // of 150 and 100 bring it to 3050.
            cookDish.SumMoney = cookDish.SumMoney + sumCookMoney;
            cookDish.CookAndDishGuid = cookAndDishGuid;
            // Null rather than an empty string when there is no remark and no extra.
            cookDish.CookAndRemark = cookAndRemark.Length == 0 ? null : cookAndRemark.ToString();
        }
        #endregion

        /// <summary>
        /// 厨房打印
        /// </summary>
        public void CookPrint()
        {
            // A snapshot copy is passed to printing, so later edits to the bound collection do not
            // affect this print job.
            List<YUOrderDishes> tempList = OrderDishesList.ToList();

            // Kitchen printing runs only when the parameter's first value is "1"; print errors are
            // shown as a warning and are not propagated.
            if (GetParaFristValue() == "1")
            {
                try
                {
                    //切单打印份数默认厨房和切单各一份 切换后改为根据模板打印设置打印
                    FrontConnect.KitchenPrint(OrderItem, tempList, new List<int>() { 2, 3 }, null, false);
                }
                catch (Exception ex)
                {
                    NotificationShow.ShowWarningBox(ex.Message);
                }
            }
        }

        #region 库存验证
        /// <summary>
        /// 菜品失效
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <returns></returns>
        private bool DishIsSellOutByDishCode(YUOrderDishes orderDishes)
        {
            // The check assumes one more unit is about to be added.
            int selfCookChangeAmount = 1;

            // Units of this dish already consumed inside set menus count against the same stock.
            decimal menuAmount = GetSellCountByDishCodeFromMenu(orderDishes.DishCode);
            decimal? tempSel = null;
            if (SnackFlag == 1)//快餐
            {
                // Worked example: lines of 2 and 1 plus the new unit plus 2 in set menus give 6;
                // with SelloutNum 5 the warning shows and true (short of stock) is returned.
                tempSel = OrderDishesList.Where(y => y.DishCode == orderDishes.DishCode).Sum(x => x.ViewAmount) + 1 + menuAmount;
                if (tempSel > SellOutList.First().SelloutNum)
                {
                    NotificationShow.ShowWarningBox("菜品" + orderDishes.DishName + "库存不足");
                    return true;
                }
            }
            else//餐厅
            {
                //增加宴会选择菜品后，数量判断
                //当修改的是宴会单 增加已点菜品数量
                if (OrderItem.OrderType == 1)
                {
                    // For an order of type 1, BanquetTable is added on top of the line's quantity
                    // and set-menu usage before comparing.
                    tempSel = orderDishes.ViewAmount + OrderItem.BanquetTable + menuAmount;//加上增加的数量
                    //如果已点数量超过剩余库存数量
                    if (tempSel > SellOutList.First().SelloutNum)
                    {
                        NotificationShow.ShowWarningBox("菜品" + orderDishes.DishName + "该菜品库存不足");
                        return true;
                    }
                }
                //自加料数量  做菜品库存不足提示判断
                tempSel = orderDishes.ViewAmount + (decimal)selfCookChangeAmount + menuAmount;
                if (tempSel > SellOutList.First().SelloutNum)
                {
                    NotificationShow.ShowWarningBox("菜品" + orderDishes.DishName + "库存不足");
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 统计套餐菜品数量
        /// </summary>
        /// <param name="dishCode">菜品编码</param>
        /// <returns></returns>
        public decimal GetSellCountByDishCodeFromMenu(string dishCode)
        {
            decimal menuAmount = 0;
            List<YUOrderDishes> tempOrderMenuDelsts = new List<YUOrderDishes>();
            // Fast food counts the set-menu contents of every line, placed or not; the restaurant
            // counts only unplaced lines that carry set-menu details.
            if (SnackFlag == 1)//快餐
            {
                //所有套餐菜品（已下单和未下单）
                tempOrderMenuDelsts = OrderDishesList.ToList();
            }
            else //餐厅
            {
                //未下单的套餐菜品
                tempOrderMenuDelsts = OrderDishesList.Where(x => !x.Id.HasValue && x.MenuDishDetail.Count > 0).ToList();
            }
            if (tempOrderMenuDelsts.Count > 0)
            {
                foreach (YUOrderDishes item in tempOrderMenuDelsts)
                {
                    List<YUOrderDishes> selloutdishs = item.MenuDishDetail.Where(x => x.DishCode == dishCode).ToList();
                    foreach (YUOrderDishes yn in selloutdishs)
                    {
                        // The ?? applies to the whole product, so a null on either side adds 0;
                        // e.g. 2 set menus each holding 3 of the dish add 6.
                        menuAmount += item.ViewAmount * yn.Amount ?? 0;
                    }
                }
            }
            return menuAmount;
        }

        private bool SnackOrderDishSellOut(YUOrderDishes selectedDish, ObservableCollection<YUSellout> allDishSellOutList, bool isPlaceOrder)
        {
            // Checks unplaced lines and placed lines whose DishFlag is 1, grouped by dish code;
            // with a selected dish only its group is checked. Returns false after the first
            // warning, true if all pass.
            List<IGrouping<string, YUOrderDishes>> groupList = OrderDishesList.Where(x => x.Id == null || (x.Id != null && x.DishFlag == 1)).ToList().GroupBy(y => y.DishCode).ToList();
            if (selectedDish != null)
            {
                groupList = groupList.Where(x => x.Key == selectedDish.DishCode).ToList();
            }
            foreach (var item in groupList)
            {
                //临时数量
                decimal TempDishCodeSum = 0;
                foreach (var yd in item)
                {
                    // This sum uses Amount, whereas the other checks sum ViewAmount.
                    TempDishCodeSum = TempDishCodeSum + (yd.Amount ?? 0);
                }
                //加上该菜品存在多少份套餐
                TempDishCodeSum += GetSellCountByDishCodeFromMenu(item.Key);
                // Overwrites the shared SellOutList with the entries for this code; an empty
                // result means the dish has no limit and its own check is skipped.
                SellOutList = allDishSellOutList.Where(y => y.DishCode == item.Key).ToObservableCollection();
                if (SellOutList != null && SellOutList.Count > 0)
                {
                    //还有剩余菜品
                    if (TempDishCodeSum > SellOutList.First().SelloutNum)
                    {
                        NotificationShow.ShowWarningBox(item.FirstOrDefault().DishName + "库存不足");
                        // Only when not placing the order and a dish is selected is its quantity
                        // cut back; during placement the false result alone blocks the order.
                        if (!isPlaceOrder && selectedDish != null)
                        {
                            // The result is remaining stock minus the total counted for the other
                            // lines, leaving the selected dish with what stock still allows.
                            selectedDish.ViewAmount = SellOutList.First().SelloutNum - (TempDishCodeSum - (selectedDish.Amount ?? 0));
                        }
                        return false;
                    }
                }
                // Set-menu components are checked only when the group's first line has details;
                // each listed component is then tested against its own stock.
                if (item.FirstOrDefault().MenuDishDetail.Count > 0)
                {
                    foreach (var yd in item)
                    {
                        foreach (var menuDish in yd.MenuDishDetail)
                        {
                            YUSellout selloutmodel = allDishSellOutList.Where(x => x.DishCode == menuDish.DishCode).FirstOrDefault();
                            //是否沽清
                            if (selloutmodel != null)
                            {
                                // Component usage is its set-menu count plus every unplaced
                                // standalone line of the same code.
                                decimal DishCodeSum = GetSellCountByDishCodeFromMenu(menuDish.DishCode);

                                //去查询是否该套餐菜品单独点了不是套餐菜品
                                foreach (YUOrderDishes orderDishes in OrderDishesList.Where(x => x.DishCode == menuDish.DishCode && x.Id == null).ToList())
                                {
                                    DishCodeSum += orderDishes.ViewAmount ?? 0;
                                }

                                if (DishCodeSum > selloutmodel.SelloutNum)
                                {
                                    NotificationShow.ShowWarningBox("菜品" + menuDish.DishName + "库存不足");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 获取沽清数量
        /// </summary>
        /// <param name="dishCode">菜品编码</param>
        public decimal GetSelloutAmount(string dishCode)
        {
            // Counts ordered units of a code against stock: restaurant mode keeps only unplaced
            // lines, fast food keeps all, and set-menu usage is added in both.
            decimal selloutAmount = 0;
            //非沽清菜品list
            List<YUOrderDishes> noSelloutList = OrderDishesList.Where(x => x.DishCode == dishCode).ToList();
            //餐厅
            if (SnackFlag == 0)
            {
                noSelloutList = noSelloutList.Where(x => !x.Id.HasValue).ToList();//未下单的菜品
            }

            foreach (YUOrderDishes item in noSelloutList)
            {
                selloutAmount = selloutAmount + (item.ViewAmount ?? 0);
            }

            selloutAmount += GetSellCountByDishCodeFromMenu(dishCode);

            return selloutAmount;
        }

        /// <summary>
        /// 验证菜品是否沽清
        /// </summary>
        /// <param name="selectedDishCode"></param>
        private bool NoPlaceOrderDishSellOut(string selectedDishCode, ObservableCollection<YUSellout> allDishSellOutList, bool isPlaceOrder)
        {
            //非沽清菜品
            List<YUOrderDishes> noSelloutList = OrderDishesList.Where(x => x.DishCode == selectedDishCode && !x.Id.HasValue).ToList(); //未下单的菜品
            // With no unplaced line of this code there is nothing new to check, so it passes.
            if (!noSelloutList.Any())
            {
                return true;
            }
            // Only the first unplaced line decides whether the code is a set menu and supplies the
            // quantity compared below.
            YUOrderDishes item = noSelloutList.FirstOrDefault();

            if (item.MenuDishDetail.Count == 0)//非套餐菜品.
            {
                decimal menuAmount = GetSellCountByDishCodeFromMenu(selectedDishCode);
                //非套餐单品
                SellOutList = allDishSellOutList.Where(x => x.DishCode == selectedDishCode).ToObservableCollection();
                if (SellOutList != null && SellOutList.Count > 0)
                {
                    // Worked example: ViewAmount 3 and 2 in set menus give 5; with SelloutNum 4
                    // the warning shows and, outside placement, ViewAmount becomes 4 − 2 = 2.
                    decimal? tempSel = item.ViewAmount + menuAmount;//加上套餐减去的数量
                    //还有剩余菜品
                    if (tempSel > SellOutList.First().SelloutNum)
                    {
                        NotificationShow.ShowWarningBox(item.DishName + "库存不足");
                        if (!isPlaceOrder)
                        {
                            //非消费菜品数量=沽清数量-已点菜品数量
                            item.ViewAmount = SellOutList.First().SelloutNum - menuAmount;
                        }
                        return false;
                    }
                }
            }
            else //X15套餐菜品
            {
                // For a set menu, the quantities of all its unplaced lines are totalled while each
                // component is checked against its own stock.
                decimal TempDishCodeSum = 0;
                foreach (YUOrderDishes yd in noSelloutList)
                {
                    TempDishCodeSum = TempDishCodeSum + (yd.ViewAmount ?? 0);
                    foreach (var menuDish in yd.MenuDishDetail)
                    {
                        YUSellout selloutmodel = allDishSellOutList.Where(x => x.DishCode == menuDish.DishCode).FirstOrDefault();
                        //是否沽清
                        if (selloutmodel != null)
                        {
                            decimal DishCodeSum = GetSellCountByDishCodeFromMenu(menuDish.DishCode);
                            //去查询是否该套餐菜品单独点了不是套餐菜品
                            YUOrderDishes orderDishes = OrderDishesList.Where(x => x.DishCode == menuDish.DishCode && !x.Id.HasValue).FirstOrDefault();
                            if (orderDishes != null)
                            {
                                DishCodeSum += orderDishes.ViewAmount ?? 0;
                            }
                            if (DishCodeSum > selloutmodel.SelloutNum)
                            {
                                NotificationShow.ShowWarningBox("菜品" + menuDish.DishName + "库存不足");
                                return false;
                            }
                        }
                    }
                }
                // After its components pass, the set menu itself is checked against its own stock
                // entry, if one exists.
                SellOutList = allDishSellOutList.Where(x => x.DishCode == selectedDishCode).ToObservableCollection();
                if (SellOutList != null && SellOutList.Count > 0)
                {
                    //还有剩余菜品
                    if (TempDishCodeSum > SellOutList.First().SelloutNum)
                    {
                        NotificationShow.ShowWarningBox(item.DishName + "库存不足");
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region 快餐结账方式

        /// <summary>
        /// 查询KC-ZFFS系统参数
        /// </summary>
        /// <returns></returns>
        public SysParaModel KCZF
        {
            get
            {
                // Queried from the service on every read; null when the site has no KC-ZFFS
                // parameter.
                return SysConnect.SearchSysParameter(new SysParaModel
                {
                    SiteCode = Common.User.GetSiteCode().SiteCode,
                    HotelCode = Common.User.GetSiteCode().HotelCode,
                    Code = "KC-ZFFS"
                }).FirstOrDefault();
            }
        }

        /// <summary>
        /// 根据表单支付 快餐 结账
        /// </summary>
        public void FastFoodPayByParams()
        {
            try
            {
                //获取根据模板选择的支付方式
                SysParaModel kczf = KCZF;
                if (kczf == null)
                {
                    return;
                }
                // FirstValue may be a member name or a number; text that is neither makes
                // Enum.Parse throw, and that exception is rethrown below.
                KCZFSF sfType = (KCZFSF)Enum.Parse(typeof(KCZFSF), kczf.FirstValue);

                string PayType = string.Empty;
                switch (sfType)
                {
                    case KCZFSF.现金:
                        PayType = "cash";
                        break;
                    case KCZFSF.银行卡:
                        PayType = "bank_card";
                        break;
                    case KCZFSF.支付宝:
                        PayType = "alipay";
                        break;
                    case KCZFSF.微信:
                        PayType = "wechat";
                        break;
                    case KCZFSF.会员卡:
                        PayType = "mem_card";
                        break;
                    case KCZFSF.挂账:
                        //快餐 挂账
                        PayType = "unit_gua";
                        break;
                    case KCZFSF.挂房帐:
                        PayType = "ff_gua";
                        break;
                    case KCZFSF.其他:
                        PayType = "others";
                        break;
                    // Numbers outside 1 to 8, or the 0 placeholder, reach here and end the method
                    // without settling.
                    default:
                        PayType = string.Empty;
                        break;
                }
                if (string.IsNullOrEmpty(PayType))
                {
                    return;
                }

                // Settlement receives the payment code string chosen above.
                SettleMehod(PayType);
            }
            catch (Exception)
            {
                // Failures from parsing or settlement propagate to the caller.
                throw;
            }
        }


        #endregion
    }
}
