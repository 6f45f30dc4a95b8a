/*
 * Request and response models for send, select and clear calls, made only of string properties.
 * RequestBySend and RequestByClear extend the lock request types, and ResponseBySelect,
 * ResponseBySend and ResponseByOpen all reuse the data class.
 */
namespace MELREVIO.Server.Common
{
     /// <summary>
     /// Extends RequestReturnRoomPwd, so it also carries roomid, readCardId, hmac and the operator
     /// fields alongside hotelid, room, mobile and sign.
     /// </summary>
     public class RequestByClear : RequestReturnRoomPwd
    {
        public string hotelid { get; set; }
        public string room { get; set; }
        public string mobile { get; set; }

        public string sign { get; set; }

    }
    public class RequestBySelect
    {
        public string hotelid { get; set; }
        public string room { get; set; }


        public string sign { get; set; }

    }
    /// <summary>
    /// Base of RequestOpenRoomCard and RequestWidre, so any field added here appears in both.
    /// </summary>
    public class RequestBySend : RequestaddRoomPwd
    {
        public string hotelid { get; set; }
        public string room { get; set; }
        public string mobile { get; set; }
        public string checkintime { get; set; }
        public string checkouttime { get; set; }

        public string sign { get; set; }


    }
    public class ResponseByClear
    {
        public string  code{get;set;}
        public string  msg{get;set;}

    }
    public class ResponseBySelect
    {
        public string code { get; set; }
        public string msg { get; set; }

        public data data { get; set; }


    }
    public class ResponseBySend
    {
        public string code { get; set; }
        public string rspCode { get; set; }
        public string msg { get; set; }

        public data data { get; set; }

    }
    /// <summary>
    /// Lowercase name, distinct from the Data class in IHMS.cs because C# names are case-sensitive.
    /// </summary>
    public class data
    {
        public string keyid { get; set; }
        public string hotelid { get; set; }
        public string room { get; set; }
        public string mobile { get; set; }
        public string checkintime { get; set; }
        public string checkouttime { get; set; }
        public string addtime { get; set; }
        public string hotelNo { get; set; }
        public string roomId { get; set; }

        public string pwd { get; set; }
        public string actionId { get; set; }
        public string customerPassword { get; set; }


    }
}
