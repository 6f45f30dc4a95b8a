/*
 * Declares a WCF contract over TWLossOverflow headers. Two searches return Hashtable rows, delete
 * and update return bool, a save takes the header with its detail lines, and update-or-add returns
 * a string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Reprot;
using System.Collections;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Server.Contracts.Depot
{
    [ServiceContract]
    public interface IWLossOverflowService
    {
        [OperationContract]
        IList<Hashtable> SearchWLossOverflow(MELREVIO.Server.Models.Depot.TWLossOverflow wLossOverflow);

        [OperationContract]
        IList<Hashtable> QueryWLossOverflow(MELREVIO.Server.Models.Depot.TWLossOverflow wLossOverflow);

        [OperationContract]
        bool DeleteWLossOverflow(MELREVIO.Server.Models.Depot.TWLossOverflow wLossOverflow);

        [OperationContract]
        bool UpdateWLossOverflow(MELREVIO.Server.Models.Depot.TWLossOverflow wLossOverflow);

        /// <summary>
        /// The header and its list of TWLossOverflowDetail lines are saved together in one call
        /// that returns one bool.
        /// </summary>
        [OperationContract]
        bool SaveWLossOverflow(MELREVIO.Server.Models.Depot.TWLossOverflow wLossOverflow, List<TWLossOverflowDetail> wLossOverflowDetail);

        [OperationContract]
        string UpdateorAddWLossOverflow(TWLossOverflow obj);
    }
}
