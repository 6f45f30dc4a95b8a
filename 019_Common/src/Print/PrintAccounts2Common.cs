/*
 * Builds the detail-bill print model for a set of selected account entries. MXSelectedPrint is the
 * entry point. It loads a print template from the hotel service according to the order's group
 * marks and fills header fields from order, member and hotel data. It then filters adjustment
 * entries, totals them with GetSelectedAccoutsBalance, and passes the list and totals to
 * SolveAccForDoc, which builds the printable rows. SetCustomerNewInfor supplies the customer
 * header line, while FilterAccountsByST and IsRemovePartAcc are standalone list filters. Lookups
 * go through the static ServiceConnect connections and the current user's hotel code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model;
using Model.UserModels;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;
using Common.CommBusiness;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace Common.Print
{
    /// <summary>
    /// Holds no state of its own; each method works only on its arguments and on service lookups.
    /// </summary>
    public static class PrintAccounts2Common
    {
        /// <summary>
        /// 账单打印，绑定数据
        /// </summary>
        public static void SolveAccForDoc(List<Accounts> accList, DetailBillPrintModelS detailBillPrintModelS, decimal zxf, decimal zsk, decimal balance)
        {
            // The local customized list type picks the row layout. Only "PrintJH", together with a
            // template DocType of "MXZD", switches to the condensed layout below.
            string local = LocalConfigProperties.GetLocalSettingCustomizedListType();

            // Loaded once so that each entry's creator id can be mapped to a display name. Ids
            // without a matching user are printed as stored.
            ObservableCollection<THUser> users = CommonFun.GetAllUserByHotel();
            // Entry ids are added in the same order as the rows, so DataID and BillInfoList stay
            // index-aligned.
            List<string> dateId = new List<string>();
            List<BillInfoS> billInfoLists = new List<BillInfoS>();
            bool isJH = false;
            if (!string.IsNullOrEmpty(local) && "PrintJH".Equals(local) && detailBillPrintModelS.DocType.Equals("MXZD"))
            {
                isJH = true;
            }
            if (!isJH)
            {
                // Entries of type YW-JS-GZ-GFC are left off the printed rows in both layouts,
                // though GetSelectedAccoutsBalance still counts them through DGF.
                accList.Where(x=>x.BusinessType != "YW-JS-GZ-GFC").ToList().ForEach(a =>
                {
                    string CreaterName = a.Creater;
                    var user = users.Where(x => x.UserId == CreaterName).FirstOrDefault();
                    if (user != null)
                    {
                        CreaterName = user.Name;
                    }
                    // Money and ConsumeTime are read through .Value, so each entry is expected to
                    // carry both.
                    BillInfoS b = new BillInfoS
                    {
                        BusinessDetails = a.BusinessDetail,
                        BusinessItem = a.BusinessName,
                        Count = a.Num.ToString(),
                        Money = a.Money.Value.ToString("0.00"),
                        Operator = CreaterName,
                        RoomNo = a.RoomNo,
                        Time = a.ConsumeTime.Value.ToString(),
                        BusinessType = a.BusinessType,
                    };
                    // The test uses Contains, not equality. Every income subtype fills SRPayment
                    // and every settlement subtype fills JSPayment; a type matching neither leaves
                    // both unset.
                    if (a.BusinessType.Contains("YW-SR"))
                    {
                        b.SRPayment = a.Money;
                    }
                    if (a.BusinessType.Contains("YW-JS"))
                    {
                        b.JSPayment = a.Money;
                    }

                    // Replaces the culture-dependent time text set in the initializer with a full
                    // timestamp.
                    b.Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    billInfoLists.Add(b);
                    dateId.Add(a.Id.ToString());
                });
            }
            else if ("PrintJH".Equals(local))
            {
                // Keyed by check-in number; it is consulted before the companion lookup below.
                Dictionary<string, string> NoRoomAndOu = new Dictionary<string, string>();
                accList.Where(x => x.BusinessType != "YW-JS-GZ-GFC").ToList().ForEach(a =>
                {
                    string CreaterName = a.Creater;
                    var user = users.Where(x => x.UserId == CreaterName).FirstOrDefault();
                    if (user != null)
                    {
                        CreaterName = user.Name;
                    }
                    BillInfoS b = new BillInfoS
                    {
                        BusinessDetails = a.BusinessDetail,
                        BusinessItem = a.BusinessName,
                        Count = a.Num.ToString(),
                        Money = a.Money.Value.ToString("0.00"),
                        Operator = CreaterName,
                        RoomNo = a.RoomNo,
                        Time = a.ConsumeTime.Value.ToString(),
                        BusinessType = a.BusinessType,
                    };
                    if (a.BusinessType.Contains("YW-SR"))
                    {
                        b.SRPayment = a.Money;
                    }
                    if (a.BusinessType.Contains("YW-JS"))
                    {
                        b.JSPayment = a.Money;
                    }
                    // Rooms are labelled with the entry's guest name and, when one is found, a
                    // companion's name. For example, room 801 with guest A and companion B prints
                    // as "801(A,B)". Entries with an empty room number keep their original label.
                    if (!string.IsNullOrEmpty(a.RoomNo))
                    {
                        string OperName = string.Empty;
                        if (NoRoomAndOu.ContainsKey(a.No))
                        {
                            OperName = NoRoomAndOu[a.No];
                        }
                        else
                        {
                            // Makes one service call per roomed entry whose check-in number is not
                            // in the dictionary; only the first companion returned is shown.
                            ObservableCollection<TUTogether> together = ServiceConnect.UserConnect.SearchUTogether(new TUTogether() { CheckInNo = a.No });
                            if (together.Count > 0)
                            {
                                OperName = together[0].Name;
                            }
                        }
                        if (OperName.Length > 0)
                        {
                            b.RoomNo = a.RoomNo + "(" + a.Name + "," + OperName + ")";
                        }
                        else
                        {
                            b.RoomNo = a.RoomNo + "(" + a.Name + ")";
                        }
                    }
                    // For room-fee entries posted by "System", the detail text up to its first
                    // space replaces the detail when that prefix is longer than six characters.
                    // For example, "ABCDEFG xyz" becomes "ABCDEFG过房费". A detail with no space, or
                    // one that starts with a space, is left unchanged.
                    if (a.BusinessType.Contains("YW-SR-FF") && "System".Equals(a.Creater))
                    {
                        string temp = a.BusinessDetail;
                        if (temp.IndexOf(' ') > 0)
                        {
                            temp = temp.Substring(0, temp.IndexOf(' ')).Trim();
                            if (temp.Length > 6)
                            {
                                b.BusinessDetails = temp + "过房费";
                            }
                        }
                    }
                    // This layout uses a shorter timestamp with a two-digit year.
                    b.Time = a.ConsumeTime.Value.ToString("yy/MM/dd HH:mm");
                    billInfoLists.Add(b);
                    dateId.Add(a.Id.ToString());
                });
                // Only the first unit on-account entry decides the Address line, which here
                // replaces the hotel address set by MXSelectedPrint. With no such entry, or no
                // matching protocol unit, Address is left empty.
                Accounts gfGf = accList.Where(x => x.BusinessType == "YW-JS-GZ-DW").FirstOrDefault();
                detailBillPrintModelS.Address = string.Empty;
                if (gfGf != null)
                {
                    TUProtocolUnit unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = gfGf.CustomAccNo }).FirstOrDefault();
                    if (unit != null)
                    {
                        detailBillPrintModelS.Address = unit.Name;
                    }
                }
                // balance arrives as the negated Ye from GetSelectedAccoutsBalance. A negative
                // value therefore means receipts exceed charges and money is due back.
                if (balance < decimal.Zero)
                {
                    detailBillPrintModelS.BalanceMark = "应退";
                }
                else
                {
                    detailBillPrintModelS.BalanceMark = "应收";
                }
                // These four sums treat a null Money as zero; the refund sum matches any YW-JS-TK-
                // subtype.
                detailBillPrintModelS.FreeMoney = accList.Where(x => x.BusinessType.Equals("YW-JS-MD")).Sum(y => y.Money ?? 0);
                detailBillPrintModelS.RefundMoney = accList.Where(x => x.BusinessType.Contains("YW-JS-TK-")).Sum(y => y.Money ?? 0);
                detailBillPrintModelS.VipMoney = accList.Where(x => x.BusinessType.Equals("YW-JS-SK-HYK")).Sum(y => y.Money ?? 0);
                detailBillPrintModelS.OnAccount = accList.Where(x => x.BusinessType.Equals("YW-JS-GZ-DW") || x.BusinessType.Equals("YW-JS-GZ-ZJ")).Sum(y => y.Money ?? 0);
                // The refund total is stored with its sign flipped.
                detailBillPrintModelS.RefundMoney = -detailBillPrintModelS.RefundMoney;
                // Because RefundMoney is now negated, subtracting it adds the raw refund sum back.
                // Example: zsk 1000, free 50, refunds 100 (RefundMoney -100), member card 200 and
                // on-account 300 give 1000 - 50 + 100 - 200 - 300 = 550.
                zsk = zsk - detailBillPrintModelS.FreeMoney - detailBillPrintModelS.RefundMoney - detailBillPrintModelS.VipMoney; //减去免单、退款、会员卡支付
                zsk = zsk - detailBillPrintModelS.OnAccount; //减去挂账金额
                // Only this layout overwrites TotalReceipts; the other layout keeps the value the
                // caller set.
                detailBillPrintModelS.TotalReceipts = Math.Round(zsk, 2).ToString("0.00");
            }
            // Both lists are assigned in either layout, replacing what the template held. An empty
            // account list yields empty lists.
            detailBillPrintModelS.DataID = dateId;
            detailBillPrintModelS.BillInfoList = billInfoLists;
        }

        /// <summary>
        /// 设置打印账单抬头消息
        /// </summary>
        /// <param name="ao">账户信息</param>
        /// <param name="member">会员卡信息</param>
        /// <returns></returns>
        public static string SetCustomerNewInfor(OrderAccountsModel ao, TUMember member)
        {
            try
            {
                // The header text is chosen by market type. KYSK returns the order name, KYHY
                // builds "guest | card | member type", KYZJ and KYDW return the agency and unit
                // names, and any other type yields an empty string.
                if (ao.MarketType == Constants.KYSK)
                {
                    return ao.Name;
                }
                else if (ao.MarketType == Constants.KYHY)
                {
                    string memberTypeName = "";
                    // member must be non-null on this path. Its MemberType code looks up the type
                    // name, which stays empty when no type matches; the guest is found by the
                    // member's ArchivesNo.
                    TUMemberType memberType = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = member.MemberType }).FirstOrDefault();
                    if (memberType != null)
                    {
                        memberTypeName = memberType.TypeName;
                    }
                    TUGuest guest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = member.ArchivesNo }).FirstOrDefault();

                    // Example: guest "A", card "C01" and type "Gold" give "A | C01 | Gold".
                    return guest.Name + " | " + ao.CardNo + " | " + memberTypeName;
                }
                else if (ao.MarketType == Constants.KYZJ)
                {
                    return ao.MediName;
                }
                else if (ao.MarketType == Constants.KYDW)
                {
                    return ao.UnitName;
                }
                else return "";
            }
            catch (Exception)
            {
                // The plain throw keeps the original stack, so callers see the lookup's exception
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// 账户发生了合账，分折或者转账（针对中式账单）
        /// </summary>
        /// <param name="accounts">账户集合</param>
        /// <returns></returns>
        public static List<Accounts> FilterAccountsByST(List<Accounts> accounts)
        {
            // Keeps only entries whose transfer, split and merge states are each something other
            // than "0" or "1". A null state passes the test, and an empty input gives an empty
            // list.
            return accounts.Where(p => p.TransferState != "0" && p.TransferState != "1"
            && p.SplitState != "0" && p.SplitState != "1" && p.MergeState != "0" && p.MergeState != "1"
            ).ToList();
        }

        #region 读取本地配置，当打印中式账单时，判断是否按配置删除数据（部分结账账单）
        /// <summary>
        /// 判断是否需要删除部分结账账单
        /// </summary>
        /// <param name="acclist"></param>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public static List<Accounts> IsRemovePartAcc(List<Accounts> acclist, string hotelcode, bool isZQB = false)
        {
            try
            {
                // With the default isZQB of false, the input list is returned as is.
                if (isZQB)
                {
                    string partstr = "(部分结账)";
                    // The hotel constant is queried only when at least one entry's detail text
                    // contains the partial-settlement marker.
                    if (acclist.Any(x => x.BusinessDetail.Contains(partstr)))
                    {
                        THSysConstant bypyz = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "P-ZDTMDY", HotelCode = hotelcode }).FirstOrDefault();
                        // Removal needs the P-ZDTMDY constant for this hotel with FirstValue "1";
                        // a missing constant keeps every entry. The filtered result is a new list,
                        // while the other paths return the caller's own instance.
                        if (bypyz != null && bypyz.FirstValue == "1")
                        {
                            return acclist.Where(x => !x.BusinessDetail.Contains(partstr)).ToList();
                        }
                    }
                }
                return acclist;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 计算出列表中选中账户的应收和应付金额
        /// </summary>
        public static AccountStatistics GetSelectedAccoutsBalance(List<Accounts> accountsList)
        {

            // Each accumulator is nullable but starts at zero, and every update falls back to
            // zero, so none becomes null. Of the accumulators, only XJ, YJ, medi and unit are
            // returned directly; the rest feed the derived totals or are not used in the result.
            decimal? YS = 0;
            decimal? sk = 0, XJ = 0, YJ = 0, YSQ = 0, HYDB = 0, CZ = 0, TK = 0, medi = 0;
            decimal? ST = 0, unit = 0, OtherReve = 0, ZQB = 0, BX = 0, JF = 0, KS = 0, Mark = 0, DYJ = 0, dg = 0, DGF = 0, THIRD = 0;
            foreach (var account in accountsList)
            {
                //应付项
                switch (account.BusinessType)
                {
                    // Room-fee income subtypes sum into YS, which is part of total consumption.
                    case "YW-SR-FF-QRZ":
                    case "YW-SR-FF-BRZ":
                    case "YW-SR-FF-ZD":
                    case "YW-SR-FF-FFZK":
                    case "YW-SR-FF-JCF":
                    case "YW-SR-FF-NOSHOW":
                        // A null Money counts as zero. Each total is rounded to two decimals after
                        // every entry.
                        YS = Math.Round(((YS + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    // Other consumption subtypes sum into XJ. XJ is returned as Sp and also feeds
                    // total consumption.
                    case "YW-SR-XF-KFB":
                    case "YW-SR-XF-PC":
                    case "YW-SR-XF-HY":
                    case "YW-SR-XF-DH":
                    case "YW-SR-XF-KL":
                    case "YW-SR-XF-QT":
                        XJ = Math.Round(((XJ + (account.Money ?? 0)) ?? decimal.Zero), 2); ;
                        break;
                    case "YW-SR-XF-CY":
                        TK = Math.Round(((TK + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        XJ = Math.Round(((XJ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    // Refunds reduce their payment channel: cash refunds come off sk and bank-card
                    // refunds come off ST.
                    case "YW-JS-TK-XJ":
                        sk = Math.Round(((sk - (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-TK-YHK":
                        ST = Math.Round(((ST - (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;

                    // Deposits are counted twice. They count once in their payment channel, which
                    // is part of receipts, and once in YJ, which is reported as ExistDeposit.
                    case "YW-JS-YJ-XJ":
                        sk = Math.Round(((sk + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        YJ = Math.Round(((YJ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;

                    case "YW-JS-YJ-YHK":
                        ST = Math.Round(((ST + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        YJ = Math.Round(((YJ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;

                    // YSQ, AliYSQ and HYDB deposit entries add only to YJ and their own
                    // accumulators. None of those is part of receipts, so these entries leave the
                    // balance unchanged.
                    case "YW-JS-YJ-YSQ":
                    case "YW-JS-YJ-AliYSQ":
                        YSQ = Math.Round(((YSQ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        YJ = Math.Round(((YJ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;

                    case "YW-JS-YJ-HYDB":
                        HYDB = Math.Round(((HYDB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        YJ = Math.Round(((YJ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;

                    case "YW-JS-SK-XJ":
                        sk = Math.Round(((sk + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;

                    case "YW-JS-SK-YHK":
                        ST = Math.Round(((ST + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;

                    case "YW-JS-SK-HYK":
                        CZ = Math.Round(((CZ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    // The unit and agency on-account types, along with GRR, GFR, YW-JS-MD, ZP, DJJ
                    // and FQ, all add to ZQB, which counts as receipts. The unit and medi totals
                    // are also reported separately.
                    case "YW-JS-GZ-DW":
                        unit = Math.Round(((unit + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-GZ-ZJ":
                        medi = Math.Round(((medi + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-GZ-GRR":
                        DYJ = Math.Round(((DYJ + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    // GRC, GFC and THIRD stay out of receipts. They form otherReceivables, which
                    // is subtracted from the balance.
                    case "YW-JS-GZ-GRC":
                        dg = Math.Round(((dg + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-GZ-GFR":
                        BX = Math.Round(((BX + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-GZ-GFC":
                        DGF = Math.Round(((DGF + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-MD":
                        Mark = Math.Round(((Mark + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-ZP":
                        JF = Math.Round(((JF + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-DJJ":
                        KS = Math.Round(((KS + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-FQ":
                        ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    case "YW-JS-GZ-THIRD":
                        THIRD = Math.Round(((THIRD + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        break;
                    // Any unlisted type lands here. Types with the TK prefix subtract from
                    // OtherReve and ZQB, and every other type, whatever its prefix, adds to them,
                    // so unlisted types count as receipts.
                    default:
                        if (account.BusinessType.StartsWith("YW-JS-SK") || account.BusinessType.StartsWith("YW-JS-YJ") || account.BusinessType.StartsWith("YW-JS-DJ"))
                        {
                            OtherReve = Math.Round(((OtherReve + (account.Money ?? 0)) ?? decimal.Zero), 2);
                            ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);

                        }
                        else if (account.BusinessType.StartsWith("YW-JS-TK"))
                        {
                            OtherReve = Math.Round(((OtherReve - (account.Money ?? 0)) ?? decimal.Zero), 2);
                            ZQB = Math.Round(((ZQB - (account.Money ?? 0)) ?? decimal.Zero), 2);
                        }
                        else
                        {
                            OtherReve = Math.Round(((OtherReve + (account.Money ?? 0)) ?? decimal.Zero), 2);
                            ZQB = Math.Round(((ZQB + (account.Money ?? 0)) ?? decimal.Zero), 2);
                        }

                        break;
                }
            }
            // Example: a room fee of 300 and a cash deposit of 500 give zxf 300, zsk 500,
            // otherReceivables 0 and ye 200. The returned Ye is then -200, so a negative Ye means
            // money is due back to the guest.
            decimal? zxf = Math.Round(((XJ + YS) ?? decimal.Zero), 2);
            decimal? otherReceivables = Math.Round(((dg + DGF + THIRD) ?? decimal.Zero), 2);
            decimal? zsk = Math.Round(((sk + ST + CZ + ZQB) ?? decimal.Zero), 2);
            decimal? ye = Math.Round(((zsk - zxf - otherReceivables) ?? decimal.Zero), 2);
            XJ = Math.Round(XJ ?? decimal.Zero, 2);
            YJ = Math.Round(YJ ?? decimal.Zero, 2);
            medi = Math.Round(medi ?? decimal.Zero, 2);
            unit = Math.Round(unit ?? decimal.Zero, 2);
            // Ye is the negation of receipts minus charges, that is, charges plus other
            // receivables minus receipts.
            return new AccountStatistics
            {
                Zxf = zxf,
                Zsk = zsk,
                Ye = -ye,
                Sp = XJ,
                ExistDeposit = YJ,
                Medi = medi,
                Unit = unit,
                OtherReceivables = otherReceivables,
            };
        }


        #region 返回打印凭证模型
        /// <summary>
        /// 返回打印凭证模型
        /// </summary>
        /// <param name="orderModel"></param>
        /// <param name="selectedAccounts"></param>
        /// <param name="roomsecret"></param>
        /// <returns></returns>
        public static DetailBillPrintModelS MXSelectedPrint(OrderAccountsModel orderModel, List<Accounts> selectedAccounts, short? roomsecret)
        {
            decimal othertotal;
            DetailBillPrintModelS detailBillPrintModelS = new DetailBillPrintModelS();
            // An empty selection returns a blank model without any service calls or totals.
            if (selectedAccounts.Count == 0)
            {
                return detailBillPrintModelS;
            }

            string RoomNolist = "";
            // The template and room list depend on the order's marks. MainMark "1" with GroupMark
            // "2" loads TEAMMXZD and lists the group's rooms; GroupMark "1" loads MXZD and lists
            // related rooms; anything else loads MXZD with the order's own room.
            if (orderModel.MainMark == "1" && orderModel.GroupMark == "2")
            {//散客组
                detailBillPrintModelS = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "TEAMMXZD", null, 0, false, "");
                // PublicPay is the name found through the team's MaleCode. First() throws if the
                // team or its TUMaleModel lookup comes back empty.
                detailBillPrintModelS.PublicPay = orderModel.GroupMark == "2" ? ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel { Code = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = orderModel.RelaCode }).First().MaleCode }).First().Name : null;
                //查询出所有订单明细
                List<TUOrderRela> urelas = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = orderModel.RelaCode }).ToList();
                int age = 0;
                // Each non-main relation adds its room number followed by a space. Relations with
                // InState "3" take the room from current orders; the others take it from history
                // orders matched by check-in number.
                foreach (TUOrderRela rela in urelas)
                {
                    //只取非主房
                    if (rela.MainMark != "1")
                    {
                        if (rela.InState == "3")
                        {
                            TUOrder order = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = rela.OrderNo }).First();
                            RoomNolist += order.RoomNo + " ";
                            age++;
                        }
                        else
                        {
                            TUHistoryOrder horder = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder() { CheckInno = rela.OrderNo }).First();
                            RoomNolist += horder.Roomno + " ";
                            age++;
                        }
                    }
                }
                detailBillPrintModelS.RoomNo = RoomNolist;
                string customerName = orderModel.Name;
                detailBillPrintModelS.ClientName = customerName;
                detailBillPrintModelS.Customer = customerName;
                detailBillPrintModelS.TeamName = customerName;
            }
            else if (orderModel.GroupMark == "1")
            {//普通组
                detailBillPrintModelS = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "MXZD", null, 0, false, "");

                var orders = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder { OrderNo = orderModel.OrderNo });
                // The room list is filled only when more than one order is related, so a single
                // order leaves RoomNo empty.
                if (orders.Count > 1)
                {
                    orders.ToList().ForEach(x =>
                    {
                        RoomNolist += x.UOrder.RoomNo + " ";
                    });
                }
                detailBillPrintModelS.RoomNo = RoomNolist;
            }
            else
            {
                detailBillPrintModelS = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "MXZD", null, 0, false, "");
                detailBillPrintModelS.RoomNo = orderModel.RoomNo;
            }
            string roomIdX = null;
            // These header fields are set for every template. ClientName overwrites the team
            // branch's value with the same order name, and OrderProperty is set to null.
            detailBillPrintModelS.BillNo = orderModel.OrderNo;
            detailBillPrintModelS.OrderProperty = roomIdX;
            detailBillPrintModelS.ClientName = orderModel.Name;
            detailBillPrintModelS.Price = orderModel.Price != null ? orderModel.Price.Value.ToString() : "";
            detailBillPrintModelS.Arrival = orderModel.CheckInTime != null ? orderModel.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm") : null;
            detailBillPrintModelS.Departure = orderModel.OutTime != null ? orderModel.OutTime.Value.ToString("yyyy-MM-dd HH:mm") : null;

            HUser user = User.GetUser();
            THHotel hotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = user.HotelCode }).FirstOrDefault();

            TUMember tumber;
            // Without a member account, an empty TUMember is used so the member reads below don't
            // hit null. A lookup with an unknown account can still return null.
            if (string.IsNullOrWhiteSpace(orderModel.MemberAccNo))
            {
                tumber = new TUMember();
            }
            else
            {
                tumber = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = orderModel.MemberAccNo }).FirstOrDefault();
            }

            detailBillPrintModelS.CustomerNew = SetCustomerNewInfor(orderModel, tumber);

            detailBillPrintModelS.BillNo = orderModel.OrderNo;
            // Card balance and points are shown only for KYHY orders, as "0" when unset; for other
            // market types they are null.
            detailBillPrintModelS.VipCardBalance = orderModel.MarketType == Constants.KYHY ? tumber.ConsumeMoney != null ? tumber.ConsumeMoney.Value.ToString() : "0" : null;
            detailBillPrintModelS.AvailablePoints = orderModel.MarketType == Constants.KYHY ? tumber.RemainPoint != null ? tumber.RemainPoint.Value.ToString() : "0" : null;
            detailBillPrintModelS.Cashier = user.Name;
            detailBillPrintModelS.BookTel = hotel.ReserveTel;
            // SolveAccForDoc may replace this address in its condensed layout.
            detailBillPrintModelS.Address = hotel.Address;

            #region 打印调整
            List<Accounts> baccs = selectedAccounts;

            // The totals and rows below are built from the filtered list, not the raw selection.
            baccs = CommIsPrintChongTiao.IsPrintChongTiao(baccs);//是否显示冲调数据

            AccountStatistics acstat = GetSelectedAccoutsBalance(baccs);

            decimal? zxf = acstat.Zxf, zsk = acstat.Zsk, balance = acstat.Ye;

            #region 
            othertotal = default(decimal);
            // These entries are read through Money.Value, so each must carry an amount.
            baccs.Where(x => x.BusinessType == "YW-JS-GZ-GFR" || x.BusinessType == "YW-JS-GZ-GRC" || x.BusinessType == "YW-JS-GZ-THIRD").ToList().ForEach(
                 a => othertotal += a.Money.Value
                );//挂账/冲减的合计

            // Entries are grouped by type and detail text, and each group adds "detail:sum," to a
            // summary. Settlement groups go to TotalReceiptsDetails unless their type is in the
            // excluded list. GFR, GRC and THIRD groups go to OtherTotalDetails, so GFR appears in
            // both summaries.
            baccs.GroupBy(x => new { x.BusinessType, x.BusinessDetail }).Select(h => new
            {
                business = h.Key.BusinessType,
                businessDetail = h.Key.BusinessDetail,
                NUM = h.Count(),
                money = h.Sum(l => l.Money)
            }).ToList().ForEach(a =>
            {
                if (a.business.Contains("YW-JS"))
                {
                    if (!"YW-JS-YJ-HYDB".Equals(a.business) && !"YW-JS-YJ-YSQ".Equals(a.business) && !"YW-JS-YJ-AliYSQ".Equals(a.business) && !"YW-JS-GZ-THIRD".Equals(a.business) && !"YW-JS-GZ-GFC".Equals(a.business) && !"YW-JS-GZ-GRC".Equals(a.business))
                    {
                        detailBillPrintModelS.TotalReceiptsDetails += a.businessDetail + ":" + a.money.Value + ",";
                    }
                    else if (a.business.Contains("YW-JS-TK"))
                    {
                        detailBillPrintModelS.TotalReceiptsDetails += a.businessDetail + ":" + a.money.Value + ",";
                    }
                }
                if (a.business == "YW-JS-GZ-GFR" || a.business == "YW-JS-GZ-GRC" || a.business == "YW-JS-GZ-THIRD")
                {
                    detailBillPrintModelS.OtherTotalDetails += a.businessDetail + ":" + a.money.Value + ",";
                }

            });


            // TotalSum is the deposit entries minus the room-fee entries; Sum over nullable
            // decimals skips null amounts.
            detailBillPrintModelS.TotalSum = baccs.ToList().Where(c => c.BusinessType.Contains("YW-JS-YJ")).Sum(c => c.Money) - baccs.ToList().Where(c => c.BusinessType.Contains("YW-SR-FF")).Sum(c => c.Money);
            #endregion
            detailBillPrintModelS.OtherTotal = othertotal.ToString();
            detailBillPrintModelS.TotalConsumption = zxf.Value.ToString("0.00");
            detailBillPrintModelS.TotalReceipts = zsk.Value.ToString("0.00");
            // Balance keeps the unformatted decimal text, unlike the two totals above.
            detailBillPrintModelS.Balance = balance.Value.ToString();

            detailBillPrintModelS.CanPrint = 1;
            detailBillPrintModelS.OrderRemark = orderModel.Remark;

            // If roomsecret is 1 or the order is a main room, both prices print as "*". Otherwise
            // TotalPrice is fetched only when the template left it blank: by relation code for
            // GroupMark "1", and by order number for other orders.
            if (roomsecret == 1 || orderModel.MainMark == "1")
            {
                detailBillPrintModelS.Price = "*";
                detailBillPrintModelS.TotalPrice = "*";
            }
            else if (string.IsNullOrWhiteSpace(detailBillPrintModelS.TotalPrice))
            {
                if (orderModel.GroupMark == "1")
                {
                    detailBillPrintModelS.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", orderModel.RelaCode).ToString();
                }
                else
                {
                    detailBillPrintModelS.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(orderModel.OrderNo, "").ToString();
                }
            }


            // Runs last, so it can overwrite the Address and TotalReceipts set above.
            SolveAccForDoc(baccs, detailBillPrintModelS, zxf.Value, zsk.Value, balance.Value);
            #endregion
            return detailBillPrintModelS;
        }
        #endregion
    }
}
