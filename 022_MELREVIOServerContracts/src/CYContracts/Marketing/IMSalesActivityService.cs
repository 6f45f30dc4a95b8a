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

        [OperationContract]
        string EditSalesActivity(YMSalesActivity model, bool isEditDate);

        [OperationContract]
        Page<YMSalesActivity> SearchSalesActivityForPage(YMSalesActivity model, PageUtil pageUtil);

        [OperationContract]
        bool UpdateSalesActivityByState(YMSalesActivity model);
    }
}
