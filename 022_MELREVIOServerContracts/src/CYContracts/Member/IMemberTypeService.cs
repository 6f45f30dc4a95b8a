// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;

namespace CY.Contracts.Member
{
    /// <summary>
    /// DeleteMemberType returns bool and SaveMemberType returns long. The searches take either a
    /// MemberTypeModel or a MemberTypeInterestModel.
    /// </summary>
    [ServiceContract]
    public interface IMemberTypeService
    {
        [OperationContract]
        bool DeleteMemberType(MemberTypeModel uMemberType);

        /// <summary>
        /// SaveMemberType sends a type model, an interest model and a HotelCode string together in
        /// one message, and returns a long.
        /// </summary>
        [OperationContract]
        long SaveMemberType(MemberTypeModel tMemberType, MemberInterestModel tInterest, string HotelCode);

        [OperationContract]
        List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel model);

        /// <summary>
        /// SearchMemberTypeInterest takes and returns a single MemberTypeInterestModel.
        /// SearchMemberTypeInterestForList takes a MemberTypeModel and returns a list of
        /// MemberTypeInterestModel.
        /// </summary>
        [OperationContract]
        MemberTypeInterestModel SearchMemberTypeInterest(MemberTypeInterestModel uMemberTypeInterest);

        [OperationContract]
        List<MemberTypeInterestModel> SearchMemberTypeInterestForList(MemberTypeModel uMemberType);
    }
}
