/*
 * Wraps a string cipher that holds a key, an IV and a charset, and passes Encrypt and Decrypt to
 * an inner algorithm object (Aes by default, or Des). Each constructor registers this instance as
 * the inner algorithm's CryptoParameter. The algorithm then reads the key and IV, and converts
 * text to and from bytes, through this instance's charset. Static helpers map charset names to
 * Encoding objects and convert between strings and Base64.
 */
using System;
using System.Text;

namespace MELREVIO.Server.NewCommon.ApiPolice.JiangXi
{
    /// <summary>
    /// 加密算法
    /// </summary>
    public class Crypto : ICrypto, ICryptoParameter
    {
        /// <summary>
        /// 加密对象
        /// </summary>
        protected ICrypto _crypto;
        /// <summary>
        /// crypto属性
        /// </summary>
        protected ICrypto crypto
        {
            // 延迟初始化
            get
            {
                // Every constructor assigns crypto, so this fallback only runs after _crypto has
                // been cleared. It then creates an Aes tied back to this instance.
                if (_crypto == null)
                {
                    _crypto = new Aes();
                    _crypto.CryptoParameter = this;
                }

                return _crypto;
            }
            set
            {
                _crypto = value;
            }
        }

        /// <summary>
        /// 编码
        /// </summary>
        protected Charset charset;

        /// <summary>
        /// 编码类型
        /// /// [UTF8 DEFAULT] GB2312 Unicode
        /// </summary>
        public enum Charset
        {
            UTF8,
            gb2312,
            Unicode
        }

        /// <summary>
        /// 加密算法类型
        /// </summary>
        public enum CryptoArithmetic
        {
            /// <summary>
            /// AES 加密 相对安全  推荐
            /// </summary>
            AES,
            /// <summary>
            /// DES 加密
            /// </summary>
            DES
        }


        /// <summary>
        /// Matching ignores case because both sides are upper-cased. For example, "Gb2312" gives
        /// gb2312 and "unicode" gives Unicode. Null, empty and unrecognised names such as "UTF-8"
        /// or "utf-16" all fall back to UTF8.
        /// </summary>
        public static Charset ConvertToCharset(string str)
        {
            Charset cs = Charset.UTF8;
            if (!string.IsNullOrEmpty(str))
            {
                str = str.ToUpper();
                if (str.Equals(Charset.gb2312.ToString().ToUpper()))
                {
                    cs = Charset.gb2312;
                }
                else if (str.Equals(Charset.Unicode.ToString().ToUpper()))
                {
                    cs = Charset.Unicode;
                }
                else if (str.Equals(Charset.UTF8.ToString().ToUpper()))
                {
                    cs = Charset.UTF8;
                }
            }
            return cs;
        }

        /// <summary>
        /// 实例化加密类
        /// </summary>
        /// <param name="ca">加密类型</param>
        /// <param name="cs">字符编码</param>
        /// <param name="key">秘钥</param>
        /// <param name="iv">向量</param>
        public static Crypto Create(CryptoArithmetic ca, Charset cs, string key, string iv)
        {
            ICrypto _crypto;
            // Only DES picks Des; AES and any value outside the enum get Aes.
            switch (ca)
            {
                case CryptoArithmetic.DES:
                    _crypto = new Des();
                    break;
                default:
                    _crypto = new Aes();
                    break;
            }
            return new Crypto(_crypto, cs, key, iv);
        }

        /// <summary>
        /// 实例化加密类
        /// </summary>
        /// <param name="ca">加密类型</param>
        /// <param name="cs">字符编码 UTF8  gb2312 Unicode</param>
        /// <param name="key">秘钥</param>
        /// <param name="iv">向量</param>
        public static Crypto Create(int ca, string cs, string key, string iv)
        {
            // The cast is not range-checked: 1 gives DES, 0 gives AES, and 7 becomes an undefined
            // value that Create treats as AES.
            CryptoArithmetic _ca=(CryptoArithmetic)ca;
            Charset _cs = Crypto.ConvertToCharset(cs);
            return Crypto.Create(_ca, _cs, key, iv);
        }

        public ICryptoParameter CryptoParameter { get; set; }

        public string Key { get; set; }

        public string Iv { get; set; }

        public Crypto() : this(new Aes())
        {

        }

        public Crypto(ICrypto ic) : this(ic, Charset.UTF8, string.Empty, string.Empty)
        {

        }

        public Crypto(ICrypto ic, Charset cs) : this(ic, cs, string.Empty, string.Empty)
        {

        }

        /// <summary>
        /// The shorter constructors leave Key and Iv empty, so callers must assign both before
        /// Encrypt or Decrypt, because the algorithm builds its key bytes from them.
        /// </summary>
        public Crypto(ICrypto ic, Charset cs, string key, string iv)
        {
            crypto = ic;
            // Linking the algorithm back to this instance makes it use these Key, Iv and charset
            // values. Without this link, Aes would lazily create its own default Crypto with UTF8
            // and an empty key.
            crypto.CryptoParameter = this;
            charset = cs;
            Key = key;
            Iv = iv;
        }

        /// <summary>
        /// 获取编码
        /// </summary>
        public static Encoding GetEncoding(string str)
        {
            return Crypto.GetEncoding(Crypto.ConvertToCharset(str));
        }

        /// <summary>
        /// 获取编码
        /// </summary>
        public static Encoding GetEncoding(Charset cs)
        {
            Encoding en;
            switch (cs)
            {
                case Charset.gb2312:
                    en = Encoding.GetEncoding("gb2312");
                    break;
                case Charset.Unicode:
                    // Encoding.Unicode is UTF-16 little-endian, so each ASCII character takes two
                    // bytes here but one under UTF8.
                    en = Encoding.Unicode;
                    break;
                case Charset.UTF8:
                default:
                    en = Encoding.UTF8;
                    break;
            }
            return en;
        }

        /// <summary>
        /// 获取编码
        /// </summary>
        private Encoding GetEncoding()
        {
            Encoding en;
            // Uses the instance's charset. It feeds ConvertStringToBytes and ConvertBytesToString,
            // which the algorithm calls for the key, the IV, the plaintext and the decrypted
            // output.
            switch (charset)
            {
                case Charset.gb2312:
                    en = Encoding.GetEncoding("gb2312");
                    break;
                case Charset.Unicode:
                    en = Encoding.Unicode;
                    break;
                case Charset.UTF8:
                default:
                    en = Encoding.UTF8;
                    break;
            }
            return en;
        }


        /// <summary>
        /// 将Base64字符转换为string字符
        /// </summary>
        public static string GetStringFromBase64(string base64, Encoding encoding)
        {
            // Decodes the Base64 first, then reads the bytes with the given encoding. For example,
            // "5Lit" decodes to E4 B8 AD, which UTF8 reads as one Chinese character. Invalid
            // Base64 throws FormatException.
            byte[] bytes = Convert.FromBase64String(base64);
            return encoding.GetString(bytes);
        }

        /// <summary>
        /// 将Base64字符转换为string字符
        /// </summary>
        public string GetStringFromBase64(string base64)
        {
            return GetStringFromBase64(base64, this.GetEncoding());
        }

        /// <summary>
        /// 将string字符转换为Base64字符
        /// </summary>
        public static string GetBase64FromString(string str, Encoding encoding)
        {
            return Convert.ToBase64String(encoding.GetBytes(str));
        }
        /// <summary>
        /// 将string字符转换为Base64字符
        /// </summary>
        public string GetBase64FromString(string str)
        {
            return GetBase64FromString(str, this.GetEncoding());
        }

        /// <summary>
        /// 加密
        /// </summary>
        public string Encrypt(string plainString)
        {
            // The result depends on the inner algorithm and on this instance's current Key, Iv and
            // charset.
            return crypto.Encrypt(plainString);
        }

        /// <summary>
        /// 解密
        /// </summary>
        public string Decrypt(string cipherText)
        {
            return crypto.Decrypt(cipherText);
        }
        /// <summary>
        /// 字符串转换为字节码
        /// </summary>
        public byte[] ConvertStringToBytes(string str)
        {
            return GetEncoding().GetBytes(str);
        }

        /// <summary>
        /// 字节码转换为字符串
        /// </summary>
        public string ConvertBytesToString(byte[] bytes)
        {
            return GetEncoding().GetString(bytes);
        }

    }
}
