/*
 * WCF contract for TUMedRakeBack records, with typed list and paged searches filtered by an
 * instance of the type, Hashtable-in, Hashtable-out queries in list and paged form, and write
 * operations. Delete and the combined update-or-add return a string, whereas update and save
 * return a bool, so callers must handle two result styles.
 */
using System.ServiceModel;
using System.Collections.Generic;
using MELREVIO.Server.Models.User;
using System.Collections;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IUMedRakeBackService
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<TUMedRakeBack> SearchUMedRakeBack(TUMedRakeBack uMedRakeBack);

        /// <summary>
        /// Paged counterpart of SearchUMedRakeBack: the same filter plus a PageUtil, returning a
        /// Page instead of a full List.
        /// </summary>
        [OperationContract]
        Page<TUMedRakeBack> SearchUMedRakeBackPage(TUMedRakeBack uMedRakeBack, PageUtil pageUtil);
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IList<System.Collections.Hashtable> QueryUMedRakeBack(Hashtable hasTable);

        /// <summary>
        /// 查询客户代理人统计分页
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Page<Hashtable> QueryUMedRakeBackPage(Hashtable hasTable, PageUtil pageUtil);

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string DeleteUMedRakeBack(TUMedRakeBack uMedRakeBack);

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUMedRakeBack(TUMedRakeBack uMedRakeBack);

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SaveUMedRakeBack(TUMedRakeBack uMedRakeBack);



        /// <summary>
        /// 修改或者新增
        /// </summary>
        /// <param name="uMedRakeBack"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateorAddUMedRakeBack(TUMedRakeBack uMedRakeBack);
    }
}
