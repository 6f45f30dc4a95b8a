/*
 * Declares a WCF service contract for guest check-in analysis records: a search and a period query
 * for reading, two delete operations, and update and save, each taking a THCheckinAnalysisByGuest.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IHCheckinAnalysisByGuestService
    {
        #region IHCheckinAnalysisByGuestService 成员

        [OperationContract]
        List<THCheckinAnalysisByGuest> SearchHCheckinAnalysisByGuest(THCheckinAnalysisByGuest analysis);

        /// <summary>
        /// Takes the same request type as the search but returns THCheckinPeriodAnalysisByGuest
        /// rows, so period results use a separate model.
        /// </summary>
        [OperationContract]
        List<THCheckinPeriodAnalysisByGuest> SelectHCheckinPeriodAnalysisByGuest(THCheckinAnalysisByGuest analysis);

        [OperationContract]
        string DeleteHCheckinAnalysisByGuest(THCheckinAnalysisByGuest analysis);

        /// <summary>
        /// A second delete that takes the same entity; which of its fields select the rows is up to
        /// the implementation.
        /// </summary>
        [OperationContract]
        string DeleteHCheckinAnalysisByBusinessDate(THCheckinAnalysisByGuest analysis);

        [OperationContract]
        string UpdateHCheckinAnalysisByGuest(THCheckinAnalysisByGuest analysis);

        [OperationContract]
        string SaveHCheckinAnalysisByGuest(THCheckinAnalysisByGuest analysis);

        #endregion
    }


}
