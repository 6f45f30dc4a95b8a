using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THBillRelated的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHBillRelatedService
    {
        /// <summary>
        /// 查询THBillRelated
        /// </summary>
        /// <param name="hBillRelated"></param>
        /// <returns></returns>
        [OperationContract]
        List<THBillRelated> SearchHBillRelated(THBillRelated hBillRelated);
        #region IHBillRelatedService 成员

        /// <summary>
        /// 未使用
        /// </summary>
        /// <param name="hBillRelated"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHBillRelated(THBillRelated hBillRelated);

        /// <summary>
        /// 保存THBillRelated
        /// </summary>
        /// <param name="hBillRelated"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHBillRelated(THBillRelated hBillRelated);

        /// <summary>
        /// 修改THBillRelated
        /// </summary>
        /// <param name="hBillRelated"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHBillRelated(THBillRelated hBillRelated);

        /// <summary>
        /// 删除THBillRelated
        /// </summary>
        /// <param name="hBillRelated"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteHBillRelated(THBillRelated hBillRelated);
        #endregion

    }

  
}
