using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THBillNoMaintenance的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHBillNoMaintenanceService
    {
        /// <summary>
        /// 查询THBillNoMaintenance
        /// </summary>
        /// <param name="hBillNoMaintenance"></param>
        /// <returns></returns>
        [OperationContract]
        List<THBillNoMaintenance> SearchHBillNoMaintenance(THBillNoMaintenance hBillNoMaintenance);
        #region IHBillNoMaintenanceService 成员

        /// <summary>
        /// 没有使用
        /// </summary>
        /// <param name="hBillNoMaintenance"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHBillNoMaintenance(THBillNoMaintenance hBillNoMaintenance);

        /// <summary>
        /// 保存THBillNoMaintenance
        /// </summary>
        /// <param name="hBillNoMaintenance"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHBillNoMaintenance(THBillNoMaintenance hBillNoMaintenance);

        /// <summary>
        /// 修改THBillNoMaintenance
        /// </summary>
        /// <param name="hBillNoMaintenance"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHBillNoMaintenance(THBillNoMaintenance hBillNoMaintenance);

        /// <summary>
        /// 删除THBillNoMaintenance
        /// </summary>
        /// <param name="hBillNoMaintenance"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteHBillNoMaintenance(THBillNoMaintenance hBillNoMaintenance);
        #endregion

    }

  
}
