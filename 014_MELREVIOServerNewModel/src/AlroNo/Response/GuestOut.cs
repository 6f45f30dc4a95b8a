namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// Check-out record; the time is a string and is not parsed here.
    /// </summary>
    public class GuestOut
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// GuestId
        /// </summary>
        public string GuestId { get; set; }

        /// <summary>
        /// ETime
        /// </summary>
        public string ETime { get; set; }

        /// <summary>
        /// RoomID
        /// </summary>
        public string RoomID { get; set; }

        /// <summary>
        /// OK
        /// </summary>
        public string OK { get; set; }

        /// <summary>
        /// HotelCode
        /// </summary>
        public string HotelCode { get; set; }
    }
}
