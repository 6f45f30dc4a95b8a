namespace Model.UserModels
{
    /// <summary>
    /// Certificate type code and name pair, with no change notification.
    /// </summary>
    public class CertModel
    {
        /// <summary>
        /// 证件系数
        /// </summary>
        public string CertType { get; set; }

        /// <summary>
        /// 证件名称
        /// </summary>
        public string CertName { get; set; }
    }
}
