/*
 * A data contract holding two strings, Version and Result, for a connection reply.
 */
using System;
using System.Runtime.Serialization;



namespace PelleRia.Models
{
    [DataContract]
    public class ConnectInforModel
    {
        [DataMember]
        public string Version { get; set; }

        [DataMember]

        public string Result { get; set; }

    }
}
