using System.Collections.Generic;
using System.Runtime.Serialization;


namespace PelleRia.Models
{
    /// <summary>
    /// 用户登录实体类
    /// </summary>
    [DataContract]
    public class CUserDataModel:CUserBaseInfoDataModel
    {
        /// <summary>
        /// 是否关联全部权限
        /// </summary>
        [DataMember]
        public int? IsLink { get; set; }

        /// <summary>
        /// 关联经营点权限
        /// </summary>
        [DataMember]
        public List<CBusinessSiteDataModel> BusinessSiteList { get; set; }

    }
}
