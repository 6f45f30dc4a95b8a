/*
 * Declares a WCF contract over TWGoods records. It offers searches, writes, a combined save with a
 * goods-in entry, a store query, and four reports. Each report takes a ReportInPutParStore as its
 * parameter set and returns either detail rows or summary rows.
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
    public interface IWGoodsService
    {
        /// <summary>
        /// Two searches take the same TWGoods input. This one returns Hashtable rows keyed by
        /// column, and the next returns typed TWGoods objects.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SearchWGoods(MELREVIO.Server.Models.Depot.TWGoods wGoods);

        [OperationContract]
        IList<MELREVIO.Server.Models.Depot.TWGoods> SearchTWGoods(MELREVIO.Server.Models.Depot.TWGoods wGoods);

        [OperationContract]
        bool DeleteWGoods(MELREVIO.Server.Models.Depot.TWGoods wGoods);

        [OperationContract]
        bool UpdateWGoods(MELREVIO.Server.Models.Depot.TWGoods wGoods);

        [OperationContract]
        bool SaveWGoods(MELREVIO.Server.Models.Depot.TWGoods wGoods);

        [OperationContract]
        string UpdateorAddWGoods(TWGoods obj);

        /// <summary>
        /// A goods record, a goods-in header, its detail lines and a TWUnitAccount are passed in
        /// one call. The outcome comes back as a string, not a bool.
        /// </summary>
        [OperationContract]
        string SaveWGoods_in(MELREVIO.Server.Models.Depot.TWGoods wGoods, MELREVIO.Server.Models.Depot.TWGoodsIn wGoodsIn, List<TWGoodsInDetail> wGoodsInDetail, TWUnitAccount wUnitAccount);

        [OperationContract]
        IList<Hashtable> SelectTWGoodsStore(TWGoods wGoods);

        /// <summary>
        /// The detail reports for put-in and put-out share the PutInOutDetailReport row type. The
        /// summary reports below likewise share PutInOutSummaryReport.
        /// </summary>
        [OperationContract]
        IList<PutInOutDetailReport> SelectPutInDetailReport(ReportInPutParStore parStore);

        [OperationContract]
        IList<PutInOutDetailReport> SelectPutOutDetailReport(ReportInPutParStore parStore);

        [OperationContract]
        IList<PutInOutSummaryReport> SelectPutInSummaryReport(ReportInPutParStore parStore);

        [OperationContract]
        IList<PutInOutSummaryReport> SelectPutOutSummaryReport(ReportInPutParStore parStore);
    }
}
