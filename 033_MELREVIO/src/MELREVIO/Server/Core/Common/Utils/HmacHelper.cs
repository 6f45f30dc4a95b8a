// 补写：首次提交缺少此类（MELREVIO.Server.Core.Common.Utils.HmacHelper），按调用方（QuhuhuOrder）写出，只有调用方用到的成员。
// 签名算法原文件不在，这里按名称取 HMAC-MD5（以 TOKEN 为密钥，对排序后的 key=value&... 串签名，32 位小写十六进制）。
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace MELREVIO.Server.Core.Common.Utils
{
    public static class HmacHelper
    {
        /// <summary>
        /// 对已排序的参数签名
        /// </summary>
        /// <param name="sParaTemp">按键排序的参数</param>
        /// <param name="token">密钥</param>
        public static string buildMyHMAC(SortedDictionary<string, string> sParaTemp, string token)
        {
            // The link string follows the dictionary's key order, and passing a SortedDictionary
            // makes it sorted. For example, b=2 and a=1 give a=1&b=2.
            string linkString = CreateLinkString(sParaTemp);
            // The token's UTF-8 bytes are the HMAC key; a null token throws from GetBytes.
            using (HMACMD5 hmac = new HMACMD5(Encoding.UTF8.GetBytes(token)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(linkString));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // The 16-byte HMAC-MD5 result becomes 32 lowercase hex characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 把参数按原顺序拼成 key=value&amp;key=value
        /// </summary>
        public static string CreateLinkString(IDictionary<string, string> dicArray)
        {
            StringBuilder prestr = new StringBuilder();
            foreach (KeyValuePair<string, string> temp in dicArray)
            {
                // Values go in raw, not encoded, and an empty dictionary yields an empty string.
                if (prestr.Length > 0)
                {
                    prestr.Append("&");
                }
                prestr.Append(temp.Key + "=" + temp.Value);
            }
            return prestr.ToString();
        }
    }
}
