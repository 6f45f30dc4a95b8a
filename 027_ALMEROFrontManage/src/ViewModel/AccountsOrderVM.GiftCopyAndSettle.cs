/*
 * Gifts unserved dishes on an order, opens a dialog for copying dishes to a table, and exposes a
 * settle command. NoPlaceDishGift splits each gifted quantity off its matching line in
 * OrderDishesList into a new gift line, removes the original line once nothing of it is left, and
 * marks OrderAccountCollect as discounted. CopyDishComm creates its command once and reuses it,
 * while SettleCommand builds a new command on every read.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;

using ALMERO.Services;
using ALMERO.SvcModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;

using MELREVIO.CommonBusiness;
using MELREVIO.Controls;
using MELREVIO.Server.NewModel;
using MELREVIO.Shared.BaseModel;

using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Linq;
using System.Windows;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
       
        /// <summary>
        /// 未上菜赠送
        /// </summary>
        /// <param name="noPlaceDishList"></param>
        /// <param name="remark"></param>
        private void NoPlaceDishGift(List<YUOrderDishes> noPlaceDishList, string remark)
        {
            // An empty list changes nothing, and isDiscount is left as it was.
            if (noPlaceDishList.Count > 0)
            {
                foreach (var giftItem in noPlaceDishList)
                {
                    // Picks the first line with the same dish code that is not already a gift
                    // (IsGiving other than 1, null counting as 0) and matches either by Id or by
                    // SnackDishGuid.
                    var orginalModel = OrderDishesList.Where(x => x.DishCode == giftItem.DishCode && (x.IsGiving ?? 0) != 1 && (x.Id == giftItem.Id || x.SnackDishGuid == giftItem.SnackDishGuid)).FirstOrDefault();
                    //修改原始的数据
                    orginalModel.ViewAmount -= giftItem.Amount;
                    orginalModel.IsChecked = false;
                    // The copy becomes the gift line, and the original keeps the quantity that is
                    // not gifted.
                    var model = orginalModel.Copy();
                    model.ViewAmount = giftItem.Amount;
                    // The gifted quantity is stored negative in Amount and positive in ViewAmount.
                    model.Amount = -giftItem.Amount;
                    model.SurplusAmount = decimal.Zero;
                    model.IsGiving = (short)DishGiftE.Gift;//赠送标记
                    model.GivingReason = remark;//备注
                    model.OperateTime = DateTime.Now;
                    model.Operator = ALMERO.Common.User.GetUser().UserId;//赠送菜谱的人
                    model.DiscountPrice = 0;//优惠金额
                    model.Discount = 100;//优惠
                    // The cast truncates the result: ViewAmount 2 at Price 12.5 gives 25, while
                    // 1.5 at 9.99 gives 14 instead of 14.985.
                    model.SumMoney = (int)(model.ViewAmount * model.Price);

                    model.CookAndRemark = string.IsNullOrEmpty(giftItem.CookingRemark) ? null : giftItem.CookingRemark;//加工备注
                    model.BatchNumber = this.OrderItem.BatchNumber;
                    model.CookList.Clear();
                    model.CookAndDishGuid = null;
                    // Gives the gift line its own SnackDishGuid instead of sharing the original's.
                    model.SnackDishGuid = Guid.NewGuid().ToString().Replace("-", "");//退赠菜谱菜谱的guid。。修改成隔离出来，加新的Guid
                    if (model.MenuDishDetail.Count > 0)
                    {
                        // A single new id is shared by the gift line and every one of its menu
                        // detail rows.
                        var menu_guid = Guid.NewGuid().ToString().Replace("-", "");
                        model.MenuAndDetailGuid = menu_guid;
                        foreach (var dishesDetailItem in model.MenuDishDetail)
                        {
                            dishesDetailItem.MenuAndDetailGuid = menu_guid;
                            dishesDetailItem.IsGiving = (short)DishGiftE.Gift;
                        }
                    }
                    //原菜品已全部赠送，把剩余的加工一并转过来
                    if (orginalModel.ViewAmount <= 0)
                    {
                        // This branch runs when the whole quantity is gifted, for example an
                        // original of 3 with a gift of 3, which leaves 0.
                        model.CookList = orginalModel.CookList;
                        if (model.CookList.Count > 0)
                        {
                            // Each cooking item adds Price times Amount, truncated: two items at 3
                            // add 6, so a SumMoney of 25 becomes 31.
                            var price = (int)model.CookList.Sum(x => x.Price * x.Amount);
                            model.SumMoney = model.SumMoney + price;
                        }

                        model.CookAndRemark = orginalModel.CookAndRemark;
                        model.CookAndDishGuid = orginalModel.CookAndDishGuid;

                        // The emptied original is removed, so no line with zero quantity stays in
                        // the list.
                        OrderDishesList.Remove(orginalModel);
                    }



                    OrderDishesList.Add(model);
                }
                //赠送折扣为真
                OrderAccountCollect.isDiscount = true;
            }
        }

        /// <summary>
        /// 复制菜品到桌位命令
        /// </summary>
        public System.Windows.Input.ICommand CopyDishComm
        {
            get
            {
                // The command is created on the first read and then reused.
                return _copyDishCom ??
                (_copyDishCom = new MELREVIO.Shared.BaseModel.RelayCommand(param =>
                {
                    CopyDishMehod();
                }));
            }
        }

        //菜品复制到桌位
        private void CopyDishMehod()
        {
            // The dialog receives the order's RelaCode and OrderNo and blocks until it is closed.
            var copayDishToTable = new CopyDishToTable(OrderItem.RelaCode, OrderItem.OrderNo);
            copayDishToTable.ShowDialog();
        }

        /// <summary>
        /// 挂账
        /// </summary>
        public RelayCommand<object> SettleCommand
        {
            get
            {
                // A new command object is returned on every read of this property.
                return new RelayCommand<object>(SettleMehod);
            }
        }

        private void SettleMehod(object obj)
        {
            // Forwards to the two-argument overload, passing an empty string as the second
            // argument.
            SettleMehod(obj, "");
        }
    }
}
