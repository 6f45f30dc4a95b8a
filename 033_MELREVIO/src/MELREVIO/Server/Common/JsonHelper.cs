// 补写：首次提交缺少此类（MELREVIO.Server.Common.JsonHelper），按调用方（AlneRiaFlashCheckout 记录网关应答时调用）写出，只有调用方用到的成员。
using Newtonsoft.Json;

namespace MELREVIO.Server.Common
{
    /// <summary>
    /// Stateless wrapper over Json.NET that holds no settings or shared state.
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 对象序列化为 JSON 字符串
        /// </summary>
        public static string SerializeObject(object obj)
        {
            // No settings are passed, so the library defaults apply, and a null argument yields
            // the text null.
            return JsonConvert.SerializeObject(obj);
        }
    }
}
