// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Shared;
using StockModels.ModelSet;

namespace StockContracts.ContractsSet
{
    [ServiceContract]
    public interface IWWarehouseService
    {
        /// <summary>
        /// Add and edit return a string while delete returns a bool, so callers read each result
        /// differently.
        /// </summary>
        [OperationContract]
        string AddYWWarehouse(WarehouseModel warehouse);

        [OperationContract]
        bool DeleteYWWarehouse(WarehouseModel warehouse);

        [OperationContract]
        string EditYWWarehouse(WarehouseModel warehouse);

        /// <summary>
        /// Filters only by a hotel code string, whereas SearchOutWarehouseSettingForList filters by
        /// a whole OutWarehouseSettingModel.
        /// </summary>
        [OperationContract]
        List<OutWarehouseSettingModel> GetAutoOutWarehouseList(string hotelCode);

        /// <summary>
        /// Saves the whole list of settings in one call with a single string result.
        /// </summary>
        [OperationContract]
        string SaveOutWarehousesSetting(List<OutWarehouseSettingModel> outWarehouseSettings);

        [OperationContract]
        List<DepartMentInfoModel> SearchDepartmentList(DepartMentInfoModel departMentInfoModel);

        [OperationContract]
        List<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite);

        /// <summary>
        /// Takes the user id apart from the filter model. The inventory warning screen passes the
        /// current user's hotel code in the model and the user id here to list the warehouses that
        /// user manages.
        /// </summary>
        [OperationContract]
        List<WarehouseModel> SearchManagerWarehouseByUsidForList(WarehouseModel Warehouse, string userid);

        [OperationContract]
        List<OutWarehouseSettingModel> SearchOutWarehouseSettingForList(OutWarehouseSettingModel outWarehouseSetting);

        [OperationContract]
        List<StockUser> SearchStockUserList(StockUser stockUser);

        [OperationContract]
        WarehouseModel SearchWarehouse(WarehouseModel warehouse);

        [OperationContract]
        List<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse);

        [OperationContract]
        List<WarehouseManagerModel> SearchWarehouseManagerForList(WarehouseManagerModel warehouseManager);

        /// <summary>
        /// Answers one user-and-code check with a bool, while the two Verify operations below
        /// return lists of StockUser for a hotel and site.
        /// </summary>
        [OperationContract]
        bool UserAuthority(string userid, string code);

        /// <summary>
        /// Takes an array of permission codes where VerifyAuthorityStock takes a single code, and
        /// both also take a hotel code and a site code.
        /// </summary>
        [OperationContract]
        List<StockUser> VerifyAuthorityParamList(string[] codeList, string hotelcode, string sitecode);

        [OperationContract]
        List<StockUser> VerifyAuthorityStock(string code, string hotelcode, string sitecode);
    }
}
