/*
 * Defines two data contracts with the same shape, each describing a file by name, length and map
 * path. Only members marked DataMember are serialized, so the public filepath field stays with the
 * side that fills it and never reaches the other end.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MELREVIO.Server.Contracts.FilesDownload
{
    [DataContract]
    public class CusFileInfo
    {
        public string filepath;
        [DataMember]
        public string FileName { get; set; }
        [DataMember]
        public long FileLength { get; set; }
        [DataMember]
        public string MapPath { get; set; }
    }

    [DataContract]
    public class InterfaceFileInfo
    {
        public string filepath;
        [DataMember]
        public string FileName { get; set; }
        [DataMember]
        public long FileLength { get; set; }
        [DataMember]
        public string MapPath { get; set; }
    }
}
