/*
 * Data contracts for the string a stored procedure returns, plus a subtype that also returns an
 * order number.
 */
using System.Runtime.Serialization;


namespace PelleRia.Models
{
    /// <summary>
    /// 调用语言插入过程后返回的结果集
    /// </summary>
    [DataContract]
    public class CResultDataModel
    {
        /// <summary>
        /// 存储过程返回字符串
        /// （执行成功：{SUCCESS}，或返回指定字符串；
        /// 执行失败：返回指定字符串或数据库错误）
        /// </summary>
        [DataMember]
        public string RetStr { get; set; }
    }

    /// <summary>
    /// Because DataContract members are inherited, this type serializes RetStr together with
    /// OrderNo.
    /// </summary>
    [DataContract]
    public class CResultWithOrderNoDataModel : CResultDataModel
    {
        /// <summary>
        /// 账单号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }
    }

}
