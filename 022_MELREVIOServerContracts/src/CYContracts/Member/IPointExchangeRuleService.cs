// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（042_MELREVIOMemberManagement/src/ServerConnect/SysConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/MemberConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Member
{
    [ServiceContract]
    public interface IPointExchangeRuleService
    {
        [OperationContract]
        string AddMPointExchangeRule(MPointExchangeRule rule);

        [OperationContract]
        string DeleteMPointExchangeRule(MPointExchangeRule rule);

        /// <summary>
        /// SavePointExchangeAction takes a PointExchangeActionModel rather than a rule, and returns
        /// a string.
        /// </summary>
        [OperationContract]
        string SavePointExchangeAction(PointExchangeActionModel action);

        /// <summary>
        /// This takes a PageUtil yet returns a plain List&lt;MPointExchangeLog&gt; rather than a
        /// Page, so callers get no page wrapper back.
        /// </summary>
        [OperationContract]
        List<MPointExchangeLog> SearchMPointExchangeLogsForList(MPointExchangeLog log, PageUtil pageUtil);

        [OperationContract]
        List<MPointExchangeRule> SearchMPointExchangeRulesForList(MPointExchangeRule rule);

        /// <summary>
        /// SwitchMPointExchangeRuleState returns bool, while the add, delete and update operations
        /// return string.
        /// </summary>
        [OperationContract]
        bool SwitchMPointExchangeRuleState(MPointExchangeRule rule);

        [OperationContract]
        string UpdateMPointExchangeRule(MPointExchangeRule rule);
    }
}
