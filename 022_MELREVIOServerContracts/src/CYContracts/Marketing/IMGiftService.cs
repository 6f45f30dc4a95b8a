// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
    [ServiceContract]
    public interface IMGiftService
    {
        [OperationContract]
        string AddYMGift(YMGift model);

        [OperationContract]
        bool CheckGiftInUse(YMGift model);

        [OperationContract]
        string DeleteYMGift(YMGift model);

        [OperationContract]
        Page<YMGift> SearchYMGiftForPage(YMGift model, PageUtil pageUtil);

        [OperationContract]
        List<YMStockGift> SearchYMStockGiftForList(YMGift model);

        [OperationContract]
        string UpdateYMGift(YMGift model);
    }
}
