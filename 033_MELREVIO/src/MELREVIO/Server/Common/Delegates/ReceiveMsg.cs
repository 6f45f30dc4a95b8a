using System;
namespace MELREVIO.Server.Common.Delegates
{
    /// <summary>
    /// 收到返回结果处理委托Socket/http
    /// </summary>
    public class ReceiveMsg
    {
        /// <summary>
        /// 收到消息委托
        /// </summary>
        /// <param name="strReceive"></param>
        public delegate void ReceiveMsgCallBack(String strReceive,String hotelCode); 
    }
}
