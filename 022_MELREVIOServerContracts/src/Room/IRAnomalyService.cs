using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 订房异常
    /// </summary>
    [ServiceContract]
    public interface IRAnomalyService
    {
        /// <summary>
        /// 根据条件查询订房异常
        /// </summary>
        /// <param name="rAnomaly"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRAnomaly> SearchRAnomaly(TRAnomaly rAnomaly);

        /// <summary>
        /// 根据条件查询订房异常,以Hashtable方式返回
        /// </summary>
        /// <param name="rAnomaly"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRAnomaly(TRAnomaly rAnomaly);

        /// <summary>
        /// 根据条件删除订房异常
        /// </summary>
        /// <param name="rAnomaly"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteRAnomaly(TRAnomaly rAnomaly);

        /// <summary>
        /// 根据条件修改订房异常
        /// </summary>
        /// <param name="rAnomaly"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateRAnomaly(TRAnomaly rAnomaly);

        /// <summary>
        /// 新增订房异常
        /// </summary>
        /// <param name="rAnomaly"></param>
        /// <returns></returns>
        [OperationContract]
        long SaveRAnomaly(TRAnomaly rAnomaly,string Remark = null);
    }
}
