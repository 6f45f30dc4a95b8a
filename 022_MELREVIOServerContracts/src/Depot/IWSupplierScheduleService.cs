/*
 * Declares a WCF contract over TWSupplierSchedule records. A search returns Hashtable rows, and
 * save, update and delete each return a bool.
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
    public interface IWSupplierScheduleService
    {
        [OperationContract]
        IList<Hashtable> SearchWSupplierSchedule(MELREVIO.Server.Models.Depot.TWSupplierSchedule wSupplier);

        [OperationContract]
        bool SaveWSupplierSchedule(MELREVIO.Server.Models.Depot.TWSupplierSchedule wSupplierSchedule);

        [OperationContract]
        bool UpdateWSupplierSchedule(MELREVIO.Server.Models.Depot.TWSupplierSchedule wSupplierSchedule);

        [OperationContract]
        bool DeleteWSupplierSchedule(MELREVIO.Server.Models.Depot.TWSupplierSchedule wSupplierSchedule);
    }
}
