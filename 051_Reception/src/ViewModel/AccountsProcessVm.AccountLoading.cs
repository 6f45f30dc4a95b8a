/*
 * Loads the account lines and summary totals for one order into this view model, choosing an
 * alliance, team or single path by the groupMark field. LoadingAccounts builds a search filter
 * from AccountsOrders, clears ThAccountsList and calls one Compute method. That method queries the
 * hotel service, copies totals onto AccountsOrders through SetAllianceStatData or
 * SetAccountOrderComputeData (both end in SetThirdData), then loads details. The Compute and Set
 * methods read AccountsOrders, so LoadingAccounts must assign it before calling them. After the
 * list comes back, the first line is selected and default selections are applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common.ViewModelBase;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Shared.UserCommon;

namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// Assigns itemDg to AccountsOrders before the membership check. pageUtil is used only by
        /// the alliance path; the team and single paths ignore it.
        /// </summary>
        public void LoadingAccounts(AccountsOrder itemDg, PageUtil pageUtil = null)
        {
            AccountsOrders = itemDg;
            // An order not in AccountsOrdersList returns here with nothing loaded, but
            // AccountsOrders already points to it.
            if (!AccountsOrdersList.Contains(AccountsOrders))
            {
                return;
            }

            try
            {
                //计算折扣信息
                QueryOrderPrice();
                // Each filter field is set only when the order value is not blank, so an order
                // with neither value searches with an empty filter.
                var searchAccounts = new THAccounts();
                if (!string.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
                {
                    searchAccounts.No = AccountsOrders.OrderNo;
                }
                if (!string.IsNullOrWhiteSpace(AccountsOrders.RelaCode))
                {
                    searchAccounts.RelaCode = AccountsOrders.RelaCode;
                }
                //还原流水列表
                Application.Current.Dispatcher.Invoke(new Action(() => { ThAccountsList.Clear(); }));
                // groupMark "1" takes the paged alliance query and "2" the team query. Any other
                // value, including null, takes the single-order path.
                if (groupMark == "1")
                {
                    Model.Common.DataPage<Accounts> accList = ComputeAllianceAccAndStat(searchAccounts, pageUtil); //计算账单汇总
                    // Dispatcher.Invoke runs synchronously, so the new list is in place before the
                    // Count check below reads it.
                    Application.Current.Dispatcher.Invoke(new Action(() => { ThAccountsList = accList.List; }));
                }
                else if (groupMark == "2")
                {
                    //计算账单汇总
                    BalanceMode<Accounts> balance = ComputeTeamAccAndStat(searchAccounts);
                    Application.Current.Dispatcher.Invoke(new Action(() => { ThAccountsList = balance.List; }));
                }
                else
                {
                    //计算账单汇总
                    BalanceMode<Accounts> balance = ComputeSingleAccAndStat(searchAccounts);
                    Application.Current.Dispatcher.Invoke(new Action(() => { ThAccountsList = balance.List; }));
                }
                // An empty result leaves SelectAccounts at its previous value.
                if (ThAccountsList.Count > 0)
                {
                    SelectAccounts = ThAccountsList[0];
                }
                //备份原始数据为了信用额度能够刷新
                if (StockUsers.VerifyByVersiontype(((THUser)Common.User.GetUser()).HHotels[0].VersionType).ZwzqInterFace)
                {
                    // The copy is taken before the selection calls below run, so OriThAccountsList
                    // holds the list as loaded.
                    OriThAccountsList = System.ObjectExtensions.Copy(ThAccountsList);
                    PushTheOriAcc();
                }
                if (groupMark == "2")
                {
                    // 待结，全部，结算的 全选，自付账选中
                    GetCount();
                    // In a team, "全部订单" selects both "团队账" and "房间公付账". A main order (MainMark
                    // "1") selects "团队账" and "公付出账", and any other team order selects "房间自付账".
                    // When none of these match, only GetCount runs.
                    if (AccountsOrders.Name == "全部订单")
                    {
                        SetSelect("团队账", true);
                        SetSelect("房间公付账", true);
                    }
                    else if (AccountsOrders.GroupMark == "2" && AccountsOrders.MainMark == "1")
                    {
                        SetSelect("团队账", true);
                        SetSelect("公付出账", true);
                    }
                    else if (AccountsOrders.GroupMark == "2" && AccountsOrders.MainMark != "1")
                    {
                        SetSelect("房间自付账", true);
                    }
                }
                else
                {
                    // Non-team orders start with every line selected.
                    SelectAll(true);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///     联合账计算账目及账单统计
        /// </summary>
        private DataPage<Accounts> ComputeAllianceAccAndStat(THAccounts wc, PageUtil pageUtil = null)
        {
            //查询账单列表
            var dataPage = new DataPage<Accounts>();

            // With no paging given, one page of up to 10000 rows is requested, which in practice
            // loads the whole list.
            if (pageUtil == null)
            {
                pageUtil = new PageUtil(1)
                {
                    PageIndex = 1,
                    Pagesize = 10000
                };
            }

            dataPage = ServiceConnect.HotelConnect.SearchHAccountsPageForCustomerAcc(wc, pageUtil, isstrong);

            // The PageUtil property takes the paging the server returned, not the one passed in.
            PageUtil = dataPage.PageUtil;

            //更新账单数据
            GetAllianceAccStat(AccountsOrders);

            // Loading details here lets SetAccountsDetails read wc.IsAuto, which stays unset on
            // this path.
            LoadAccountsDetails(wc);

            return dataPage;
        }

        /// <summary>
        ///     团队联合账
        /// </summary>
        private BalanceMode<Accounts> ComputeTeamAccAndStat(THAccounts wc)
        {
            // IsAuto is set before the search and before LoadAccountsDetails, because
            // SetAccountsDetails uses it to choose isDelete.
            wc.IsAuto = GetMeetingAutoBillStr(wc);
            //查询账单列表
            var balance = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(wc, TeamInformation == null ? "" : TeamInformation.MaleCode);

            // Without TeamInformation the search above gets an empty code, and MaleCode is null.
            AccountsOrders.MaleCode = TeamInformation == null ? null : TeamInformation.MaleCode;

            // ToList takes a copy of the matches first, so removing from balance.List does not
            // change the sequence being enumerated. The totals in balance.OrderAccount are not
            // recalculated after these rows are removed.
            foreach (var bal in balance.List.Where(p => p.BusinessType == "YW-JS-DJ-YSQ" || p.BusinessType == "YW-JS-DJ-YHK" ||
                                                        p.BusinessType == "YW-JS-DJ-AliPay" || p.BusinessType == "YW-JS-DJ-WXinPay" ||
                                                        p.BusinessType == "YW-JS-DJ-XJ").ToList())
            {
                balance.List.Remove(bal);
            }

            //更新账单数据
            SetAccountOrderComputeData(balance, AccountsOrders);

            //账单明细获取
            LoadAccountsDetails(wc);

            // The returned list lacks the five removed business types, while the totals copied
            // above still come from the server.
            return balance;
        }

        /// <summary>
        ///     账单计算账目及账单统计
        /// </summary>
        private BalanceMode<Accounts> ComputeSingleAccAndStat(THAccounts wc)
        {
            //查询账单列表
            BalanceMode<Accounts> balance = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(wc, "#");
            //更新账单数据
            SetAccountOrderComputeData(balance, AccountsOrders);

            //账单明细获取
            LoadAccountsDetails(wc);

            // The single path passes "#" where the team path passes the team MaleCode or an empty
            // string.
            return balance;
        }

        /// <summary>
        ///  获取联合账的账单统计
        /// </summary>
        /// <param name="ao"></param>
        /// <param name="removeMoney"></param>
        private void GetAllianceAccStat(AccountsOrder ao, decimal? removeMoney = 0m)
        {
            // The alliance totals are fetched by RelaCode alone.
            AccStatData data = ServiceConnect.HotelConnect.GetAllianceAccStat(ao.RelaCode);
            // With the default removeMoney of 0, as called from ComputeAllianceAccAndStat, the
            // server figures are used unchanged.
            if (removeMoney != 0.0m)
            {
                data.Ff -= removeMoney;
                data.Zxf -= removeMoney;
                // ao.Grc here is the value still on the order from before this refresh. Example:
                // Zsk 500, Zxf 300 after removal, Thirdxf 0, Grc 50 gives Ye 150, which is
                // positive, so "应退" with DisYe 150. A Ye of −80 gives "应收" with DisYe 80.
                data.Ye = data.Zsk - data.Zxf - data.Thirdxf - ao.Grc;
                if (data.Ye > 0)
                {
                    data.YsYt = "应退";
                    data.DisYe = data.Ye;
                }
                else
                {
                    data.YsYt = "应收";
                    data.DisYe = -data.Ye;
                }
            }
            SetAllianceStatData(data, ao);
        }
        /// <summary>
        /// 设置联合账页面的账单统计数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ao"></param>
        private void SetAllianceStatData(AccStatData data, AccountsOrder ao)
        {
            ao.YsYt = data.YsYt;
            // Each nullable total becomes 0 when null and is rounded to 2 places. WxPAY, ZfbPay
            // and WxZfbPay are copied as they are.
            ao.DisYe = Math.Round(data.DisYe ?? 0, 2);
            ao.Ye = Math.Round(data.Ye ?? 0, 2);
            ao.Ff = Math.Round(data.Ff ?? 0, 2);
            ao.Sp = Math.Round(data.Sp ?? 0, 2);
            ao.Zxf = Math.Round(data.Zxf ?? 0, 2);
            ao.Cy = Math.Round(data.Cy ?? 0, 2);
            ao.Settle = Math.Round(data.Settle ?? 0, 2);
            ao.Unsettle = Math.Round(data.Unsettle ?? 0, 2);
            //需排除支付宝
            ao.Ysq = Math.Round(data.Ysq ?? 0, 2) - Math.Round(data.Zfb2Pay ?? 0, 2);
            ao.GFE = Math.Round(data.GFE ?? 0, 2);
            ao.Hydb = Math.Round(data.Hydb ?? 0, 2);
            ao.Xj = Math.Round(data.Xj ?? 0, 2);
            ao.Yhk = Math.Round(data.Yhk ?? 0, 2);
            ao.Hyk = Math.Round(data.Hyk ?? 0, 2);
            ao.Qtsk = Math.Round(data.Qtsk ?? 0, 2);
            ao.WxPAY = data.WxPAY;
            ao.ZfbPay = data.ZfbPay;
            ao.WxZfbPay = data.WxZfbPay;
            ao.Zsk = Math.Round(data.Zsk ?? 0, 2);
            ao.ExistDeposit = Math.Round(data.ExistDeposit ?? 0, 2);
            ao.Unit = Math.Round(data.Unit ?? 0, 2);
            ao.Medi = Math.Round(data.Medi ?? 0, 2);
            ao.Grr = Math.Round(data.Grr ?? 0, 2);
            ao.Grc = Math.Round(data.Grc ?? 0, 2);
            ao.Md = Math.Round(data.Md ?? 0, 2);
            ao.Zp = Math.Round(data.Zp ?? 0, 2);
            ao.Djq = Math.Round(data.Djq ?? 0, 2);
            ao.Zdy = Math.Round(data.Zdy ?? 0, 2);
            ao.Fq = Math.Round(data.Fq ?? 0, 2);
            ao.Groupc = Math.Round(data.Groupc ?? 0, 2);
            ao.Groupr = Math.Round(data.Groupr ?? 0, 2);
            ao.Thirdxf = Math.Round(data.Thirdxf ?? 0, 2);
            // If any of the three parts is null the sum is null and Totalys becomes 0. Example:
            // Grc 100, Groupc 50, Thirdxf 20 gives 170.
            ao.Totalys = Math.Round((ao.Grc + ao.Groupc + ao.Thirdxf) ?? 0, 2);
            //更新账单对象的子账单对象
            SetThirdData(ao);
        }
        /// <summary>
        /// 设置账单页面的账单统计数据
        /// </summary>
        /// <param name="balance"></param>
        /// <param name="ao"></param>
        private void SetAccountOrderComputeData(BalanceMode<Accounts> balance, AccountsOrder ao)
        {
            // Unlike the alliance path, these values are copied without rounding or null defaults.
            ao.YsYt = balance.OrderAccount.YsYt;
            ao.DisYe = balance.OrderAccount.DisYe;
            ao.Ye = balance.OrderAccount.Ye;
            ao.Ff = balance.OrderAccount.Ff;
            ao.Sp = balance.OrderAccount.Sp;
            ao.Zxf = balance.OrderAccount.Zxf;
            ao.Cy = balance.OrderAccount.Cy;
            ao.Settle = balance.OrderAccount.Settle;
            // Unsettle is derived here rather than read from the server. Example: Zxf 800 and
            // Settle 500 give 300.
            ao.Unsettle = balance.OrderAccount.Zxf - balance.OrderAccount.Settle;
            ao.Ysq = balance.OrderAccount.Ysq;
            ao.GFE = balance.OrderAccount.GFE;
            ao.Hydb = balance.OrderAccount.Hydb;
            ao.Xj = balance.OrderAccount.Xj;
            ao.Yhk = balance.OrderAccount.Yhk;
            ao.Hyk = balance.OrderAccount.Hyk;
            ao.Qtsk = balance.OrderAccount.Qtsk;
            ao.WxPAY = balance.OrderAccount.WxPay;
            ao.ZfbPay = balance.OrderAccount.ZfbPay;
            ao.WxZfbPay = balance.OrderAccount.WxZfbPay;
            ao.Zsk = balance.OrderAccount.Zsk;
            ao.ExistDeposit = balance.OrderAccount.ExistDeposit;
            ao.Unit = balance.OrderAccount.Unit;
            ao.Medi = balance.OrderAccount.Medi;
            ao.Grr = balance.OrderAccount.Grr;
            ao.Grc = balance.OrderAccount.Grc;
            ao.Md = balance.OrderAccount.Md;
            ao.Zp = balance.OrderAccount.Zp;
            ao.Djq = balance.OrderAccount.Djq;
            ao.Zdy = balance.OrderAccount.Zdy;
            ao.Groupc = balance.OrderAccount.Groupc;
            ao.Groupr = balance.OrderAccount.Groupr;
            // The server field Third feeds Thirdxf, which Totalys and SetThirdData both read.
            ao.Thirdxf = balance.OrderAccount.Third;
            // Totalys is computed the same way as in SetAllianceStatData.
            ao.Totalys = Math.Round((ao.Grc + ao.Groupc + ao.Thirdxf) ?? 0, 2);
            //更新账单对象的子账单对象
            SetThirdData(ao);
        }

        /// <summary>
        /// Builds a details query under the current user's hotel code. A team order uses RelaCode
        /// for "全部订单", RelaCode as No for a main order, and otherwise its own OrderNo. Group "1"
        /// uses RelaCode, and anything else uses OrderNo. The first test reads ao.GroupMark but the
        /// rest read AccountsOrders, so they agree only when ao is AccountsOrders.
        /// </summary>
        private List<AccDetailsVM> SetAccountsDetails(AccountsOrder ao, THAccounts wc)
        {
            var thAccounts = new THAccounts { HotelCode = ((THUser)Common.User.GetUser()).HotelCode };
            if (ao.GroupMark == "2")
            {
                if (AccountsOrders.Name == "全部订单")
                {
                    thAccounts.RelaCode = ao.RelaCode;
                }
                else if (AccountsOrders.MainMark == "1")
                {
                    thAccounts.No = ao.RelaCode;
                }
                else
                {
                    thAccounts.No = ao.OrderNo;
                }
            }
            else if (AccountsOrders.GroupMark == "1")
            {
                thAccounts.RelaCode = ao.RelaCode;
            }
            else
            {
                thAccounts.No = ao.OrderNo;
            }

            var isDelete = false;
            // isDelete is true only when the order is not a meeting (IsMeeting not 1) and
            // wc.IsAuto is not "yes".
            if (AccountsOrders.IsMeeting != 1 && wc.IsAuto != "yes")
            {
                isDelete = true;
            }
            return ServiceConnect.HotelConnect.GetAccountsDetails(thAccounts, isDelete);
        }
        /// <summary>
        /// 设置账单页面的账单统计数据--子订单部分
        /// </summary>
        /// <param name="ao"></param>
        private void SetThirdData(AccountsOrder ao)
        {
            // A blank OrderNo skips the lookup, so neither branch below runs and GetAllOrders
            // receives null. Otherwise the first matching order is used.
            TUOrder searchOrd = null;
            if (!string.IsNullOrWhiteSpace(ao.OrderNo))
            {
                searchOrd = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = ao.OrderNo }).FirstOrDefault();
            }

            // Only order types "6" and "7" change the credit figures; other types leave them as
            // they were.
            if (searchOrd != null && searchOrd.OrderType == "6")
            {
                ao.OrderType = searchOrd.OrderType;
                ao.RoomPrice = searchOrd.Price;
                // A missing Days count defaults to 1.
                ao.DayNight = searchOrd.Days ?? 1;
                ao.Guarantee = searchOrd.CreditLimit;
                ao.OrderAllRoomPrice = searchOrd.RoomCreditLimit;
                ao.CreditLimit_Mine = Math.Round((ao.OrderAllRoomPrice + ao.Guarantee) ?? 0, 2);  /// 房费总额度
                // Example: Ff 900 and OrderAllRoomPrice 600 give ExRoomPrice 300. Sp 100 plus
                // Thirdxf 50 minus Guarantee 200 gives −50, so ExOtherFee is 0 and FaceMoney is
                // 300.
                ao.ExRoomPrice = Math.Round((ao.Ff - ao.OrderAllRoomPrice) ?? 0, 2);  /// 超出房间总价
                if (ao.ExRoomPrice <= 0)
                {
                    ao.ExRoomPrice = 0;
                }
                // Negative excesses are clamped to 0 so that a surplus in one limit does not
                // offset a shortfall in the other.
                ao.ExOtherFee = Math.Round((ao.Sp + ao.Thirdxf - ao.Guarantee) ?? 0, 2); /// 超出其他额度
                if (ao.ExOtherFee <= 0)
                {
                    ao.ExOtherFee = 0;
                }
                ao.FaceMoney = Math.Round((ao.ExRoomPrice + ao.ExOtherFee) ?? 0, 2); /// 需缴纳金额
            }
            else if (searchOrd != null && searchOrd.OrderType == "7")
            {
                ao.OrderType = searchOrd.OrderType;
                ao.RoomPrice = searchOrd.Price;
                ao.DayNight = searchOrd.Days ?? 1;
                ao.Guarantee = searchOrd.CreditLimit;
                ao.OrderAllRoomPrice = searchOrd.RoomCreditLimit;
                ao.GiftPrice = searchOrd.Gift_flash_limit;
                ao.CreditLimit_Mine = Math.Round((ao.OrderAllRoomPrice + ao.Guarantee) ?? 0, 2);  /// 房费总额度
                if (ao.ExRoomPrice <= 0)
                {
                    ao.ExRoomPrice = 0;
                }
                // The amount due is total spend plus Thirdxf, minus the combined limit, minus Zsk,
                // floored at 0. Example: Zxf 1000, Thirdxf 0, CreditLimit_Mine 700, Zsk 200 gives
                // 100.
                ao.FaceMoney = Math.Round((ao.Zxf + ao.Thirdxf - ao.CreditLimit_Mine) ?? 0, 2) - ao.Zsk;  /// 需缴纳金额
                if (ao.FaceMoney <= 0)
                {
                    ao.FaceMoney = 0;
                }
            }
            // Runs for every order type, including when searchOrd is null.
            GetAllOrders(ao, searchOrd);
        }
    }
}
