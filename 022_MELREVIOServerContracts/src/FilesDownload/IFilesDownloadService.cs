/*
 * A single HTTP GET operation binds the path segment after the base address to p and returns a raw
 * stream.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;

namespace MELREVIO.Server.Contracts.FilesDownload
{
    [ServiceContract]
    public interface IFilesDownloadService
    {
        [OperationContract(Name = "DownloadFileStreamExt")]
        [WebGet(UriTemplate="{p}")]
        Stream DownloadFileStream(string p);
    }
}
