using MELREVIO.Server.Common;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// WCF contract for pushing a navigation request to a room's client. The type enum picks which
    /// navigation system handles the call, and method names the operation invoked on the client
    /// machine, so a wrong string fails only when the call is made, not at compile time.
    /// </summary>
    [ServiceContract]
    public interface INaviGationService
    {
        /// <summary>
        /// 导航连接服务
        /// </summary>
        /// <param name="hotelcode">酒店编码</param>
        /// <param name="roomno">房间号</param>
        /// <param name="cardno">门卡号</param>
        /// <param name="type">类型1为600导航，0为厦门星级导航</param>
        /// <param name="method">调用发给客户机的方法名</param>
        /// <returns></returns>
        [OperationContract]
        bool RequestNaviGationSystem(string hotelcode, string roomno, string cardno, NaviGationSystemTypeEnum type, string method);
    }
}
