// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Report;

namespace CY.Contracts.Food
{
    /// <summary>
    /// Writes take a DishMenuModel, most list queries take a MenuDishDetailModel, and the rest take
    /// a DishModel or a report model. Every argument is serialized by value, so changes the service
    /// makes to it never reach the caller's object.
    /// </summary>
    [ServiceContract]
    public interface IFDishMenuService
    {
        [OperationContract]
        string AddDishMenu(DishMenuModel dishMenu);

        [OperationContract]
        string EditDishMenu(DishMenuModel dishMenu);

        [OperationContract]
        List<MenuDishDetailModel> SelectAllDishEasyMenuDishDetailWithSellOutForList(MenuDishDetailModel menuDishDetailModel);

        /// <summary>
        /// The operation name is kept exactly as spelled, Dihs included. WCF matches the call by
        /// this name, so a corrected spelling would no longer reach the service's operation.
        /// </summary>
        [OperationContract]
        List<DishMenuSellCountRptModel> SelectDihsMenuSellCountForList(DishMenuSellCountRptModel dishMenuSellCountRptModel);

        [OperationContract]
        DishMenuModel SelectDishMenuByDishCode(DishModel dish);

        [OperationContract]
        List<MenuDishDetailModel> SelectEasyBackUpDetailByForList(MenuDishDetailModel menuDishDetailModel);

        [OperationContract]
        List<MenuDishDetailModel> SelectEasyMenuDishDetailForList(MenuDishDetailModel menuDishDetailModel);

        [OperationContract]
        List<MenuDishDetailModel> SelectEasyMenuDishDetailWithSellOutByTypeCodeForList(MenuDishDetailModel menuDishDetailModel);

        [OperationContract]
        List<MenuDishDetailModel> SelectMenuDishTypeForList(MenuDishDetailModel menuDishDetailModel);
    }
}
