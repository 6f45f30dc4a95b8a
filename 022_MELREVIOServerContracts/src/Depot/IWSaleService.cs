/*
 * Declares a WCF contract over TWSale records. A search returns Hashtable rows, delete, update and
 * save return bool, update-or-add returns a string, and there are two further account and total
 * searches.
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
    public interface IWSaleService
    {
        [OperationContract]
        IList<Hashtable> SearchWSale(MELREVIO.Server.Models.Depot.TWSale wSale);

        [OperationContract]
        bool DeleteWSale(MELREVIO.Server.Models.Depot.TWSale wSale);

        [OperationContract]
        bool UpdateWSale(MELREVIO.Server.Models.Depot.TWSale wSale);

        [OperationContract]
        bool SaveWSale(MELREVIO.Server.Models.Depot.TWSale wSale);


        [OperationContract]
        string UpdateorAddWSale(TWSale obj);


        /// <summary>
        /// The two searches below take their own input types, TwSaleAccount and TWSaleTotal, rather
        /// than TWSale, and both return Hashtable rows.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SearWSaleByAccount(TwSaleAccount wSaleAccount);

        [OperationContract]
        IList<Hashtable> SearWSaleTotal(TWSaleTotal wSaleAccount);
    }
}
