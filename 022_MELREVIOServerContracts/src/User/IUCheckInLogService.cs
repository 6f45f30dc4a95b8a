using System.ServiceModel;

using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using System.Collections.Generic;
using ALMERO.SvcModel;


namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// Check-in log records. Delete and UpdateorAdd return a string, not a bool, so callers read
    /// the result as text.
    /// </summary>
    [ServiceContract]
    public interface IUCheckInLogService
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Page<TUCheckInLog> SearchUCheckInLog(TUCheckInLog uCheckInLog, PageUtil pageUtil);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string DeleteUCheckInLog(TUCheckInLog uCheckInLog);

        /// <summary>
        /// 修改或者新增
        /// </summary>
        /// <param name="uCheckInLog"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateorAddUCheckInLog(TUCheckInLog uCheckInLog);


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="uCheckInLog"></param>
        /// <returns></returns>
        [OperationContract]
        IList<System.Collections.Hashtable> QueryUCheckInLog(TUCheckInLog uCheckInLog);




        /// <summary>
        /// 保存入住日志
        /// </summary>
        /// <param name="uCheckInLog"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveUCheckInLog(TUCheckInLog uCheckInLog);
    }
}
