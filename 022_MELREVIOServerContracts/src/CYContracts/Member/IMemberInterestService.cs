// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;

namespace CY.Contracts.Member
{
    [ServiceContract]
    public interface IMemberInterestService
    {
        [OperationContract]
        bool DeleteMemberInterest(MemberInterestModel uMemberInterest);

        [OperationContract]
        long SaveMemberInterest(MemberInterestModel tMemberInterest);

        [OperationContract]
        List<MemberInterestModel> SearchMemberInterestForList(MemberInterestModel uMemberType);

        [OperationContract]
        bool UpdateMemberInterest(MemberInterestModel tMemberInterest);
    }
}
