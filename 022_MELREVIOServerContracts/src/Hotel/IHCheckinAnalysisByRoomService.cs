/*
 * Declares a WCF service contract for room check-in analysis records, with the same search, period
 * query, two deletes, update and save shape as the guest contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;


namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IHCheckinAnalysisByRoomService
    {
        #region IHCheckinAnalysisByRoomService 成员

        [OperationContract]
        List<THCheckinAnalysisByRoom> SearchHCheckinAnalysisByRoom(THCheckinAnalysisByRoom analysis);

        /// <summary>
        /// Unlike the guest and room-type contracts, this period query returns
        /// THCheckinAnalysisByRoom itself rather than a separate period model.
        /// </summary>
        [OperationContract]
        List<THCheckinAnalysisByRoom> SelectHCheckinPeriodAnalysisByRoom(THCheckinAnalysisByRoom analysis);

        [OperationContract]
        string DeleteHCheckinAnalysisByRoom(THCheckinAnalysisByRoom analysis);

        [OperationContract]
        string DeleteHCheckinAnalysisByRoomByDate(THCheckinAnalysisByRoom analysis);

        [OperationContract]
        string UpdateHCheckinAnalysisByRoom(THCheckinAnalysisByRoom analysis);

        [OperationContract]
        string SaveHCheckinAnalysisByRoom(THCheckinAnalysisByRoom analysis);

        #endregion
    }
}
