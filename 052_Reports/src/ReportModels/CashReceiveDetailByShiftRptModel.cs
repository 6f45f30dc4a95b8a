using System;
using System.Data;

namespace Reports.ReportModels
{
    /// <summary>
    /// 分班次收款明细表
    /// </summary>
    class CashReceiveDetailByShiftRptModel
    {
        /// <summary>
        /// 班次
        /// </summary>
        public String ShiftNo { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }



        /// <summary>
        /// 收银员
        /// </summary>
        public String Cashier { get; set; }

        #region 上期转入
        /// <summary>
        /// 现金 上期转入
        /// </summary>
        public Decimal LastRentationCash { get; set; }

        /// <summary>
        /// 银行卡 上期转入
        /// </summary>
        public Decimal LastRentationBankcard { get; set; }

        /// <summary>
        /// 会员卡 上期转入
        /// </summary>
        public Decimal LastRentationMembercard { get; set; }
        #endregion

        #region 本期收款
        /// <summary>
        /// 现金 本期收款
        /// </summary>
        public Single ThisCash { get; set; }
        /// <summary>
        /// 现金 本期收款
        /// </summary>
        public Single CashFlowCash { get; set; }

        /// <summary>
        /// 银行卡 本期收款
        /// </summary>
        public Single ThisBankcard { get; set; }
        /// <summary>
        /// 银行卡 本期收款
        /// </summary>
        public Single CashFlowBankcard { get; set; }

        /// <summary>
        /// 会员卡 本期收款
        /// </summary>
        public Single ThisMembercard { get; set; }

        /// <summary>
        /// 挂账 本期收款
        /// </summary>
        public Decimal ThisBill { get; set; }

        /// <summary>
        /// 免单 本期收款
        /// </summary>
        public Decimal ThisFree { get; set; }

        /// <summary>
        /// 支票 本期收款
        /// </summary>
        public Single ThisCheck { get; set; }

        /// <summary>
        /// 折价券 本期收款
        /// </summary>
        public Decimal ThisVoucher { get; set; }

        /// <summary>
        /// 其他 本期收款
        /// </summary>
        public Single ThisOther { get; set; }




        /// <summary>
        /// 现金（本期收款）- 留存现金
        /// </summary>
        public Single CashCount { get; set; }

        /// <summary>
        /// 银行卡（本期收款）- 留存银行卡
        /// </summary>
        public Single BankcardCount { get; set; }

        /// <summary>
        /// 会员卡次不足
        /// </summary>
        public Single MembercardCount { get; set; }

        /// <summary>
        /// 挂账次不足
        /// </summary>
        public Single BillCount { get; set; }

        /// <summary>
        /// 免单次不足
        /// </summary>
        public Single FreeCount { get; set; }

        /// <summary>
        /// 支票次不足
        /// </summary>
        public Single CheckCount { get; set; }

        /// <summary>
        /// 折价券次不足
        /// </summary>
        public Single VoucherCount { get; set; }

        /// <summary>
        /// 其他次不足
        /// </summary>
        public Single OtherCount { get; set; }
        #endregion

        #region 本期实收
        /// <summary>
        /// 日租实收
        /// </summary>
        public Single DayRent { get; set; }

        /// <summary>
        /// 半日租实收
        /// </summary>
        public Single HalfRent { get; set; }

        /// <summary>
        /// 钟点房实收
        /// </summary>
        public Single HourRoom { get; set; }

        /// <summary>
        /// 租房折扣实收
        /// </summary>
        public Single RentDiscount { get; set; }

        /// <summary>
        /// 加床费实收
        /// </summary>
        public Single BedFee { get; set; }

        /// <summary>
        /// 房内吧台实收
        /// </summary>
        public Single RoomBar { get; set; }

        /// <summary>
        /// 第三方消费实收
        /// </summary>
        public Single ThirdPartyConsumption { get; set; }

        /// <summary>
        /// 总计入账
        /// </summary>
        public Single TotalAccounting { get; set; }
        #endregion

        #region 中间统计
        /// <summary>
        /// 本班投入收款箱
        /// </summary>
        public Single Cashin { get; set; }
        /// <summary>
        /// 本班投入收款箱
        /// </summary>
        public Single Bankcardin { get; set; }

        /// <summary>
        /// 本班从收款箱领取
        /// </summary>
        public Single Cashout { get; set; }
        /// <summary>
        /// 本班从收款箱领取
        /// </summary>
        public Single Bankcardout { get; set; }
        #endregion

        #region 前台营业统计-按房间统计
        /// <summary>
        /// 项目
        /// </summary>
        public String Project { get; set; }
        /// <summary>
        /// 房间
        /// </summary>
        public String Roomno { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Single Money { get; set; }
        /// <summary>
        /// 营业内容
        /// </summary>
        public String BusinessDetail { get; set; }
        /// <summary>
        /// 营业时间
        /// </summary>
        public DateTime BusinessHour { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public String Orderno { get; set; }

        /// <summary>
        /// RoomCount and MoneyCount are per-group subtotals, TotalRoom and TotalMoney the grand
        /// totals, used by the by-room breakdown grouped on Project.
        /// </summary>
        public Int32 RoomCount { get; set; }

        /// <summary>
        /// The money subtotal is Single like Money, while the carried-over fields at the top of
        /// this class are Decimal.
        /// </summary>
        public Single MoneyCount { get; set; }

        /// <summary>
        /// TotalRoom is an Int32 count here, while ChamberBusinessAnalysisRptModel stores its room
        /// total as Single.
        /// </summary>
        public Int32 TotalRoom { get; set; }

        /// <summary>
        /// Grand total of Money across all by-room rows.
        /// </summary>
        public Single TotalMoney { get; set; }
        /// <summary>
        /// 按房间统计时用的子项目
        /// </summary>
        public String SmallProject { get; set; }
        #endregion

        /// <summary>
        /// Tables carries a raw DataTable alongside the typed fields; its columns are decided by
        /// the code that fills it.
        /// </summary>
        public System.Data.DataTable Tables { get; set; }

        #region 账务统计
        /// <summary>
        /// 总账户统计 现金
        /// </summary>
        public Single AccountCash { get; set; }
        /// <summary>
        /// 总账户统计 银行卡
        /// </summary>
        public Single AccountBankcard { get; set; }
        /// <summary>
        /// 总账户统计 会员卡
        /// </summary>
        public Single AccountMembercard { get; set; }
        /// <summary>
        /// 总账户统计 挂账
        /// </summary>
        public Single AccountBill { get; set; }
        /// <summary>
        /// 总账户统计 免单
        /// </summary>
        public Single AccountFree { get; set; }
        /// <summary>
        /// 总账户统计 支票
        /// </summary>
        public Single AccountCheck { get; set; }
        /// <summary>
        /// 总账户统计 折价券
        /// </summary>
        public Single AccountVoucher { get; set; }
        /// <summary>
        /// 总账户统计 其他
        /// </summary>
        public Single AccountOther { get; set; }
        #endregion
    }
}
