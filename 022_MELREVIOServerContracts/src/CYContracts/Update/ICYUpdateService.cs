// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/UpdateConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;

namespace CY.Contracts.Update
{
    /// <summary>
    /// IsOneWay is not set on any operation, so even the void ones are request-reply.
    /// </summary>
    [ServiceContract]
    public interface ICYUpdateService
    {
        /// <summary>
        /// Because this is request-reply, the caller waits until the service finishes, and a
        /// service exception comes back as a fault.
        /// </summary>
        [OperationContract]
        void DownLoadPacket();

        [OperationContract]
        bool HasDownloadPacket();

        /// <summary>
        /// This is the only check that takes an argument, a version string.
        /// </summary>
        [OperationContract]
        bool HasUpdateForC(string version);

        [OperationContract]
        bool HasUpdateForS();

        [OperationContract]
        bool IsUpdate();

        [OperationContract]
        void StartUpdateExe();
    }
}
