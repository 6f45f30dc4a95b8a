// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
    [ServiceContract]
    public interface IMSalesActivityService
    {
        [OperationContract]
        string AddSalesActivity(YMSalesActivity model);

        [OperationContract]
        string DeleteSalesActivity(YMSalesActivity model);

        /// <summary>
        /// EditSalesActivity is the only operation with a second argument: a bool, isEditDate, that
        /// travels in the same message as the model.
        /// </summary>
        [OperationContract]
        string EditSalesActivity(YMSalesActivity model, bool isEditDate);

        /// <summary>
        /// The only query is paged: it takes a PageUtil and returns Page&lt;YMSalesActivity&gt;.
        /// </summary>
        [OperationContract]
        Page<YMSalesActivity> SearchSalesActivityForPage(YMSalesActivity model, PageUtil pageUtil);

        [OperationContract]
        bool UpdateSalesActivityByState(YMSalesActivity model);
    }
}
