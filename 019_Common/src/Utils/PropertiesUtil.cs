// 补写：首次提交缺少此类（Common.Utils.PropertiesUtil），按调用方（ConfigProperties、LocalConfigProperties、WulianSettings 读写 .properties 配置文件）写出。
// 同一个类在 036 的 ALMERO.Common.Config 里（构造与 Load、Save、Update、InsertKey、PropertiesFileEmpty 俱全），
// 这里只以 Common.Utils 的名字承接那一份。
namespace Common.Utils
{
    /// <summary>
    /// 属性文件（key=value）的读写
    /// </summary>
    public class PropertiesUtil : ALMERO.Common.Config.PropertiesUtil
    {
        /// <summary>
        /// Each constructor passes its arguments unchanged to the matching
        /// ALMERO.Common.Config.PropertiesUtil constructor. Loading, saving and key handling all
        /// come from that base class.
        /// </summary>
        public PropertiesUtil(string fileName)
            : base(fileName)
        {
        }

        /// <summary>
        /// pam1, pam2 and pam3 are forwarded in the same order.
        /// </summary>
        public PropertiesUtil(string fileName, string pam1, string pam2, string pam3)
            : base(fileName, pam1, pam2, pam3)
        {
        }

        public PropertiesUtil(string fileName, string key, string value)
            : base(fileName, key, value)
        {
        }

        public PropertiesUtil(string fileName, string key)
            : base(fileName, key)
        {
        }
    }
}
