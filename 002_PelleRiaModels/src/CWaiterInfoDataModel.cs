using System.Runtime.Serialization;


namespace PelleRia.Models
{
    /// <summary>
    /// 员工实体类
    /// </summary>
    [DataContract]
    public class CWaiterInfoDataModel:CUserBaseInfoDataModel
    {


    }


}
