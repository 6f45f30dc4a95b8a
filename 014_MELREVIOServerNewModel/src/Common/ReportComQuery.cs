/*
 * Report query filters: a time range, creator, hotel and site codes, a business source, three
 * generic string parameters, a query type and an optional flag.
 */
using System;

namespace MELREVIO.Server.NewModel.Common
{
    public class ReportComQuery
    {
        public DateTime? TimeStart { get; set; }
        public DateTime? TimeEnd { get; set; }
        public string Creater { get; set; }
        public string HotelCode { get; set; }
        public string SiteCode { get; set; }
        /// <summary>
        /// The nullable filters stay null when not assigned, unlike QueryType, which defaults to 0.
        /// </summary>
        public Int16? BusinessSource { get; set; }
        public string StrPara1 { get; set; }
        public string StrPara2 { get; set; }
        public string StrPara3 { get; set; }
        /// <summary>
        /// 查询类型 0 查询收款方式表  1查询收款明细表  2 从历史栏位取值  3 查询结账历史表
        /// </summary>
        public Int16 QueryType { get; set; }

        public bool? IsAddPmsPart { get; set; }
    }
}
