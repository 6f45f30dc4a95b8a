/*
 * WCF contract for TULeaseManger records, offering a typed list search, a Hashtable-row query, and
 * delete, update, save and combined update-or-add operations. The write operations return a string
 * rather than a bool, so that text is what callers get back about the outcome.
 */
using System.ServiceModel;

using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using System.Collections.Generic;
using System.Collections;

namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IULeaseMangerService
    {
        #region 新增/修改
        /// <summary>
        /// Returns typed TULeaseManger objects, while QueryULeaseManger takes the same filter type
        /// but returns each row as a Hashtable.
        /// </summary>
        [OperationContract]
        List<TULeaseManger> SearchULeaseManger(TULeaseManger uLeaseManger);
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IList<System.Collections.Hashtable> QueryULeaseManger(TULeaseManger uLeaseManger);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string DeleteULeaseManger(TULeaseManger uLeaseManger);

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string UpdateULeaseManger(TULeaseManger uLeaseManger);

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string SaveULeaseManger(TULeaseManger uLeaseManger);




        /// <summary>
        /// 修改或者新增
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateorAddULeaseManger(TULeaseManger obj);
        #endregion
    }
}
