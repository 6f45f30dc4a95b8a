/*
 * Wraps one cardIdentificatioinrq in a property of the same name, which stays null until set.
 */
using MELREVIO.Server.NewModel.GuestControl.Request;

namespace MELREVIO.Server.NewModel.GuestControl.Base
{
    /// <summary>
    /// 服务端请求，客户端返回请求参数
    /// </summary>
    public class request
    {
        public cardIdentificatioinrq cardIdentificatioinrq { get; set; }
    }
}
