/*
 * Declares a WCF contract over TWGoodsOut headers. It has two searches returning Hashtable rows,
 * delete and update returning bool, a combined save, and update-or-add returning a string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Reprot;
using MELREVIO.Server.NewModel.Common;
using System.Collections;

namespace MELREVIO.Server.Contracts.Depot
{
    [ServiceContract]
    public interface IWGoodsOutService
    {
        [OperationContract]
        IList<Hashtable> SearchWGoodsOut(MELREVIO.Server.Models.Depot.TWGoodsOut wGoodsOut);

        [OperationContract]
        IList<Hashtable> QueryWGoodsOut(MELREVIO.Server.Models.Depot.TWGoodsOut wGoodsOut);

        [OperationContract]
        bool DeleteWGoodsOut(MELREVIO.Server.Models.Depot.TWGoodsOut wGoodsOut);

        [OperationContract]
        bool UpdateWGoodsOut(MELREVIO.Server.Models.Depot.TWGoodsOut wGoodsOut);

        /// <summary>
        /// A header, its TWGoodsOutDetail lines and a TWUnitAccount are passed together and saved
        /// in one call, which returns a single bool for the set.
        /// </summary>
        [OperationContract]
        bool SaveWGoodsOut(MELREVIO.Server.Models.Depot.TWGoodsOut wGoodsOut, List<TWGoodsOutDetail> wGoodsOutDetail, TWUnitAccount wUnitAccount);

        [OperationContract]
        string UpdateorAddWGoodsOut(TWGoodsOut obj);
    }
}
