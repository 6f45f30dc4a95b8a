// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（023_ALMEROStockManage/src/ServiceConnect/StockConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using StockModels.ModelSet;
using StockModels.PageSplit;

namespace StockContracts.ContractsSet
{
    /// <summary>
    /// WCF exposes only the members marked [OperationContract], and clients call through this same
    /// interface, so renaming an operation or changing a parameter affects client and server
    /// together.
    /// </summary>
    [ServiceContract]
    public interface IWSupplierService
    {
        [OperationContract]
        string AddSuppliers(SupplierModel supModel);

        [OperationContract]
        string DeleteSupplierCategory(SupplierCategoryModel model);

        /// <summary>
        /// Delete reports a bool, while the add, edit and category operations return a string.
        /// </summary>
        [OperationContract]
        bool DeleteSuppliers(SupplierModel supModel);

        [OperationContract]
        string EditSuppliers(SupplierModel supModel);

        [OperationContract]
        string SaveSupplierCategory(SupplierCategoryModel model);

        [OperationContract]
        List<SupplierCategoryModel> SearchSupplierCategoryForList(SupplierCategoryModel model);

        /// <summary>
        /// The only paged query in this contract: the PageUtil paging arguments travel with the
        /// supplier filter, and one Page of SupplierModel comes back.
        /// </summary>
        [OperationContract]
        Page<SupplierModel> SearchSupplierForList(SupplierModel supModel, PageUtil pageUtil);

        [OperationContract]
        List<SupplierCategoryModel> SearchSupplierTreeNodeForList(SupplierCategoryModel model);

        [OperationContract]
        string UpdateSupplierCategory(SupplierCategoryModel model);
    }
}
