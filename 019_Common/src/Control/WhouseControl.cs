// 补写：首次提交缺少 Common.Control.WhouseControl（与 019 Common.Control.ThirdMember 同样包一个系统参数查询），
// 按调用方（MinibarsWindowNew：前台消费是否走仓库）写出；服务端方法 HotelConnect.WhouseReception 已有。
using MELREVIO.Client.Services;

namespace Common.Control
{
    /// <summary>
    /// 仓库控制
    /// </summary>
    public class WhouseControl
    {
        /// <summary>
        /// 前台消费是否启用仓库
        /// </summary>
        public static bool WhouseReception()
        {
            return ServiceConnect.HotelConnect.WhouseReception();
        }
    }
}
