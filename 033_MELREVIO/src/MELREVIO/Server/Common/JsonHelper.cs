// 补写：JsonHelper 缺失（AlneRiaFlashCheckout 记录网关应答时调用），只有调用方用到的成员。
using Newtonsoft.Json;

namespace MELREVIO.Server.Common
{
    public static class JsonHelper
    {
        /// <summary>
        /// 对象序列化为 JSON 字符串
        /// </summary>
        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
