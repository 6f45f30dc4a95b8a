namespace ALMERO.SvcModel.Wxdc.Base
{
    /// <summary>
    /// 错误信息实体类
    /// </summary>
    public class ErrorModel
    {
        /// <summary>
        /// 错误编码
        /// </summary>
        public int error_code { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 请求连
        /// </summary>
        public string request { get; set; }
    }
}
