// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;

namespace CY.Contracts.Member
{
    [ServiceContract]
    public interface IMemberTypeService
    {
        [OperationContract]
        bool DeleteMemberType(MemberTypeModel uMemberType);

        [OperationContract]
        long SaveMemberType(MemberTypeModel tMemberType, MemberInterestModel tInterest, string HotelCode);

        [OperationContract]
        List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel model);

        [OperationContract]
        MemberTypeInterestModel SearchMemberTypeInterest(MemberTypeInterestModel uMemberTypeInterest);

        [OperationContract]
        List<MemberTypeInterestModel> SearchMemberTypeInterestForList(MemberTypeModel uMemberType);
    }
}
