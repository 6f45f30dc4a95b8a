/*
 * Builds the data for a deposit slip. The constructor fills the header fields once.
 * GetPrintModel(long?) then looks up the account and fills guest, price and stay details from team
 * records when the account has no room number, or from order records when it does. Both paths
 * resolve the market type into customer, company, mediation or member-card fields and turn the
 * standard code into a name through GetInStandard.
 */
using System;
using System.Linq;
using Common;
using Common.Event;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model.HotelModels;
using PrintDocument.PrintModel;

namespace PrintDocument.GetPrintModel
{
    public class DepositModel
    {
        /// <summary>
        /// Shared by the constructor and GetPrintModel(long?). Any field a later call does not
        /// assign keeps its value from an earlier call on the same instance.
        /// </summary>
        DepositPrintModel printModel = new DepositPrintModel();
        public DepositModel()
        {
            #region 基本数据
            printModel.InvoiceName = "押金单";
            printModel.HotelName = User.GetHotel().Name;
            printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // This is requested once per DepositModel, so every GetPrintModel call on one instance
            // carries the same invoice number.
            printModel.InvoiceNo = SerialNoConnect.GetSerialNo("YJD");
            printModel.LogoSourceA4 = CommonFun.GetHotelLogo();
            printModel.SoftOpeningSourceA4 = @"/ResoureAndStyle;component/Image/softOpening.png";
            printModel.LogoSource76 = CommonFun.GetHotelLogo();
            printModel.QRSource76 = CommonFun.GetHotelQR();
            #endregion
        }

        public DepositPrintModel GetPrintModel(long? accountId)
        {

            var account = HotelConnect.SearchHAccounts(new THAccounts { Id = accountId }).FirstOrDefault();

            if (account != null)
            {
                #region 获取打印内容
                // Splits on CR and LF as separate characters with empty entries removed, giving
                // one line per guide; "a\r\nb" becomes ["a","b"]. The constant with the
                // print-notice code must exist.
                string[] hotelKnows = HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.PRINTKNOW }).FirstOrDefault().FirstValue.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                printModel.ServiceGuides = hotelKnows.ToList();

                // An account without a room number is handled as a team and matched to the team
                // whose RelaCode equals the account No. Otherwise it is an individual order keyed
                // by the same No.
                if (string.IsNullOrWhiteSpace(account.RoomNo))
                {
                    //团队
                    var uTeam = UserConnect.SearchUTeam(new TUTeam { RelaCode = account.No }).FirstOrDefault();
                    printModel.Deposit = account.Money.ToString();
                    // Only the field for the team's market type is set, and an unmatched type sets
                    // none of them. Company and mediation are both looked up by UnitAccNo here.
                    switch (uTeam.MarketType)
                    {
                        case "散客":
                            printModel.Customer = uTeam.TeamName;
                            break;
                        case "单位":
                            printModel.Company = UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = uTeam.UnitAccNo }).FirstOrDefault().Name;
                            break;
                        case "中介":
                            printModel.Mediation = UserConnect.SearchUMedi(new TUMedi { MediCode = uTeam.UnitAccNo }).FirstOrDefault().MediName;
                            break;
                        case "会员":
                            var member = UserConnect.SearchUMember(new TUMember { AccNo = uTeam.MenberNo }).FirstOrDefault();
                            printModel.CardID = member.CardNo;
                            printModel.CardType = UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault().TypeName;
                            printModel.AvailablePoints = member.RemainPoint.ToString();
                            break;
                    }
                    printModel.ClientName = uTeam.TeamName;
                    printModel.InStandard = GetInStandard(uTeam.StandradType, uTeam.Standard, uTeam.Hotelcode);
                    printModel.OrderNo = account.No;
                    printModel.Cashier = ((THUser)User.GetUser()).Name;
                    printModel.Arrival = uTeam.InTime.Value.ToString("yyyy-MM-dd HH:mm");
                    // Uses the default DateTime text format rather than the pattern used for
                    // Arrival.
                    printModel.Departure = uTeam.OutTime.Value.ToString();
                    printModel.Remark = account.Remark;
                }
                else
                {
                    //散客
                    var orderRela = UserConnect.SearchUOrderRela(new TUOrderRela { OrderNo = account.No }).FirstOrDefault();
                    var uOrder = UserConnect.SearchUOrder(new TUOrder { OrderNo = account.No }).FirstOrDefault();
                    printModel.Deposit = account.Money.ToString();
                    printModel.Address = uOrder.Address;
                    // In this path, mediation is looked up by the order's MediCode and membership
                    // by MemberAccNo.
                    switch (uOrder.MarketType)
                    {
                        case "散客":
                            printModel.Customer = uOrder.Name;
                            break;
                        case "单位":
                            printModel.Company = UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = uOrder.UnitAccNo }).FirstOrDefault().Name;
                            break;
                        case "中介":
                            printModel.Mediation = UserConnect.SearchUMedi(new TUMedi { MediCode = uOrder.MediCode }).FirstOrDefault().MediName;
                            break;
                        case "会员":
                            var member = UserConnect.SearchUMember(new TUMember { AccNo = uOrder.MemberAccNo }).FirstOrDefault();
                            printModel.CardID = member.CardNo;
                            printModel.CardType = UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault().TypeName;
                            printModel.AvailablePoints = member.RemainPoint.ToString();
                            break;
                    }
                    printModel.ClientName = uOrder.Name;
                    printModel.IdNo = uOrder.CredNo;
                    // StandardType is turned into text so it can match the "1", "2" and "3" cases
                    // in GetInStandard.
                    printModel.InStandard = GetInStandard(uOrder.StandardType.ToString(), uOrder.Standard, uOrder.Hotelcode);
                    printModel.OrderNo = account.No;
                    printModel.Price = uOrder.Price.ToString();
                    printModel.RoomNo = uOrder.RoomNo;
                    printModel.RoomType = RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = uOrder.RoomTypeCode }).FirstOrDefault().RoomTypeTitle;
                    printModel.Cashier = ((THUser)User.GetUser()).Name;
                    // The phone number comes from the first guest matching both name and ID
                    // number.
                    printModel.ClientTel = UserConnect.SearchUGuest(new TUGuest { Name = uOrder.Name, CertNo = uOrder.CredNo }).FirstOrDefault().Mobile;
                    printModel.Arrival = uOrder.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm");
                    // InState "3" uses the order's planned check-out time. Any other state reads
                    // the out time from the history order with the same check-in number.
                    printModel.Departure = orderRela.InState == "3" ? uOrder.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm") : UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = account.No }).FirstOrDefault().OutTime.Value.ToString("yyyy-MM-dd HH:mm");
                    printModel.Remark = account.Remark;
                }


                #endregion
            }
            else
            {
                // Shows a message and returns null instead of the model, so callers must check for
                // null before printing.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该条押金账务不存在" });
                return null;
            }

            return printModel;

        }

        /// <summary>
        /// Maps a standard type to a display name within the given hotel: "1" searches rate
        /// standards, "2" hourly room plans by ZCode, and "3" special room plans by PlanCode. Any
        /// other type, including null, returns null.
        /// </summary>
        string GetInStandard(string standardType, string standardCode, string hotelCode)
        {


            string ret = null;
            switch (standardType)
            {
                case "1":
                    //房价标准
                    ret = HotelConnect.SearchHStandard(new THStandard { StandardCode = standardCode, HotelCode = hotelCode }).FirstOrDefault().StandardName;
                    break;
                case "2":
                    //小时房价标准
                    ret = RoomConnect.SearchRHourRoom(new TRHourRoom { ZCode = standardCode, HotelCode = hotelCode }).FirstOrDefault().ZName;
                    break;
                case "3":
                    ret = RoomConnect.SearchRSpecialRoom(new TRSpecialRoom { PlanCode = standardCode, HotelCode = hotelCode }).FirstOrDefault().Planname;
                    //特殊房价

                    break;
            }
            return ret;
        }


        /// <summary>
        /// Returns a fresh empty model that is separate from the shared printModel and has no
        /// header fields set.
        /// </summary>
        public DepositPrintModel GetPrintModel(Accounts acc)
        {

            return new DepositPrintModel();

        }
    }
}
