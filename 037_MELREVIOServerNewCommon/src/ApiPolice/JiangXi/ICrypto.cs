namespace MELREVIO.Server.NewCommon.ApiPolice.JiangXi
{
    /// <summary>
    /// 加密算法基类
    /// </summary>
    public interface ICrypto
    {
        /// <summary>
        /// 加密参数
        /// </summary>
        ICryptoParameter CryptoParameter { get; set; }

        /// <summary>
        /// 加密方法
        /// </summary>
        string Encrypt(string plainString);

        /// <summary>
        /// 解密方法
        /// </summary>
        string Decrypt(string cipherText);
    }

    /// <summary>
    /// 加密算法参数接口
    /// </summary>
    public interface ICryptoParameter
    {
        /// <summary>
        /// KEY
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// IV
        /// </summary>
        string Iv { get; set; }

        /// <summary>
        /// 字符串转换为字节码
        /// </summary>
        byte[] ConvertStringToBytes(string str);

        /// <summary>
        /// 字节码转换为字符串
        /// </summary>
        string ConvertBytesToString(byte[] bytes);
    }
}
