/*
 * Declares a WCF contract over TWUnitAccount records. It has a typed search, two Hashtable
 * queries, delete, update and save returning bool, and update-or-add returning a string.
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
    public interface IWUnitAccountService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWUnitAccount> SearchWUnitAccount(MELREVIO.Server.Models.Depot.TWUnitAccount wUnitAccount);

        /// <summary>
        /// These two queries take a TWUnitAccount as input but return Hashtable rows rather than
        /// TWUnitAccount objects, so their columns are set by the implementation.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectTWAccountsPayable(TWUnitAccount wUnitAccount);

        [OperationContract]
        IList<Hashtable> SelectTWUnitAccountDetail(TWUnitAccount wUnitAccount);

        [OperationContract]
        bool DeleteWUnitAccount(MELREVIO.Server.Models.Depot.TWUnitAccount wUnitAccount);

        [OperationContract]
        bool UpdateWUnitAccount(MELREVIO.Server.Models.Depot.TWUnitAccount wUnitAccount);

        [OperationContract]
        bool SaveWUnitAccount(MELREVIO.Server.Models.Depot.TWUnitAccount wUnitAccount);

        [OperationContract]
        string UpdateorAddWUnitAccount(TWUnitAccount obj);
    }
}
