/*
 * Declares the callback shape that hands received text and a hotel code to a handler.
 */
namespace Common.TelephoneFee.Util
{
    public class ReceiveMsg
    {
        // 回调函数的声明（传递任务完成消息）
        public delegate void ReceiveMsgCallBack(string strReceive, string hotelCode);
    }
}
