using MELREVIO.Server.Models.Hotel;
using System.Collections.Generic;
using System.ServiceModel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// WCF contract for the system configuration table. The update-or-add call accepts a whole list
    /// in one request, while the save and delete calls each take a single record.
    /// </summary>
    [ServiceContract]
    public interface ISysConfigService
    {
        /// <summary>
        /// 查询配置表
        /// </summary>
        /// <param name="hSysConfig"></param>
        /// <returns></returns>
        [OperationContract]
        List<THSysConfig> QuerySysConfig(THSysConfig hSysConfig);

        /// <summary>
        /// 删除系统配置信息
        /// </summary>
        /// <param name="hSysConfig"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteHSysConfig(THSysConfig hSysConfig);

        /// <summary>
        /// 更新系统配置信息
        /// </summary>
        /// <param name="hSysConfig"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateOrAddHSysConfig(List<THSysConfig> hSysConfig);
        /// <summary>
        /// 班次保存
        /// </summary>
        /// <param name="hSysConfig"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHSysConfig(THSysConfig hSysConfig);
    }
}
