// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Order
{
    /// <summary>
    /// The write operations return bool, while the search returns rows of YUSellout.
    /// </summary>
    [ServiceContract]
    public interface IYUSelloutService
    {
        /// <summary>
        /// The parameter is named id but carries a whole YUSellout model.
        /// </summary>
        [OperationContract]
        bool DeleteSellOut(YUSellout id);

        [OperationContract]
        bool SaveYUSellout(SelectDishInfoModel model, string creater);

        /// <summary>
        /// PageUtil is passed in, yet the result is a plain List rather than a Page.
        /// </summary>
        [OperationContract]
        List<YUSellout> SearchYUSelloutForList(YUSellout model, PageUtil pageUtil);
    }
}
