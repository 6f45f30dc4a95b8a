// 补写：首次提交缺少配置文件读取类（MELREVIO.Client.Services.Common.ConfigUtil），按调用方（UpdateConnect.Versions）写出：
// 读取程序目录下的 xml 配置，同 009/028 读取 VersionByConfig.config 的做法。
using System.Xml;

namespace MELREVIO.Client.Services.Common
{
    /// <summary>
    /// 配置文件工具
    /// </summary>
    public static class ConfigUtil
    {
        /// <summary>
        /// 载入 xml 配置文件
        /// </summary>
        /// <param name="fileName">配置文件名（相对当前目录）</param>
        /// <returns></returns>
        public static XmlDocument Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            return doc;
        }
    }
}
