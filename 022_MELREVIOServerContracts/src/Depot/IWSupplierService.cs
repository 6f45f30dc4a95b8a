/*
 * Declares a WCF contract over TWSupplier records. It has a typed search, save, update and delete
 * returning bool, update-or-add, and a query returning Hashtable rows.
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
    public interface IWSupplierService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWSupplier> SearchWSupplier(MELREVIO.Server.Models.Depot.TWSupplier wSupplier);

        [OperationContract]
        bool SaveWSupplier(MELREVIO.Server.Models.Depot.TWSupplier wSupplier);

        [OperationContract]
        bool UpdateWSupplier(MELREVIO.Server.Models.Depot.TWSupplier wSupplier);

        [OperationContract]
        bool DeleteWSupplier(MELREVIO.Server.Models.Depot.TWSupplier wSupplier);

        /// <summary>
        /// The supplier and a TWSupplierSchedule are passed together, so one call can write both;
        /// the outcome comes back as a string.
        /// </summary>
        [OperationContract]
        string UpdateorAddWSupplier(TWSupplier obj,TWSupplierSchedule wSS);

        [OperationContract]
        IList<Hashtable> QueryWSupplier(MELREVIO.Server.Models.Depot.TWSupplier wSupplier);
    }
}
