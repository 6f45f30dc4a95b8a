/*
 * Builds and prints a summary checkout bill for the selected single order, joint-room group or
 * team, using the view model's AccountsOrdersList, AccountsOrders, OriThAccountsList and
 * customedPrintFormat. PrintHZZD picks the order record that describes the bill and asks the hotel
 * service for a print model, stopping if it reports CanPrint 0. It then gathers account entries by
 * group mark, drops transferred, split, merged and excluded entries, and turns each remaining
 * entry into a BillInfoS line while summing room charges, cash refunds and deposits. The lines are
 * grouped by flag, header fields are filled from order, hotel, member and team data, and the model
 * goes to a renderer on the UI dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.CommBusiness;
using Common.Utils;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.CommonWindows;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.UserCommon;
using Model;
using Model.HotelModels;
using Model.RoomModels;
using Model.UserModels;
using Telerik.Windows.Controls;
using Input = System.Windows.Input;
using System.Windows.Input;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.Models;
using PrintDocument.DocumentRenderer;
using PrintDocument.PrintModel;
using PrintDocument;
using BillInfo = PrintDocument.PrintModel.BillInfo;
using BillInfoS = MELREVIO.Server.NewModel.Hotel.PrintModel.BillInfoS;
using MELREVIO.Shared;
using MELREVIO.CommonBusiness;
namespace Reception.ViewModel
{
	public partial class AccountsProcessVm : BaseViewModel
	{
		/// <summary>
		/// flag 1 requests the HZZD report codes and groups lines by date and item; flag 2 requests
		/// the ZHZD codes and groups by item and, for PrintBTD, by room. Any other flag calls no
		/// data source and adds no consume lines. An orderNo equal to relaCode means the team
		/// master account rather than one member order.
		/// </summary>
		private void PrintHZZD(int flag, string relaCode, string orderNo)
		{
			// Sum of entries coded YW-JS-GZ-GFR, YW-JS-GZ-GRC or YW-JS-GZ-THIRD; printed as
			// OtherTotal.
			decimal othertatol=0.0m;
			// Sum of entries whose code contains YW-SR-FF; feeds RoomMoney and TotalConsumption.
			decimal roommoney = 0.0m;
            // Sum of YW-JS-TK-XJ entries; printed as both Invoice and OutMoney.
            decimal Xjtk = 0.0m;
            // Sum of entries whose code contains YW-JS-YJ; used as TotalReceipts only on the
            // PrintBTD flag-2 path.
            decimal yj = 0.0m;
			var accorder = new AccountsOrder();
			// The first list item's GroupMark chooses the record, so AccountsOrdersList must hold
			// at least one item or FirstOrDefault yields null and the property read throws.
			if (AccountsOrdersList.FirstOrDefault().GroupMark=="1")
			{
				// For the "全部订单" entry the bill starts from a DeepCopy of item 0 and takes guest
				// and stay fields from item 1, so the list needs at least two items here.
				if (AccountsOrders.Name=="全部订单")
				{
					accorder=Common.Utils.DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(AccountsOrdersList[0]);
					accorder.OrderNo = AccountsOrdersList[1].OrderNo;
					accorder.RoomNo =AccountsOrdersList[1].RoomNo ;
					accorder.RoomCode = AccountsOrdersList[1].RoomCode;
					accorder.ArchivesNo =AccountsOrdersList[1].ArchivesNo ;
					accorder.MemberAccNo =AccountsOrdersList[1].MemberAccNo;
					accorder.Name = AccountsOrdersList[1].Name;
					accorder.CredNo =AccountsOrdersList[1].CredNo ;
					accorder.StandardType = AccountsOrdersList[1].StandardType;
					accorder.Address =AccountsOrdersList[1].Address;
					accorder.Price =AccountsOrdersList[1].Price ;
					accorder.CheckInTime = AccountsOrdersList[1].CheckInTime;
					accorder.DueCheckOutTime =AccountsOrdersList[1].DueCheckOutTime ;
					accorder.Remark =AccountsOrdersList[1].Remark ;
					accorder.MarketType = AccountsOrdersList[1].MarketType;
					accorder.Uname =AccountsOrdersList[1].Uname ;
					accorder.MediName = AccountsOrdersList[1].MediName;
					accorder.CardNo = AccountsOrdersList[1].CardNo;
				}
				else
				{
					accorder = Common.Utils.DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(AccountsOrders);
				}
			}
			else if (AccountsOrdersList.FirstOrDefault().GroupMark=="2")
			{
				if (orderNo!=relaCode)
				{
					// FirstOrDefault gives null when no order has this orderNo; every later read
					// of accorder assumes a match.
					accorder = AccountsOrdersList.Where(p => p.OrderNo == orderNo).FirstOrDefault();
				}
				else
				{ 
					accorder = AccountsOrders;
				}
			}
			else
			{
				accorder = AccountsOrders;
			}
			

			// Team status comes from the chosen record, not from the list head; it selects the
			// TEAM report codes, the item grouping for PrintBTD and the team renderer.
			bool IsTeam = false;
			if (accorder.GroupMark == "2")
			{
				IsTeam = true;
			}


			TeamSummarizingPrintModelS printModelS = new TeamSummarizingPrintModelS();
			if (flag == 1)
			{
				if (IsTeam)
				{
					printModelS = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(relaCode, Common.User.GetUser().HotelCode, "TEAMHZZD");
				}
				else
				{
					printModelS = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(relaCode, Common.User.GetUser().HotelCode, "HZZD");

				}
			}
			else if (flag == 2)
			{
				if (IsTeam)
				{
					printModelS = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(relaCode, Common.User.GetUser().HotelCode, "TEAMZHZD");

				}
				else
				{
					printModelS = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(relaCode, Common.User.GetUser().HotelCode, "ZHZD");
				}
			}
			// A CanPrint of 0 ends the method before any account, hotel or member lookups.
			if (printModelS.CanPrint==0)
			{ 
				
				return;
			}

			// This balance uses every entry in OriThAccountsList before filtering; it becomes
			// Balance unless accorder.Ye is 0.
			accorder.SelectedAccountsBlance = this.GetSelectedAccoutsBalance(OriThAccountsList.ToList()).Ye;
			var user = Common.User.GetUser();
			var hotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel(){HotelCode = user.HotelCode}).FirstOrDefault();
			TUMember memberModel;
			// With no member account an empty TUMember stands in, so the member balance and points
			// print as "0" for KYHY guests.
			if (string.IsNullOrWhiteSpace(accorder.MemberAccNo))
			{
				memberModel = new TUMember();
			}
			else
			{
				memberModel = ServiceConnect.UserConnect.SearchUMember(new TUMember(){AccNo = accorder.MemberAccNo}).FirstOrDefault();
			}
			//相互关联的账单

			//判断该账单的总账务
			var billInfoListS = new List<BillInfoS>();
            var relatedNoList = new List<string>();
			var th = new THAccounts();
			string Orderscoure = null;
			string RoomNolist = null;
            string PriceList = null;
			int count = 0;
			// The team record is fetched for every group mark; it supplies team dates and the
			// public-pay MaleCode.
			var team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = relaCode }).FirstOrDefault();
            switch (accorder.GroupMark)
			{
				// Joint rooms: Zxf and Zsk are summed over all accounts of relaCode, though both
				// are overwritten later from the printed entries.
				case "1":
					{
						th.RelaCode = relaCode;
                        decimal? unionZxf = 0.00m;
                        decimal? unionZsk = 0.00m;
                        // The running totals are nullable, so one entry with a null Zxf or Zsk
                        // makes that whole sum null.
                        ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts { RelaCode = relaCode }).ToList().ForEach(x =>
						  {
							  unionZxf = unionZxf + x.Zxf;
							  unionZsk = unionZsk + x.Zsk;
						  });
						accorder.Zxf = unionZxf;
						accorder.Zsk = unionZsk;

						
						Orderscoure = "联房:" + relaCode;
						//如果是联房并且是分房账务 也算是一个账单
						//判断该账单的总账务	（分房账务也算入其中）
						if (AccountsOrders.Name == "全部订单")
						{
                            var tuOrders = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder { OrderNo = accorder.OrderNo });
							//只用一个订单情况直接退房 联房/团队为一个订单比如一个订单的时候联房则会直接退房 这种情况不求和总账号
							if (tuOrders.Count > 1)
							{
								tuOrders.ToList().ForEach(x =>
								{
								    RoomNolist += (x.UOrder.RoomNo + " ");
								    PriceList += (x.UOrder.Price + " ");

                                });
							}
						}
						else
						{
							RoomNolist = accorder.RoomNo;
						}
						break;
					}
				case "2":
					{
						// Team master account: stay dates come from the team record and the room
						// list from every member order except the main one.
						if (orderNo == relaCode)//团队总账务
						{
							th.RelaCode = relaCode;
							accorder.CheckInTime = team.InTime;
							accorder.DueCheckOutTime = team.OutTime;
							var model = new TUOrderRela();
							model.RelaCode = relaCode;
							foreach (var item in ServiceConnect.UserConnect.SearchUOrderRela(model).ToList())
							{
								if (item.MainMark!="1")
								{
									// InState "3" orders are read from current orders, the rest
									// from history by CheckInno; First throws if neither lookup
									// finds the order. count is raised only in this loop, so
									// RoomCount stays "0" on every other path.
									if(item.InState == "3")
									{
										var ordermodelresult = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = item.OrderNo }).First();
										RoomNolist += " " +ordermodelresult.RoomNo;
										PriceList += " " + ordermodelresult.Price;
										count += 1;
									}
									else
									{
										var historyordermodelresult = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder() { CheckInno = item.OrderNo }).First();
										RoomNolist += " " + historyordermodelresult.Roomno;
										PriceList += " " + historyordermodelresult.Price;
										count += 1;
									}

								}
							}
						}
						else
						{
							//单线订单
							th.No = accorder.OrderNo;
							// A single team member order filters its accounts by its own OrderNo
							// and the order's RelaCode.
							th.RelaCode = accorder.RelaCode;
							RoomNolist = accorder.RoomNo;
                            PriceList = accorder.Price.ToString();
                        }
						Orderscoure = "团队:" + accorder.RelaCode;
						break;
					}
				default:
					{
						// Plain order: accounts are filtered by the order number and the relaCode
						// argument.
						th.No = accorder.OrderNo;
						th.RelaCode = relaCode;
						RoomNolist = accorder.RoomNo;
                        PriceList = accorder.Price.ToString();
                        break;
					}
			}


			//应收款项
			List<Model.HotelModels.Accounts> accountlist = new List<Model.HotelModels.Accounts>();
			var thODEMND = new THAccounts();
			// The filter gets RelaCode only when non-blank; No is added below only for a team
			// member or a plain order.
			if (!string.IsNullOrWhiteSpace(th.RelaCode)) thODEMND.RelaCode = th.RelaCode;

			// The team master account leaves accountlist empty, since its entries come from the
			// separate query below.
			if (accorder.GroupMark=="1")
			{
				accountlist = ComputeAllianceAccAndStat(thODEMND, null).List.ToList();
			}else if (accorder.GroupMark=="2")
			{
			   
				if (orderNo!=relaCode)
				{
					if (!string.IsNullOrWhiteSpace(th.No)) thODEMND.No = th.No;
					accountlist = ComputeTeamAccAndStat(thODEMND).List.ToList();
				}
			}
			else
			{
			    if (!string.IsNullOrWhiteSpace(th.No)) thODEMND.No = th.No;
			    accountlist = ComputeSingleAccAndStat(thODEMND).List.ToList();
			}
			

		
			var acclist = new List<Model.HotelModels.Accounts>();
            if (accorder.GroupMark== "2"){
				if (orderNo==relaCode){
					// Team master: accounts are searched by the team code in CustomAccNo and
					// NoforTeam, then the GFC code and six settlement codes are removed.
					var acclist1= ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { CustomAccNo = string.IsNullOrWhiteSpace(th.RelaCode) ? null : th.RelaCode, NoforTeam = th.RelaCode }, "#").List
						.Where(x => x.BusinessType != "YW-JS-GZ-GFC");
					 acclist = (from y in acclist1 
						where (y.BusinessType != "YW-JS-GZ-GFR" &&
							   y.BusinessType != "YW-JS-DJ-YSQ" &&
							   y.BusinessType != "YW-JS-DJ-YHK" &&
							   y.BusinessType != "YW-JS-DJ-WXinPay" &&
							   y.BusinessType != "YW-JS-DJ-AliPay" &&
							   y.BusinessType != "YW-JS-DJ-XJ"
							   ) 
						select y).ToList();
					// The team's public-pay name decides what each member order adds: "仅房费" adds
					// only entries whose code contains YW-SR-FF, "房费+消费" adds all entries, any
					// other name adds none. First throws if the MaleCode has no match.
					string pulbicway = ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel() { Code = team.MaleCode }).First().Name;
					var uolist = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() {RelaCode = th.RelaCode});
					if (uolist.Count > 0){
						uolist.ToList().ForEach(item => {
							if ("仅房费".Equals(pulbicway)){
								// aa refers to the same list as acclist, so AddRange extends
								// acclist.
								List<Model.HotelModels.Accounts> aa = acclist;
								ObservableCollection<Model.HotelModels.Accounts> acc = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { No = item.OrderNo }, "#").List;
								aa.AddRange(acc.ToList().Where(cc => cc.BusinessType.Contains("YW-SR-FF")).ToList());
							}
							else if ("房费+消费".Equals(pulbicway)){
								acclist.AddRange(ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { No = item.OrderNo }, "#").List.ToList());
							}
						});
					}
				}else{
					// Team member order: entries marked IsMalePay "是" and the GFC and GFR codes
					// are left off this guest's bill.
					acclist = accountlist.Where(x=> x.IsMalePay != "是")
						.Where(x =>x.BusinessType != "YW-JS-GZ-GFC")
						.Where(x =>x.BusinessType != "YW-JS-GZ-GFR").ToList();
				}
			}else{
				acclist = accountlist;
			}

		    // Only entries whose TransferState, SplitState and MergeState are each neither "0" nor
		    // "1" are kept; null states pass.
		    var printLists = acclist.Where(p => p.TransferState != "0" && p.TransferState != "1" && p.SplitState != "0" &&
		                                        p.SplitState != "1" &&
		                                        p.MergeState != "0" && p.MergeState != "1").ToList();
            // The version flags come from the user's first hotel; ZwzqInterFace is passed on to
            // decide which partial entries IsRemovePartAcc drops.
            var version =StockUsers.VerifyByVersiontype(Common.User.GetUser().HHotels[0].VersionType);
            printLists = Common.Print.PrintAccounts2Common.IsRemovePartAcc(printLists, user.HotelCode, version.ZwzqInterFace);

            // With no printable entries nothing is printed.
            if (printLists.Count==0)  return;

		    // Totals recomputed from the printed entries replace the earlier values, including the
		    // joint-room sums.
		    var selectedAccn = this.GetSelectedAccoutsBalance(printLists);
			accorder.Zxf = selectedAccn.Zxf;
			accorder.Zsk = selectedAccn.Zsk;
			accorder.Sp = selectedAccn.Sp;
			accorder.ExistDeposit = selectedAccn.ExistDeposit;
			accorder.Unit =selectedAccn.Unit;
			accorder.Medi = selectedAccn.Medi;
			string businessname = null;
		    // othertatol is summed before IsPrintChongTiao filters the list, so it can include
		    // entries that are not printed; a null Money throws here.
		    printLists.Where(x => x.BusinessType == "YW-JS-GZ-GFR" || x.BusinessType == "YW-JS-GZ-GRC" ||x.BusinessType=="YW-JS-GZ-THIRD").ToList()
		        .ForEach(a => othertatol += a.Money.Value);
		    printLists = CommIsPrintChongTiao.IsPrintChongTiao(printLists);
            // All rooms and room types are loaded once, outside the loop, for the PrintXFJ price
            // lookup.
            var roomModelList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
            var roomTypeModelList = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            // businessname lives outside the loop but every entry sets it in one of the three code
            // checks below.
            printLists.ForEach(a =>
		    {
		        decimal? roomPrice = 0.00m;
		        if (a.BusinessType.Contains("YW-SR-FF"))
		        {
		            businessname = "房费";
		            roommoney += a.Money.Value;
                    // PrintXFJ lines carry a room price: the team main order uses the charge
                    // itself; otherwise the room type's market price is halved for YYXM_SR_FF_BRZ
                    // and taken whole for YYXM_SR_FF_QRZ, so a 300 market price gives 150 or 300.
                    // A room or type that cannot be found leaves 0.
                    if (this.customedPrintFormat.Equals("PrintXFJ"))
                    {
                        if (accorder.GroupMark == "2"  &&  accorder.MainMark == "1")
                        {

                            roomPrice += a.Money;
                        }
                        else
                        {
                            var room = roomModelList.Where(p => p.RoomCode == a.RoomCode).FirstOrDefault();
                            if (room!=null)
                            {
                                var type = roomTypeModelList.Where(p => p.RoomTypeCode == room.RoomTypeCode).FirstOrDefault();

                                decimal? MarketPrice = 0.00m;
                                if (type!=null)
                                {
                                    MarketPrice = type.MarketPrice;
                                    if (a.BusinessType == Common.Constants.YYXM_SR_FF_BRZ)
                                    {
                                        roomPrice = roomPrice + MarketPrice / 2.0m;
                                    }
                                    else if (a.BusinessType == Common.Constants.YYXM_SR_FF_QRZ)
                                    {
                                        roomPrice = roomPrice + MarketPrice;
                                    }
                                    else
                                    {
                                        roomPrice += a.Money;
                                    }
                                }
                            }
                        }
                    }
		        }
		        if (a.BusinessType.Contains("YW-SR-XF"))
		        {
		            businessname = a.BusinessName;
		        }
                if (a.BusinessType == "YW-JS-TK-XJ")
                {
                    Xjtk += a.Money.Value;
                }
		        if (!a.BusinessType.Contains("YW-SR-FF") && !a.BusinessType.Contains("YW-SR-XF"))
		        {
		            businessname = a.BusinessName;
		        }
                // ConsumeTime must have a value or .Value throws; a missing RoomNightNo counts as
                // 0 days.
                BillInfoS BillInfoS = new BillInfoS()
                {
                    RoomNo = a.RoomNo,
                    BusinessItem = businessname,
                    Count = a.Num.ToString(),
                    Payment = a.Money,
                    Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd"),
                    Days = a.RoomNightNo ?? 0,
                    RoomPrice=roomPrice
                };
                
                billInfoListS.Add(BillInfoS);
                // Each printed entry's Id is collected and handed to the print model as DataID.
                relatedNoList.Add(a.Id.ToString());
		        if (a.BusinessType.Contains("YW-JS-YJ"))
		        {
		            yj += a.Money.Value;
		        }
		    });

            var billInfoListS1 = new List<BillInfoS>();
            var BTDCustomized = false;
            if (customedPrintFormat.Equals("PrintBTD"))
            {
                BTDCustomized = true;
            }
            // Lines with the same date and item merge, with Count parsed as an int and summed: two
            // same-day lines of count 1 and money 200 and 150 become one line of count 2 and money
            // 350.
            if (flag == 1)
            {
                billInfoListS
                   .GroupBy(x => new { x.Time, x.BusinessItem })
                   .Select(h => new { time = h.Key.Time, business = h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32(l.Count)), money = h.Sum(l => l.Payment), })
                   .ToList()
                   .ForEach(a =>
                   {
                       BillInfoS BillInfoS = new BillInfoS()
                       {
                           BusinessItem = a.business,
                           Count = a.count.ToString(),
                           Payment = a.money,
                           Time = a.time,
                       };
                       billInfoListS1.Add(BillInfoS);
                   });
            }
            else if (flag == 2)
            {
                // By-item lines are built unless PrintBTD is set for a non-team bill; for a team
                // with PrintBTD both this set and the by-room set are added.
                if (!BTDCustomized|| IsTeam)
                {
                    billInfoListS
                    .GroupBy(x => new { x.BusinessItem })
                    .Select(h => new { business = h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32(l.Count)), money = h.Sum(l => l.Payment), days = h.Sum(l => l.Days), totalRoomPrice = h.Sum(l => l.RoomPrice) })
                    .ToList()
                    .ForEach(a =>
                    {
                        BillInfoS BillInfoS = new BillInfoS()
                        {
                            BusinessItem = a.business,
                            Count = a.count.ToString(),
                            Payment = a.money,
                            Time = null,
                            Days = a.days,
                            RoomPrice=a.totalRoomPrice
                        };
                        billInfoListS1.Add(BillInfoS);
                    });
                }
              
                if (BTDCustomized)
                {
                    // By-room grouping keeps RoomNo so the PrintBTD bill can show each room's
                    // items and summed days.
                    billInfoListS
                    .GroupBy(x => new { x.RoomNo, x.BusinessItem })
                    .Select(h => new { roomno = h.Key.RoomNo, business = h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32( l.Count)), money = h.Sum(l => l.Payment), days = h.Sum(l => l.Days) })
                    .ToList()
                    .ForEach(a =>
                    {
                        BillInfoS BillInfoS = new BillInfoS()
                        {
                            RoomNo = a.roomno,
                            BusinessItem = a.business,
                            Count = a.count.ToString(),
                            Payment = a.money,
                            Time = null,
                            Days = a.days
                        };
                        billInfoListS1.Add(BillInfoS);
                    });
                }
            }

            // Team bills look up the public-pay name again from th.RelaCode; First throws if the
            // team or pay model is missing.
            printModelS.PublicPay = accorder.GroupMark == "2" ? ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel() {Code = ServiceConnect.UserConnect.SearchUTeam(new TUTeam() { RelaCode = th.RelaCode}).First().MaleCode }).First().Name : null;
			printModelS.TeamName = accorder.Name;

			printModelS.Arrival = accorder.CheckInTime.ToString();
			// The departure shown is the moment of printing, not the order's check-out time.
			printModelS.Departure = DateTime.Now.ToString();
			printModelS.BillNo = accorder.OrderNo;
			printModelS.RoomMoney =roommoney.ToString();
			printModelS.Deposit = accorder.ExistDeposit.ToString();
            printModelS.Invoice = Xjtk.ToString();
            printModelS.GuaMoney = (accorder.Medi + accorder.Unit).ToString();
			printModelS.BookTel = hotel.ReserveTel;
			printModelS.Address = hotel.Address;
			printModelS.Cashier = user.Name;
			printModelS.OrderSocuce = Orderscoure;
			printModelS.RoomCount = count.ToString();
			// TotalConsumption is room money plus Sp, with a null Sp counted as 0: 350 and 50.5
			// give "400.50".
			printModelS.TotalConsumption = (roommoney + (accorder.Sp ?? 0)).ToString("0.00");
			// The cast throws if Zsk is null.
			printModelS.TotalReceipts = ((decimal) accorder.Zsk).ToString("0.00");
			// Member balance and points are printed only for the KYHY market type; other types
			// leave them null.
			printModelS.VipCardBalance = accorder.MarketType == Common.Constants.KYHY ? (memberModel.ConsumeMoney!=null? memberModel.ConsumeMoney.Value.ToString():"0"): null;
			printModelS.AvailablePoints = accorder.MarketType == Common.Constants.KYHY ? (memberModel.RemainPoint != null ? memberModel.RemainPoint.Value.ToString() : "0") : null;
			printModelS.ConsumeList = billInfoListS1;
			printModelS.OrderRemark = accorder.Remark;
			var rs = accorder.RoompriceSecrecy;
			// CustomerNew depends on the market type: guest name, member summary, MediName or
			// Uname; other types leave it unset.
			if (accorder.MarketType == Common.Constants.KYSK)
			{
				printModelS.CustomerNew = accorder.Name;
			}
			else if (accorder.MarketType == Common.Constants.KYHY)
			{

                string memberleve="";
                var typeModel = ServiceConnect.UserConnect.SearchUMemberType(
                    new TUMemberType { TypeCode = memberModel.MemberType }).FirstOrDefault();
                if (typeModel!=null)
                {
                    memberleve = typeModel.TypeName; 

                }
                var memberguest = ServiceConnect.UserConnect.SearchUGuest(
                    new TUGuest { ArchivesNo = memberModel.ArchivesNo }).FirstOrDefault();
                if (memberguest!=null)
                {
                    // Members print as name, card number and level separated by " | "; without a
                    // matching guest CustomerNew stays unset.
                    printModelS.CustomerNew = memberguest.Name +" | "+ accorder.CardNo+" | "+memberleve;
                }

                
            }
			else if (accorder.MarketType == Common.Constants.KYZJ)
			{
				printModelS.CustomerNew = accorder.MediName;
			}
			else if (accorder.MarketType == Common.Constants.KYDW)
			{
				printModelS.CustomerNew = accorder.Uname;
			}
			printModelS.RoomNoList = RoomNolist;
			printModelS.Roomprice = accorder.Price.HasValue? accorder.Price.Value.ToString():"";
			printModelS.OtherMoney = accorder.Sp.ToString();
            printModelS.OutMoney = Xjtk.ToString();
			printModelS.OtherTotal = othertatol.ToString();
            printModelS.DataID = relatedNoList;
            printModelS.Balance = accorder.SelectedAccountsBlance.ToString();
			// An order whose Ye is 0 always prints a balance of "0", whatever the selected balance
			// was.
			if (accorder.Ye==0)
			{
				printModelS.Balance = "0";
			}
			
            // A secrecy flag of 1 or a main order masks both prices with "*".
            if ((rs == 1 || accorder.MainMark == "1"))
            {
                printModelS.Roomprice = "*";
                printModelS.TotalPrice = "*";
            }
            else
            {
                // TotalPrice is only fetched when the data source left it blank: joint rooms by
                // relaCode, all other bills by order number.
                if (string.IsNullOrWhiteSpace(printModelS.TotalPrice))
                {
                    if (accorder.GroupMark== "1")
                    {
                        printModelS.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("",accorder.RelaCode).ToString();

                    }
                    else
                    {
                        printModelS.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(accorder.OrderNo, "").ToString();

                    }

                }
                
                
                
            }
			

            
            // The PrintBTD by-room bill is used only with flag 2. There the receipts figure is
            // replaced by the summed deposits, and an unmasked room price shows the per-room price list.
            if (!BTDCustomized||flag==1)
            {
                // Team bills print the group name as team name and customer and use the team
                // renderer.
                if (IsTeam)
                {
                    printModelS.TeamName = accorder.GroupName;
                    printModelS.Customer = accorder.GroupName;
                    // Dispatcher.Invoke runs the print on the UI thread and waits for it to
                    // finish.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CommonPrintNew.Print(printModelS, new TeamSummarizingRendererNew());
                    }));
                }

                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CommonPrintNew.Print(printModelS, new SummarizingRendererNew());
                    }));
                }

            }
            else
            {
                // BTDCustomized is always true on this path, so only masking decides whether the
                // per-room price list replaces the room price.
                if (BTDCustomized && !(rs == 1 || accorder.MainMark == "1"))
                {
                    printModelS.Roomprice = PriceList;
                }
                printModelS.TotalReceipts = yj.ToString();
                // A Customer of "团队总账务" from the data source is replaced with the group name; any
                // other value becomes the guest name.
                printModelS.Customer = printModelS.Customer=="团队总账务"? accorder.GroupName: accorder.Name;
                printModelS.BillTime = DateTime.Now;
                printModelS.InvoiceName = "旅客退房结账单";
                printModelS.DocName = "SummaryByBusinessDoc";
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CommonPrintNew.Print(printModelS, new SummarizingRendererNew());

                }));
            }
			
		}

	}
}
