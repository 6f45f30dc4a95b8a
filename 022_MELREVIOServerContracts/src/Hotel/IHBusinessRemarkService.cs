using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THBusinessRemark的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHBusinessRemarkService
    {
        /// <summary>
        /// 查询THBusinessRemark
        /// </summary>
        /// <param name="hBusinessRemark"></param>
        /// <returns></returns>
        [OperationContract]
        List<THBusinessRemark> SearchHBusinessRemark(THBusinessRemark hBusinessRemark);
        #region IHBusinessRemarkService 成员

        /// <summary>
        /// 未使用
        /// </summary>
        /// <param name="hBusinessRemark"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHBusinessRemark(THBusinessRemark hBusinessRemark);

        /// <summary>
        /// 删除THBusinessRemark
        /// </summary>
        /// <param name="hBusinessRemark"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteHBusinessRemark(THBusinessRemark hBusinessRemark);

        /// <summary>
        /// 修改THBusinessRemark
        /// </summary>
        /// <param name="hBusinessRemark"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateHBusinessRemark(THBusinessRemark hBusinessRemark);

        /// <summary>
        /// 保存THBusinessRemark
        /// </summary>
        /// <param name="hBusinessRemark"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveHBusinessRemark(THBusinessRemark hBusinessRemark);
        #endregion
    }


}
