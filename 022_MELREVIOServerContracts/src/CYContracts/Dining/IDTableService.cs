// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Dining
{
    /// <summary>
    /// WCF takes the contract name from this interface and each operation name from its method
    /// name. Renaming any of them stops the calls from matching a service that still exposes the
    /// old names.
    /// </summary>
    [ServiceContract]
    public interface IDTableService
    {
        [OperationContract]
        string AddBatchTable(List<TableModel> tableList);

        [OperationContract]
        string AddTable(TableModel table);

        /// <summary>
        /// AddWipeTable is the only operation here with a second argument. WCF uses parameter names
        /// such as tablelist and user as element names in the message body, so renaming them
        /// changes the wire format.
        /// </summary>
        [OperationContract]
        List<TableModel> AddWipeTable(List<TableModel> tablelist, UserParamterModel user);

        [OperationContract]
        bool DeleteTable(TableModel table);

        [OperationContract]
        List<TableModel> DeleteWipeTable(UserParamterModel user);

        [OperationContract]
        string EditTable(TableModel table);

        [OperationContract]
        TableModel SearchTable(TableModel table);

        [OperationContract]
        List<TableModel> SearchTableForList(TableModel table);

        [OperationContract]
        List<TableModel> SelectBaseTableInfo(TableModel table);

        [OperationContract]
        string UpdateTable(TableModel table);
    }
}
