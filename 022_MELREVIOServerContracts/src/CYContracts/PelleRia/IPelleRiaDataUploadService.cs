using System.ServiceModel;
using MELREVIO.Server.Models.PelleRia;

namespace CY.Contracts.PelleRia
{
    [ServiceContract]
    public interface IPelleRiaDataUploadService
    {
        [OperationContract]
        ImagePackUploadResponse UploadImagePack(ImagePackUploadRequest handle);
    }
}
