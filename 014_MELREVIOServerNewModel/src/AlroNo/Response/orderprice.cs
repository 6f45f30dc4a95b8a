namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// One price row per date; price and date are strings.
    /// </summary>
    public class orderprice
    {
        /// <summary>
        /// hotelCode
        /// </summary>
        public string hotelCode { get; set; }

        /// <summary>
        /// orderNo
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// typeCode
        /// </summary>
        public string typeCode { get; set; }

        /// <summary>
        /// roomTypeCode
        /// </summary>
        public string roomTypeCode { get; set; }

        /// <summary>
        /// price
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// date
        /// </summary>
        public string date { get; set; }

    }
}
