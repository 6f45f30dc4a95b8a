/*
 * Declares a WCF service contract over THCheckinAnalysisByStandand records, with search, period
 * query, two deletes, update and save, mirroring the guest contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
   public interface IHCheckinAnalysisbyStandandServive
    {
         #region IHCheckinAnalysisByStandandService 成员

        [OperationContract]
        List<THCheckinAnalysisByStandand> SearchHCheckinAnalysisByStandand(THCheckinAnalysisByStandand analysis);

        /// <summary>
        /// The period query answers with THCheckinPeriodAnalysisByStandand, a separate model from
        /// the search results.
        /// </summary>
        [OperationContract]
        List<THCheckinPeriodAnalysisByStandand> SelectHCheckinPeriodAnalysisByStandand(THCheckinAnalysisByStandand analysis);

        [OperationContract]
        string DeleteHCheckinAnalysisByStandand(THCheckinAnalysisByStandand analysis);

        /// <summary>
        /// A second delete that takes the same entity; which fields select the rows is left to the
        /// implementation.
        /// </summary>
        [OperationContract]
        string DeleteHCheckinAnalysisByBusinessDateStandand(THCheckinAnalysisByStandand analysis);

        [OperationContract]
        string UpdateHCheckinAnalysisByStandand(THCheckinAnalysisByStandand analysis);

        [OperationContract]
        string SaveHCheckinAnalysisByStandand(THCheckinAnalysisByStandand analysis);

        #endregion
   }
}
