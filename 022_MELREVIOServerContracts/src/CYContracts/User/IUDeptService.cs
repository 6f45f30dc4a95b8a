// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（045_MELREVIOUserManagement/src/ServiceConnect/UserConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// Add, delete and edit return strings, while the search returns DeptModel rows filtered by a
    /// DeptModel.
    /// </summary>
    [ServiceContract]
    public interface IUDeptService
    {
        /// <summary>
        /// Each write takes the whole DeptModel rather than a key.
        /// </summary>
        [OperationContract]
        string AddDept(DeptModel dept);

        [OperationContract]
        string DeleteDept(DeptModel dept);

        [OperationContract]
        string EditDept(DeptModel dept);

        [OperationContract]
        List<DeptModel> SearchDeptForList(DeptModel dept);
    }
}
