/*
 * Turns a log category and sub-type, both given as Chinese text, into a short code, and turns such
 * codes back into sub-type names. GetBusinesstype uses an outer switch on the category and an
 * inner switch on the sub-type. It builds codes from "Y", a category digit, a dash and the number
 * of a Constants enum member. GetBusinesstypeByChinesse reads only a finished code and returns the
 * matching enum member's name through ToString. The two methods share no state and agree only as
 * far as each enum's numbers match the literal codes in the second method.
 */
using System;

namespace MELREVIO.Server.Common
{
    /// <summary>
    /// 通过类型获取编号（自己）
    /// </summary>
    public class Logtype
    {
        /// <summary>
        /// 日志类型
        /// </summary>
        public static string GetBusinesstype(string Businestype, string smallbusinestype)
        {
            // Every branch below overwrites this value; an unknown or null category ends in the
            // outer default, which yields the same "0".
            string busZNH = "0";
            // Both switches use exact, case-sensitive string matching; a null string matches no
            // case and falls to default.
            switch (Businestype)
            {
                // Concatenation runs left to right as text: "Y" + 1 gives "Y1", not a sum, and the
                // enum's integer is appended as decimal digits, so a member numbered 2 would give
                // "Y1-2".
                case "预订日志":
                    // The sub-type strings matched here are literals separate from the enum
                    // members, so renaming a member changes the text the reverse method returns
                    // but not what this switch accepts.
                    switch (smallbusinestype)
                    {
                        case "取消预订":
                            // The sub-type enum is cast to int, so this part holds the member's
                            // number, as stored and as GetBusinesstypeByChinesse reads it.
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.取消预订; break;
                        case "修改预订":
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.修改预订; break;
                        case "预订排房":
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.预订排房; break;
                        case "预订账务":
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.预订账务; break;
                        // The category digit is always followed by a dash and the sub-type enum's
                        // number.
                        case "预订":
                            // 预订 gets a "Y1-" code here, yet the reverse method has no case for it
                            // and returns 预订 only through its default.
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.预订; break;
                        case "确认预定":
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.确认预定; break;
                        case "拒绝预定":
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.拒绝预定; break;
                        // Matched against the exact text NoShow, so "noshow" or "No Show" falls to
                        // the default.
                        case "NoShow":
                            busZNH = Constants.LogType.Y.ToString() + 1 + "-" + (int)Constants.YdddLog.NoShow; break;
                        // An unmatched sub-type gets no dash: "Y" followed directly by the number
                        // of a LogType member, Y in this category, so the result is never one of
                        // the codes GetBusinesstypeByChinesse lists.
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.Y); break;
                    }
                    break;
                // Category digit 2; this category's default branch uses LogType.Z instead of Y.
                case "入住日志":
                    switch (smallbusinestype)
                    {
                        // 团队入住 comes first, but its number comes from Rzddlog, so the order of the
                        // cases has no effect on the code.
                        case "团队入住":
                            busZNH = Constants.LogType.Y.ToString() + 2 + "-" + (int)Constants.Rzddlog.团队入住; break;
                        // This case is coded with Rzddlog.直接入住, so 预订入住 and 直接入住 produce the same
                        // string.
                        case "预订入住":
                            busZNH = Constants.LogType.Y.ToString() + 2 + "-" + (int)Constants.Rzddlog.直接入住; break;
                        case "直接入住":
                            busZNH = Constants.LogType.Y.ToString() + 2 + "-" + (int)Constants.Rzddlog.直接入住; break;
                        case "OTA去哪儿入住":
                            busZNH = Constants.LogType.Y.ToString() + 2 + "-" + (int)Constants.Rzddlog.OTA去哪儿入住; break;
                        case "艺龙入住":
                            busZNH = Constants.LogType.Y.ToString() + 2 + "-" + (int)Constants.Rzddlog.艺龙入住; break;
                        case "携程入住":
                            busZNH = Constants.LogType.Y.ToString() + 2 + "-" + (int)Constants.Rzddlog.携程入住; break;
                        case "携程闪住":
                            busZNH = Constants.LogType.Y.ToString() + 2 + "-" + (int)Constants.Rzddlog.携程闪住; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.Z); break;
                    }
                    break;
                // Category digit 5, with LogType.X in the default; each digit is fixed per
                // category, not by the order of these cases.
                case "退房日志":
                    switch (smallbusinestype)
                    {
                        // 走结 and 结账退房 are separate sub-types here; 走结结算 belongs to 离店日志, which has
                        // category digit 8.
                        case "走结":
                            busZNH = Constants.LogType.Y.ToString() + 5 + "-" + (int)Constants.TfLog.走结; break;
                        case "结账退房":
                            busZNH = Constants.LogType.Y.ToString() + 5 + "-" + (int)Constants.TfLog.结账退房; break;
                        case "OTA去哪儿退房":
                            busZNH = Constants.LogType.Y.ToString() + 5 + "-" + (int)Constants.TfLog.OTA去哪儿退房; break;
                        case "艺龙退房":
                            busZNH = Constants.LogType.Y.ToString() + 5 + "-" + (int)Constants.TfLog.艺龙退房; break;
                        case "携程退房":
                            busZNH = Constants.LogType.Y.ToString() + 5 + "-" + (int)Constants.TfLog.携程退房; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.X); break;
                    }
                    break;
                // Category digit 4, with the default number taken from LogType.W.
                case "账务日志":
                    switch (smallbusinestype)
                    {
                        // 押金 yields "Y4-" plus the ZwLog member's number; the reverse method lists
                        // it as Y4-0.
                        case "押金":
                            busZNH = Constants.LogType.Y.ToString() + 4 + "-" + (int)Constants.ZwLog.押金; break;
                        case "收款结算":
                            busZNH = Constants.LogType.Y.ToString() + 4 + "-" + (int)Constants.ZwLog.收款结算; break;
                        case "撤销结账":
                            busZNH = Constants.LogType.Y.ToString() + 4 + "-" + (int)Constants.ZwLog.撤销结账; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.W); break;
                    }
                    break;
                // Category digit 3, with the default taken from LogType.V. Fifteen sub-types are
                // matched here; 更改价格码, which the reverse method knows as Y3-15, has no case and
                // takes the default.
                case "订单异动日志":
                    switch (smallbusinestype)
                    {
                        case "续住":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.续住; break;
                        case "换房":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.换房; break;
                        case "更改入住标准":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.更改入住标准; break;
                        case "团队":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.团队; break;
                        case "更改客人信息":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.更改客人信息; break;
                        case "更改房价":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.更改房价; break;
                        case "更改订单所属":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.更改订单所属; break;
                        case "联房":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.联房; break;
                        case "退出联房":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.退出联房; break;
                        case "退出团队":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.退出团队; break;
                        case "零消费退房":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.零消费退房; break;
                        case "取消自动计费":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.取消自动计费; break;
                        case "更改订单备注":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.更改订单备注; break;
                        case "修改OTA订单号":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.修改OTA订单号; break;
                        // 房卡续时 is filed under order changes with digit 3, not under 门锁日志 with
                        // digit 9.
                        case "房卡续时":
                            busZNH = Constants.LogType.Y.ToString() + 3 + "-" + (int)Constants.OrderYdLog.房卡续时; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.V); break;
                    }
                    break;
                // Category digit 6, with the default number taken from LogType.U.
                case "其他":
                    switch (smallbusinestype)
                    {
                        // The reverse method orders this group differently, with 交班 at Y6-0 and 中介
                        // at Y6-3; the numbers appended here come from the Constants.Other enum.
                        case "中介":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.中介; break;
                        case "会员":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.会员; break;
                        case "单位":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.单位; break;
                        case "交班":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.交班; break;
                        // 账套撤销结账 sits under 其他 with digit 6, apart from 撤销结账 under 账务日志.
                        case "账套撤销结账":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.账套撤销结账; break;
                        case "修改接单员":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.修改接单员; break;
                        case "房管":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.房管; break;
                        case "修改备注":
                            busZNH = Constants.LogType.Y.ToString() + 6 + "-" + (int)Constants.Other.修改备注; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.U); break;
                    }
                    break;
                // Category digit 7, with the default number taken from LogType.T.
                case "会员日志":
                    switch (smallbusinestype)
                    {
                        // Six sub-types, each appending its MemberLog number after "Y7-".
                        case "制会员卡":
                            busZNH = Constants.LogType.Y.ToString() + 7 + "-" + (int)Constants.MemberLog.制会员卡; break;
                        case "补会员卡":
                            busZNH = Constants.LogType.Y.ToString() + 7 + "-" + (int)Constants.MemberLog.补会员卡; break;
                        case "会员充值":
                            busZNH = Constants.LogType.Y.ToString() + 7 + "-" + (int)Constants.MemberLog.会员充值; break;
                        case "会员注销":
                            busZNH = Constants.LogType.Y.ToString() + 7 + "-" + (int)Constants.MemberLog.会员注销; break;
                        case "会员挂失":
                            busZNH = Constants.LogType.Y.ToString() + 7 + "-" + (int)Constants.MemberLog.会员挂失; break;
                        case "会员恢复":
                            busZNH = Constants.LogType.Y.ToString() + 7 + "-" + (int)Constants.MemberLog.会员恢复; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.T); break;
                    }
                    break;
                // Category digit 8 with only two sub-types; 撤销退房, which the reverse method knows
                // as Y8-2, falls to the default with LogType.S.
                case "离店日志":
                    switch (smallbusinestype)
                    {
                        case "走结结算":
                            busZNH = Constants.LogType.Y.ToString() + 8 + "-" + (int)Constants.LdLog.走结结算; break;
                        case "反结账":
                            busZNH = Constants.LogType.Y.ToString() + 8 + "-" + (int)Constants.LdLog.反结账; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.S); break;
                    }
                    break;
                // Category digit 9, with the default number taken from LogType.R.
                case "门锁日志":
                    switch (smallbusinestype)
                    {
                        // 续住制卡 and the other lock sub-types share digit 9; the number after the
                        // dash comes from Constants.LockLog.
                        case "续住制卡":
                            busZNH = Constants.LogType.Y.ToString() + 9 + "-" + (int)Constants.LockLog.续住制卡; break;
                        case "门锁清卡":
                            busZNH = Constants.LogType.Y.ToString() + 9 + "-" + (int)Constants.LockLog.门锁清卡; break;
                        case "新发卡":
                            busZNH = Constants.LogType.Y.ToString() + 9 + "-" + (int)Constants.LockLog.新发卡; break;
                        case "预定提前发卡":
                            busZNH = Constants.LogType.Y.ToString() + 9 + "-" + (int)Constants.LockLog.预定提前发卡; break;
                        case "临时制卡":
                            busZNH = Constants.LogType.Y.ToString() + 9 + "-" + (int)Constants.LockLog.临时制卡; break;
                        default:
                            busZNH = Constants.LogType.Y.ToString() + Convert.ToString((int)Constants.LogType.R); break;
                    }
                    break;
                // Unknown category: a plain "0" with no "Y" prefix, which
                // GetBusinesstypeByChinesse turns into 预订's name.
                default:
                    busZNH = Convert.ToString(0);
                    break;
            }
            // The result is "0", a dashed code such as "Y3-" plus a number, or "Y" directly
            // followed by a LogType number.
            return busZNH;
        }
        /// <summary>
        /// 转换为用中文显示
        /// </summary>
        public static string GetBusinesstypeByChinesse(string smallbusinesstype)
        {
            // Starts empty, but every path, default included, assigns an enum name, so the method
            // never returns an empty string.
            string busZNH = string.Empty;
            // Only these exact dashed codes are recognised; leading or trailing spaces, a
            // lowercase "y", and the dash-less codes from GetBusinesstype's default branches all
            // reach default.
            switch (smallbusinesstype)
            {
                // This group starts at Y1-1; there is no Y1-0 entry, and 预订 itself is returned
                // only by the default branch.
                case "Y1-1":
                    // ToString on an enum member yields its identifier, so the result is the
                    // Chinese sub-type name itself.
                    busZNH = Constants.YdddLog.取消预订.ToString(); break;
                case "Y1-2":
                    busZNH = Constants.YdddLog.修改预订.ToString(); break;
                case "Y1-3":
                    busZNH = Constants.YdddLog.预订排房.ToString(); break;
                case "Y1-4":
                    busZNH = Constants.YdddLog.预订账务.ToString(); break;
                case "Y1-5":
                    busZNH = Constants.YdddLog.确认预定.ToString(); break;
                case "Y1-6":
                    busZNH = Constants.YdddLog.拒绝预定.ToString(); break;
                case "Y1-7":
                    busZNH = Constants.YdddLog.NoShow.ToString(); break;

                // There is no Y2-3 entry, so that code reads back as 预订.
                case "Y2-0":
                    busZNH = Constants.Rzddlog.直接入住.ToString(); break;
                case "Y2-1":
                    busZNH = Constants.Rzddlog.团队入住.ToString(); break;
                case "Y2-2":
                    busZNH = Constants.Rzddlog.预订入住.ToString(); break;
                // For a round trip, the Rzddlog numbers that GetBusinesstype appends must equal
                // these literal suffixes, 4 to 7 here.
                case "Y2-4":
                    busZNH = Constants.Rzddlog.OTA去哪儿入住.ToString(); break; 
                case "Y2-5":
                    busZNH = Constants.Rzddlog.艺龙入住.ToString(); break;
                case "Y2-6":
                    busZNH = Constants.Rzddlog.携程入住.ToString(); break;
                case "Y2-7":
                    busZNH = Constants.Rzddlog.携程闪住.ToString(); break;

                // Sixteen codes, Y3-0 to Y3-15; the last, 更改价格码, has no matching case in
                // GetBusinesstype.
                case "Y3-0":
                    busZNH = Constants.OrderYdLog.续住.ToString(); break;
                case "Y3-1":
                    busZNH = Constants.OrderYdLog.换房.ToString(); break;
                case "Y3-2":
                    busZNH = Constants.OrderYdLog.更改房价.ToString(); break;
                case "Y3-3":
                    busZNH = Constants.OrderYdLog.更改订单所属.ToString(); break;
                case "Y3-4":
                    busZNH = Constants.OrderYdLog.更改客人信息.ToString(); break;
                case "Y3-5":
                    busZNH = Constants.OrderYdLog.更改入住标准.ToString(); break;
                case "Y3-6":
                    busZNH = Constants.OrderYdLog.联房.ToString(); break;
                case "Y3-7":
                    busZNH = Constants.OrderYdLog.团队.ToString(); break;
                case "Y3-8":
                    busZNH = Constants.OrderYdLog.退出联房.ToString(); break;
                case "Y3-9":
                    busZNH = Constants.OrderYdLog.退出团队.ToString(); break;
                case "Y3-10":
                    busZNH = Constants.OrderYdLog.零消费退房.ToString(); break;
                case "Y3-11":
                    busZNH = Constants.OrderYdLog.取消自动计费.ToString(); break;
                case "Y3-12":
                    busZNH = Constants.OrderYdLog.更改订单备注.ToString(); break;
                case "Y3-13":
                    busZNH = Constants.OrderYdLog.修改OTA订单号.ToString(); break;
                case "Y3-14":
                    busZNH = Constants.OrderYdLog.房卡续时.ToString(); break;
                case "Y3-15":
                    busZNH = Constants.OrderYdLog.更改价格码.ToString(); break;
                // Three codes only; any other Y4 code reads back as 预订.
                case "Y4-0":
                    busZNH = Constants.ZwLog.押金.ToString(); break;
                case "Y4-1":
                    busZNH = Constants.ZwLog.收款结算.ToString(); break;
                case "Y4-2":
                    busZNH = Constants.ZwLog.撤销结账.ToString(); break; 
                // Here Y5-0 names 结账退房 and Y5-1 names 走结; the order comes from these literals, not
                // from the order of the cases in GetBusinesstype.
                case "Y5-0":
                    busZNH = Constants.TfLog.结账退房.ToString(); break;
                case "Y5-1":
                    busZNH = Constants.TfLog.走结.ToString(); break;
                case "Y5-2":
                    busZNH = Constants.TfLog.OTA去哪儿退房.ToString(); break; 
                case "Y5-3":
                    busZNH = Constants.TfLog.艺龙退房.ToString(); break; 
                case "Y5-4":
                    busZNH = Constants.TfLog.携程退房.ToString(); break; 
              
                // There is no Y6-6 entry, so that code reads back as 预订; the group continues at
                // Y6-7.
                case "Y6-0":
                    busZNH = Constants.Other.交班.ToString(); break;
                case "Y6-1":
                    busZNH = Constants.Other.会员.ToString(); break;
                case "Y6-2":
                    busZNH = Constants.Other.单位.ToString(); break;
                case "Y6-3":
                    busZNH = Constants.Other.中介.ToString(); break;
                case "Y6-4":
                    busZNH = Constants.Other.账套撤销结账.ToString(); break;
                case "Y6-5":
                    busZNH = Constants.Other.修改接单员.ToString(); break;
                  
                case "Y6-7":
                    busZNH = Constants.Other.房管.ToString(); break;
                case "Y6-8":
                    busZNH = Constants.Other.修改备注.ToString(); break; 

                // Y7 codes run from Y7-0 to Y7-5, in the same order as the cases in
                // GetBusinesstype.
                case "Y7-0":
                    busZNH = Constants.MemberLog.制会员卡.ToString(); break;
                case "Y7-1":
                    busZNH = Constants.MemberLog.补会员卡.ToString(); break;
                case "Y7-2":
                    busZNH = Constants.MemberLog.会员充值.ToString(); break;
                case "Y7-3":
                    busZNH = Constants.MemberLog.会员注销.ToString(); break;
                case "Y7-4":
                    busZNH = Constants.MemberLog.会员挂失.ToString(); break;
                case "Y7-5":
                    busZNH = Constants.MemberLog.会员恢复.ToString(); break;

                // Y8-2 maps to 撤销退房, a sub-type GetBusinesstype never matches.
                case "Y8-0":
                    busZNH = Constants.LdLog.走结结算.ToString(); break; 
                case "Y8-1":
                    busZNH = Constants.LdLog.反结账.ToString(); break; 
                      case "Y8-2":
                    busZNH = Constants.LdLog.撤销退房.ToString(); break;
                // Five lock codes, Y9-0 to Y9-4, one for each of the five 门锁日志 sub-types in
                // GetBusinesstype.
                case "Y9-0":
                    busZNH = Constants.LockLog.续住制卡.ToString(); break;
                case "Y9-1":
                    busZNH = Constants.LockLog.门锁清卡.ToString(); break;
                case "Y9-2":
                    busZNH = Constants.LockLog.新发卡.ToString(); break;
                case "Y9-3":
                    busZNH = Constants.LockLog.预定提前发卡.ToString(); break;
                case "Y9-4":
                    busZNH = Constants.LockLog.临时制卡.ToString(); break; 

                // Null, empty, "0" and any unlisted code all return 预订's name, so a result of 预订
                // cannot be told apart from a failed lookup.
                default:
                    busZNH = Constants.YdddLog.预订.ToString(); break;
            }
            return busZNH;
        }

    }
}
