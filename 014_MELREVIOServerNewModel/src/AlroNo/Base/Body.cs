/*
 * Holds the payload of a reply, with one property per kind of response, from booking and price
 * queries to police check-in and check-out records, coupons and room counts. Every member is a
 * plain auto-property with no logic. Each one therefore starts null and stays null unless a
 * producer sets it, so a reader has to null-check the member it expects. Most properties share the
 * exact name of their type, which C# resolves by context.
 */
using System.Collections.Generic;
using MELREVIO.Server.NewModel.AlroNo.Response;

namespace MELREVIO.Server.NewModel.AlroNo.Base
{
    public class Body
    {
     public  bookrqResp bookrqResp {get; set; }
     public queryBottomPriceResp queryBottomPriceResp { get; set; }
     public payBookGoldResp payBookGoldResp { get; set; }
     public queryMemberResp queryMemberResp { get; set; }
     public orderInfoResp orderInfoResp { get; set; }
     public queryRoomStatusResp queryRoomStatusResp { get; set; }
     public memberinfoResp memberinfoResp { get; set; }
     public queryReserveRoomResp queryReserveRoomResp { get; set; }
     public memeberStoreActiveResp memeberStoreActiveResp { get; set; }
     public GuestResp GuestResp { get; set; }
     public roomPriceSpecialResp roomPriceSpecialResp { get; set; }
     public roomPriceHourResp roomPriceHourResp { get; set; }
     public ListorderPrice ListorderPrice { get; set; }
     public responseTogether responseTogether { get; set; }
     public exchangeGiftResp exchangeGiftResp { get; set; }
     public bookrqMoreResp bookrqMoreResp { get; set; }
     /// <summary>
     /// These list forms sit beside the single-object roomPriceHourResp and roomPriceSpecialResp.
     /// They are independent properties, so filling one leaves the other null.
     /// </summary>
     public List<roomPriceHourResp> ListroomPriceHourResp {get;set;}
     public List<roomPriceSpecialResp> ListroomPriceSpecialResp { get; set; }
     public responseCheckRoom responseCheckRoom { get; set; }
     public responseThirdpay responseThirdpay { get; set; }
     public responseThirdrefund responseThirdrefund { get; set; }
     public comprehenBySearchResp comprehenBySearchResp { get; set; }
     public RoomServiceStatResponseModel RoomServiceStatResponseModel { get; set; }
      public BreakFastNumResponseModel BreakFastNumResponseModel { get; set; }
      public HistoryOrderReceivablesResponseModel HistoryOrderReceivablesResponseModel { get; set; }
      public responseBusinessByDay responseBusinessByDay { get; set; }
     public responsePoliceByCheckInRoom responsePoliceByCheckInRoom { get; set; }
     public responsePoliceByCheckOutRoom responsePoliceByCheckOutRoom { get; set; }
     public responseGetUsableRoom responseGetUsableRoom { get; set; }
     public responseGetInfoByRoomNum responseGetInfoByRoomNum { get; set; }
     public responseGetReserveInfo responseGetReserveInfo { get; set; }
     public responseGetBuildingInfo responseGetBuildingInfo { get; set; }
     public resMemberCoupon resMemberCoupon { get; set; }
     public responseEditGuestInfo responseEditGuestInfo { get; set; }
     /// <summary>
     /// This is the only plain string in Body, so the coupon number is carried as text rather than
     /// as a typed response object.
     /// </summary>
     public string  resCouponNum { get; set; }
     public List<responseRoomCount>  responseRoomCountList { get; set; }
    }
}
