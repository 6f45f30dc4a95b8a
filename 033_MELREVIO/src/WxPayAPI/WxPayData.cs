// 补写：首次提交缺少微信支付 SDK 中的 WxPayData / WxPayException / Log，按调用方（OrderQuery）写出，只有调用方用到的成员。
// 数据按微信支付 V2 接口规则：参数按键名排序，XML 收发，MD5 签名（key=value&...&key=KEY，大写）。
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace WxPayAPI
{
    /// <summary>
    /// 微信支付接口的请求/应答数据，按参数名排序
    /// </summary>
    public class WxPayData
    {
        /// <summary>
        /// The SortedDictionary keeps keys in the default string comparer's order. ToXml, ToUrl and
        /// ToPrintStr therefore list fields in the same sorted order, which the signature relies
        /// on.
        /// </summary>
        private SortedDictionary<string, object> m_values = new SortedDictionary<string, object>();

        /// <summary>
        /// 设置某个字段的值
        /// </summary>
        public void SetValue(string key, object value)
        {
            // Setting an existing key replaces its value. Setting null keeps the key, which IsSet
            // then reports as unset and which ToXml, ToUrl and ToPrintStr reject.
            m_values[key] = value;
        }

        /// <summary>
        /// 取某个字段的值，未设置时为 null
        /// </summary>
        public object GetValue(string key)
        {
            object o = null;
            m_values.TryGetValue(key, out o);
            return o;
        }

        /// <summary>
        /// 字段是否已设置
        /// </summary>
        public bool IsSet(string key)
        {
            object o = null;
            m_values.TryGetValue(key, out o);
            // A missing key and a key stored as null both give false.
            return o != null;
        }

        /// <summary>
        /// 转为 XML；字段值为空、或类型不是 string/int 时抛 WxPayException
        /// </summary>
        public string ToXml()
        {
            // An empty object throws instead of sending a bare root element.
            if (m_values.Count == 0)
            {
                throw new WxPayException("WxPayData数据为空!");
            }
            StringBuilder xml = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value == null)
                {
                    throw new WxPayException("WxPayData内部含有值为null的字段!");
                }
                // Only int and string pass. An int is written bare, so 100 gives <n>100</n>; a
                // string goes in CDATA; a long, decimal or bool throws.
                if (pair.Value is int)
                {
                    xml.Append("<" + pair.Key + ">" + pair.Value + "</" + pair.Key + ">");
                }
                else if (pair.Value is string)
                {
                    xml.Append("<" + pair.Key + "><![CDATA[" + pair.Value + "]]></" + pair.Key + ">");
                }
                else
                {
                    throw new WxPayException("WxPayData字段数据类型错误!");
                }
            }
            xml.Append("</xml>");
            return xml.ToString();
        }

        /// <summary>
        /// 读入应答 XML；return_code 为 SUCCESS 时校验签名
        /// </summary>
        public SortedDictionary<string, object> FromXml(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new WxPayException("将空的xml串转换为WxPayData不合法!");
            }
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references in the reply are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            // FirstChild is taken as the root, so the reply must begin with the root element. Each
            // child element becomes one field, and text and other nodes are skipped.
            foreach (XmlNode node in xmlDoc.FirstChild.ChildNodes)
            {
                XmlElement xe = node as XmlElement;
                if (xe != null)
                {
                    // Values are stored as InnerText strings, so numbers come back as strings.
                    // Fields already in the object are overwritten, and a repeated element keeps
                    // the last value.
                    m_values[xe.Name] = xe.InnerText;
                }
            }
            // 通信失败的应答不带签名
            if ((GetValue("return_code") as string) != "SUCCESS")
            {
                return m_values;
            }
            CheckSign();
            return m_values;
        }

        /// <summary>
        /// 除 sign 外的非空字段拼成 key=value&amp;key=value（按键名排序）
        /// </summary>
        public string ToUrl()
        {
            StringBuilder buff = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value == null)
                {
                    throw new WxPayException("WxPayData内部含有值为null的字段!");
                }
                // sign and fields whose text is empty are left out. For example, a=1, b="", c=2
                // and sign=X give a=1&c=2.
                if (pair.Key != "sign" && pair.Value.ToString() != "")
                {
                    if (buff.Length > 0)
                    {
                        buff.Append("&");
                    }
                    // Values go in unencoded, as their ToString text.
                    buff.Append(pair.Key + "=" + pair.Value);
                }
            }
            return buff.ToString();
        }

        /// <summary>
        /// MD5 签名：ToUrl() + "&amp;key=" + 商户 KEY，转大写十六进制
        /// </summary>
        public string MakeSign()
        {
            // For example, if ToUrl gives a=1&c=2, the MD5 is taken over a=1&c=2&key= followed by
            // the configured key, as UTF-8.
            string str = ToUrl() + "&key=" + WxPayConfig.KEY;
            using (MD5 md5 = MD5.Create())
            {
                byte[] bs = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in bs)
                {
                    sb.Append(b.ToString("x2"));
                }
                // The result is 32 uppercase hex characters. CheckSign compares case-sensitively,
                // so a reply signature in lowercase fails.
                return sb.ToString().ToUpper();
            }
        }

        /// <summary>
        /// 校验应答签名，不符时抛 WxPayException
        /// </summary>
        public bool CheckSign()
        {
            // A reply with no sign field throws here.
            if (!IsSet("sign"))
            {
                throw new WxPayException("WxPayData签名存在但不合法!");
            }
            // The signature is recomputed over the received fields with the local KEY; ToUrl
            // leaves sign itself out.
            if (GetValue("sign").ToString() != MakeSign())
            {
                throw new WxPayException("WxPayData签名验证错误!");
            }
            return true;
        }

        /// <summary>
        /// 每个字段一行 key=value，供显示/记录
        /// </summary>
        public string ToPrintStr()
        {
            StringBuilder str = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value == null)
                {
                    throw new WxPayException("WxPayData内部含有值为null的字段!");
                }
                // There is no escaping, so a value containing a newline splits across lines.
                str.Append(pair.Key + "=" + pair.Value + "\n");
            }
            return str.ToString();
        }
    }

    /// <summary>
    /// 微信支付接口调用异常
    /// </summary>
    public class WxPayException : Exception
    {
        public WxPayException(string msg) : base(msg)
        {
        }
    }

    /// <summary>
    /// SDK 日志，写入 log4net
    /// </summary>
    public class Log
    {
        public static void Info(string className, string content)
        {
            // log4net hands back the same logger for the same name, so looking it up on each call
            // creates no new loggers.
            log4net.LogManager.GetLogger(className).Info(content);
        }

        public static void Error(string className, string content)
        {
            log4net.LogManager.GetLogger(className).Error(content);
        }
    }
}
