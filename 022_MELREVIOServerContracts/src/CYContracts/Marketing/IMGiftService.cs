// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Marketing
{
    /// <summary>
    /// Add, delete and update return string, while CheckGiftInUse returns bool. The paged search
    /// returns Page&lt;YMGift&gt; for a PageUtil.
    /// </summary>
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

        /// <summary>
        /// This takes a YMGift but returns YMStockGift items, so the result type differs from the
        /// argument type.
        /// </summary>
        [OperationContract]
        List<YMStockGift> SearchYMStockGiftForList(YMGift model);

        [OperationContract]
        string UpdateYMGift(YMGift model);
    }
}
