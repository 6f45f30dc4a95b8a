// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;
using MELREVIO.Server.Models.PelleRia;

namespace CY.Contracts.PelleRia
{
    /// <summary>
    /// A single request object goes in and a single response object comes back, so all upload
    /// details travel inside those two models.
    /// </summary>
    [ServiceContract]
    public interface IPelleRiaDataUploadService
    {
        /// <summary>
        /// The parameter name handle is part of the message, so renaming it changes the wire
        /// contract.
        /// </summary>
        [OperationContract]
        ImagePackUploadResponse UploadImagePack(ImagePackUploadRequest handle);
    }
}
