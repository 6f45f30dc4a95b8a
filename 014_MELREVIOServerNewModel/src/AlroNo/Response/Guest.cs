namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// Dates, status and flags are strings while the photo is raw bytes.
    /// </summary>
    public class Guest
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
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Sex
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// IdCode
        /// </summary>
        public string IdCode { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// RoomID
        /// </summary>
        public string RoomID { get; set; }

        /// <summary>
        /// Photo
        /// </summary>
        public byte[] Photo { get; set; }

        /// <summary>
        /// LTime
        /// </summary>
        public string LTime { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public string Status { get; set; }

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
