/*
 * A single HTTP GET operation at /do reads equipmentType and brandType from the query string and
 * returns its response as a stream.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;

namespace MELREVIO.Server.Contracts.FilesDownload
{
    [ServiceContract]
    public interface IInterfaceFilesDownloadService
    {
        [WebGet(UriTemplate = "/do?equipmentType={equipmentType}&brandType={brandType}")]
        [OperationContract]
        Stream DownloadInterfaceFileStream(string equipmentType, string brandType);
    }
}
