/*
 * Handles four checkout-screen tasks on the shared order state: checking the order's member,
 * seeding mandatory dishes, working out the automatic rounding adjustment, and loading the dish
 * catalogue. They all read or write the partial class's shared fields, chiefly OrderItem,
 * OrderAccountCollect, OrderDishesList and OrderSurchargeList. Money is kept in hundredths of the
 * currency unit, since the rounding code divides by 100 before rounding and multiplies by 100
 * afterwards. AddEditParameter reads Consume, which AddDish adds to, so its adjustment reflects
 * only dishes added before it runs.
 */
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 方法
        /// <summary>
        /// 会员折扣
        /// </summary>
        private void MemberDiscount()
        {
            // A null or empty member number does nothing at all, with no lookup and no warning.
            if (OrderItem.MemberNo != null && OrderItem.MemberNo != "")
            {
                var memberinfo = ServiceConnect.HotelConnect.SearchMemberInterstInfo(new MemberModel() { AccNo = OrderItem.MemberNo, HotelCode = User.GetUser().HotelCode }, User.GetSiteCode().SiteCode);
                if (memberinfo.Any())
                {
                    // Single throws if more than one record matches. Member is stored before the
                    // state checks, so it stays set even when a warning follows.
                    OrderAccountCollect.Member = memberinfo.Single();
                    // States 2 and 3 show a warning and return without touching discountState.
                    if (OrderAccountCollect.Member.MemberState == 2)
                    {
                        NotificationShow.ShowWarningBox("该会员已挂失！");
                        return;
                    }
                    else if (OrderAccountCollect.Member.MemberState == 3)
                    {
                        NotificationShow.ShowWarningBox("该会员已注销！");
                        return;
                    }
                    else
                    {
                        // Only a member in any other state resets discountState to 0.
                        discountState = 0;
                    }
                }
                else
                {
                    // When nothing matches, Member keeps whatever value it had before this call.
                    NotificationShow.ShowWarningBox("会员不存在！");
                }
            }
        }
        /// <summary>
        /// 添加预点菜
        /// </summary>
        private void AddDishReserve(ObservableCollection<YUOrderDishes> OrderDishesListPro, string ReserveNo = null)
        {
            if (OrderDishesListPro.Where(x => x.DishFlag == 1).Count() <= 0)
            {
                if (ReserveNo != null)
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                    }));
                }
            }
        }
        /// <summary>
        /// 添加菜品
        /// </summary>
        private void AddDish(ObservableCollection<YUOrderDishes> OrderDishesListPro,int? num)
        {
            // Mandatory dishes are added only when the passed collection is empty, OrderType is
            // neither 1 nor 2, and SnackFlag is 0.
            if (OrderDishesListPro.Count == 0)
            {
                if (OrderItem.OrderType != 2 && OrderItem.OrderType != 1)
                {
                    if (SnackFlag == 0)
                    {
                        // 增加必点菜
                        Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            // Dispatcher.Invoke runs this delegate synchronously on the UI thread,
                            // so the service query and the list additions both happen there.
                            var mandatoryDishList = ServiceConnect.SysConnect.SearchRequiredDish(new RequiredDishModel { IsHitShelve = 1, IsEnable = 1, SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetUser().HotelCode });
                            if (mandatoryDishList.Count > 0)
                            {
                                foreach (var item in mandatoryDishList)
                                {
                                    // A required dish whose DishCode is already in NoOrderDishList
                                    // is skipped.
                                    if (NoOrderDishList.Where(x => x.DishCode == item.DishCode).FirstOrDefault() == null)
                                    {
                                        // Discount 100 with no DiscountPrice means the dish is
                                        // charged at full Price.
                                        YUOrderDishes addDish = new YUOrderDishes
                                        {
                                            IsWaiting = 0,
                                            Discount = 100,
                                            Price = item.Price,
                                            DiscountPrice = null,
                                        };
                                        // RequiredType 2 takes its quantity from num, e.g. num 4
                                        // and Price 1500 give SumMoney 6000 and raise Consume by
                                        // 6000. A null num makes SumMoney null, and lifted
                                        // nullable addition then makes Consume null.
                                        if (item.RequiredType == 2)
                                        {
                                            addDish.Amount = (decimal?)num;
                                            addDish.ViewAmount = addDish.Amount;
                                            addDish.SumMoney = num * item.Price;
                                            OrderAccountCollect.Consume += num * item.Price;
                                        }
                                        else if (item.RequiredType == 1)
                                        {
                                            // RequiredType 1 uses the dish's fixed RequiredNum and
                                            // ignores num.
                                            addDish.Amount = (decimal?)item.RequiredNum;
                                            addDish.ViewAmount = addDish.Amount;
                                            addDish.SumMoney = item.RequiredNum * item.Price;
                                            OrderAccountCollect.Consume += item.RequiredNum * item.Price;
                                        }
                                        // Any other RequiredType leaves Amount and SumMoney unset
                                        // and adds nothing to Consume, but the dish is still added
                                        // below.
                                        addDish.DishFlag = 0;
                                        addDish.DishCode = item.DishCode;
                                        addDish.DishName = item.DishName;
                                        addDish.DishTypeCode = item.TypeCode;
                                        addDish.IsDelete = item.IsDelete;
                                        addDish.IsHitShelve = item.IsHitShelve;
                                        addDish.DishTypeName = item.TypeName;
                                        addDish.SiteCode = item.SiteCode;
                                        addDish.HotelCode = item.HotelCode;
                                        addDish.Operator = StockUsers.GetStockUser().UserId;
                                        addDish.IsMandatory = 1;
                                        addDish.IsAllowGive = item.IsAllowGive;
                                        addDish.UnitTitle = item.UnitTitle;
                                        // Appends to the OrderDishesList field, not to the
                                        // parameter collection whose emptiness was tested above.
                                        OrderDishesList.Add(addDish);
                                    }
                                }
                            }
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// 添加自动抹零
        /// </summary>
        private void AddEditParameter()
        {
            // Every null total counts as 0. Note that oldConsume holds ServiceCharge.
            var oldConsume = OrderAccountCollect.ServiceCharge == null ? 0 : OrderAccountCollect.ServiceCharge;
            var consume = OrderAccountCollect.Consume == null ? 0 : OrderAccountCollect.Consume;
            // BillingCharge is truncated to int before use.
            var billingCharge = OrderAccountCollect.BillingCharge == null ? 0 : (int)OrderAccountCollect.BillingCharge;
            var balanceMinCharge = OrderAccountCollect.BalanceMinCharge == null ? 0 : OrderAccountCollect.BalanceMinCharge;
            var discounts = OrderAccountCollect.Discounts == null ? 0 : OrderAccountCollect.Discounts;
            var Giving = OrderAccountCollect.Giving == null ? 0 : OrderAccountCollect.Giving;
            var Others = OrderAccountCollect.Others == null ? 0 : OrderAccountCollect.Others;

            // A zero grand total returns before any parameter lookup, so SystemAutoML and any
            // existing rounding surcharge keep their earlier values.
            if ((consume + oldConsume + billingCharge + balanceMinCharge - discounts - Giving + Others) == 0) return;
            var sysParaAllList = ServiceConnect.SysConnect.SearchSysParameter(new SysParaModel { SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetSiteCode().HotelCode });
            // The SY_ML entry supplies the rounding mode and the SY_MLJQ entry supplies the
            // precision. Both are parsed as ints and passed to MoneySystemAuto.
            var sysParaAllModel = sysParaAllList.Where(x => x.Code == "SY_ML").ToList();
            var sysParaJQAllModel = sysParaAllList.Where(x => x.Code == "SY_MLJQ").ToList();

            // Both entries must exist and the mode must not be 1. Single throws if there are two
            // SY_ML entries, and int.Parse throws on a non-numeric FirstValue.
            if (sysParaAllModel.Count > 0 && sysParaJQAllModel.Count > 0 && int.Parse(sysParaAllModel.Single().FirstValue) != 1)
            {
                // The amount to round leaves out billingCharge, although the zero test above
                // included it.
                var money = consume + oldConsume + balanceMinCharge - discounts - Giving + Others;

                // Converts hundredths to whole units in float, e.g. 12345 becomes 123.45.
                float m = (float)(money * 1f / 100);
                var lResue = MoneySystemAuto(int.Parse(sysParaAllModel.First().FirstValue), int.Parse(sysParaJQAllModel.First().FirstValue), m);
                float lY = m;
                // awaRes is the original amount minus the rounded one, to two decimals. With mode
                // 3, precision 1 and 123.45, the rounded amount is 123.4, so awaRes is 0.05.
                decimal awaRes = System.Math.Round((decimal)(lY - lResue.Value), 2);

                var lRes = awaRes;

                // Mode 3 stores the absolute value of the difference.
                if (int.Parse(sysParaAllModel.First().FirstValue) == 3)
                {
                    if (awaRes < 0) awaRes = -awaRes;
                }

                // Back to hundredths, e.g. 0.05 becomes 5. With mode 4, precision 2 and 123.45,
                // the rounded amount is 124, awaRes is -0.55 and SystemAutoML is -55.
                OrderAccountCollect.SystemAutoML = (int)(awaRes * 100);

                // Each table carries one Type 3 surcharge for the rounding. An existing one is
                // reused, and if there are several only the first is updated.
                var orderSurchargeList = OrderSurchargeList.Where(x => x.TableCode == OrderItem.TableCode && x.Type == 3).ToList();
                if (orderSurchargeList.Count > 0)
                {
                    var orderSurchargeModel = orderSurchargeList.First();
                    // The sign is flipped, so 5 becomes -5 (taken off the bill) and -55 becomes 55
                    // (added to it).
                    orderSurchargeModel.Price = OrderAccountCollect.SystemAutoML * -1;
                }
                else
                {
                    // No new record is created for a zero difference, but an existing record is
                    // still updated, even to 0.
                    if (lRes != 0)
                    {
                        // The new record's price comes from the signed lRes, scaled to hundredths,
                        // negated and truncated to int.
                        OrderSurcharge orderSurchargeModels = new OrderSurcharge
                        {
                            OrderNo = OrderItem.OrderNo,
                            TableCode = OrderItem.TableCode,
                            Price = (int?)((lRes * 100) * -1),
                            Type = 3,
                            MinCharge = null
                        };
                        OrderSurchargeList.Add(orderSurchargeModels);
                    }
                }
            }
        }

        /// <summary>
        /// 舍角自动调用方法
        /// </summary>
        private float? MoneySystemAuto(int lFirstValue, int ljqFirstValue, float inMoney)
        {
            // Any mode and precision pair not listed below returns 0. The caller then treats the
            // whole amount as the difference.
            float? awaRes = 0;
            // Mode 2 rounds half-up through Round. Precision 1 targets tenths (x 1) and precision
            // 2 targets whole units (x 0).
            if (lFirstValue == 2 && ljqFirstValue == 1)
            {
                awaRes = Round(inMoney, 1, ljqFirstValue);
            }
            else if (lFirstValue == 2 && ljqFirstValue == 2)
            {
                awaRes = Round(inMoney, 0, ljqFirstValue);
            }
            else if (lFirstValue == 2 && ljqFirstValue == 3)
            {
                // Under 10 the result is 0. Otherwise the value is scaled down by ten, and Round
                // with x 2 scales it back up, e.g. 123.45 becomes 12.345, then 12, then 120.
                if (inMoney < 10)
                {
                    awaRes = 0;
                }
                else
                {
                    inMoney = inMoney * 1 / 10;
                    awaRes = Round(inMoney, 2, ljqFirstValue);
                }
            }
            else if (lFirstValue == 3 && ljqFirstValue == 1)
            {
                // Mode 3 floors to tenths: 123.45 becomes 1234.5, floors to 1234, and gives 123.4.
                inMoney = inMoney * 10 / 1;
                var intOne1 = Math.Floor(inMoney);
                awaRes = (float)((intOne1 * 1f) / 10f);
            }
            else if (lFirstValue == 3 && ljqFirstValue == 2)
            {
                var intOne1 = Math.Floor(inMoney);
                awaRes = (float)intOne1;
            }
            else if (lFirstValue == 3 && ljqFirstValue == 3)
            {
                // Floor to tens: 123.45 becomes 12.345, floors to 12, and gives 120.
                inMoney = inMoney * 1 / 10;
                var intOne1 = Math.Floor(inMoney);
                awaRes = (float)intOne1 * 10;
            }
            else if (lFirstValue == 4 && ljqFirstValue == 1)
            {
                // Mode 4 takes the ceiling instead, e.g. 123.41 becomes 1234.1, rises to 1235, and
                // gives 123.5.
                inMoney = inMoney * 10 / 1;
                var intOne1 = Math.Ceiling(inMoney);
                awaRes = (float)((intOne1 * 1f) / 10f);
            }
            else if (lFirstValue == 4 && ljqFirstValue == 2)
            {
                var intOne1 = Math.Ceiling(inMoney);
                awaRes = (float)intOne1;
            }
            else if (lFirstValue == 4 && ljqFirstValue == 3)
            {
                inMoney = inMoney * 1 / 10;
                var intOne1 = Math.Ceiling(inMoney);
                awaRes = (float)intOne1 * 10;
            }
            return awaRes;
        }

        /// <summary>
        /// Rounds v half-up by reading its decimal digits as text. x picks the target (0 whole
        /// units, 1 tenths, 2 a value already divided by ten whose result is multiplied by ten). y
        /// is the caller's precision code.
        /// </summary>
        private float Round(float v, int x, int y)
        {
            // Splits ToString output at '.'. A value with no fractional part takes the final else
            // branch.
            String[] news = v.ToString().Split(new Char[] { '.' });
            if (news.Length > 1)
            {
                string result = news[1];
                if (result.Length == 1)
                {
                    // With precision 1 and only one decimal digit, the value is already in tenths
                    // and is returned unchanged.
                    if (y == 1) return v;
                    if (x == 0 || x == 1)
                    {
                        // The explicit 5 check exists because MathRound rounds midpoints to even.
                        // Here (int)(v + 0.5) turns 12.5 into 13, not 12.
                        if (int.Parse(result) == 5)
                        {
                            if (x == 0)
                            {
                                v = (int)(v + 0.5);
                            }
                            else if (x == 1)
                            {
                                v = (int)(v + 0.5) * 10;
                            }
                        }
                        else
                        {
                            if (x == 2) return MathRound(v) * 10;
                            return MathRound(v);
                        }
                    }
                    else if (int.Parse(result) == 5 && x == 2)
                    {
                        v = (int)(v + 0.5) * 10;
                    }
                    else
                    {

                        if (x == 2) return MathRound(v) * 10;
                        return MathRound(v);
                    }
                }
                else
                {
                    string secondStr = "";
                    // For y 2 or 3, the first fractional digit decides. For y 1 (x 1),
                    // Substring(x, x) takes the second digit, e.g. "45" gives "5".
                    if (y == 3)
                        secondStr = result.Substring(0, result.Length - ((result.Length - 1)));
                    else if (y == 2)
                        secondStr = result.Substring(0, result.Length - ((result.Length - 1)));
                    else
                        secondStr = result.Substring(x, result.Length - (result.Length - x));

                    if (x == 0 || x == 1)
                    {
                        if (int.Parse(secondStr) == 5)
                        {
                            if (x == 0)
                            {
                                v = (int)(v + 0.5);
                            }
                            else if (x == 1)
                            {
                                // The result is v + 0.05 with no truncation, e.g. 123.45 gives
                                // about 123.5, returned as is at the end.
                                v = (float)(v + 0.05);
                            }
                        }
                        else
                        {
                            if (x == 2) return MathRound(v) * 10;
                            // Rounds to tenths otherwise, e.g. 123.44 becomes 1234.4, rounds to
                            // 1234, and gives 123.4.
                            if (x == 1) return MathRound(v * 10) / 10;
                            return MathRound(v);
                        }
                    }
                    else if (int.Parse(secondStr) == 5 && x == 2)
                    {
                        // A first decimal of 5 with x 2 rounds up and rescales, e.g. 12.5 becomes
                        // 13, then 130.
                        v = (int)(v + 0.5) * 10;
                    }
                    else
                    {
                        if (x == 2) return MathRound(v) * 10;
                        return MathRound(v);
                    }
                }

            }
            else
            {
                // Whole numbers only need scaling when x is 2.
                if (x == 2) return MathRound(v) * 10;
                return MathRound(v);
            }
            return v;
        }

        private float MathRound(float v)
        {
            // Rounds the magnitude and then restores the sign, so negatives mirror positives.
            // Math.Round(double, 0) sends midpoints to even, e.g. 2.5 gives 2 and -2.5 gives -2.
            var isminus = false;

            if (v < 0)
            {
                isminus = true;
                v = -v;
            }

            int iRemainder = 1;
            v = (float)Math.Round(v, 0) / iRemainder;

            if (isminus) v = -v;
            return v;
        }
        /// <summary>
        /// 查询基础数据表菜品
        /// </summary>
        public void SearchBaseDish(string code = null, int state = 0, bool flag = false)
        {
            DishModel dishItem = new DishModel();
            dishItem.IsTemporary = null;
            AsyncLoadData sttp = new AsyncLoadData();
            // The all tag sets no filter, the package tag sets IsPackage, and the temporary tag
            // sets IsTemporary. Any other tag is matched against DishCharacter.
            if (SelectedFeatureTage != "全部")
            {
                if (SelectedFeatureTage == "套餐")
                {
                    dishItem.IsPackage = 1;
                }
                else if (SelectedFeatureTage == "临时菜")
                {
                    dishItem.IsTemporary = 1;
                }
                else
                {
                    dishItem.DishCharacter = SelectedFeatureTage;
                }
            }

            if (SelectDishTypeItem != null && SelectDishTypeItem.TypeCode != null)
            {
                // Child dish types are refreshed only when flag is false and state is not 2.
                // Otherwise the existing child list and its visibility stay as they were.
                if (flag == false && state != 2)
                {
                    var result = ServiceConnect.SysConnect.SearchDishType(new DishTypeModel { IsDelete = 0, HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode, WhereTypeCode = SelectDishTypeItem == null ? null : SelectDishTypeItem.TypeCode });
                    // Keeps only the returned types whose ParentCode is not "0".
                    DishTypeChildList = result.Where(x => x.ParentCode != "0").ToObservableCollection();
                    if (DishTypeChildList.Count > 0)
                    {
                        DishTypeChildVisibility = Visibility.Visible;
                    }
                    else
                    {
                        DishTypeChildVisibility = Visibility.Collapsed;
                    }
                }
            }
            else
            {
                // With no type selected, the child list is emptied and hidden.
                DishTypeChildList.Clear();
                DishTypeChildVisibility = Visibility.Collapsed;
            }
            // The first delegate fills in the remaining filters, queries, and replaces
            // DishInfoList. The second delegate clears IsBusy.
            sttp.LoadData(() =>
            {
                dishItem.HotelCode = User.GetSiteCode().HotelCode;
                dishItem.SiteCode = User.GetSiteCode().SiteCode;
                dishItem.DishName = SearchText;
                dishItem.WhereDishTypeCode = SelectDishTypeItem == null ? null : SelectDishTypeItem.TypeCode;
                dishItem.IsDelete = 0;
                dishItem.IsHitShelve = 1;
                dishItem.WhereWxOrderType = "Yes";
                var data = ServiceConnect.SysConnect.SelectDishTable(dishItem);
                // When the package tag is chosen, only dishes with IsPackage of at least 1 are
                // kept. Otherwise the bound is 0.
                DishInfoList = data.Where(x => x.IsPackage >= (dishItem.IsPackage == null ? 0 : dishItem.IsPackage)).ToObservableCollection();

            }, () =>
            {
                IsBusy = false;
                // This reads DishInfoList once the load has finished.
                if (state == 1 && DishInfoList.Count() > 0)
                {
                    // With state 1 and at least one result, the first dish's code is passed on to
                    // SetGQCommMethod.
                    SetGQCommMethod(DishInfoList.First().DishCode);
                }
            });
        }
        #endregion

    }
}
