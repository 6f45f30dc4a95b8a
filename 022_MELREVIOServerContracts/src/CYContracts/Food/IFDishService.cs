// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Food
{
    /// <summary>
    /// Single adds, deletes and edits return string. GetNearNumberDishInfo returns one DishModel,
    /// and the remaining queries return lists or pages.
    /// </summary>
    [ServiceContract]
    public interface IFDishService
    {
        [OperationContract]
        string AddDish(DishModel dish);

        [OperationContract]
        string BatchAddDish(List<DishModel> dishList);

        /// <summary>
        /// BatchAddDish returns a string, but BatchUpdateDish returns a long, so callers must read
        /// the results of the two batch calls differently.
        /// </summary>
        [OperationContract]
        long BatchUpdateDish(List<DishModel> dishList);

        [OperationContract]
        string DeleteDish(DishModel dish);

        [OperationContract]
        string EditDish(DishModel dish);

        [OperationContract]
        DishModel GetNearNumberDishInfo(DishModel dish);

        [OperationContract]
        List<BaseDishInfoModel> SearchBaseDishInfo(BaseDishInfoModel dish);

        /// <summary>
        /// Despite its ForList suffix, this query is paged and returns Page&lt;DishModel&gt;.
        /// SelectDishTable and SelectDishTableForPage return SelectDishInfoModel rows, unpaged and
        /// paged respectively.
        /// </summary>
        [OperationContract]
        Page<DishModel> SearchDishForList(DishModel dish, PageUtil pageUtil);

        [OperationContract]
        List<SelectDishInfoModel> SelectDishTable(DishModel dish);

        [OperationContract]
        Page<SelectDishInfoModel> SelectDishTableForPage(DishModel dish, PageUtil pageUtil);

        /// <summary>
        /// The whole DishModel is the only argument, so all data for the call travels inside that
        /// serialized model; the result is just a bool.
        /// </summary>
        [OperationContract]
        bool UploadDishImage(DishModel model);
    }
}
