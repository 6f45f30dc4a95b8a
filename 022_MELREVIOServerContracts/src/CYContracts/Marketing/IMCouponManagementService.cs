// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
    /// <summary>
    /// Both paged searches return a Page of their argument type, one for YMCouponManagement and one
    /// for YMCouponSummaryVM. Add and edit return string, while delete and the state update return
    /// bool.
    /// </summary>
    [ServiceContract]
    public interface IMCouponManagementService
    {
        [OperationContract]
        string AddCouponManagement(YMCouponManagement model);

        [OperationContract]
        bool DeleteCouponManagement(YMCouponManagement model);

        [OperationContract]
        string EditCouponManagement(YMCouponManagement model);

        [OperationContract]
        Page<YMCouponManagement> SearchCouponManagementForPage(YMCouponManagement model, PageUtil pageUtil);

        [OperationContract]
        Page<YMCouponSummaryVM> SearchCouponSummaryForPage(YMCouponSummaryVM model, PageUtil pageUtil);

        /// <summary>
        /// The whole YMCouponManagement is serialized on each call, even though the operation is
        /// named for a state change.
        /// </summary>
        [OperationContract]
        bool UpdateCouponManagementByState(YMCouponManagement model);
    }
}
