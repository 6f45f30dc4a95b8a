/*
 * Declares a WCF contract with a single operation. It takes a session id string and returns a list
 * of strings.
 */
#region NameSpace
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
#endregion
namespace MELREVIO.Server.Contracts.LongPolling
{
    /// <summary>
    /// 中间件服务
    /// </summary>
    [ServiceContract]
    public interface ILongPollingService
    {
        /// <summary>
        /// The session id is the only input to the call.
        /// </summary>
        [OperationContract]
        List<string> LongPollingSer(string sessionId);
    }
}
