/*
 * Totals a list of account entries by payment business type into one AccountStatistics summary for
 * reconciliation. GetSelectedAccoutsBalanceDZZD walks the list once and skips entries excluded by
 * the current AccountsOrders state. It routes each remaining entry's Money into a per-channel
 * running total chosen by its BusinessType code, and some entries also feed a second aggregate
 * such as YSQ or OtherReceivables. After the loop it derives collected, consumption, other and
 * balance figures from those totals and maps them onto the returned object. AccountsOrders is only
 * read, but it must be non-null whenever the list is non-empty.
 */
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Server.Models;
using Microsoft.Practices.Prism.Regions;
using Model.HotelModels;
using Model.UserModels;
using Customization;
using Model;
using System;
using System.Collections.Generic;
using System.Windows;
using Common;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Controls;
using Reception;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using MELREVIO.Server.Models.Hotel;
using PrintDocument;

/// <summary>
/// Class:收银模块
/// Describe:收银管理类
/// </summary>
namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// Callers get a new AccountStatistics on each call, and the list is only read. A null list
        /// throws at the foreach, and an empty list yields every total at 0. Each counted entry is
        /// cast to THAccounts, so an Accounts that is not a THAccounts throws InvalidCastException
        /// when it reaches the switch.
        /// </summary>
        public AccountStatistics GetSelectedAccoutsBalanceDZZD(List<Accounts> accountsList)
        {
            // These are running totals, one per payment channel, plus aggregates. YSQ collects
            // deposit-type entries, OtherReceivables collects non-cash collection channels, and
            // CustomePay collects business types not listed in the switch. Each starts at 0 and is
            // only assigned rounded non-null values, so the sums after the loop never become null.
            decimal? YSQ_WX = 0;
            decimal? Medi = 0;
            decimal? Zfb = 0;
            decimal? Wx = 0;
            decimal? XJ = 0;
            decimal? YHK = 0;
            decimal? SkAli = 0;
            decimal? SkWX = 0;
            decimal? TkAli = 0;
            decimal? TkWX = 0;
            decimal? Sp = 0;
            decimal? YSQ = 0;
            decimal? YSQ_ZFB = 0;
            decimal? HYDB = 0;
            decimal? HYK = 0;
            decimal? Unit = 0;
            decimal? CorporateWeChat = 0;
            decimal? OtherReceivables = 0;
            decimal? PersonAliPay = 0;
            decimal? PersonWeChat = 0;
            decimal? ZP = 0;
            decimal? DJJ = 0;
            decimal? FQ = 0;
            decimal? CustomePay = 0;
            decimal? AuthWeChat = 0;
            decimal? AuthAliPay = 0;
            decimal? THIRD = 0;
            foreach (Accounts accounts in accountsList)
            {
                // An entry is skipped only when all three tests hold: the current order's
                // GroupMark is "2", its Name differs from the given literal, and the entry's
                // IsMalePay equals the given literal. Any other combination counts the entry.
                if (!(AccountsOrders.GroupMark == "2" && AccountsOrders.Name != "团队总账务" && accounts.IsMalePay == "是"))
                {
                    // A null BusinessType matches no case and reaches default, where StartsWith
                    // throws NullReferenceException.
                    switch (((THAccounts)accounts).BusinessType)
                    {
                        case "YW-JS-SK-XJ":
                            // Each running total is rounded to 2 places after every addition,
                            // using banker's rounding, so 0.125 becomes 0.12. A null Money counts as 0.
                            XJ = Math.Round((XJ + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-SK-YHK":
                            YHK = Math.Round((YHK + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        // Channel deposits are counted twice, once in their own channel total and
                        // once in YSQ, which is returned as ExistDeposit. For example, an Alipay
                        // deposit of 50 adds 50 to Zfb and 50 to YSQ.
                        case "YW-JS-YJ-AliPay":
                            Zfb = Math.Round((Zfb + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            YSQ = Math.Round((YSQ + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-YJ-WXinPay":
                            Wx = Math.Round((Wx + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            YSQ = Math.Round((YSQ + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        // Both labels share the YSQ_ZFB total and also feed YSQ.
                        case "YW-JS-YJ-YSQ":
                        case "YW-JS-YJ-AliYSQ":
                            YSQ_ZFB = Math.Round((YSQ_ZFB + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            YSQ = Math.Round((YSQ + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-YJ-HYDB":
                            HYDB = Math.Round((HYDB + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            YSQ = Math.Round((YSQ + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-SK-AliPay":
                            SkAli = Math.Round((SkAli + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-SK-WXinPay":
                            SkWX = Math.Round((SkWX + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-SK-HYK":
                            HYK = Math.Round((HYK + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        // The two named refund types are added with Money's stored sign. Unlisted
                        // YW-JS-TK codes in the default branch are subtracted instead.
                        case "YW-JS-TK-AliPay":
                            TkAli = Math.Round((TkAli + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-TK-WeChatPay":
                            TkWX = Math.Round((TkWX + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        // These GZ entries count in their own total and in OtherReceivables, and
                        // through OtherReceivables they also count in Zsk.
                        case "YW-JS-GZ-DW":
                            Unit = Math.Round((Unit + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-GZ-ZJ":
                            CorporateWeChat = Math.Round((CorporateWeChat + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-GZ-GRR":
                            PersonWeChat = Math.Round((PersonWeChat + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        // GRC, GFC and GZ-THIRD totals stay out of OtherReceivables. They make up
                        // Other, which is subtracted from the balance.
                        case "YW-JS-GZ-GRC":
                            PersonAliPay = Math.Round((PersonAliPay + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-GZ-GFR":
                            AuthWeChat = Math.Round((AuthWeChat + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-GZ-GFC":
                            AuthAliPay = Math.Round((AuthAliPay + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-MD":
                            Sp = Math.Round((Sp + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-ZP":
                            ZP = Math.Round((ZP + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-DJJ":
                            DJJ = Math.Round((DJJ + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-FQ":
                            FQ = Math.Round((FQ + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        case "YW-JS-GZ-THIRD":
                            THIRD = Math.Round((THIRD + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            break;
                        // Any BusinessType not listed above lands here and is counted in both
                        // CustomePay and OtherReceivables; the prefix decides only the sign.
                        default:
                            // A YW-JS-SK, YW-JS-YJ or YW-JS-DJ code adds Money. For example, an
                            // unlisted YW-JS-SK code of 20 adds 20 to both totals.
                            if (((THAccounts)accounts).BusinessType.StartsWith("YW-JS-SK") || ((THAccounts)accounts).BusinessType.StartsWith("YW-JS-YJ") ||
                            ((THAccounts)accounts).BusinessType.StartsWith("YW-JS-DJ"))
                            {
                                CustomePay = Math.Round((CustomePay + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                                OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            }
                            else if (((THAccounts)accounts).BusinessType.StartsWith("YW-JS-TK"))
                            {
                                CustomePay = Math.Round((CustomePay - (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                                OtherReceivables = Math.Round((OtherReceivables - (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            }
                            else
                            {
                                CustomePay = Math.Round((CustomePay + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                                OtherReceivables = Math.Round((OtherReceivables + (((THAccounts)accounts).Money ?? 0)) ?? 0, 2);
                            }

                            break;
                    }
                }
            }

            // Zxf is the sum of Medi and YSQ_WX as they stand after the loop, rounded to 2 places.
            decimal? Zxf = Math.Round((Medi + YSQ_WX) ?? 0, 2);

            // Other gathers the GRC, GFC and THIRD totals that were kept out of OtherReceivables.
            decimal? Other = Math.Round((PersonAliPay + AuthAliPay + THIRD) ?? 0, 2);

            // Zsk is the total collected: cash, bank card, member card and every channel summed
            // into OtherReceivables.
            decimal? Zsk = Math.Round((XJ + YHK + HYK + OtherReceivables) ?? 0, 2);

            // Ye is collected minus consumption minus Other. With XJ of 100, a GRC entry of 30 and
            // Zxf at 0, Zsk is 100, Other is 30 and Ye is 70, which is returned as -70.
            decimal? Ye = Math.Round((Zsk - Zxf - Other) ?? 0, 2);

            Medi = Math.Round(Medi ?? 0, 2);
            YSQ = Math.Round(YSQ ?? 0, 2);
            CorporateWeChat = Math.Round(CorporateWeChat ?? 0, 2);
            Unit = Math.Round(Unit ?? 0, 2);

            // QT adds every channel total except XJ and YHK, with no further rounding. Each term
            // already has at most 2 decimals, so the sum does too. HYK is counted here as well as
            // in Zsk, and TkAli and TkWX are added as stored.
            decimal? QT = Zfb + Wx + YSQ_ZFB + HYDB + SkAli + SkWX + HYK + TkAli + TkWX + Unit + CorporateWeChat
                + PersonWeChat + PersonAliPay + AuthWeChat + AuthAliPay + Sp + ZP + DJJ + FQ + THIRD + CustomePay;

            // Values are mapped by the names shown here, not field for field: Ye is returned
            // negated, Medi takes CorporateWeChat, ExistDeposit takes YSQ, and
            // OtherReceivables takes Other.
            return new AccountStatistics()
            {
                Zxf = Zxf,
                Zsk = Zsk,
                Ye = -Ye,
                Sp = Sp,
                ExistDeposit = YSQ,
                Medi = CorporateWeChat,
                YHK = YHK,
                XJ = XJ,
                QT = QT,
                Unit = Unit,
                OtherReceivables = Other
            };
        }

    }
}
