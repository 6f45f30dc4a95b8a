/*
 * Declares a WCF contract over TWStoreAllot records. It has a typed search, delete and update
 * returning bool, a save taking allot details, update-or-add, and a query returning Hashtable
 * rows.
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
    public interface IWStoreAllotService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWStoreAllot> SearchWStoreAllot(MELREVIO.Server.Models.Depot.TWStoreAllot wStoreAllot);

        [OperationContract]
        bool DeleteWStoreAllot(MELREVIO.Server.Models.Depot.TWStoreAllot wStoreAllot);

        [OperationContract]
        bool UpdateWStoreAllot(MELREVIO.Server.Models.Depot.TWStoreAllot wStoreAllot);

        /// <summary>
        /// The allot and its list of TWAllotDetail lines go in one call. Unlike the bool-returning
        /// writes above, this save reports its outcome as a string.
        /// </summary>
        [OperationContract]
        string SaveWStoreAllot(MELREVIO.Server.Models.Depot.TWStoreAllot wStoreAllot, List<TWAllotDetail> wAllotDetail);


        [OperationContract]
        string UpdateorAddWStoreAllot(TWStoreAllot obj);

        [OperationContract]
        IList<Hashtable> QueryWStoreAllot(MELREVIO.Server.Models.Depot.TWStoreAllot wStoreAllot);
    }
}
