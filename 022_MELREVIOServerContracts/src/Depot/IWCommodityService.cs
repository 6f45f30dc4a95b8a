/*
 * Declares a WCF contract over TWCommodity records. It offers single and batch save and update, a
 * search returning an int, full and paged searches, and delete. All write calls report success as
 * a bool.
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
    public interface IWCommodityService
    {
        /// <summary>
        /// The batch save and the batch update each take a whole list in one call, so the outcome
        /// is a single bool for the list rather than one per record.
        /// </summary>
        [OperationContract]
        bool SaveWCommodityBatch(List<MELREVIO.Server.Models.Depot.TWCommodity> WCommodityList);

        [OperationContract]
        bool UpdateTWCommodityBatch(List<MELREVIO.Server.Models.Depot.TWCommodity> WCommodityList);

        /// <summary>
        /// This returns an int rather than records, so callers get back a number computed for the
        /// given query record, not the matching rows.
        /// </summary>
        [OperationContract]
        int SearchWCommodityExsit(MELREVIO.Server.Models.Depot.TWCommodity WCommodity);

        [OperationContract]
        IList<MELREVIO.Server.Models.Depot.TWCommodity> SearchWCommodity(MELREVIO.Server.Models.Depot.TWCommodity WCommodity);

        [OperationContract]
        MELREVIO.Server.Models.Utils.Page<MELREVIO.Server.Models.Depot.TWCommodity> SearchWCommodityByPage(MELREVIO.Server.Models.Depot.TWCommodity WCommodity, MELREVIO.Server.Models.Utils.PageUtil pageUtil);

        [OperationContract]
        bool DeleteWCommodity(MELREVIO.Server.Models.Depot.TWCommodity WCommodity);

        [OperationContract]
        bool UpdateWCommodity(MELREVIO.Server.Models.Depot.TWCommodity WCommodity);

        [OperationContract]
        bool SaveWCommodity(MELREVIO.Server.Models.Depot.TWCommodity WCommodity);

        [OperationContract]
        bool UpdateTWCommodityEntirety(MELREVIO.Server.Models.Depot.TWCommodity WCommodity);
    }
}
