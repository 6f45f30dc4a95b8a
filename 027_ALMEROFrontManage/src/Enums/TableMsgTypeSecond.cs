// 补写：首次提交缺少 ALMERO.FrontManage.Enums.TableMsgTypeSecond，按调用方（View/QueryMsgCentreView.xaml.cs 的订单号链接）写出。
// 服务端给这类消息的编号无从得知：取 27，接在 SocketBase.Enums.SecondMsgType 已用的 21–26 之后，不与到点提醒 24、新订单提醒 25 相撞。
namespace ALMERO.FrontManage.Enums
{
    /// <summary>
    /// 餐饮消息的二级类型（消息中心按订单号打开订单时要跳过的类型）
    /// </summary>
    public enum TableMsgTypeSecond
    {
        /// <summary>
        /// 桌台设置消息：不对应订单，消息中心不打开订单详情
        /// </summary>
        BPTableSetOnMsg = 27
    }
}
