/*
 * Works out dish substitutions in an order. GetMenuDishDetailModels uses the main dish's
 * ChangeDishType to pick one of three service queries for replacement options, then adjusts the
 * list so the main dish is offered and the current dish is not. CountDifferencePrice re-prices a
 * dish whose detail items cost more than its configured full price.
 */
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM
    {
        /// <summary>
        /// 获取可转换的菜品
        /// </summary>
        private List<MenuDishDetailModel> GetMenuDishDetailModels(MenuDishDetailModel mainDish, string dishCode, short? dishType)
        {
            // Starts empty, so an unmatched ChangeDishType returns an empty list.
            List<MenuDishDetailModel> menuDetails = new List<MenuDishDetailModel>();
            switch (mainDish.ChangeDishType)
            {
                // Scoped to the main dish's menu and order number; dishType is passed through as
                // WxOrderType.
                case 1://可转换同菜单菜品
                    menuDetails = ALMERO.Services.ServiceConnect.SysConnect.SelectEasyMenuDishDetailForList(new MenuDishDetailModel()
                    {
                        MenuCode = mainDish.MenuCode,
                        OrderNumber = mainDish.OrderNumber,
                        IsAlternative = 1,//是否参与替换
                        SearchTime = DateTime.Now,
                        WxOrderType = dishType
                    });
                    break;
                case 2:
                    //沽清可转换菜品
                    menuDetails = ALMERO.Services.ServiceConnect.SysConnect.SelectEasyMenuDishDetailWithSellOutByTypeCodeForList(new MenuDishDetailModel()
                    {
                        MenuCode = mainDish.MenuCode,
                        OrderNumber = mainDish.OrderNumber,
                        IsAlternative = 1,//是否参与替换
                        SearchTime = DateTime.Now,
                        WxOrderType = dishType
                    }); ;
                    break;
                // Not tied to a menu: the query is scoped by the current user's hotel and site
                // instead.
                case 4:
                    //全部菜品可转换
                    menuDetails = ALMERO.Services.ServiceConnect.SysConnect.SelectAllDishEasyMenuDishDetailWithSellOutForList(new MenuDishDetailModel()
                    {
                        HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                        SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode,
                        SearchTime = DateTime.Now,
                        WxOrderType = dishType
                    }); ;
                    break;
                // Values such as 3 run no query and leave the list empty.
                default:
                    break;
            }

            // If the chosen dish is the main dish itself, the list is returned exactly as the
            // service gave it.
            if (menuDetails.Count > 0 && dishCode != mainDish.DishCode)
            {
                //强行增加菜品本身选项
                if (menuDetails.Where(x => x.DishCode == mainDish.DishCode).FirstOrDefault() == null)
                {
                    // Ensures the main dish stays offered as a way to switch back.
                    menuDetails.Add(mainDish);
                }

                //移除当前菜品
                var current = menuDetails.Where(x => x.DishCode == dishCode).FirstOrDefault();
                // If no entry matches, current is null and Remove leaves the list unchanged.
                menuDetails.Remove(current);
            }

            return menuDetails;
        }
        /// <summary>
        /// 计算菜品之间的差价
        /// </summary>
        private void CountDifferencePrice(YUOrderDishes menuDish)
        {
            // Only the first search result is used for the price settings.
            var dishInfo = ALMERO.Services.ServiceConnect.SysConnect.SearchDish(new SvcModel.Food.DishModel()
            {
                HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode,
                DishCode = menuDish.DishCode
            }, (ALMERO.SvcModel.PageSplit.PageUtil)null).List[0];

            // When IsDifferencePrice is not 1, Price and SumMoney are left unchanged.
            if (dishInfo.IsDifferencePrice == 1)
            {
                // Example: details 2×30 + 1×50 = 110 with a full price of 100 gives 10; a null
                // full price counts as 0.
                var sumMoney = menuDish.MenuDishDetail.Sum(x => x.Amount * x.Price) - (dishInfo.EasyMenuFullPrice.HasValue ? dishInfo.EasyMenuFullPrice.Value : 0);
                if (sumMoney > 0)
                {
                    // The surplus is added to the dish's base price, and the (int) cast drops any
                    // fraction; a total at or below the full price keeps the base price.
                    menuDish.Price = dishInfo.Price + (int)sumMoney;
                }
                else
                {
                    menuDish.Price = dishInfo.Price;
                }
                // Example: ViewAmount 2 at Price 110 gives a SumMoney of 220, truncated to int.
                menuDish.SumMoney = (int)(menuDish.ViewAmount * menuDish.Price);
            }
        }
    }
}
