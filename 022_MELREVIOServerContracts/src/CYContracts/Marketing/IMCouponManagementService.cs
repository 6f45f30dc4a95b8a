using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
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

        [OperationContract]
        bool UpdateCouponManagementByState(YMCouponManagement model);
    }
}
