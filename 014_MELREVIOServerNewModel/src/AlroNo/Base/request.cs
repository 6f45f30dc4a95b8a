/*
 * Gathers every kind of incoming call into one object, with one property per operation: booking,
 * cancellation, payments and refunds, price and room-status queries, reports, room locks, police
 * check-in and check-out, guest edits and coupon lookups. The class has no logic and all members
 * default to null. Telling which operation a request carries therefore means checking which
 * property is non-null, and nothing here stops several being set at once.
 */
using MELREVIO.Server.NewModel.AlroNo.Request;

namespace MELREVIO.Server.NewModel.AlroNo.Base
{
  public  class request
    {
    
        public bookrq bookrq { get; set; }
        public queryBottomPrice queryBottomPrice { get; set; }
        public payBookGold payBookGold { get; set; }
        public queryMember queryMember { get; set; }
        public queryOrderInfo queryOrderInfo { get; set; }
        public queryRoomStatus queryRoomStatus { get; set; }
        public cancelBookrq cancelBookrq { get; set; }
        public reserveRoom reserveRoom { get; set; }
        public quereMemeberStoreActive quereMemeberStoreActive { get; set; }
        public roomStatus roomStatus { get; set; }
        public payThirdGold payThirdGold { get; set; }
        public queryGuestByIn queryGuestByIn { get; set; }
        public refundThirdGold refundThirdGold { get; set; }
        public cancelThirdGold cancelThirdGold { get; set; }
        public roomHourPrice roomHourPrice { get; set; }
        public roomSpecialPrice roomSpecialPrice { get; set; }
        public orderPrice orderPrice { get; set; }
        public together together { get; set; }
        public Gift Gift { get; set; }
        /// <summary>
        /// The property starts lowercase while its type BookrqMore starts uppercase, so any
        /// name-based mapping must use bookrqMore.
        /// </summary>
        public BookrqMore bookrqMore { get; set; }
        public checkroom checkroom { get; set; }
        public Thirdpay Thirdpay { get; set; }
        public Thirdrefund Thirdrefund { get; set; }
        /// <summary>
        /// generateComprechensiveReport and searchComprechensiveReport keep this spelling, and any
        /// name-based binding has to match it exactly.
        /// </summary>
        public generateComprechensiveReport generateComprechensiveReport { get; set; }
        public searchComprechensiveReport searchComprechensiveReport { get; set; }
        public lockRoom lockRoom { get; set; }
        public openLockRoom openLockRoom { get; set; }
        public RoomServiceStatRequestModel RoomServiceStatRequestModel { get; set; }
        public BreakFastNumRequestModel BreakFastNumRequestModel { get; set; }
        public HistoryOrderReceivablesRequestModel HistoryOrderReceivablesRequestModel { get; set; }
        public BusinessByDay BusinessByDay { get; set; }
        public PoliceByCheckInRoom PoliceByCheckInRoom { get; set; }
        public PoliceByCheckOutRoom PoliceByCheckOutRoom { get; set; }
        public SetUnitPlatform SetUnitPlatform { get; set; }
        public GetUsableRoom GetUsableRoom { get; set; }
        public ThirdComprechensiveReports ThirdComprechensiveReports { get; set; }
        public GetInfoByRoomNo GetInfoByRoomNo { get; set; }
        public DeleteGuestByRoom DeleteGuestByRoom { get; set; }
        public GetReserveInfo GetReserveInfo { get; set; }
        public EditGuestInfo EditGuestInfo { get; set; }
        public GetBuildingInfo GetBuildingInfo { get; set; }
        public GetMemberCouponInfo GetMemberCouponInfo { get; set; }
        /// <summary>
        /// Unlike its neighbours, this is a bare string rather than a request object, so the coupon
        /// parameter arrives as raw text.
        /// </summary>
        public string GetCouponPara { get; set; }
        public ActiveMemberInfo ActiveMemberInfo { get; set; }
        public UsableRoomCount UsableRoomCount { get; set; }
    }
}
