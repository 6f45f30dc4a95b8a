using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
    [ServiceContract]
    public interface IMGiftDeliveryLogService
    {
        [OperationContract]
        Page<YMGiftDeliveryLog> SearchYMGiftDeliveryLogForPage(YMGiftDeliveryLog queryModel, PageUtil curerntPageUtil);

        [OperationContract]
        int SearchYMGiftDeliveryLogTotalAmount(YMGiftDeliveryLog queryModel);
    }
}
