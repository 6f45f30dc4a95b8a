using System;
using MELREVIO.Server.Models.Hotel;

namespace Reports.ReportModels
{
    /// <summary>
    /// 营业统计表
    /// </summary>
    public class BusinessByRptModels
    {
        /// <summary>
        /// 酒店名
        /// </summary>
        public String Hotel
        {
            // Hotel name printed in the report header.
            get;
            set;
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime
        {
            // StartTime and EndTime bound the current-period figures; the Old-prefixed fields hold
            // the matching history figures.
            get;
            set;
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 查询日期
        /// </summary>
        public DateTime QueryDate
        {
            // QueryDate is kept separately from the period bounds and is not computed from them in
            // this class.
            get;
            set;
        }
        
        /**********本期经营收入**************/
        /// <summary>
        /// 上班移交
        /// </summary>
        public Decimal BusinissHandin { get; set; }
        /// <summary>
        /// 住房充值
        /// </summary>
        public Decimal RoomRecharge { get; set; }
        /// <summary>
        /// 全日房
        /// </summary>
        public Decimal RoomAllRecharge { get; set; }
        /// <summary>
        /// 半日房
        /// </summary>
        public Decimal RoomHalfRecharge { get; set; }
        /// <summary>
        /// 钟点房
        /// </summary>
        public Decimal HourRoom { get; set; }
        /// <summary>
        /// 租房折扣
        /// </summary>
        public Decimal RentDiscount { get; set; }
        /// <summary>
        /// 加床费
        /// </summary>
        public Decimal ExtraBedFee { get; set; }

        /// <summary>
        /// 房内吧台
        /// </summary>
        public Decimal RoomBar { get; set; }
        /// <summary>
        /// 迷你吧
        /// </summary>
        public Decimal MiniBar { get; set; }
        /// <summary>
        /// 餐饮
        /// </summary>
        public Decimal cateringBar { get; set; }
        /// <summary>
        /// 客房用品
        /// </summary>
        public Decimal BathroomItem { get; set; }
        /// <summary>
        /// 赔偿损失
        /// </summary>
        public Decimal Compensation { get; set; }
        /// <summary>
        /// 会议室
        /// </summary>
        public Decimal Meeting { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public Decimal Phone { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Decimal Othera { get; set; }

        /// <summary>
        /// 客用金
        /// </summary>
        public Decimal GuestAccount { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Decimal Cash { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Decimal BankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Decimal Check { get; set; }
        /// <summary>
        /// 会员卡
        /// </summary>
        public Decimal MemberCard { get; set; }
        /// <summary>
        /// 单位挂账
        /// </summary>
        public Decimal Bill { get; set; }
        /// <summary>
        /// 特殊挂账
        /// </summary>
        public Decimal FreeOrder { get; set; }
        /// <summary>
        /// 折扣券
        /// </summary>
        public Decimal Voucher { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Decimal Otherb { get; set; }
        /// <summary>
        /// 第三方代收
        /// </summary>
        public Decimal ThirdPartyCollection { get; set; }
        /// <summary>
        /// 转前台余额
        /// </summary>
        public Decimal ReceptionBanlance { get; set; }
        /// <summary>
        /// 本期结余
        /// </summary>
        public Decimal CurrentPeriod { get; set; }

        /// <summary>
        /// 上期结余
        /// </summary>
        public Decimal OldBanlance { get; set; }
        /// <summary>
        /// 应交财务
        /// </summary>
        public Decimal Finance { get; set; }

        // <summary>
        /// 会员卡当前礼品价值
        /// </summary>
        public Decimal MemberValue { get; set; }

        // <summary>
        /// 个人财务帐全额会员卡充值消费
        /// </summary>
        public Decimal CashValue { get; set; }

        // <summary>
        /// 个人财务帐会员卡半额充值消费
        /// </summary>
        public Decimal SwipeValue { get; set; }

        // <summary>
        /// 个人财务帐支付宝支付
        /// </summary>
        public Decimal AliValue { get; set; }

        // <summary>
        /// 个人财务帐微信支付
        /// </summary>
        public Decimal WXinValue { get; set; }

        // <summary>
        /// 会员卡当前赠送价值
        /// </summary>
        public Decimal GivingValue { get; set; }

        // <summary>
        /// 会员卡其他消费
        /// </summary>
        public Decimal QTValue { get; set; }

        /// <summary>
        /// MemberSavingComsumption and MemberCardNum have no summary; the Old-prefixed pair further
        /// down holds the history values for the same figures.
        /// </summary>
        public Decimal MemberSavingComsumption { get; set; }
        /// <summary>
        /// Member card count is Int32 while the money fields beside it are Decimal.
        /// </summary>
        public Int32 MemberCardNum { get; set; }
        /*****上期转入，本期收回********/
        /// <summary>
        /// 单位预收账款
        /// </summary>
        public Decimal UnitAdvanceRecption { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Decimal UCash { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Decimal UBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Decimal UCheck { get; set; }
        /// <summary>
        /// 支付宝
        /// </summary>
        public Decimal UAli { get; set; }
        /// <summary>
        /// 微信
        /// </summary>
        public Decimal UWXin { get; set; }
        /// <summary>
        /// 转往来账款
        /// </summary>
        public Decimal TransferReceivable { get; set; }
        /// <summary>
        /// 单位挂账
        /// </summary>
        public Decimal UnitBill { get; set; }
        /// <summary>
        /// 过账往来账
        /// </summary>
        public Decimal AgencyBill { get; set; }
        /// <summary>
        ///往来账款收回
        /// </summary>
        public Decimal ReceivableBack { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Decimal RCarsh { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Decimal RBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Decimal RCheck { get; set; }

        /// <summary>
        /// 房价统计
        /// </summary>
        public Single RoomSalesStatistic { get; set; }
        /// <summary>
        /// 总房数
        /// </summary>
        public Single TotalRoom { get; set; }
        /// <summary>
        /// 维修房
        /// </summary>
        public Single RepairRoom { get; set; }
        /// <summary>
        /// 可出租房
        /// </summary>
        public Single ForSaleRoom { get; set; }
        /// <summary>
        /// 已售房
        /// </summary>
        public Single SoldRoom { get; set; }
        /// <summary>
        /// 散客
        /// </summary>
        public Single FITRoom { get; set; }
        /// <summary>
        ///团队
        /// </summary>
        public Single TeamRoom { get; set; }
        /// <summary>
        /// 总房出租率
        /// </summary>
        public Single TRentRate { get; set; }
        /// <summary>
        /// 可租出租率
        /// </summary>
        public Single ARentRate { get; set; }
        /// <summary>
        /// 房费收入
        /// </summary>
        public Decimal RoomChargeIncome { get; set; }
        /// <summary>
        /// 平均房价
        /// </summary>
        public Decimal AveRoomCharge { get; set; }
        /// <summary>
        /// 平均收入
        /// </summary>
        public Decimal AverageYield { get; set; }
        /// <summary>
        /// 代理佣金
        /// </summary>
        public Decimal AgencyCommission { get; set; }
        /***********历史********/
        /// <summary>
        /// 上班移交
        /// </summary>
        public Decimal OldBusinissHandin { get; set; }
        /// <summary>
        /// 住房充值
        /// </summary>
        public Decimal OldRoomRecharge { get; set; }
        /// <summary>
        /// 全日房
        /// </summary>
        public Decimal OldRoomAllRecharge { get; set; }
        /// <summary>
        /// 半日房
        /// </summary>
        public Decimal OldRoomHalfRecharge { get; set; }
        /// <summary>
        /// 钟点房
        /// </summary>
        public Decimal OldHourRoom { get; set; }
        /// <summary>
        /// 租房折扣
        /// </summary>
        public Decimal OldRentDiscount { get; set; }
        /// <summary>
        /// 加床费
        /// </summary>
        public Decimal OldExtraBedFee { get; set; }

        /// <summary>
        /// 房内吧台
        /// </summary>
        public Decimal OldRoomBar { get; set; }
        /// <summary>
        /// 迷你吧
        /// </summary>
        public Decimal OldMiniBar { get; set; }
        /// <summary>
        /// 餐饮
        /// </summary>
        public Decimal OldCateringfee { get; set; }
        /// <summary>
        /// 客房用品
        /// </summary>
        public Decimal OldBathroomItem { get; set; }
        /// <summary>
        /// 赔偿损失
        /// </summary>
        public Decimal OldCompensation { get; set; }
        /// <summary>
        /// 会议室
        /// </summary>
        public Decimal OldMeeting { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public Decimal OldPhone { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Decimal OldOthera { get; set; }

        /// <summary>
        /// 客用金
        /// </summary>
        public Decimal OldGuestAccount { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Decimal OldCash { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Decimal OldBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Decimal OldCheck { get; set; }
        /// <summary>
        /// 会员卡
        /// </summary>
        public Decimal OldMemberCard { get; set; }
        /// <summary>
        /// 单位挂账
        /// </summary>
        public Decimal OldBill { get; set; }
        /// <summary>
        /// 特殊挂账
        /// </summary>
        public Decimal OldFreeOrder { get; set; }
        /// <summary>
        /// 折扣券
        /// </summary>
        public Decimal OldVoucher { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Decimal OldOtherb { get; set; }
        /// <summary>
        /// 第三方代收
        /// </summary>
        public Decimal OldThirdPartyCollection { get; set; }
        /// <summary>
        /// 转前台余额
        /// </summary>
        public Decimal OldReceptionBanlance { get; set; }
        /// <summary>
        /// 本期结余
        /// </summary>
        public Decimal OldCurrentPeriod { get; set; }

        /// <summary>
        /// 上期结余
        /// </summary>
        public Decimal OldOldBanlance { get; set; }
        /// <summary>
        /// 应交财务
        /// </summary>
        public Decimal OldFinance { get; set; }

        // <summary>
        /// 会员卡当前礼品价值
        /// </summary>
        public Decimal OldMemberValue { get; set; }

        // <summary>
        /// 个人财务帐会员卡全额充值消费
        /// </summary>
        public Decimal OldCashValue { get; set; }

        // <summary>
        /// 个人财务帐会员卡半额充值消费
        /// </summary>
        public Decimal OldSwipeValue { get; set; }

        // <summary>
        /// 个人财务帐会员卡支付宝支付
        /// </summary>
        public Decimal OldAliValue { get; set; }

        // <summary>
        /// 个人财务帐会员卡微信支付
        /// </summary>
        public Decimal OldWXinValue { get; set; }

        // <summary>
        /// 个人财务账会员卡其他消费
        /// </summary>
        public Decimal OldQTValue { get; set; }

        // <summary>
        /// 会员卡当前赠送价值
        /// </summary>
        public Decimal OldGivingValue { get; set; }

        /// <summary>
        /// History counterpart of MemberSavingComsumption; every current-period field has an
        /// Old-prefixed twin, and adding a figure means adding both.
        /// </summary>
        public Decimal OldMemberSavingComsumption { get; set; }
        /// <summary>
        /// History counterpart of MemberCardNum.
        /// </summary>
        public Int32 OldMemberCardNum { get; set; }
        /*****上期转入，本期收回********/
        /// <summary>
        /// 单位预收账款
        /// </summary>
        public Decimal OldUnitAdvanceRecption { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Decimal OldUCash { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Decimal OldUBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Decimal OldUCheck { get; set; }
        /// <summary>
        /// 支付宝
        /// </summary>
        public Decimal OldUAli { get; set; }
        /// <summary>
        /// 微信
        /// </summary>
        public Decimal OldUWXin { get; set; }
        /// <summary>
        /// 转往来账款
        /// </summary>
        public Decimal OldTransferReceivable { get; set; }
        /// <summary>
        /// 单位挂账
        /// </summary>
        public Decimal OldUnitBill { get; set; }
        /// <summary>
        /// 过账往来账
        /// </summary>
        public Decimal OldAgencyBill { get; set; }
        /// <summary>
        ///往来账款收回
        /// </summary>
        public Decimal OldReceivableBack { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public Decimal OldRCarsh { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public Decimal OldRBankCard { get; set; }
        /// <summary>
        /// 支票
        /// </summary>
        public Decimal OldRCheck { get; set; }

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
        public Decimal OldRoomChargeIncome { get; set; }
        /// <summary>
        /// 平均房价
        /// </summary>
        public Decimal OldAveRoomCharge { get; set; }
        /// <summary>
        /// 平均收入
        /// </summary>
        public Decimal OldAverageYield { get; set; }
        /// <summary>
        /// 代理佣金
        /// </summary>
        public Decimal OldAgencyCommission { get; set; }
        /// <summary>
        /// 支付宝卡收款
        /// </summary>
        public Decimal AliPay { get; set; }
        /// <summary>
        /// 微信支付收款
        /// </summary>
        public Decimal WeChatPay { get; set; }
        /// <summary>
        /// 历史支付宝卡收款
        /// </summary>
        public Decimal OldAliPay { get; set; }
        /// <summary>
        /// 历史微信支付收款
        /// </summary>
        public Decimal OldWeChatPay { get; set; }
        /// <summary>
        /// 制表时间
        /// </summary>
        public String TableTitle { get; set; }

    }
}
