/*
 * WCF contract for TUMaleModel records: a typed list search, a Hashtable-row query with the same
 * filter type, and delete, update and save operations that report success as a bool.
 */
using System.ServiceModel;

using MELREVIO.Server.Models.User;
using System.Collections.Generic;
using System.Collections;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IUMaleModelService
    {
        #region 新增/修改
        /// <summary>
        /// Both reads take a TUMaleModel as filter; this one returns typed objects, while
        /// QueryUMaleModel returns each row as a Hashtable.
        /// </summary>
        [OperationContract]
        List<TUMaleModel> SearchUMaleModel(TUMaleModel uMaleModel);
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IList<System.Collections.Hashtable> QueryUMaleModel(TUMaleModel uMaleModel);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool DeleteUMaleModel(TUMaleModel uMaleModel);

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUMaleModel(TUMaleModel uMaleModel);

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SaveUMaleModel(TUMaleModel uMaleModel);
        #endregion
    }
}
