using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Sms;

namespace MELREVIO.Server.Contracts.Sms
{
    /// <summary>
    /// 客销户信息表
    /// </summary>
    [ServiceContract]
    public interface IRegisterInfoService
    {
        /// <summary>
        /// 根据条件查询客销户信息表
        /// </summary>
        /// <param name="sRegisterInfo"></param>
        /// <returns></returns>
        [OperationContract]
        List<TSRegisterInfo> SearchSRegisterInfo(TSRegisterInfo sRegisterInfo);

        /// <summary>
        /// 根据条件查询客销户信息表,以Hashtable方式返回
        /// </summary>
        /// <param name="sRegisterInfo"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QuerySRegisterInfo(TSRegisterInfo sRegisterInfo);

        /// <summary>
        /// 根据条件删除客销户信息表
        /// </summary>
        /// <param name="sRegisterInfo"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteSRegisterInfo(TSRegisterInfo sRegisterInfo);

        /// <summary>
        /// 根据条件修改客销户信息表
        /// </summary>
        /// <param name="sRegisterInfo"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateSRegisterInfo(TSRegisterInfo sRegisterInfo);

        /// <summary>
        /// 新增客销户信息表
        /// </summary>
        /// <param name="sRegisterInfo"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveSRegisterInfo(TSRegisterInfo sRegisterInfo);
    }
}
