using System.Collections.Generic;
using System.Runtime.Serialization;


namespace PelleRia.Models
{
    /// <summary>
    /// 用户登录实体类
    /// </summary>
    [DataContract]
    public class CUserLoginDataModel:CUserBaseInfoDataModel
    {

        /// <summary>
        /// 权限列表
        /// </summary>
        [DataMember]
        public List<string> Permissions { get; set; }

        /// <summary>
        /// 登陆密码
        /// </summary>
        [DataMember]
        public string PassWord { get; set; }
       
    }


}
