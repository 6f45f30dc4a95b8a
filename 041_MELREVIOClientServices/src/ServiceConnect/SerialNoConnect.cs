/*
 * Gets a serial number for the given code by calling ISerialNoService.GetSerialNo through
 * CommonServiceInvoke.Invoke and returns the server's string unchanged.
 */
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.Common;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 编排序号客户端调用服务端
    /// </summary>
    public class SerialNoConnect
    {
        public static string GetSerialNo(string code)
        {
            return CommonServiceInvoke.Invoke((ISerialNoService client) =>
            {
                 return client.GetSerialNo(code);
            });
        }
    }
}
