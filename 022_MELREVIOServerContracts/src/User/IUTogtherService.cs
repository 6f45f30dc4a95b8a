/*
 * Contract for shared-stay (合住) records. Basic save, update and delete return bool rather than
 * string. The two team room-change operations take a list of records plus either a room code or a
 * hotel code. QueryUTogetherNew uses a separate TUTogetherNew filter.
 */
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 会员合住维护 
    /// </summary>
    [ServiceContract]
    public interface IUTogtherService
    {
        /// <summary>
        /// Returns typed TUTogether objects; QueryUTogether takes the same filter type but returns
        /// Hashtable rows.
        /// </summary>
        [OperationContract]
        List<TUTogether> SearchUTogether(TUTogether uTogether);

        [OperationContract]
        IList<Hashtable> QueryUTogether(TUTogether uTogether);

        /// <summary>
        /// This and the next two operations report their outcome as bool.
        /// </summary>
        [OperationContract]
        bool DeleteUTogether(TUTogether uTogether);

        [OperationContract]
        bool UpdateUTogether(TUTogether uTogether);

        [OperationContract]
        bool SaveUTogether(TUTogether uTogether);

        /// <summary>
        /// 团队换房
        /// </summary>
        /// <param name="roomCode">替换房间号</param>
        /// <param name="uTogethers">替换后的团队（只使用其中一个，用于查询订单号）</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateAndSaveUTogether(List<TUTogether> uTogethers, string roomCode);

        /// <summary>
        /// 团队换房（第三方）
        /// </summary>
        /// <param name="hotelCode">酒店编码</param>
        /// <param name="uTogethers">替换后的团队（只使用其中一个，用于查询订单号）</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateAndSaveUTogether_third(List<TUTogether> uTogethers, string hotelCode);

        /// <summary>
        /// 团队住客【新方法，返回多个房型，用于入住登记的团队明细】
        /// </summary>
        /// <param name="uTogether"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryUTogetherNew(TUTogetherNew uTogether);

    }
}
