// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
    /// <summary>
    /// Every operation takes a DiscountModel, including the detail and dish-type queries, which
    /// return other model types. All four writes return string.
    /// </summary>
    [ServiceContract]
    public interface IMDiscountService
    {
        [OperationContract]
        string DeleteDiscount(DiscountModel discountModel);

        [OperationContract]
        string InsertDiscount(DiscountModel discountModel);

        [OperationContract]
        List<DiscountDetailModel> SelectDiscountDetailForList(DiscountModel discountModel);

        /// <summary>
        /// Although named ForList, this query is paged and returns Page&lt;DiscountModel&gt;.
        /// SelectDiscountDetailForList and SelectDishTypeAndDishForList return plain lists.
        /// </summary>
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
