#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Member;
using System.Collections;
#endregion
namespace MELREVIO.Server.Contracts.Member
{
    /// <summary>
    /// CRUD操作档案变更日志服务接口
    /// </summary>
    [ServiceContract]
    public interface ITMChangeCardLogService
    {
        /// <summary>
        /// 查询操作档案变更日志集合(only-read)
        /// </summary>
        /// <param name="mTmChangeCardLog">查询条件</param>
        /// <returns>操作档案变更日志集合</returns>
        [OperationContract]
        List<TMChangeCardLog> SearchTMChangeCardLog(TMChangeCardLog mTmChangeCardLog);

        /// <summary>
        /// 分页查询操作档案变更日志集合(only-read)
        /// </summary>
        /// <param name="mTmChangeCardLog">查询条件</param>
        /// <returns>操作档案变更日志集合</returns>
		[OperationContract]
        IList<Hashtable> QueryTMChangeCardLog(TMChangeCardLog mTmChangeCardLog);
		
        /// <summary>
        /// 删除操作档案变更日志
        /// </summary>
        /// <param name="mTmChangeCardLog">需删除的操作档案变更日志</param>
        /// <returns>bool true成功，false失败</returns>
        [OperationContract]
        bool DeleteTMChangeCardLog(TMChangeCardLog mTmChangeCardLog);

        /// <summary>
        /// 修改操作档案变更日志
        /// </summary>
        /// <param name="mTmChangeCardLog">需修改的操作档案变更日志</param>
        /// <returns>bool true成功，false失败</returns>
        [OperationContract]
        bool UpdateTMChangeCardLog(TMChangeCardLog mTmChangeCardLog);

        /// <summary>
        /// 保存操作档案变更日志
        /// </summary>
        /// <param name="mTmChangeCardLog">需要保存的操作档案变更日志</param>
        /// <returns>bool true成功，false失败</returns>
        [OperationContract]
        bool SaveTMChangeCardLog(TMChangeCardLog mTmChangeCardLog);
    }
}
