/*
 * Declares a WCF contract over TWLossOverflowDetail records. A search takes a TWLossOverflowDetail
 * as query input and returns a list, delete, update and save return bool, and update-or-add
 * returns a string.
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
    public interface IWLossOverflowDetailService
    {
        [OperationContract]
        List<MELREVIO.Server.Models.Depot.TWLossOverflowDetail> SearchWLossOverflowDetail(MELREVIO.Server.Models.Depot.TWLossOverflowDetail wLossOverflowDetail);

        [OperationContract]
        bool DeleteWLossOverflowDetail(MELREVIO.Server.Models.Depot.TWLossOverflowDetail wLossOverflowDetail);

        [OperationContract]
        bool UpdateWLossOverflowDetail(MELREVIO.Server.Models.Depot.TWLossOverflowDetail wLossOverflowDetail);

        [OperationContract]
        bool SaveWLossOverflowDetail(MELREVIO.Server.Models.Depot.TWLossOverflowDetail wLossOverflowDetail);


        [OperationContract]
        string UpdateorAddWLossOverflowDetail(TWLossOverflowDetail obj);
    }
}
