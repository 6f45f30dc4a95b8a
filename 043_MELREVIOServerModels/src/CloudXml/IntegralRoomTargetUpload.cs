using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MELREVIO.Server.Models.CloudXml
{
    /// <summary>
    /// 协议权益关联设置XML
    /// </summary>
    [XmlRoot("IntegralRoomTargetUplod")]
    [Serializable]
    public  class UploadIntegralRoomTarget
    {
        /// <summary>
        /// 属性关联 协议权益关联集合 
        /// </summary>
        public List<integralRoomTarget> IntegralRoomTargets { get; set; }

        /// <summary>
        /// 属性  操作 
        /// </summary>
        public string Action { get; set; }
        
    }


    /// <summary>
    ///  权益协议类
    /// </summary>
    public class integralRoomTarget
    {
        /// <summary>
        /// 属性  酒店编码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 属性  折扣编码
        /// </summary>
        public string AactivitiesId { get; set; }
        /// <summary>
        /// 属性  对象类型
        /// </summary>
        public short TargetType { get; set; }

        /// <summary>
        /// 属性 对象编码
        /// </summary>
        public string TargetCode { get; set; }

        /// <summary>
        /// 属性 PMSID
        /// </summary>
        public long PmsId { get; set; }
    }
}
