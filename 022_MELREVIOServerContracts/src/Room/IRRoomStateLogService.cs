using System;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 房态日志
    /// </summary>
    [ServiceContract]
    public interface IRRoomStateLogService
    {
        /// <summary>
        /// 固定页查询
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TRRoomStateLog> SearchRRoomStateLogPage(TRRoomStateLog rRoomStateLog, PageUtil pageUtil);

        /// <summary>
        /// 根据条件查询房态日志
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRRoomStateLog> SearchRRoomStateLog(TRRoomStateLog rRoomStateLog);

        /// <summary>
        /// 根据条件查询房态日志,以Hashtable方式返回
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRRoomStateLog(TRRoomStateLog rRoomStateLog);

        /// <summary>
        /// 根据条件删除房态日志
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteRRoomStateLog(TRRoomStateLog rRoomStateLog);

        /// <summary>
        /// 根据条件修改房态日志
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRRoomStateLog(TRRoomStateLog rRoomStateLog);

        /// <summary>
        /// 新增房态日志
        /// </summary>
        /// <param name="rRoomStateLog"></param>
        /// <returns></returns>
        [OperationContract]
        String SaveRRoomStateLog(TRRoomStateLog rRoomStateLog);
    }
}
