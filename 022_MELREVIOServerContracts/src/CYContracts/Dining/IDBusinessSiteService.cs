// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/HotelConnect.cs、009_ALMEROServices/src/ServiceConnect/SysConnect.cs、009_ALMEROServices/src/ServiceConnect/UserConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/HotelConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs、045_MELREVIOUserManagement/src/ServiceConnect/UserConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Shared;

namespace CY.Contracts.Dining
{
    /// <summary>
    /// Contract for business sites and hotels, used by many client connectors. Searches take a
    /// model of the type they return, except SearchHotelList, which works on HHotel.
    /// </summary>
    [ServiceContract]
    public interface IDBusinessSiteService
    {
        /// <summary>
        /// Takes a list of data models and an int type, and returns one list of codes.
        /// </summary>
        [OperationContract]
        List<MiniProgramCode> DownLoadMiniProgramCode(List<MiniProgramDataModel> miniData, int type);

        /// <summary>
        /// The user id travels as a separate string parameter named UserId. That casing is its wire
        /// name.
        /// </summary>
        [OperationContract]
        string RecordBusinessSite(BusinessSiteInfoModel businessSite, string UserId);

        [OperationContract]
        List<BusinessSiteInfoModel> SearchBusinessSiteForList(BusinessSiteInfoModel businessSite);

        [OperationContract]
        List<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite);

        [OperationContract]
        List<HHotel> SearchHotelList(HHotel hotel);

        [OperationContract]
        List<BusinessSiteInfoModel> SelectAllBusinessSite(BusinessSiteInfoModel business);

        /// <summary>
        /// Takes the same site model as the other searches, which carries the filter.
        /// </summary>
        [OperationContract]
        List<BusinessSiteInfoModel> SelectYDBusinessSiteByUserId(BusinessSiteInfoModel businessSite);

        /// <summary>
        /// The only write here that answers with bool.
        /// </summary>
        [OperationContract]
        bool UpdateBusinessSiteByState(BusinessSiteInfoModel model);
    }
}
