/*
 * WCF contract for TUGuestsGoodsManagement records: a combined save, a paged search filtered by an
 * instance of the same type, a delete and an update. Every operation except the search reports
 * success as a bool.
 */
using System.ServiceModel;

using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using ALMERO.SvcModel;


namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IUGuestsGoodsManagementService
    {

        #region 新增/修改	
        /// <summary>
        /// 新增/修改
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool SaveUGuestsGoodsManagement(TUGuestsGoodsManagement UGuestsGoodsManagement);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="tUGuestsGoodsManagement"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUGuestsGoodsManagement> SearchUGuestsGoodsManagement(TUGuestsGoodsManagement tUGuestsGoodsManagement, PageUtil pageUtil);

        /// <summary>
        /// 删除客人酒店物品管理信息，会员身份证升级用，VSOP-102
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool DeleteUGuestsGoodsManagement(TUGuestsGoodsManagement UGuestsGoodsManagement);

        /// <summary>
        /// Kept apart from SaveUGuestsGoodsManagement, which by its summary both adds and modifies,
        /// so callers choose which operation the service runs.
        /// </summary>
        [OperationContract]
        bool UpdateUGuestsGoodsManagement(TUGuestsGoodsManagement UGuestsGoodsManagement);
        #endregion
    }
}
