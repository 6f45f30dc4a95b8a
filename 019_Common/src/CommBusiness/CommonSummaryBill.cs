/*
 * Builds the print model for a consolidated guest or team bill from an order query model. It asks
 * the hotel service for a print data source keyed by bill kind, and stops with null when that
 * source is marked not printable. It then folds the related orders into space-separated room and
 * price strings, turns each account entry into a labelled bill line, and collapses those lines by
 * room and business item. Totals, hotel contact details, the current user as cashier and the
 * latest invoice time are written onto the returned model, with hotel and user read from the
 * static User accessors.
 */
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace Common.CommBusiness
{
   public class CommonSummaryBill
    {
        /// <summary>
        /// Returns null when the service says the bill cannot print, so callers must check for null
        /// before printing.
        /// </summary>
        public static TeamSummarizingPrintModelS GetTeamSummary(OrderQueryModel ao)
        {
            decimal totalIncome, totalExspend;
            TeamSummarizingPrintModelS teamModels = new TeamSummarizingPrintModelS();

            //打印
            if (ao.GroupMarkName == "团队")
            {
                // Team orders ("团队") request the TEAMZHZD data source; every other group mark uses
                // ZHZD.
                teamModels = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "TEAMZHZD");
            }
            else
            {
                teamModels = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "ZHZD");
            }

            // A CanPrint of 0 stops here, before any account data is processed.
            if (teamModels.CanPrint == 0)
                return null;

            //处理多房
            string roomNo = "";
            string roomprice = "";
            DateTime? invoicTime = null;
            // Only related orders with a room number contribute. invoicTime ends up as the latest
            // non-null InvoicTime among them: times 09:00, null, 11:00 yield 11:00.
            foreach (var item in ao.RelaOrdersList)
            {
                if (item.RoomNumber != null)
                {
                    roomNo += " " + item.RoomNumber;
                    roomprice += " " + (item.UOrder as NormalTUOrderModel).Price;
                    if (invoicTime == null)
                    {
                        invoicTime = item.InvoicTime;
                    }
                    else
                    {
                        if (item.InvoicTime != null && item.InvoicTime > invoicTime)
                        {
                            invoicTime = item.InvoicTime;
                        }
                    }
                }
            }
            // Each piece was prefixed with a space, so trimming drops the leading one: " 101 102"
            // becomes "101 102".
            roomNo = roomNo.Trim();
            roomprice = roomprice.Trim();
            var accountlist = ao.ThAccountsList.ToList();
            totalIncome = 0;
            totalExspend = 0;
            string businessname = "";
            decimal xjtk = 0;
            List<BillInfoS> billInfoListS = new List<BillInfoS>();
            List<BillInfoS> midBillInfoListS = new List<BillInfoS>();
            var relatedNoList = new List<string>();
            // Every account entry becomes one line in midBillInfoListS. businessname is shared
            // across iterations, but the checks below assign it for each entry before it is used.
            accountlist.ForEach(a =>
            {              
                if (a.BusinessType.Contains("YW-JS-YJ"))
                {
                    // Income sums entries whose type contains YW-JS-YJ, treating a null Money as
                    // 0.
                    totalIncome = totalIncome + (a.Money ?? 0);
                }
                if (a.BusinessType.Contains("YW-SR-FF"))
                {
                    businessname = "房费";
                    totalExspend = totalExspend + a.Money.Value;
                }
                // YW-SR-XF-PC also contains YW-SR-XF, so it is excluded here; otherwise
                // compensation would be counted twice, once under goods.
                if (a.BusinessType.Contains("YW-SR-XF") && !a.BusinessType.Contains("YW-SR-XF-PC"))
                {
                    businessname = "商品";
                    totalExspend = totalExspend + a.Money.Value;
                }
                if (a.BusinessType.Contains("YW-SR-XF-PC"))
                {
                    businessname = "赔偿";
                    totalExspend = totalExspend + a.Money.Value;
                }
                if (a.BusinessType == "YW-JS-TK-XJ")
                {
                    xjtk = xjtk + a.Money.Value;
                }
                // Types other than room fee and consumption keep the account's own BusinessName as
                // the line label.
                if (!a.BusinessType.Contains("YW-SR-FF") && !a.BusinessType.Contains("YW-SR-XF") )
                {
                    businessname = a.BusinessName;
                }
               
                // Days uses 0 when RoomNightNo is null.
                var bs = new BillInfoS
                {
                    RoomNo = a.RoomNo,
                    BusinessItem = businessname,
                    Count = a.Num.ToString(),
                    Payment = a.Money,
                    Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd"),
                    Days = a.RoomNightNo ?? 0
                };
                midBillInfoListS.Add(bs);
                relatedNoList.Add(a.Id.ToString());
            });

            // Collapses lines that share a room and label. count is the number of entries, not the
            // sum of Num: two 房费 entries for room 101 of 200 with one night each give Count "2",
            // Payment 400, Days 2.
            var midBillInfoGroup = from x in midBillInfoListS
                                   group x by new { x.RoomNo,x.BusinessItem } into h
                                   select new
                                   {
                                       roomno = h.Key.RoomNo,
                                       business = h.Key.BusinessItem,
                                       count = h.Count(),
                                       money = h.Sum(l => l.Payment),
                                       days = h.Sum(l => l.Days),
                                   };

            // Grouped lines carry no Time, since one group can merge entries from different dates.
            midBillInfoGroup.ToList().ForEach(a =>
            {
                var bs = new BillInfoS
                {
                    RoomNo = a.roomno,
                    BusinessItem = a.business,
                    Count = a.count.ToString(),
                    Payment = a.money,
                    Time = null,
                    Days = a.days
                };
                billInfoListS.Add(bs);
            });
         
            // For a team bill with an empty RoomNumber, entries with an empty RoomNo are grouped
            // again by label alone and appended after the room-level lines.
            if (ao.GroupMarkName == "团队" && ao.RoomNumber == "")
            {
                midBillInfoListS = midBillInfoListS.Where(h => h.RoomNo == "").ToList();

                var midBillInfoGroup1 = from x in midBillInfoListS
                                       group x by new { x.BusinessItem } into h
                                       select new
                                       {
                                           business = h.Key.BusinessItem,
                                           count = h.Count(),
                                           money = h.Sum(l => l.Payment),
                                           days = h.Sum(l => l.Days),
                                       };

                midBillInfoGroup1.ToList().ForEach(a =>
                {
                    var bs = new BillInfoS
                    {
                        BusinessItem = a.business,
                        Count = a.count.ToString(),
                        Payment = a.money,
                        Time = null,
                        Days = a.days
                    };
                    billInfoListS.Add(bs);
                });
            }


            var hotelModel = User.GetHotel();

            var userModel = User.GetUser();

            teamModels.TeamName = ao.Name;
            teamModels.Customer = ao.UOrder.Name;
            teamModels.ConsumeList = billInfoListS;
            teamModels.BillNo = ao.OrderNo;
            teamModels.BookTel = hotelModel.ReserveTel;
            teamModels.Address = hotelModel.Address;
            teamModels.Cashier = userModel.Name;
            teamModels.TotalReceipts = totalIncome.ToString();
            teamModels.TotalConsumption = totalExspend.ToString();
            teamModels.RoomNoList = roomNo;
            teamModels.Roomprice = roomprice;
            // Falls back to the current time when no related order had an invoice time.
            teamModels.BillTime = invoicTime ?? System.DateTime.Now;
            teamModels.OrderRemark = ((NormalTUOrderModel)ao.UOrder).Remark;

            return teamModels;
        }
    }
}
