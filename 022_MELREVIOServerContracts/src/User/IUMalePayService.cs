/*
 * WCF contract for TUMalePay records: a typed list search, a Hashtable-row query taking the same
 * filter type, and delete, update and save operations, each of which returns a bool.
 */
using System.ServiceModel;

using MELREVIO.Server.Models.User;
using System.Collections.Generic;
using System.Collections;

namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IUMalePayService
    {
        #region 新增/修改
        /// <summary>
        /// Returns typed TUMalePay objects; QueryUMalePay uses the same filter but hands back
        /// untyped Hashtable rows.
        /// </summary>
        [OperationContract]
        List<TUMalePay> SearchUMalePay(TUMalePay uMalePay);
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IList<System.Collections.Hashtable> QueryUMalePay(TUMalePay uMalePay);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool DeleteUMalePay(TUMalePay uMalePay);

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUMalePay(TUMalePay uMalePay);

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SaveUMalePay(TUMalePay uMalePay);
        #endregion
    }
}
