/*
 * Filters reservation lookups for one hotel by order, source, time range, card, mobile, member and
 * status, with startCount and number as string fields.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class GetReserveInfo
    {
        public string hotelCode { get; set; }
        public string orderNo { get; set; }
        public string orderType { get; set; }
        public string orderSource { get; set; }
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string cardID { get; set; }
        public string mobile { get; set; }
        public string startCount { get; set; }
        public string number { get; set; }
        public string key { get; set; }
        /// <summary>
        /// Spelled menberNo, as is menber_no in Reserve; code must use these exact spellings.
        /// </summary>
        public string menberNo { get; set; }
        public string status { get; set; }
    }
}
