// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/HotelConnect.cs、009_ALMEROServices/src/ServiceConnect/SysConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/HotelConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.UserCommon;

namespace CY.Contracts.Member
{
    /// <summary>
    /// Most queries take and return MemberModel, or a report model of the same type as their
    /// argument. A few operations use types from other namespaces, such as StockUsersInfo, YUShift
    /// and AliWeChatQueryModel.
    /// </summary>
    [ServiceContract]
    public interface IMemberService
    {
        [OperationContract]
        RechargeRoleModel GetRechargeRoleModel(RechargeRoleModel rechargeRoleModel);

        /// <summary>
        /// SaveCashOut sends a user, a member, a decimal money amount and a remark in one message.
        /// It returns an AliWeChatQueryModel rather than a member type.
        /// </summary>
        [OperationContract]
        AliWeChatQueryModel SaveCashOut(StockUsersInfo sUser, MemberModel mem, decimal money, string remark);

        /// <summary>
        /// SaveRecharge takes a single MemberRechargeActionModel and returns a
        /// MemberRechargeResultModel, so all recharge input must be set on that model before the
        /// call.
        /// </summary>
        [OperationContract]
        MemberRechargeResultModel SaveRecharge(MemberRechargeActionModel rechargeModel);

        [OperationContract]
        MemberModel SearchMember(MemberModel memberModel);

        [OperationContract]
        List<MemberModel> SearchMemberForList(MemberModel memberModel);

        /// <summary>
        /// SearchMemberInfoForList and SearchMemberManagerForList are both paged over MemberModel.
        /// Their parameter names differ (uMember versus memModel), and each name must match the
        /// service.
        /// </summary>
        [OperationContract]
        Page<MemberModel> SearchMemberInfoForList(MemberModel uMember, PageUtil pageUtil);

        /// <summary>
        /// SearchMemberInterstInfo adds a siteCode string to the member query, and its name,
        /// spelling included, must match the service operation.
        /// </summary>
        [OperationContract]
        List<MemberModel> SearchMemberInterstInfo(MemberModel tuMember, string siteCode);

        [OperationContract]
        Page<MemberModel> SearchMemberManagerForList(MemberModel memModel, PageUtil pageUtil);

        [OperationContract]
        List<MemberModel> SearchMemberRelatedInfo(MemberModel tuMember);

        /// <summary>
        /// The consume and card-pay queries each take and return the same model type. Each Detail
        /// and Summary pair shares a signature and differs only by operation name.
        /// </summary>
        [OperationContract]
        List<MemberConsumeModel> SelectAllMemberConsumeDetail(MemberConsumeModel tUMember);

        [OperationContract]
        List<MemberConsumeModel> SelectAllMemberConsumeSummary(MemberConsumeModel tUMember);

        [OperationContract]
        List<MemberCardPayModel> SelectMemberCardPayDetail(MemberCardPayModel tUMember);

        [OperationContract]
        List<MemberCardPayModel> SelectMemberCardPaySummary(MemberCardPayModel tUMember);

        [OperationContract]
        List<MemberChangeCardDetailRptModel> SelectMemberChangeCardForList(MemberChangeCardDetailRptModel tUMember);

        [OperationContract]
        List<MemberRechargeDetailModel> SelectMemberChargeDetailList(MemberRechargeDetailModel memModel);

        [OperationContract]
        List<MemberConsumeModel> SelectMemberConsumeDetail(MemberConsumeModel tUMember);

        [OperationContract]
        List<MemberConsumeModel> SelectMemberConsumeSummary(MemberConsumeModel tUMember);

        /// <summary>
        /// SendCouponAndGift takes the same RechargeRoleModel type as GetRechargeRoleModel but
        /// returns a string instead of the model.
        /// </summary>
        [OperationContract]
        string SendCouponAndGift(RechargeRoleModel rechargeRoleModel);

        /// <summary>
        /// StrShiftNo takes a YUShift from the user namespace and returns a string.
        /// </summary>
        [OperationContract]
        string StrShiftNo(YUShift shift);

        /// <summary>
        /// UpdateMember returns bool, unlike the member queries above, which return models.
        /// </summary>
        [OperationContract]
        bool UpdateMember(MemberModel uMember);
    }
}
