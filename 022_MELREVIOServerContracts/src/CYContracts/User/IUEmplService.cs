// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：045_MELREVIOUserManagement/src/ServiceConnect/UserConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    [ServiceContract]
    public interface IUEmplService
    {
        [OperationContract]
        long AddEmpl(EmplModel empl);

        [OperationContract]
        bool DeleteEmpl(EmplModel empl);

        [OperationContract]
        bool EditEmpl(EmplModel empl);

        [OperationContract]
        List<EmplModel> SearchEmplForList(EmplModel empl);
    }
}
