/*
 * Builds bill text and applies partial discounts for the order held in this view model.
 * GetCollectionMoneyStr reads the order's account entries from the front service and turns them
 * into one line per payment kind, while GetMemberInfoStr looks up the member's points and balance
 * for the bill. SomeDiscountsCommand runs SomeDiscountsMethod, which checks a permission, shows a
 * dish-selection dialog, rebuilds OrderDishesList from its backup, writes discount prices onto the
 * chosen dishes and their cook items, and totals them into OrderAccountCollect.DiscountedConsume.
 * It then replaces OperationList's contents with one operation log record for the discount.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.Common.Module.VerifyWindow;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// 获取收款类型，合并收款
        /// </summary>
        private List<CheckOutBusiness> GetCollectionMoneyStr()
        {
            var result = new List<CheckOutBusiness>();

            var accountses = ServiceConnect.FrontConnect.SearchAccountsForList(new YUAccounts()
            {
                OrderNo = OrderAccountCollect.UOrder.OrderNo
            });
            // Entries whose Red equals ReversalState.YesColor are dropped, so reversed records
            // never count toward any line below.
            var epAccountses = accountses.Where(x => x.Red != (int)ReversalState.YesColor);
            if (epAccountses.Any())
            {
                // Money is summed per payment-method code and divided by 100 as a decimal for
                // display, e.g. a cash sum of 12345 shows as 现金：123.45.
                var cashFormat = epAccountses.Where(x => x.PaymentMethod == "ZFFS-XJ").Sum(y => y.Money);
                var aLiPay = epAccountses.Where(x => x.PaymentMethod == "ZFFS-AliPay").Sum(y => y.Money);
                var wxPay = epAccountses.Where(x => x.PaymentMethod == "ZFFS-WXinPay").Sum(y => y.Money);

                // Each of the three fixed methods gets a line only when its total is positive, so
                // zero or net-negative totals are left out.
                if (cashFormat > 0)
                {
                    result.Add(new CheckOutBusiness()
                    {
                        // 之前业务现金直接显示为X2元,应该显示"现金 : X2元"
                        BusinessItem = "现金：" + ((decimal)cashFormat / 100),
                        // 业务备注
                        BusinessDetail = "现金收款"
                    });
                }

                if (aLiPay > 0)
                {
                    result.Add(new CheckOutBusiness()
                    {
                        // 之前业务现金直接显示为X2元,应该显示"支付宝 : X2元"
                        BusinessItem = "支付宝：" + ((decimal)aLiPay / 100),
                        // 业务备注
                        BusinessDetail = "支付宝收款"
                    });
                }

                if (wxPay > 0)
                {
                    result.Add(new CheckOutBusiness()
                    {
                        // 之前业务现金直接显示为X2元,应该显示"微信 : X2元"
                        BusinessItem = "微信：" + ((decimal)wxPay / 100),
                        // 业务备注
                        BusinessDetail = "微信收款"
                    });
                }

                // The remaining entries are grouped by display name plus business detail, so one
                // payment name with two different details gives two lines.
                var otherPays =
                    epAccountses.GroupBy(x => new {x.PaymentName, x.BusinessDetail});

                foreach (var temItem in otherPays)
                {
                    // The three fixed methods are skipped here by display name, not by
                    // PaymentMethod code, and any other group is added even when its total is zero
                    // or negative.
                    if (temItem.Key.PaymentName != "现金" && temItem.Key.PaymentName != "支付宝" &&
                        temItem.Key.PaymentName != "微信")
                    {
                        result.Add(new CheckOutBusiness()
                        {
                            BusinessItem = temItem.Key.PaymentName + "：" + temItem.Sum(x => (decimal)x.Money/ 100).ToString(),
                            // 业务备注
                            BusinessDetail = temItem.Key.BusinessDetail
                        });
                    }
                }
            }
            // Returns an empty list when the order has no non-reversed entries.
            return result;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        private string GetMemberInfoStr()
        {
            var sbMemberInfo = new System.Text.StringBuilder();
            // Member lines are added only when the member has an archive number; otherwise the
            // result is an empty string.
            if (!string.IsNullOrWhiteSpace(OrderAccountCollect.Member.ArchivesNo))
            {
                // The lookup is by AccNo, and First() needs at least one match, throwing
                // InvalidOperationException when the search returns none.
                var memberModel = ServiceConnect.SysConnect
                    .SearchMemberForList(new MemberModel()
                            {
                                AccNo = OrderAccountCollect.Member.AccNo
                            })
                    .First();
                // The card number comes from the order's member, while points and balance come
                // from the fresh lookup; the last line has no trailing newline.
                sbMemberInfo.Append("会员卡号：" + OrderAccountCollect.Member.CardNo + "\n");
                sbMemberInfo.Append("剩余积分：" + memberModel.RemainPoint + "\n");
                sbMemberInfo.Append("可用余额：" + memberModel.Overage);
            }

            return sbMemberInfo.ToString();
        }

        #region 打折

        public ICommand SomeDiscountsCommand
        {
            // The RelayCommand is created on first access and cached in _SomeSiscount, so every
            // later access returns the same instance.
            get { return _SomeSiscount ?? (_SomeSiscount = new RelayCommand(param => SomeDiscountsMethod())); }
        }

        /// <summary>
        ///     部分折扣计算
        /// </summary>
        public void SomeDiscountsMethod()
        {
            // Discount values are treated as percentages: each price product is divided by this
            // 100.
            const int divisionByte = 100;
            try
            {
                // Without role permission CYTSQX0018, a modal authorization dialog is shown, and
                // the flow stops unless it reports success.
                if (!User.VerifyRolePerm(Constants.CYTSQX0018))
                {
                    var authority = new VerifyAuthority(Constants.CYTSQX0018)
                    {
                        Owner = Application.Current.MainWindow
                    };
                    authority.ShowDialog();
                    if (authority.IsSuccess == false)
                    {
                        return;
                    }
                }
                // The dialog works on orderNoList; its view model's Flag is read after it closes,
                // and only Flag 1 applies discounts, so any other value leaves every total
                // untouched.
                var dishesDiscountsWindow = new SomeDiscountsWindow(orderNoList)
                {
                    Owner = Application.Current.MainWindow
                };
                dishesDiscountsWindow.ShowDialog();
                var reason = dishesDiscountsWindow._vm.CauseDiscounts;
                if (dishesDiscountsWindow._vm.Flag == 1)
                {
                    // For an order reopened from checkout, existing discounts are cleared first.
                    if (OrderItem.IsUndoCheckout == (int) OrderModificationFlag.Modification)
                    {
                        ClearAllDiscount();
                    }
                    // OperationList is emptied so that it ends up holding only this run's log
                    // record.
                    OperationList.Clear();
                    var yuOperation = new YUOperation();
                    var orderDishesList = dishesDiscountsWindow._vm.OrderDishesList;
                    // DiscountedConsume restarts from zero and the dishes are restored from the
                    // backup, so each run starts from the backup state rather than the previously
                    // discounted list.
                    OrderAccountCollect.DiscountedConsume = 0;
                    //给OrderDishesList赋初始值，此处需给OrderDishesList深copy，否则会与orderDishesList地址映射一致
                    OrderDishesList = OrderDishesListBackup.Copy();
                    discountState = 1;
                    var count = 0; //用于计算打折的次数
                    int? noMoney = 0; //为减免金额菜品
                    // Each restored dish is matched by Id against the dishes returned from the
                    // dialog; a match takes over the chosen Discount.
                    foreach (var item in OrderDishesList)
                    {
                        var accountList = new List<YUOrderDishes>();
                        accountList = orderDishesList
                            .Where(unit => unit.Id == item.Id)
                            .ToList();
                        if (accountList.Count != 0)
                        {
                            item.Discount = accountList.FirstOrDefault().Discount;
                            // Only dishes that are neither given nor group dishes get discount
                            // prices.
                            if (item.IsGiving != (int) DishesStatus.Single
                                && item.IsGroupDish != (int) DishesStatus.Single)
                            {
                                // Cancelled dishes whose RelaId points to this dish get the same
                                // discount, reason and way, and their prices are added to
                                // DiscountedConsume too.
                                var cancelDish = OrderDishesList.Where(x => x.RelaId == item.Id).Where(
                                    y => y.ReturnDishesFlag == (int) CancelDishStatus.IsCancelDish).ToList();
                                if (cancelDish.Any())
                                {
                                    foreach (var by in cancelDish)
                                    {
                                        foreach (var id in by.CookList)
                                        {
                                            id.Discount = item.Discount;
                                            id.DiscountWay = (short) DiscountType.All;
                                            // A cook item's price is Amount × Price × Discount /
                                            // 100, and the int cast drops the fraction.
                                            id.DiscountPrice = (int)
                                                ((decimal) id.Amount*id.Price*(decimal) id.Discount/divisionByte);
                                            OrderAccountCollect.DiscountedConsume =
                                                OrderAccountCollect.DiscountedConsume + id.DiscountPrice;
                                        }
                                        count++;
                                        by.Discount = item.Discount;
                                        OrderAccountCollect.isDiscount = true;
                                        by.DiscountReason = reason;
                                        by.DiscountWay = (short) DiscountType.All;
                                        // Worked example: Price 3800, ViewAmount 2 and Discount 85
                                        // give 3800 × 2 × 85 / 100 = 6460.
                                        var discountPrice = (int) (by.Price*by.ViewAmount*(decimal) by.Discount/
                                                                   divisionByte);
                                        OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume +
                                                                                discountPrice;
                                        by.DiscountPrice = discountPrice;
                                    }
                                }
                                // count rises once per discounted dish and once per related
                                // cancelled dish; it only decides which total formula is used
                                // after the loop.
                                count++;
                                foreach (var ir in item.CookList)
                                {
                                    ir.Discount = item.Discount;
                                    ir.DiscountWay = (short) DiscountType.All;
                                    ir.DiscountPrice = (int)
                                        ((decimal) ir.Amount*ir.Price*(decimal) ir.Discount/divisionByte);
                                    OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume +
                                                                            ir.DiscountPrice;
                                }
                                OrderAccountCollect.isDiscount = true;
                                item.DiscountReason = reason;
                                item.DiscountWay = (short) DiscountType.All;
                                // The dish's own price uses ViewAmount, while its cook items use
                                // Amount.
                                var discount = (int) (item.Price*item.ViewAmount*(decimal) item.Discount/divisionByte);
                                OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume +
                                                                        discount;
                                item.DiscountPrice = discount;
                            }
                            else if (item.IsGiving != (int) DishesStatus.Single)
                            {
                                if (item.IsGroupDish == (int) DishesStatus.Single) //是套菜
                                {
                                    noMoney = noMoney + (int?) (item.Price*item.ViewAmount);
                                }
                            }
                        }
                        else
                        {
                            // A dish not chosen in the dialog and not given adds its full price to
                            // noMoney only when it has no DiscountWay yet.
                            if (item.IsGiving != (int) DishesStatus.Single)
                            {
                                if (item.DiscountWay == null)
                                {
                                    noMoney = noMoney + (int?) (item.Price*item.ViewAmount);
                                }
                            }
                        }
                    }
                    // With at least one discounted dish, the full-price total is added and
                    // AddEditParameter runs; otherwise DiscountedConsume becomes Consume minus the
                    // SumMoney of given dishes.
                    if (count != 0)
                    {
                        OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + noMoney;
                        AddEditParameter();
                    }
                    else
                    {
                        OrderAccountCollect.DiscountedConsume = OrderAccountCollect.Consume - OrderDishesList
                                                                    .Where(x => x.IsGiving == (int) DishesStatus.Single)
                                                                    .Sum(x => x.SumMoney);
                    }
                    // The log record holds the host name, IP, site code, table and a description
                    // with the order, dish count, reason and batch number.
                    yuOperation.Computer = User.GetHostName();
                    yuOperation.Ip = User.GetHostIp();
                    yuOperation.OperationDescription = "部分打折(订单号" + orderNo + ",桌台:" + OrderItem.TableNumber + "%,打折菜品数量："
                                                       +
                                                       orderDishesList.Count() + ",打折原因：" + reason +
                                                       ",批次号：" +
                                                       OrderItem.BatchNumber + ")";
                    yuOperation.OrderNo = orderNo;
                    yuOperation.OperationType = "打折优惠";
                    yuOperation.SideCode = User.GetSiteCode().SiteCode;
                    yuOperation.TableNumber = OrderItem.TableNumber;
                    OperationList.Add(yuOperation);

                    // The success notice is shown whether or not any dish was actually discounted.
                    NotificationShow.ShowSuccessBox("成功！");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
