// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;

namespace CY.Contracts.Member
{
    /// <summary>
    /// SaveMemberInterest returns long, while delete and update return bool.
    /// </summary>
    [ServiceContract]
    public interface IMemberInterestService
    {
        [OperationContract]
        bool DeleteMemberInterest(MemberInterestModel uMemberInterest);

        [OperationContract]
        long SaveMemberInterest(MemberInterestModel tMemberInterest);

        /// <summary>
        /// The search parameter is named uMemberType even though its type is MemberInterestModel.
        /// That name is what appears in the message, so it must match the service.
        /// </summary>
        [OperationContract]
        List<MemberInterestModel> SearchMemberInterestForList(MemberInterestModel uMemberType);

        [OperationContract]
        bool UpdateMemberInterest(MemberInterestModel tMemberInterest);
    }
}
