// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Member;

namespace CY.Contracts.Member
{
    [ServiceContract]
    public interface IMRechargeRuleService
    {
        [OperationContract]
        string AddMRechargeRule(MRechargeRule model);

        [OperationContract]
        string DeleteMRechargeRule(MRechargeRule model);

        [OperationContract]
        List<MRechargeRule> SearchMRechargeRuleForList(MRechargeRule model);

        [OperationContract]
        List<MRechargeRule> SearchMRechargeSimpleRuleForList(MRechargeRule model);

        [OperationContract]
        RechargeExtInfo SearchRechargeExtInfo(RechargeExtInfo info);

        [OperationContract]
        string UpdateMRechargeRule(MRechargeRule model);
    }
}
