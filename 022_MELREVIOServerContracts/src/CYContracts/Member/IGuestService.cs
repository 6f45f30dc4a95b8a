// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/HotelConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;

namespace CY.Contracts.Member
{
    /// <summary>
    /// SaveGuest, SaveMemberGuest and UpdateMemberGuest return long, while UpdateGuest returns
    /// bool.
    /// </summary>
    [ServiceContract]
    public interface IGuestService
    {
        [OperationContract]
        long SaveGuest(GuestModel uGuest);

        /// <summary>
        /// This adds a hotelCode string beside the member and guest models. UpdateMemberGuest takes
        /// the same two model types without it, and names its member parameter p.
        /// </summary>
        [OperationContract]
        long SaveMemberGuest(MemberModel uMember, GuestModel uGuest, string hotelCode);

        [OperationContract]
        GuestModel SearchGuest(GuestModel model);

        [OperationContract]
        List<GuestModel> SearchGuestForList(GuestModel uGuest);

        [OperationContract]
        bool UpdateGuest(GuestModel uGuest);

        [OperationContract]
        long UpdateMemberGuest(MemberModel p, GuestModel uGuest);
    }
}
