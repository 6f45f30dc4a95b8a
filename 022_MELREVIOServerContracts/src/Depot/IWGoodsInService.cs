/*
 * Declares a WCF contract over TWGoodsIn headers. Two searches and a begin-style search return
 * Hashtable rows, delete and update return bool, and update-or-add returns a string.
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
    public interface IWGoodsInService
    {
        /// <summary>
        /// Results come back as Hashtable rows, not TWGoodsIn objects. Callers read columns by key,
        /// and the available keys are set by the implementation, not by this contract.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SearchWGoodsIn(MELREVIO.Server.Models.Depot.TWGoodsIn wGoodsIn);

        [OperationContract]
        IList<Hashtable> QueryWGoodsIn(MELREVIO.Server.Models.Depot.TWGoodsIn wGoodsIn);

        [OperationContract]
        bool DeleteWGoodsIn(MELREVIO.Server.Models.Depot.TWGoodsIn wGoodsIn);

        [OperationContract]
        bool UpdateWGoodsIn(MELREVIO.Server.Models.Depot.TWGoodsIn wGoodsIn);

        /// <summary>
        /// A header, its list of TWGoodsInDetail lines and a TWUnitAccount are saved in one call,
        /// which returns a single bool for all three.
        /// </summary>
        [OperationContract]
        bool SaveWGoodsIn(MELREVIO.Server.Models.Depot.TWGoodsIn wGoodsIn, List<TWGoodsInDetail> wGoodsInDetail, TWUnitAccount wUnitAccount);

        [OperationContract]
        string UpdateorAddWGoodsIn(TWGoodsIn obj);

        /// <summary>
        /// This search takes a detail record, not a header, as its query input.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SearchWGoodsIn_begin(MELREVIO.Server.Models.Depot.TWGoodsInDetail wGoodsInDetail);
    }
}
