/*
 * Builds request signatures. FilterPara drops sign, sign_type and empty entries from a sorted
 * parameter map, and CreateLinkString joins what remains as key=value pairs separated by '&'.
 * buildHMAC then splices the key into that string after its twelfth character, and Sign returns
 * the MD5 hash of the result as lowercase hex. buildMyHMAC chains these steps, encodes with UTF-8
 * and upper-cases the hash.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace MELREVIO.Server.Common
{
    public class QuHuHuHac
    {
        /// <summary>
        /// Charset used by buildMyHMAC; Sign takes its charset from the caller instead.
        /// </summary>
        private static string InputCharset = "UTF-8";
        /// <summary>
        /// 签名字符串
        /// </summary>
        /// <param name="prestr">需要签名的字符串</param>
        /// <param name="_input_charset">编码格式</param>
        /// <returns>签名结果</returns>
        public static string Sign(string prestr, string _input_charset)
        {
            // MD5 yields 16 bytes, each written as two hex digits, so the result is 32 characters;
            // PadLeft turns byte 0x0A from "a" into "0a".
            StringBuilder sb = new StringBuilder(32);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] t = md5.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(prestr));
            for (int i = 0; i < t.Length; i++)
            {
                sb.Append(t[i].ToString("x").PadLeft(2, '0'));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 构造HMAC方式加密的签名串
        /// </summary>
        /// <param name="paramMap">待加密的参数Map</param>
        /// <param name="signKey">签名密钥</param>
        /// <returns>构造HMAC方式加密的签名串</returns>
        public static string buildMyHMAC(SortedDictionary<string, string> paramMap, string signKey)
        {
            string text = CreateLinkString(FilterPara(paramMap));

            return buildHMAC(text, signKey, InputCharset).ToUpper();
        }

        /// <summary>
        /// 除去请求要素中的空值和签名参数
        /// </summary>
        /// <param name="dicArrayPre">请求要素</param>
        /// <returns>去掉空值与签名参数后的请求要素</returns>
        public static Dictionary<string, string> FilterPara(SortedDictionary<string, string> dicArrayPre)
        {
            Dictionary<string, string> dicArray = new Dictionary<string, string>();
            foreach (var temp in dicArrayPre)
            {
                // Keys are compared lower-cased, so "Sign" or "SIGN_TYPE" are dropped too. Entries
                // are added in the key order of the sorted input.
                if (temp.Key.ToLower() != "sign" && temp.Key.ToLower() != "sign_type" && temp.Value != "" && temp.Value != null)
                {
                    dicArray.Add(temp.Key, temp.Value);
                }
            }
            return dicArray;
        }

        /// <summary>
        /// 把数组所有元素，按照“参数=参数值”的模式用“&”字符拼接成字符串
        /// </summary>
        /// <param name="dicArray">需要拼接的数组</param>
        /// <returns>拼接完成以后的字符串</returns>
        public static string CreateLinkString(Dictionary<string, string> dicArray)
        {
            StringBuilder prestr = new StringBuilder();
            foreach (var temp in dicArray)
            {
                prestr.Append(temp.Key + "=" + temp.Value + "&");
            }

            int nLen = prestr.Length;
            // This removes the trailing '&'. The map needs at least one entry, since an empty
            // builder would give a start index of -1.
            prestr.Remove(nLen - 1, 1);
            return prestr.ToString();
        }

        /// <summary>
        /// 构造HMAC方式加密的签名串
        /// </summary>
        /// <param name="text">待加密的字符串</param>
        /// <param name="signKey">签名密钥</param>
        /// <param name="input_charset">字符编码</param>
        /// <returns></returns>
        private static string buildHMAC(string text, string signKey, string input_charset)
        {
            // The text must be at least 12 characters long. For "amount=100&b=2" and key K, the
            // hashed input is "amount=100&bK=2".
            text = text.Substring(0, 12) + signKey + text.Substring(12);

            return Sign(text, input_charset);
        }
    }
}
