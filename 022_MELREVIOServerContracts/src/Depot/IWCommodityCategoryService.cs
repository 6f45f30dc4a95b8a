/*
 * Declares a WCF contract over TWCommodityCategory records: a full search, a paged search, and
 * delete, update and save calls that return bool. There is also a separate update call named
 * Entirety alongside the plain update.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Reprot;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Server.Contracts.Depot
{
    [ServiceContract]
    public interface IWCommodityCategoryService
    {
        [OperationContract]
        IList<MELREVIO.Server.Models.Depot.TWCommodityCategory> SearchWCommodityCategory(MELREVIO.Server.Models.Depot.TWCommodityCategory WCommodityCategory);

        /// <summary>
        /// This is the paged form of the search. It takes the same query record plus a PageUtil
        /// describing the requested page, and returns a Page wrapper instead of the whole IList.
        /// Large result sets should go through this call.
        /// </summary>
        [OperationContract]
        MELREVIO.Server.Models.Utils.Page<MELREVIO.Server.Models.Depot.TWCommodityCategory> SearchWCommodityCategoryByPage(MELREVIO.Server.Models.Depot.TWCommodityCategory WCommodityCategory, MELREVIO.Server.Models.Utils.PageUtil pageUtil);

        [OperationContract]
        bool DeleteWCommodityCategory(MELREVIO.Server.Models.Depot.TWCommodityCategory WCommodityCategory);

        [OperationContract]
        bool UpdateWCommodityCategory(MELREVIO.Server.Models.Depot.TWCommodityCategory WCommodityCategory);

        [OperationContract]
        bool SaveWCommodityCategory(MELREVIO.Server.Models.Depot.TWCommodityCategory WCommodityCategory);

        [OperationContract]
        bool UpdateTWCommodityCategoryEntirety(MELREVIO.Server.Models.Depot.TWCommodityCategory WCommodityCategory);
    }
}
