/*
 * Applies a member card's discount to the bill being settled and records it. A modal card dialog
 * picks the member. The dish list is then reset from its backup, and each eligible dish is priced
 * at member price or at a percentage discount. The total, one operation log entry and the member
 * number on the order or linked orders are then written back through the front service. A second
 * command lets the user edit the order's member details and syncs the collected member with the
 * result, and a third exposes a single-dish discount command. All three read and write the shared
 * OrderItem, OrderAccountCollect and OrderDishesList state of the settlement view model.
 */
using ALMERO.Common;
using ALMERO.FrontManage.AccountsView;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.NewModel;
using MELREVIO.Shared.BaseModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 账单结算界面
    /// </summary>
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 会员卡折扣菜
        /// <summary>
        /// 会员卡折扣菜操作
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand CreditCardComm
        {
            // A new command object is built on every read of this property, unlike
            // SingleSiscountCommand below, which is cached.
            get { return new GalaSoft.MvvmLight.Command.RelayCommand(CreditCardMethod); }
        }
        /// <summary>
        /// 会员卡折扣菜方法
        /// </summary>
        private void CreditCardMethod()
        {
            // Divisor that treats the member's Discount as a percentage: a Discount of 80 means
            // paying 80 of every 100.
            int duoyu = 100;
            try
            {
                // The dialog receives the order's current member number and is modal to the main
                // window, so everything below runs only after it closes.
                CardDiscountView _CardDiscount = new CardDiscountView(OrderItem.MemberNo)
                {
                    Owner = Application.Current.MainWindow
                };
                // ShowDialog blocks until the user closes the card dialog; its view model then
                // holds the result.
                _CardDiscount.ShowDialog();
                // Nothing changes unless the dialog ended with State 1 and supplied a member;
                // closing it any other way leaves the bill and the order untouched.
                if (_CardDiscount._vm.State == 1 && _CardDiscount._vm.Member != null)
                {
                    var _Member = _CardDiscount._vm.Member;
                    //记录会员卡折扣操作日志
                    YUOperation _Operation = new YUOperation();
                    // baseSiscount holds the summed cook-method prices of the current dish and
                    // lastSiscount its discounted line price; both are overwritten for each dish.
                    int baseSiscount = 0;
                    int? lastSiscount = 0;
                    // When a checkout is being undone, discounts already on the order are first
                    // stripped through ClearAllDiscount.
                    if (OrderItem.IsUndoCheckout == (short)SystemEnum.Boolean.True)
                        ClearAllDiscount();
                    // The total, the pending operation log and the dish list are reset from
                    // OrderDishesListBackup before pricing, so applying a card again recomputes
                    // from the backup list rather than from dishes this method already discounted.
                    OrderAccountCollect.DiscountedConsume = 0;
                    OperationList.Clear();
                    OrderDishesList = this.OrderDishesListBackup.Copy();
                    discountState = 0;
                    #region 专柜中对会员卡的打折方式
                    // A member whose PreferentialWay is null or matches neither case leaves the
                    // dishes unpriced by this method, and no log entry is queued for it.
                    if (_Member.PreferentialWay != null)
                    {
                        switch (_Member.PreferentialWay)
                        {
                            case (short)SystemEnum.PreferentialWay.MemberPrice:

                                // Counts the dishes priced at member price; the count is used only
                                // in the log text.
                                int price_sum = 0;
                                foreach (YUOrderDishes item in OrderDishesList)
                                {
                                    // Given-away dishes and group dishes are skipped. Given dishes
                                    // add nothing to the total, and group dishes are added further
                                    // down only if isDiscount is true.
                                    if (item.IsGiving != (int)SystemEnum.Boolean.True && item.IsGroupDish != (int)SystemEnum.Boolean.True)
                                    {
                                        //将做法的价格加到菜品价格中
                                        baseSiscount = item.CookList.Sum(x => x.Price) ?? 0;
                                        //是会员价
                                        if (item.DishMemberPrice != null)
                                        {
                                            price_sum++;
                                            // A dish with a member price is flagged as discounted;
                                            // its cook-method prices are still added at full price
                                            // beside the member price.
                                            OrderAccountCollect.isDiscount = true;
                                            item.DiscountWay = (short)DiscountType.MemberPrice;
                                            //会员折扣后价格
                                            decimal? _temp = item.DishMemberPrice * item.ViewAmount;
                                            // The member price times the quantity is cast to int,
                                            // dropping any fraction. The summed cook-method prices
                                            // are added to the collected total on top of the
                                            // member price. Example: DishMemberPrice
                                            // 1500, ViewAmount 2 gives 3000.
                                            lastSiscount = (int?)_temp;
                                            item.DiscountPrice = lastSiscount;
                                            OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + lastSiscount + baseSiscount;
                                        }
                                        else
                                        {
                                            // A dish without a member price adds its price times
                                            // quantity plus the full cook-method prices. For
                                            // example, Price 1200, ViewAmount 2 and cooks
                                            // totalling 300 add 2700.
                                            OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + (int?)(item.Price * item.ViewAmount + baseSiscount);
                                        }
                                    }
                                }
                                // The log text is built even when no dish had a member price;
                                // price_sum then reads 0.
                                _Operation.OperationDescription = "会员价(订单号" + orderNo + ",桌台:" + OrderItem.TableNumber + ",折扣率：会员价,打折菜品数量：" + price_sum + ",打折原因：会员卡优惠,会员卡号：" + _Member.CardNo + ",批次号：" + OrderItem.BatchNumber + ")";
                                break;
                            // Percentage discount: which dishes qualify depends on the member's
                            // IsDishesDiscount setting.
                            case (short)SystemEnum.PreferentialWay.DishesDiscount:
                                //计算菜品打折日志
                                int _DishDiscount = 0;
                                foreach (YUOrderDishes Item in OrderDishesList)
                                {
                                    //没赠送且不是套餐菜
                                    if (Item.IsGiving != (int)SystemEnum.Boolean.True && Item.IsGroupDish != (int)SystemEnum.Boolean.True)
                                    {
                                        //将做法的价格加到菜品价格中
                                        baseSiscount = Item.CookList.Sum(x => x.Price) ?? 0;
                                        // With IsDishesDiscount 0 or null, only dishes whose
                                        // IsDiscount marks them as member dishes are discounted;
                                        // the rest add full price plus cook prices.
                                        if (_Member.IsDishesDiscount == 0 || _Member.IsDishesDiscount == null)
                                        {
                                            if (Item.IsDiscount == (int)SystemEnum.MemberDish.True)
                                            {
                                                _DishDiscount++;
                                                OrderAccountCollect.isDiscount = true;
                                                Item.DiscountWay = (short)DiscountType.DishesDiscount;
                                                Item.Discount = _Member.Discount;
                                                // Discounted line price with the fraction dropped.
                                                // For example, Price 1999, ViewAmount 1 and Discount
                                                // 85 give 1999 × 85 / 100, stored as 1699.
                                                lastSiscount = (int?)((Item.Price * Item.ViewAmount) * _Member.Discount / duoyu);
                                                OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + lastSiscount;
                                                Item.DiscountPrice = lastSiscount;

                                                // Each cook method of a discounted dish is
                                                // discounted at the same rate and added on its own,
                                                // so baseSiscount is not added on this path. For
                                                // example, Amount 1, Price 300 and Discount 80 add
                                                // 240.
                                                foreach (var item in Item.CookList)
                                                {
                                                    item.Discount = _Member.Discount;
                                                    item.DiscountWay = (short)DiscountType.DishesDiscount;
                                                    item.DiscountPrice = (int)((item.Amount * item.Price) * _Member.Discount / duoyu);
                                                    OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + item.DiscountPrice;
                                                }
                                            }
                                            else
                                            {
                                                OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + (int?)(Item.Price * Item.ViewAmount + baseSiscount);
                                            }
                                        }
                                        else
                                        {
                                            // With IsDishesDiscount equal to True, every
                                            // non-given, non-group dish is discounted whatever its
                                            // own IsDiscount flag, using the same arithmetic as
                                            // above.
                                            if (_Member.IsDishesDiscount == (int)SystemEnum.Boolean.True)
                                            {
                                                _DishDiscount++;
                                                OrderAccountCollect.isDiscount = true;
                                                Item.DiscountWay = (short)DiscountType.DishesDiscount;
                                                Item.Discount = _Member.Discount;
                                                lastSiscount = (int?)((Item.Price * Item.ViewAmount) * _Member.Discount / duoyu);
                                                OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + lastSiscount;
                                                Item.DiscountPrice = lastSiscount;

                                                foreach (var item in Item.CookList)
                                                {
                                                    item.Discount = _Member.Discount;
                                                    item.DiscountWay = (short)DiscountType.DishesDiscount;
                                                    item.DiscountPrice = (int)((item.Amount * item.Price) * _Member.Discount / duoyu);
                                                    OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + item.DiscountPrice;
                                                }
                                            }
                                        }

                                    }
                                }
                                // Discount is logged with a percent sign, matching its division by
                                // duoyu.
                                _Operation.OperationDescription = "会员价(订单号" + orderNo + ",桌台:" + OrderItem.TableNumber + ",折扣率:"
                                    + _Member.Discount + "%,打折菜品数量：" + _DishDiscount + ",打折原因：会员卡优惠,会员卡号："
                                    + _Member.CardNo + ",批次号：" + OrderItem.BatchNumber + ")";
                                break;
                            default: break;
                        }
                    }
                    #endregion
                    // Non-given group dishes enter the total at their SumMoney only when
                    // isDiscount is true.
                    if (OrderAccountCollect.isDiscount == true)
                    {
                        OrderAccountCollect.DiscountedConsume = OrderAccountCollect.DiscountedConsume + OrderDishesList
                                    .Where(x => x.IsGroupDish == (int)SystemEnum.Boolean.True && x.IsGiving != (int)SystemEnum.Boolean.True).Sum(y => y.SumMoney);
                    }
                    //记录会员卡折扣操作日志
                    if (_Member.PreferentialWay == (int)SystemEnum.PreferentialWay.DishesDiscount || _Member.PreferentialWay == (int)SystemEnum.PreferentialWay.MemberPrice)
                    {
                        // The entry takes the current host, site and table and is queued in
                        // OperationList, which was cleared above and so holds just this entry;
                        // AddEditParameter runs after it is queued.
                        _Operation.Computer = User.GetHostName();
                        _Operation.Ip = User.GetHostIp();
                        _Operation.OrderNo = orderNo;
                        _Operation.OperationType = "打折优惠";
                        _Operation.SideCode = User.GetSiteCode().SiteCode;
                        _Operation.TableNumber = OrderItem.TableNumber;
                        OperationList.Add(_Operation);
                        AddEditParameter();
                    }
                    // The member is stored on the collected bill even when no log entry was
                    // queued.
                    OrderAccountCollect.Member = _Member;
                    // For linked orders, each order in OrderList is sent to the server as a new
                    // YUOrder built from its OrderNo, its RelaCode and the new member number. The
                    // membership market type is added only when that order had none.
                    if (OrderItem.IsLink == (int)SystemEnum.Boolean.True)
                    {
                        foreach (var item in OrderList)
                        {
                            YUOrder _model = new YUOrder()
                            {
                                OrderNo = item.OrderNo,
                                RelaCode = item.RelaCode,
                                MemberNo = _Member.AccNo
                            };
                            if (item.MarketType == null)
                            {
                                _model.MarketType = (short)SystemEnum.MarketType.Membership;
                            }
                            ServiceConnect.FrontConnect.EditOrder(_model);
                        }
                        // The combined order in UOrder gets the member number locally; it is not
                        // sent to the server here.
                        OrderAccountCollect.UOrder.MemberNo = _Member.AccNo;
                    }
                    else
                    {
                        // A single order gets the member number and loses WhereMember. Its market
                        // type defaults to membership if unset, and the whole order is then saved
                        // through EditOrder.
                        OrderItem.MemberNo = _Member.AccNo;
                        OrderItem.WhereMember = null;
                        if (OrderItem.MarketType == null)
                        {
                            OrderItem.MarketType = (short)SystemEnum.MarketType.Membership;
                        }
                        ServiceConnect.FrontConnect.EditOrder(OrderItem);
                    }
                    //判断是否有消费结账权限
                    if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                    {
                        // The settle permission is checked only after the discount is applied and
                        // the order saved, so a user without it keeps the discount but cannot go
                        // straight to settlement.
                        NotificationShow.ShowWarningBox("该用户没有结账权限！");
                        return;
                    }

                    //判断是否需要直接结账
                    if (_CardDiscount._vm.IsContinueSettle)
                    {
                        // When the dialog asked to continue, settlement starts at once with the
                        // mem_card payment type and the member's card number.
                        SettleMehod("mem_card", _CardDiscount._vm.Member.CardNo);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the dialog, the pricing or the service calls reaches the
                // caller with its stack intact.
                throw;
            }
        }
        #endregion

        #region 更改会员操作
        /// <summary>
        /// 更改会员操作
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand ChangeSingleComm
        {
            // As with CreditCardComm, a new command is created on each read.
            get { return new GalaSoft.MvvmLight.Command.RelayCommand(ChangeSingleMethod); }
        }
        /// <summary>
        /// 更改会员方法
        /// </summary>
        private void ChangeSingleMethod()
        {
            //判断是否有修改会员权限
            if (!User.VerifyRolePerm(Constants.CYTSQX0012))
            {
                // Without the member-edit permission the edit dialog never opens.
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }
            EditTabView _View = new EditTabView(OrderItem)
            {
                Owner = Application.Current.MainWindow
            };
            _View.ShowDialog();
            // Flag 1 marks a confirmed edit. The edited order replaces OrderItem only after
            // EditOrder returns SUCCESS, so a failed save leaves the local order as it was.
            if (_View._VM.Flag == 1)
            {
                if (ServiceConnect.FrontConnect.EditOrder(_View._VM.Order) == Constants.SUCCESS)
                {
                    OrderItem = _View._VM.Order;
                    NotificationShow.ShowSuccessBox("成功！");
                    var _MemNo = OrderItem.MemberNo;
                    if (!string.IsNullOrWhiteSpace(_MemNo))
                    {
                        // For a membership order with a member number, the collected member is
                        // refreshed only when that number changed.
                        if (OrderItem.MarketType == (int)SystemEnum.MarketType.Membership)
                        {
                            #region 如果与原会员号一样则退出
                            var _member = OrderAccountCollect.Member;
                            if (_member != null && _member.AccNo == _MemNo)
                                return;
                            #endregion

                            // The lookup is limited to members in Normal state; if none match,
                            // OrderAccountCollect.Member keeps its previous value.
                            var _list = CommonConnect.SearchMemberInfo(new MemberModel()
                            {
                                MemberState = (short)SystemEnum.MemberState.Normal,
                                AccNo = _MemNo,
                            });
                            if (_list.Any())
                            {
                                // If several members share the account number, the first match is
                                // taken.
                                OrderAccountCollect.Member = _list.FirstOrDefault();
                            }
                            // Returning here skips the block below, so the collected member is
                            // cleared only when the edited order has a blank member number or is
                            // not a membership order.
                            return;
                        }
                    }
                    {
                        // The collected member is dropped only if it carries a non-blank AccNo.
                        var _list = OrderAccountCollect.Member;
                        if (_list != null && !string.IsNullOrWhiteSpace(_list.AccNo))
                            OrderAccountCollect.Member = null;
                    }

                }

            }
        }
        #endregion

        #region 单品折扣
        /// <summary>
        /// 单品折扣(先判断权限,再进入单品折扣编辑界面)
        /// </summary>
        public ICommand SingleSiscountCommand
        {
            get
            {
                // The command is created on first read and kept in _SingleSiscount; it ignores its
                // parameter and only calls SingleSiscountMethod.
                return _SingleSiscount ?? (_SingleSiscount = new MELREVIO.Shared.BaseModel.RelayCommand(param => this.SingleSiscountMethod()));
            }
        }
        #endregion
    }
}
