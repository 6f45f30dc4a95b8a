/*
 * Sums a list of account entries into one AccountStatistics summary. GetSelectedAccoutsBalance
 * passes over the entries once and adds each entry's Money to running totals chosen by its
 * BusinessType code. It then combines those totals into the charges (Zxf), the receipts (Zsk), the
 * other receivables and the balance. Besides its argument it reads only the view model's
 * AccountsOrders, to decide which entries to leave out, and it changes no state.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using System.Windows;
using MELREVIO.CommonBusiness;
using MELREVIO.Server.Models;
using Model.HotelModels;
using Common;
using Common.ViewModelBase;
using log4net;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.Common;
using Telerik.Windows.Controls;
using Model.UserModels;
using MELREVIO.MemberManagement;
using System.Windows.Controls;
using GalaSoft.MvvmLight.CommandWpf;
using MELREVIO.CommonWindows;
namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {

        /// <summary>
        /// 获取账目汇总
        /// </summary>
        /// <returns></returns>
        public AccountStatistics GetSelectedAccoutsBalance(List<Accounts> accountsList)
        {
            //借款
            decimal? jk = 0;
            //还款
            decimal? hk = 0;
            // Filled only by "YW-SR-XF-CY" entries, which are also added to hk.
            decimal? sp = 0;
            //现金
            decimal? xj = 0;
            //银行卡
            decimal? yhk = 0;
            //消费金额
            decimal? Money = 0;
            //押金
            decimal? yj = 0;
            // Filled by "YW-JS-GZ-GRC" entries; it feeds the other-receivables total qtys, not the
            // receipts.
            decimal? yjzdj = 0;
            //订金
            decimal? dj = 0;
            //医保支出
            decimal? ybzc = 0;
            //挂账个人部分
            decimal? gzgrbf = 0;
            //挂账单位转账
            decimal? gzdwzz = 0;
            //挂账大额部分
            decimal? gzdebf = 0;
            //挂账金额
            decimal? gzje = 0;
            // zp and djj are also added to gzje, so both count in Zsk; only djj is also part of
            // the returned QT.
            decimal? zp = 0;
            decimal? djj = 0;
            //分期免息
            decimal? fqms = 0;
            //押金及预授权转账
            decimal? yjjyszz = 0;
            //押金及预授权
            decimal? yjjys = 0;
            //免单
            decimal? md = 0;
            //第三方挂账
            decimal? threeGzdw = 0;
            // Filled by "YW-JS-GZ-GFC" entries and, like yjzdj, added to qtys, which lowers the
            // balance.
            decimal? djyj = 0;
            // A null list throws here; an empty list leaves every total at 0, so all returned
            // figures are 0.
            foreach (Accounts account in accountsList)
            {
                THAccounts item = account;
                // An entry is left out of every total only when the view model's AccountsOrders
                // has GroupMark "2" and a Name other than "团队总账务", and the entry's IsMalePay is
                // "是"; any other combination is counted.
                if (AccountsOrders.GroupMark == "2"&& AccountsOrders.Name != "团队总账务"&&account.IsMalePay=="是")
                {
                    continue;
                }
                // Codes listed under the same group of case labels feed the same totals; a code
                // matching no label, including a null BusinessType, falls to default.
                switch (item.BusinessType)
                {
                    //借款
                    case "YW-SR-FF-QRZ":
                    case "YW-SR-FF-BRZ":
                    case "YW-SR-FF-ZD":
                    case "YW-SR-FF-FFZK":
                    case "YW-SR-FF-JCF":
                        // Each running total is rounded to 2 places after every addition. A null
                        // Money counts as 0.
                        jk = Math.Round((jk + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //还款                    
                    case "YW-SR-XF-KFB":
                    case "YW-SR-XF-PC":
                    case "YW-SR-XF-HY":
                    case "YW-SR-XF-DH":
                    case "YW-SR-XF-KL":
                    case "YW-SR-XF-QT":
                        hk = Math.Round((hk + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    // This code is added to hk too, so it raises the charge total Zxf like the
                    // other repayment codes.
                    case "YW-SR-XF-CY":
                        sp = Math.Round((sp + (item.Money ?? 0)) ?? 0, 2);
                        hk = Math.Round((hk + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //现金退款
                    case "YW-JS-TK-XJ":
                        // Refunds subtract from the cash and card totals, so they lower Zsk and
                        // are reported as a reduced XJ and YHK.
                        xj = Math.Round((xj - (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //银行卡退款
                    case "YW-JS-TK-YHK":
                        yhk = Math.Round((yhk - (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //押金
                    case "YW-JS-YJ-XJ":
                        // A cash or card deposit is counted twice: in xj or yhk, which feed Zsk,
                        // and in yj, returned as ExistDeposit.
                        xj = Math.Round((xj + (item.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-YJ-YHK":
                        yhk = Math.Round((yhk + (item.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    // These three codes go only to yjjys and yj, so they appear in ExistDeposit
                    // but not in Zsk.
                    case "YW-JS-YJ-YSQ":
                    case "YW-JS-YJ-AliYSQ":
                    case "YW-JS-YJ-WxYSQ":
                        yjjys = Math.Round((yjjys + (item.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    // The same holds for this code through yjjyszz: it counts in ExistDeposit but
                    // not in Zsk.
                    case "YW-JS-YJ-HYDB":
                        yjjyszz = Math.Round((yjjyszz + (item.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //订金  
                    case "YW-JS-SK-XJ":
                        xj = Math.Round((xj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-SK-YHK":
                        yhk = Math.Round((yhk + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    // This code goes to dj rather than xj or yhk, and dj still counts in Zsk.
                    case "YW-JS-SK-HYK":
                        dj = Math.Round((dj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //挂账
                    //单位
                    case "YW-JS-GZ-DW":
                        // Each of the GZ-DW, GZ-ZJ, GZ-GRR and GZ-GFR codes adds to its own total
                        // and to gzje, which is part of Zsk; ybzc and gzdwzz are returned as Medi
                        // and Unit.
                        gzdwzz = Math.Round((gzdwzz + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //直接挂账
                    case "YW-JS-GZ-ZJ":
                        ybzc = Math.Round((ybzc + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //个人挂转单位
                    case "YW-JS-GZ-GRR":
                        gzgrbf = Math.Round((gzgrbf + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //个人挂转现金
                    case "YW-JS-GZ-GRC":
                        // GZ-GRC and GZ-GFC are not added to gzje; their amounts go to qtys
                        // instead.
                        yjzdj = Math.Round((yjzdj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //超额挂转单位
                    case "YW-JS-GZ-GFR":
                        gzdebf = Math.Round((gzdebf + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //超额转现金
                    case "YW-JS-GZ-GFC":
                        djyj = Math.Round((djyj + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //免单
                    case "YW-JS-MD":
                        // md, zp, djj and fqms are each also added to gzje; QT later returns md +
                        // djj + fqms, leaving zp out.
                        md = Math.Round((md + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-ZP":
                        zp = Math.Round((zp + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-DJJ":
                        djj = Math.Round((djj + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //分期免息
                    case "YW-JS-FQ":
                        fqms = Math.Round((fqms + (item.Money ?? 0)) ?? 0, 2);
                        gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    //第三方挂账
                    case "YW-JS-GZ-THIRD":
                        // Third-party amounts are not added to gzje and count only in qtys.
                        threeGzdw = Math.Round((threeGzdw + (item.Money ?? 0)) ?? 0, 2);
                        break;
                    // A null BusinessType reaches this branch, and StartsWith then throws a
                    // NullReferenceException.
                    default: 
                        // Unlisted codes with these prefixes, unlisted codes starting with
                        // "YW-JS-TK", and all remaining codes each change Money and gzje. Only the
                        // TK branch subtracts, so any other unlisted code raises Zsk by its
                        // amount.
                        if (item.BusinessType.StartsWith("YW-JS-SK") || item.BusinessType.StartsWith("YW-JS-YJ") || item.BusinessType.StartsWith("YW-JS-DJ"))
                        {
                            Money = Math.Round((Money + (item.Money ?? 0)) ?? 0, 2);
                            gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        }
                        else if (item.BusinessType.StartsWith("YW-JS-TK"))
                        {
                            Money = Math.Round((Money - (item.Money ?? 0)) ?? 0, 2);
                            gzje = Math.Round((gzje - (item.Money ?? 0)) ?? 0, 2);
                        }
                        else
                        {
                            Money = Math.Round((Money + (item.Money ?? 0)) ?? 0, 2);
                            gzje = Math.Round((gzje + (item.Money ?? 0)) ?? 0, 2);
                        }
                        break;
                }
            }
            //账务总计
            var zwzj = Math.Round((hk + jk) ?? 0, 2);
            //其他应收
            var qtys = Math.Round((yjzdj + djyj + threeGzdw) ?? 0, 2);
            // Example: xj 200, yhk 100, dj 0 and gzje 0 give zsk 300; with hk 300 and jk 50, zwzj
            // is 350, and with qtys 0, ye = 300 - 350 - 0 = -50.
            var zsk = Math.Round((xj + yhk + dj + gzje) ?? 0, 2);
            var ye = Math.Round(zsk - zwzj - qtys, 2);
            // The loop has already rounded these totals to 2 places, so these roundings leave the
            // values unchanged.
            hk = Math.Round(hk ?? 0, 2);
            yj = Math.Round(yj ?? 0, 2);
            ybzc = Math.Round(ybzc ?? 0, 2);
            gzdwzz = Math.Round(gzdwzz ?? 0, 2);
            // Ye is returned negated, so the example above yields Ye 50: a positive Ye means
            // charges plus other receivables exceed receipts. Sp carries hk, the repayment total.
            return new AccountStatistics { Zxf = zwzj, Zsk = zsk, Ye = -ye, Sp = hk, ExistDeposit = yj, Medi = ybzc, YHK = yhk, XJ = xj, QT = md + djj + fqms, Unit = gzdwzz, OtherReceivables = qtys };
        }

    }
}
