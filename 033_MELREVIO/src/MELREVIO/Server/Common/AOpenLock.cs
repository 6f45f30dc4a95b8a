/*
 * String-only request models carrying a channel order number, check-in and check-out times, hotel,
 * room and timestamp, two of them also with contact name and mobile, plus ResponseByOpen, which
 * nests the data class from Widre.cs under a status and message.
 */
namespace MELREVIO.Server.Common
{
    /// <summary>
    /// Inherits the whole RequestBySend chain, so besides these eight properties it also carries
    /// hotelid, room, sign, pwd, hmac and the other inherited card fields.
    /// </summary>
    public class RequestOpenRoomCard : RequestBySend
    {
        /// <summary>
        /// This type spells it channelOrerNo, while the other request types here use
        /// channelOrderNo, so values copied between them must be mapped by hand.
        /// </summary>
        public string channelOrerNo { get; set; }
        public string checkInTime { get; set; }

        public string checkOutTime { get; set; }
        public string contactName { get; set; }
        public string hotelId { get; set; }
        public string roomId { get; set; }
        public string timestamp { get; set; }
        public string contactMobile { get; set; }
    }

    public class RequestOpenCard
    {
        public string channelOrderNo { get; set; }
        public string checkInTime { get; set; }

        public string checkOutTime { get; set; }
        public string contactName { get; set; }
        public string hotelId { get; set; }
        public string roomId { get; set; }
        public string timestamp { get; set; }
        public string contactMobile { get; set; }
    }




    public class RequestAgainRoomCard
    {
        public string channelOrderNo { get; set; }
        public string checkInTime { get; set; }

        public string checkOutTime { get; set; }
        public string hotelId { get; set; }
        public string roomId { get; set; }

        public string timestamp { get; set; }
    }


    public class RequestCloseRoomCard
    {
        public string channelOrderNo { get; set; }
        public string checkInTime { get; set; }

        public string checkOutTime { get; set; }

        public string hotelId { get; set; }
        public string roomId { get; set; }

        public string timestamp { get; set; }

    }
    public class ResponseByOpen
    {
        public string status { get; set; }
        public string message { get; set; }

        public data data { get; set; }
    }
}
