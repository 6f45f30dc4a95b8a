/*
 * Gives cipher classes a CryptoParameter that is created on first read when none was assigned.
 * That default is a new Crypto with Aes, UTF8 and empty key and IV, and it is kept for later
 * reads.
 */
namespace MELREVIO.Server.NewCommon.ApiPolice.JiangXi
{
    /// <summary>
    /// 加密参数基类
    /// </summary>
    public abstract class CryptoParameterBase
    {
        /// <summary>
        /// CryptoParameter属性
        /// </summary>
        private ICryptoParameter _CryptoParameter;
        /// <summary>
        /// 前导变量
        /// </summary>
        public ICryptoParameter CryptoParameter
        {
            // 延迟初始化
            get
            {
                if (_CryptoParameter == null)
                {
                    _CryptoParameter = new Crypto();
                }

                return _CryptoParameter;
            }

            set
            {
                _CryptoParameter = value;
            }
        }
    }
}
