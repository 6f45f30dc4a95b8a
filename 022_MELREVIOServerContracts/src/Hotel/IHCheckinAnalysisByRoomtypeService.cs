/*
 * Declares a WCF service contract for room-type check-in analysis. It has the usual search, period
 * query, two deletes, update and save, plus report queries that each take a
 * THCheckinAnalysisByRoomtype and return a list of that same type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IHCheckinAnalysisByRoomtypeService
    {
        #region IHCheckinAnalysisByRoomtypeService 成员

        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchHCheckinAnalysisByRoomtype(THCheckinAnalysisByRoomtype analysis);

        /// <summary>
        /// Returns THCheckinPeriodAnalysisByRoomtype rows from a THCheckinAnalysisByRoomtype
        /// request, so callers handle a different model than the search returns.
        /// </summary>
        [OperationContract]
        List<THCheckinPeriodAnalysisByRoomtype> SelectHCheckinPeriodAnalysisByRoomtype(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        string DeleteHCheckinAnalysisByRoomtype(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        string DeleteHCheckinAnalysisByRoomtypeByBusinessDate(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        string UpdateHCheckinAnalysisByRoomtype(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        string SaveHCheckinAnalysisByRoomtype(THCheckinAnalysisByRoomtype analysis);

        /// <summary>
        /// The Retals and Price reports each come in month, week and day variants with identical
        /// signatures, so the granularity is chosen by which operation is called, not by a
        /// parameter.
        /// </summary>
        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchRoomTypeRetalsAnalysisByMonthRpt(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchRoomTypeRetalsAnalysisByWeekRpt(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchRoomTypeRetalsAnalysisByDayRpt(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchRoomTypePriceAnalysisByMonthRpt(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchRoomTypePriceAnalysisByWeekRpt(THCheckinAnalysisByRoomtype analysis);

        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchRoomTypePriceAnalysisByDayRpt(THCheckinAnalysisByRoomtype analysis);


        /// <summary>
        /// Shares the request and result type of the report queries, so whatever it produces comes
        /// back in THCheckinAnalysisByRoomtype fields.
        /// </summary>
        [OperationContract]
        List<THCheckinAnalysisByRoomtype> SearchCheckinAnalysisGetRoomsCountRpt(THCheckinAnalysisByRoomtype analysis);

        #endregion

    }
}
