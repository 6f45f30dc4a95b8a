using System.Runtime.Serialization;

namespace ALMERO.QTDY.PrintModel
{
    /// <summary>
    ///  出单回执对象
    /// </summary>
    [DataContract]
    public class PrintReturnInfo
    {
        /// <summary>
        /// 返回值
        /// </summary>
        [DataMember]
        public string ReturnStr { get; set; }
    }
}
