/*
 * Declares a WCF contract over TWAllotDetail records. A search takes a TWAllotDetail as its query
 * input and returns a list, while delete, update and save report success as a bool. The
 * update-or-add call reports its outcome as a string instead.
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
    public interface IWAllotDetailService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWAllotDetail> SearchWAllotDetail(MELREVIO.Server.Models.Depot.TWAllotDetail wAllotDetail);

        [OperationContract]
        bool DeleteWAllotDetail(MELREVIO.Server.Models.Depot.TWAllotDetail wAllotDetail);

        [OperationContract]
        bool UpdateWAllotDetail(MELREVIO.Server.Models.Depot.TWAllotDetail wAllotDetail);

        [OperationContract]
        bool SaveWAllotDetail(MELREVIO.Server.Models.Depot.TWAllotDetail wAllotDetail);

        [OperationContract]
        string UpdateorAddWAllotDetail(TWAllotDetail obj);
    }
}
