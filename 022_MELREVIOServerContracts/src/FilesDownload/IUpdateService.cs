using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.FilesDownload
{
    /// <summary>
    /// Covers the update check, the package download and the update launch for server and client.
    /// </summary>
    [ServiceContract]
    public interface IUpdateService
    {
        /// <summary>
        /// 检查是否需要更新
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool IsUpdate();

        /// <summary>
        /// 是否已经下载过升级包
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HasDownloadPacket();

        /// <summary>
        /// 服务端是否已经升级
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HasUpdateForS();

        /// <summary>
        /// 客户端是否已经升级
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HasUpdateForC(string cVersionNo);

        /// <summary>
        /// 启动升级包
        /// </summary>
        [OperationContract]
        void StartUpdateExe();

        /// <summary>
        /// 下载升级包
        /// </summary>
        [OperationContract]
        void DownLoadPacket();

        /// <summary>
        /// 获取上次升级的记录
        /// </summary>
        [OperationContract]
        THUpdateLog GetLastUpdateLog();
    }
}
