using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 渠道合同销售
    /// </summary>
    public class MediFeatRptModel
    {

        /// <summary>
        /// Query range start, repeated on each row for the header.
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 销售人
        /// </summary>
        public String SalesMan { get; set; }
        /// <summary>
        /// 间数
        /// </summary>
        public Int32 ZJS { get; set; }
        /// <summary>
        /// 合同编号
        /// </summary>
        public String ContractNo { get; set; }
        /// <summary>
        /// 中介名称
        /// </summary>
        public String MediName { get; set; }
        /// <summary>
        /// 间夜
        /// </summary>
        public Single Night { get; set; }
        /// <summary>
        /// 房费
        /// </summary>
        public Single RoomFee { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public Single Other { get; set; }
        /// <summary>
        /// 小计
        /// </summary>
        public Single SmallTotal { get; set; }
        /// <summary>
        /// 合同类型
        /// </summary>
        public String ArchMode { get; set; }
        /// <summary>
        /// 返点
        /// </summary>
        public Single FY { get; set; }

        /// <summary>
        /// The Sum-suffixed fields and AllTotal are totals across contracts, repeated on every row
        /// for the report footer; MediSum is the contract count held as Single.
        /// </summary>
        public Single MediSum { get; set; }

        /// <summary>
        /// Total of Night over all rows.
        /// </summary>
        public Single NightSum{get;set;}

        public Single RoomFeeSum{get;set;}

        public Single OtherSum{get;set;}

        /// <summary>
        /// AllTotal is the total of SmallTotal over all rows.
        /// </summary>
        public Single AllTotal{get;set;}

        /// <summary>
        /// Total of FY over all rows.
        /// </summary>
        public Single FYSum { get; set; }

    }
}
