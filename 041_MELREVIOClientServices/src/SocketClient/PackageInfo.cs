// 补写：首次提交缺少推送客户端（SocketClient 命名空间，项目自己的封装，原程序集不在仓库中）的报文 PackageInfo，按调用方（041、009 的 MsgSocket.SocketClient / Msg2Client）写出。
// 报文格式与发送端一致：1 字节标志（服务端推送 0xA0，客户端 0xB0，心跳 0xAA）、1 字节类型、
// 2 字节数据长度（小端，同 BitConverter.GetBytes(len).Take(2)）、数据。
namespace SocketClient
{
    /// <summary>
    /// 收到的一帧报文
    /// </summary>
    public class PackageInfo
    {
        public PackageInfo(byte flag, byte type, byte[] data)
        {
            Flag = flag;
            Type = type;
            Data = data;
        }

        /// <summary>
        /// 协议头
        /// </summary>
        public byte Flag { get; private set; }

        /// <summary>
        /// 报文类型（见 PackageType）
        /// </summary>
        public byte Type { get; private set; }

        /// <summary>
        /// 数据部分
        /// </summary>
        public byte[] Data { get; private set; }
    }
}
