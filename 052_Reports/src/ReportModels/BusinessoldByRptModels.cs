using System;
using MELREVIO.Server.Models.Hotel;

namespace Reports.ReportModels
{
    /// <summary>
    /// 营业统计表
    /// </summary>
    public class BusinessoldByRptModels
    {

        /***********历史********/
        /// <summary>
        /// 上班移交
        /// </summary>
        public Single OldBusinissHandin { get; set; }
        /// <summary>
        /// 住房充值
        /// </summary>
        public Single OldRoomRecharge { get; set; }
        /// <summary>
        /// 全日房
        /// </summary>
        public Single OldRoomAllRecharge { get; set; }
        /// <summary>
        /// 半日房
        /// </summary>
        public Single OldRoomHalfRecharge { get; set; }
        /// <summary>
        /// 钟点房
        /// </summary>
        public Single OldHourRoom { get; set; }
        /// <summary>
        /// 租房折扣
        /// </summary>
        public Single OldRentDiscount { get; set; }
        /// <summary>
        /// 加床费
        /// </summary>
        public Single OldExtraBedFee { get; set; }

        /// <summary>
        /// 房内吧台
        /// </summary>
        public Single OldRoomBar { get; set; }
        /// <summary>
        /// 迷你吧
        /// </summary>
        public Single OldMiniBar { get; set; }
        /// <summary>
        /// 客房用品
        /// </summary>
        public Single OldBathroomItem { get; set; }
        /// <summary>
        /// 赔偿损失
        /// </summary>
        public Single OldCompensation { get; set; }
        /// <summary>
        /// 会议室
        /// </summary>
        public Single OldMeeting { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public Single OldPhone { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Single OldOthera { get; set; }

        /// <summary>
        /// 客用金
        /// </summary>
        public Single OldGuestAccount { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Single OldCash { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Single OldBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Single OldCheck { get; set; }
        /// <summary>
        /// 会员卡
        /// </summary>
        public Single OldMemberCard { get; set; }
        /// <summary>
        /// 单位挂账
        /// </summary>
        public Single OldBill { get; set; }
        /// <summary>
        /// 特殊挂账
        /// </summary>
        public Single OldFreeOrder { get; set; }
        /// <summary>
        /// 折扣券
        /// </summary>
        public Single OldVoucher { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Single OldOtherb { get; set; }
        /// <summary>
        /// 第三方代收
        /// </summary>
        public Single OldThirdPartyCollection { get; set; }
        /// <summary>
        /// 转前台余额
        /// </summary>
        public Single OldReceptionBanlance { get; set; }
        /// <summary>
        /// 本期结余
        /// </summary>
        public Single OldCurrentPeriod { get; set; }

        /// <summary>
        /// 上期结余
        /// </summary>
        public Single OldOldBanlance { get; set; }
        /// <summary>
        /// 应交财务
        /// </summary>
        public Single OldFinance { get; set; }

        // <summary>
        /// 会员卡当前礼品价值
        /// </summary>
        public Single OldMemberValue { get; set; }

        // <summary>
        /// 个人财务帐会员卡全额充值消费
        /// </summary>
        public Single OldCashValue { get; set; }

        // <summary>
        /// 个人财务帐会员卡半额充值消费
        /// </summary>
        public Single OldSwipeValue { get; set; }

        // <summary>
        /// 会员卡当前赠送价值
        /// </summary>
        public Single OldGivingValue { get; set; }

        /// <summary>
        /// In this class every money figure is Single rather than Decimal, so values copied from
        /// BusinessByRptModels lose precision on large amounts and cents, for example 1234567.89 is
        /// stored as about 1234568.
        /// </summary>
        public Single OldMemberSavingComsumption { get; set; }
        /// <summary>
        /// Only the card count stays Int32 here, as it does in BusinessByRptModels.
        /// </summary>
        public Int32 OldMemberCardNum { get; set; }
        /*****上期转入，本期收回********/
        /// <summary>
        /// 单位预收账款
        /// </summary>
        public Single OldUnitAdvanceRecption { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Single OldUCash { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Single OldUBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Single OldUCheck { get; set; }

        /// <summary>
        /// 转往来账款
        /// </summary>
        public Single OldTransferReceivable { get; set; }
        /// <summary>
        /// 单位挂账
        /// </summary>
        public Single OldUnitBill { get; set; }
        /// <summary>
        /// 过账往来账
        /// </summary>
        public Single OldAgencyBill { get; set; }
        /// <summary>
        ///往来账款收回
        /// </summary>
        public Single OldReceivableBack { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Single OldRCarsh { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Single OldRBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Single OldRCheck { get; set; }

        /// <summary>
        /// 房价统计
        /// </summary>
        public Single OldRoomSalesStatistic { get; set; }
        /// <summary>
        /// 总房数
        /// </summary>
        public Single OldTotalRoom { get; set; }
        /// <summary>
        /// 维修房
        /// </summary>
        public Single OldRepairRoom { get; set; }
        /// <summary>
        /// 可出租房
        /// </summary>
        public Single OldForSaleRoom { get; set; }
        /// <summary>
        /// 已售房
        /// </summary>
        public Single OldSoldRoom { get; set; }
        /// <summary>
        /// 散客
        /// </summary>
        public Single OldFITRoom { get; set; }
        /// <summary>
        ///团队
        /// </summary>
        public Single OldTeamRoom { get; set; }
        /// <summary>
        /// 总房出租率
        /// </summary>
        public Single OldTRentRate { get; set; }
        /// <summary>
        /// 可租出租率
        /// </summary>
        public Single OldARentRate { get; set; }
        /// <summary>
        /// 房费收入
        /// </summary>
        public Single OldRoomChargeIncome { get; set; }
        /// <summary>
        /// 平均房价
        /// </summary>
        public Single OldAveRoomCharge { get; set; }
        /// <summary>
        /// 平均收入
        /// </summary>
        public Single OldAverageYield { get; set; }
        /// <summary>
        /// 代理佣金
        /// </summary>
        public Single OldAgencyCommission { get; set; }

    }
}
