/*
 * Request models for card and password issue and return, plus RequestWidre. The password types
 * extend the card types by one field, and RequestWidre reaches RequestaddRoomCard through
 * RequestBySend.
 */
namespace MELREVIO.Server.Common
{
    #region 老顶格时代锁卡
    public class RequestaddRoomCard
    {
        public string hmac { get; set; }
        public string version { get; set; }
        public string pmsId { get; set; }
        public string hotelNo { get; set; }
        public string roomId { get; set; }
        public string readCardId { get; set; }
        public string endTime { get; set; }
        public string operatorGuid { get; set; }
        public string operatorName { get; set; }


    }
    /// <summary>
    /// Adds pwd to every RequestaddRoomCard field; RequestBySend builds on this type in turn.
    /// </summary>
    public class RequestaddRoomPwd : RequestaddRoomCard
    {
        public string pwd { get; set; }
     
    }
    public class RequestReturnRoomCard
    {
        public string hmac { get; set; }
        public string version { get; set; }

        public string pmsId { get; set; }

        public string hotelNo { get; set; }
        public string readCardId { get; set; }


        public string operatorGuid { get; set; }

        public string operatorName { get; set; }


    }
    /// <summary>
    /// Adds roomid, because the base return type carries no room; the lowercase name differs from
    /// roomId on the card types.
    /// </summary>
    public class RequestReturnRoomPwd : RequestReturnRoomCard
    {
        public string roomid { get; set; }
    }
    #endregion
    /// <summary>
    /// Through RequestBySend and its bases, this type also carries pwd, hmac, hotelid, room, sign
    /// and the other inherited strings alongside these lock fields.
    /// </summary>
    public class RequestWidre : RequestBySend
    {
        //楼层
        public string floor { get; set; }
        //卡座
        public string cardsinal { get; set; }
        //指令： 发卡:issue 清卡:clear   
        public string comand { get; set; }
        //楼栋编号
        public string build { get; set; }
        //房间号
        public string roomno { get; set; }
        //入住时间：yyyyMMddHHmmss
        public string begintime { get; set; }
        //离店时间：yyyyMMddHHmmss 
        public string endtime { get; set; }
        //卡号
        public string cardno { get; set; }
        //返回状态
        public string state { get; set; }
    }
}
