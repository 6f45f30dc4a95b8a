/*
 * WCF contract whose single operation reports whether a given session identifier is already
 * present.
 */
using System.ServiceModel;

using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface ISetLinkService
    {
        /// <summary>
        /// 判断SessionId是否重复
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool ExistSessionId(string sessionId);
    }
}
