/*
 * Declares the WCF contract for TMAccrule records. It offers a typed search and save and update
 * operations that return bool. Delete and update-or-add return a string, and a Hashtable query
 * returns untyped rows.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Market;
using System.Collections;
#endregion
namespace MELREVIO.Server.Contracts.Market
{
    /// <summary>
    /// 积分规则服务接口
    /// </summary>
    [ServiceContract]
    public interface IMAccruleService
    {
        [OperationContract]
        List<TMAccrule> SearchMAccrule(TMAccrule mAccrule);

        [OperationContract]
        bool SaveMAccrule(TMAccrule mAccrule);

        [OperationContract]
        bool UpdateMAccrule(TMAccrule mAccrule);

        [OperationContract]
        string DeleteMAccrule(TMAccrule mAccrule);

        /// <summary>
        /// Its result is a string, like DeleteMAccrule.
        /// </summary>
        [OperationContract]
        string UpdateorAddMAccrule(TMAccrule mAccrule);

        /// <summary>
        /// Each returned Hashtable is one row, read by key rather than through TMAccrule
        /// properties.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryMAccrule(TMAccrule mAccrule);
    }
}
