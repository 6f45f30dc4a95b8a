// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;

namespace CY.Contracts.Member
{
    /// <summary>
    /// Every operation takes an MRechargeRule except SearchRechargeExtInfo, which takes and returns
    /// a RechargeExtInfo. The writes return string, and the two searches return rule lists.
    /// </summary>
    [ServiceContract]
    public interface IMRechargeRuleService
    {
        [OperationContract]
        string AddMRechargeRule(MRechargeRule model);

        [OperationContract]
        string DeleteMRechargeRule(MRechargeRule model);

        [OperationContract]
        List<MRechargeRule> SearchMRechargeRuleForList(MRechargeRule model);

        /// <summary>
        /// This shares its signature with SearchMRechargeRuleForList, so only the operation name
        /// separates the two calls.
        /// </summary>
        [OperationContract]
        List<MRechargeRule> SearchMRechargeSimpleRuleForList(MRechargeRule model);

        [OperationContract]
        RechargeExtInfo SearchRechargeExtInfo(RechargeExtInfo info);

        [OperationContract]
        string UpdateMRechargeRule(MRechargeRule model);
    }
}
