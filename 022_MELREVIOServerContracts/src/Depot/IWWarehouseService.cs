/*
 * Declares a WCF contract over TWWarehouse records. It has a typed search and a query returning
 * Dictionary rows, save and update returning bool, and delete and update-or-add returning a
 * string.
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
    public interface IWWarehouseService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWWarehouse> SearchWWarehouse(MELREVIO.Server.Models.Depot.TWWarehouse wwarehouse);

        /// <summary>
        /// Rows come back as string-to-object dictionaries, not Hashtable as in the other depot
        /// contracts. Callers must cast each value to its expected type.
        /// </summary>
        [OperationContract]
        List<Dictionary<string, object>> QueryWWarehouse(MELREVIO.Server.Models.Depot.TWWarehouse wwarehouse);

        [OperationContract]
        bool SaveWWarehouse(MELREVIO.Server.Models.Depot.TWWarehouse wwarehouse);

        [OperationContract]
        bool UpdateWWarehouse(MELREVIO.Server.Models.Depot.TWWarehouse wwarehouse);

        [OperationContract]
        string DeleteWWarehouse(MELREVIO.Server.Models.Depot.TWWarehouse wwarehouse);

        [OperationContract]
        string UpdateorAddWWarehouse(TWWarehouse obj);
    }
}
