/*
 * Holds a success flag and result text, serializable by data contract or binary formatter, for
 * derived responses.
 */
using System;
using System.Runtime.Serialization;

namespace MELREVIO.Server.Models.Response
{
    [DataContract][Serializable]
    public class BaseResponse
    {
        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public string Result { get; set; }
    }
}
