// 补写：首次提交缺少 MultBusinessByRptModels，按调用方（View/BusinessByDay.xaml.cs 的 load_data、GetCurrentMonthData）写出：
// 营业日报一行既有当日发生（基类 BusinessByRptModels 的各字段及 Old 对比字段），又有当月累计（Mult 前缀字段，类型同基类对应字段）。
// 是否继承 BusinessByRptModels、字段的中文说明无从得知，按调用方的用法取其最简。
using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 营业日报（当日发生 + 当月累计）
    /// </summary>
    public class MultBusinessByRptModels : BusinessByRptModels
    {
        /// <summary>
        /// The Mult fields are plain auto-properties with no logic. Whatever fills a row must set
        /// each one, because an unset value is not computed from the base fields.
        /// </summary>
        public String MultTableTitle { get; set; }
        /// <summary>
        /// Both dates are non-nullable. If a row never sets them they stay at DateTime.MinValue
        /// rather than null, so a report cannot tell a missing date from a real one.
        /// </summary>
        public DateTime MultStartTime { get; set; }
        public DateTime MultEndTime { get; set; }
        /// <summary>
        /// Every Decimal here is non-nullable and defaults to 0. A month with no activity in a
        /// category therefore shows 0, not a blank.
        /// </summary>
        public Decimal MultBusinissHandin { get; set; }
        public Decimal MultRoomRecharge { get; set; }
        public Decimal MultRoomAllRecharge { get; set; }
        public Decimal MultRoomHalfRecharge { get; set; }
        public Decimal MultHourRoom { get; set; }
        public Decimal MultRentDiscount { get; set; }
        public Decimal MultExtraBedFee { get; set; }
        public Decimal MultRoomBar { get; set; }
        public Decimal MultMiniBar { get; set; }
        public Decimal MultcateringBar { get; set; }
        public Decimal MultBathroomItem { get; set; }
        public Decimal MultCompensation { get; set; }
        public Decimal MultMeeting { get; set; }
        public Decimal MultPhone { get; set; }
        public Decimal MultOthera { get; set; }
        public Decimal MultGuestAccount { get; set; }
        public Decimal MultCash { get; set; }
        public Decimal MultBankCard { get; set; }
        public Decimal MultCheck { get; set; }
        public Decimal MultMemberCard { get; set; }
        public Decimal MultBill { get; set; }
        public Decimal MultFreeOrder { get; set; }
        public Decimal MultVoucher { get; set; }
        public Decimal MultOtherb { get; set; }
        public Decimal MultThirdPartyCollection { get; set; }
        public Decimal MultReceptionBanlance { get; set; }
        public Decimal MultCurrentPeriod { get; set; }
        public Decimal MultOldBanlance { get; set; }
        public Decimal MultFinance { get; set; }
        public Decimal MultMemberValue { get; set; }
        public Decimal MultCashValue { get; set; }
        public Decimal MultSwipeValue { get; set; }
        public Decimal MultGivingValue { get; set; }
        public Decimal MultAliValue { get; set; }
        public Decimal MultWXinValue { get; set; }
        public Decimal MultQTValue { get; set; }
        public Decimal MultMemberSavingComsumption { get; set; }
        /// <summary>
        /// MultMemberCardNum is the only integer field, because it counts cards rather than
        /// amounts.
        /// </summary>
        public Int32 MultMemberCardNum { get; set; }
        public Decimal MultUnitAdvanceRecption { get; set; }
        public Decimal MultUCash { get; set; }
        public Decimal MultUBankCard { get; set; }
        public Decimal MultUCheck { get; set; }
        public Decimal MultUAli { get; set; }
        public Decimal MultUWXin { get; set; }
        public Decimal MultTransferReceivable { get; set; }
        public Decimal MultUnitBill { get; set; }
        public Decimal MultAgencyBill { get; set; }
        public Decimal MultReceivableBack { get; set; }
        public Decimal MultRCarsh { get; set; }
        public Decimal MultRBankCard { get; set; }
        public Decimal MultRCheck { get; set; }
        /// <summary>
        /// The room statistics from here to MultARentRate are Single, a float with about seven
        /// significant digits. They suit counts and rates but not money amounts.
        /// </summary>
        public Single MultRoomSalesStatistic { get; set; }
        public Single MultTotalRoom { get; set; }
        public Single MultRepairRoom { get; set; }
        public Single MultForSaleRoom { get; set; }
        public Single MultSoldRoom { get; set; }
        public Single MultFITRoom { get; set; }
        public Single MultTeamRoom { get; set; }
        public Single MultTRentRate { get; set; }
        public Single MultARentRate { get; set; }
        /// <summary>
        /// From here on the fields go back to Decimal, because they hold money.
        /// </summary>
        public Decimal MultRoomChargeIncome { get; set; }
        public Decimal MultAveRoomCharge { get; set; }
        public Decimal MultAverageYield { get; set; }
        public Decimal MultAgencyCommission { get; set; }
        public Decimal MultAliPay { get; set; }
        public Decimal MultWeChatPay { get; set; }
    }
}
