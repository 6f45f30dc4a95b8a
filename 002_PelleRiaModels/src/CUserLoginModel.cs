using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    /// The data contract uses member names, so the wire name is HotleCode. Renaming it changes the
    /// contract and would leave the value unset on the other side.
    /// </summary>
    [DataContract]
    public class CUserLoginModel
    {
        /// <summary>
        /// Empty public constructor. Code that writes "new CUserLoginModel()" depends on it.
        /// </summary>
        public CUserLoginModel() { }

        /// <summary>
        /// 员工Id
        /// </summary>
        [DataMember]
        public string UserId { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 权限集合
        /// </summary>
        [DataMember]
        public string[] Permissions { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
       [DataMember]
        public string HotleCode { get; set; }

        /// <summary>
        /// 经营点代码
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }


    }
}
