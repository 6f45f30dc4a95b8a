// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、009_ALMEROServices/src/ServiceConnect/SysConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Report;

namespace CY.Contracts.Food
{
    [ServiceContract]
    public interface IFDishMenuService
    {
        [OperationContract]
        string AddDishMenu(DishMenuModel dishMenu);

        [OperationContract]
        string EditDishMenu(DishMenuModel dishMenu);

        [OperationContract]
        List<MenuDishDetailModel> SelectAllDishEasyMenuDishDetailWithSellOutForList(MenuDishDetailModel menuDishDetailModel);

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
