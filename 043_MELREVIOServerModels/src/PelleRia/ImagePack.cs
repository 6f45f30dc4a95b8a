/*
 * Defines the request and response messages for uploading an image pack as a stream: the hotel and
 * site codes, declared size and checksum travel as headers, and the file bytes as the body.
 */
using System.IO;
using System.ServiceModel;

namespace MELREVIO.Server.Models.PelleRia
{
    [MessageContract]
    public class ImagePackUploadRequest
    {
        [MessageHeader]
        public string HotelCode { get; set; }

        [MessageHeader]
        public string SiteCode { get; set; }

        [MessageHeader]
        public long Size { get; set; }

        [MessageHeader]
        public string Checksum { get; set; }

        [MessageBodyMember]
        public Stream File { get; set; }
    }

    [MessageContract]
    public class ImagePackUploadResponse
    {
        [MessageBodyMember]
        public string Result { get; set; }

        [MessageBodyMember]
        public string Message { get; set; }
    }
}
