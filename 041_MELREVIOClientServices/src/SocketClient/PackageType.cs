// 补写：首次提交缺少推送客户端（SocketClient 命名空间，项目自己的封装，原程序集不在仓库中）的报文类型 PackageType，按调用方（041、009 的 MsgSocket）写出。
// 取值与 041 MsgSocket 所发的字面值及 SocketBase.Enums.ClassModel 一致。
namespace SocketClient
{
    /// <summary>
    /// 报文类型
    /// </summary>
    public enum PackageType : byte
    {
        /// <summary>
        /// 消息处理结果（MessageHandle）
        /// </summary>
        MsgHandleResult = 1,
        /// <summary>
        /// 注册/注销（RegisterModel）
        /// </summary>
        RigtserunRegister = 2,
        /// <summary>
        /// 业务消息（BusinessSendMsg）
        /// </summary>
        BusinessSMsg = 3,
        /// <summary>
        /// 通知消息（NotificationMsg）
        /// </summary>
        NotificationMsg = 4
    }

    /// <summary>
    /// 注册用户来源（RegisterModel.UserSource）；PMS 客户端为 1，同 041 MsgSocket 所写
    /// </summary>
    public enum CYUserSource : byte
    {
        PMSClient = 1
    }
}
