// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
    [ServiceContract]
    public interface IMDiscountService
    {
        [OperationContract]
        string DeleteDiscount(DiscountModel discountModel);

        [OperationContract]
        string InsertDiscount(DiscountModel discountModel);

        [OperationContract]
        List<DiscountDetailModel> SelectDiscountDetailForList(DiscountModel discountModel);

        [OperationContract]
        Page<DiscountModel> SelectDiscountForList(DiscountModel discountModel, PageUtil pageUtil);

        [OperationContract]
        List<DiscountDishTypeAndDishModel> SelectDishTypeAndDishForList(DiscountModel discountModel);

        [OperationContract]
        string UpdateDiscount(DiscountModel discountModel);

        [OperationContract]
        string UpdateDiscountState(DiscountModel discountModel);
    }
}
