using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;

using System.ServiceModel;
using ALMERO.SvcModel;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// Hourly-room records. Search is paged, while update and save return bool.
    /// </summary>
    [ServiceContract]
    public interface IUClockService
    {
        /// <summary>
        /// 查询钟点房钟点房信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Page<TUClock> SelectClockRecord(TUClock uTClock, PageUtil pageUtil);

        /// <summary>
        /// 更新钟点房信息
        /// </summary>
        /// <param name="uClock"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUClockRecord(TUClock uClock);

        /// <summary>
        /// 保存钟点房信息
        /// </summary>
        /// <param name="uClock"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveUClockRecord(TUClock uClock);


    }
}
