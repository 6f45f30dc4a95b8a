namespace ALMERO.SvcModel.Wxdc.Base
{
    /// <summary>
    /// Shared result codes; 0 is success and the failures start at 10001.
    /// </summary>
    public class ResultCode
    {
        /// <summary>
        /// 正常
        /// </summary>
        public const int NormalCode = 0;
        /// <summary>
        /// 缺少参数
        /// </summary>
        public const int NeedsKeyParameter = 10001;
        /// <summary>
        ///    已存在
        /// </summary>
        public const int IsExistsValue = 10002;
        /// <summary>
        ///   不存在
        /// </summary>
        public const int NotExistsValue = 10003;
        /// <summary>
        /// 不支持
        /// </summary>
        public const int NotSupported = 10004;
    }
}
