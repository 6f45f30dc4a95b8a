/*
 * Two operations keyed by equipment type and brand type each return a string. Neither carries
 * WebGet or WebInvoke, so neither has an HTTP template.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELREVIO.Server.Contracts.FilesDownload
{
    [ServiceContract]
    public interface IProcessInterfaceDownload
    {
        [OperationContract]
        string DownloadInterfaceFileFromWeb(string equipmentType, string brandType);

        [OperationContract]
        string CheckInterfaceFilePathInServer(string equipmentType, string brandType);
    }
}
