/*
 * Forwards device interface-file requests, identified by equipment type and brand type, to the
 * IProcessInterfaceDownload service and returns the server's string reply.
 */
using MELREVIO.Server.Contracts.FilesDownload;
using MELREVIO.Shared.ServiceInvoke;
namespace MELREVIO.Client.Services.ServiceConnect
{
    public class ProcessInterfaceDownloadConnect
    {
        /// <summary>
        /// 下载设备接口文件
        /// </summary>
        /// <param name="equipmentType"></param>
        /// <param name="brandType"></param>
        public static string DownloadInterfaceFileFromWeb(string equipmentType, string brandType)
        {
            // The string comes straight from the server, and nothing on the client checks or
            // parses it.
            return CommonServiceInvoke.Invoke<IProcessInterfaceDownload, string>(client => client.DownloadInterfaceFileFromWeb(equipmentType, brandType));
        }

        /// <summary>
        /// 检测基础包路径
        /// </summary>
        /// <param name="equipmentType"></param>
        /// <param name="brandType"></param>
        public static string CheckInterfaceFilePathInServer(string equipmentType, string brandType)
        {
            return CommonServiceInvoke.Invoke<IProcessInterfaceDownload, string>(client => client.CheckInterfaceFilePathInServer(equipmentType, brandType));
        }
    }
}
