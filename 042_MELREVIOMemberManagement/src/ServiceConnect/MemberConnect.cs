/*
 * Gives the member-management screens one-call access to remote service operations for
 * point-exchange rules, recharge rules, member types, member and guest records, check-in logs,
 * sales relations, coupons, serial numbers, recharge and cash-out, and print history and print
 * data. Each method passes CommonServiceInvoke.Invoke the contract interface and the result type
 * as generic arguments. It also passes a lambda that calls one operation on the supplied client
 * with the caller's arguments unchanged. The method then returns what Invoke returns. The class
 * holds no fields, so nothing is shared between calls on this side.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ALMERO.SvcModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using CY.Contracts.Member;
using CY.Contracts.Marketing;

using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.CommonWindows;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.Print.PrintSetting;
using CY.Contracts.Print;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Contracts.Common;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.User;

namespace MELREVIO.MemberManagement.ServiceConnect
{
    /// <summary>
    /// 会员Webservice调用
    /// </summary>
    static class MemberConnect
    {
        #region 积分兑换券规则

        /// <summary>
        /// 获取积分兑换券规则列表
        /// </summary>
        /// <param name="rule">查询实体</param>
        /// <returns>获取积分兑换券规则列表</returns>
        internal static List<MPointExchangeRule> SearchMPointExchangeRuleForList(MPointExchangeRule rule)
        {
            // The rule argument serves as the query filter, and the list from the service's
            // SearchMPointExchangeRulesForList is returned with no filtering or sorting added
            // here.
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, List<MPointExchangeRule>>(client =>
            {
                return client.SearchMPointExchangeRulesForList(rule);
            });
        }

        /// <summary>
        /// 新增积分兑换券规则
        /// </summary>
        /// <param name="rule">模型</param>
        /// <returns>新增是否成功</returns>
        internal static string AddMPointExchangeRule(MPointExchangeRule rule)
        {
            // The string result is whatever the service's add operation reports, and this method
            // does not interpret it, so callers decide from it whether the add succeeded.
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, string>(client =>
            {
                return client.AddMPointExchangeRule(rule);
            });
        }

        /// <summary>
        /// 修改积分兑换券规则
        /// </summary>
        /// <param name="rule">模型</param>
        /// <returns>修改是否成功</returns>
        internal static string UpdateMPointExchangeRule(MPointExchangeRule rule)
        {
            // The whole rule model is sent to the update operation, not just changed fields, and
            // the returned string is passed back uninterpreted.
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, string>(client =>
            {
                return client.UpdateMPointExchangeRule(rule);
            });
        }

        /// <summary>
        /// 删除积分兑换券规则
        /// </summary>
        /// <param name="rule">模型</param>
        /// <returns>删除是否成功</returns>
        internal static string DeleteMPointExchangeRule(MPointExchangeRule rule)
        {
            // Deletion receives the full rule model rather than a key, and the service's string
            // reply is returned as is.
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, string>(client =>
            {
                return client.DeleteMPointExchangeRule(rule);
            });
        }

        /// <summary>
        /// 启用或者禁用积分兑换券规则
        /// </summary>
        /// <param name="rule">模型</param>
        /// <returns>启用或者禁用积分兑换券规则</returns>
        internal static bool SwitchMPointExchangeRuleState(MPointExchangeRule rule)
        {
            // Unlike add, update and delete, this operation reports its outcome as a bool. The
            // model is sent as given, so the state the rule ends in is decided by the service
            // operation.
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, bool>(client =>
            {
                return client.SwitchMPointExchangeRuleState(rule);
            });
        }

        #endregion

        /// <summary>
        /// 赠送积分商品资料查询
        /// </summary>
        /// <param name="pointExchangeItem">传入的查询实体</param>
        /// <returns>赠送积分商品资料集合</returns>
        internal static IEnumerable<PointExchangeItem> SearchPointExchangeItemForList(PointExchangeItem pointExchangeItem)
        {
            // Invoke is typed with List<PointExchangeItem>, and the result is handed back as
            // IEnumerable. The query goes through IMSalesRelateService rather than the
            // point-exchange rule contract.
            return CommonServiceInvoke.Invoke<IMSalesRelateService, List<PointExchangeItem>>(client =>
            {
                return client.SearchPointExchangeItemForList(pointExchangeItem);
            });
        }

        #region 充值规则维护

        /// <summary>
        /// 获取赠送规则关联表集合
        /// </summary>
        /// <param name="model">传入搜索的关联对象</param>
        /// <returns>会员充值规则模型集合</returns>
        internal static List<MRechargeRule> SearchMRechargeRuleForList(MRechargeRule model)
        {
            // SearchMRechargeSimpleRuleForList below takes the same filter type but calls a
            // separate service operation, and what each one fills in is set by the service.
            return CommonServiceInvoke.Invoke<IMRechargeRuleService, List<MRechargeRule>>(client =>
            {
                return client.SearchMRechargeRuleForList(model);
            });
        }

        /// <summary>
        /// 获取充值规则
        /// </summary>
        /// <param name="model">传入搜索的关联对象</param>
        /// <returns>会员充值规则模型集合</returns>
        internal static List<MRechargeRule> SearchMRechargeSimpleRuleForList(MRechargeRule model)
        {
            return CommonServiceInvoke.Invoke<IMRechargeRuleService, List<MRechargeRule>>(client =>
            {
                return client.SearchMRechargeSimpleRuleForList(model);
            });
        }

        /// <summary>
        /// 添加充值规则
        /// </summary>
        /// <param name="model">充值规则模型</param>
        /// <returns>执行结果</returns>
        internal static string AddMRechargeRule(MRechargeRule model)
        {
            // Add, update and delete on recharge rules each return the service's string result
            // unchanged, so success or failure must be read from that string by the caller.
            return CommonServiceInvoke.Invoke<IMRechargeRuleService, string>(client =>
                          { return client.AddMRechargeRule(model); });
        }

        /// <summary>
        /// 更新充值规则
        /// </summary>
        /// <param name="model">充值规则模型</param>
        /// <returns>执行结果</returns>
        internal static string UpdateMRechargeRule(MRechargeRule model)
        {
            return CommonServiceInvoke.Invoke<IMRechargeRuleService, string>(client => { return client.UpdateMRechargeRule(model); });
        }

        /// <summary>
        /// 删除充值规则
        /// </summary>
        /// <param name="model">充值规则模型</param>
        /// <returns>执行结果</returns>
        internal static string DeleteMRechargeRule(MRechargeRule model)
        {
            return CommonServiceInvoke.Invoke<IMRechargeRuleService, string>(client => { return client.DeleteMRechargeRule(model); });
        }

        #endregion

        #region 会员类型

        /// <summary>
        /// 获取会员类型列表
        /// </summary>
        /// <param name="memberTypeModel">查询实体</param>
        /// <returns>会员类型列表</returns>
        internal static List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel memberTypeModel)
        {
            // The memberTypeModel argument is the filter, and the service's list is returned
            // directly.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client =>
            {
                return client.SearchMemberTypeForList(memberTypeModel);
            });
        }

        /// <summary>
        /// 获取会员类型列表
        /// </summary>
        /// <param name="memberTypeModel">查询对象</param>
        /// <returns>会员类型列表</returns>
        internal static List<MemberTypeModel> SearchMemberType(MemberTypeModel memberTypeModel)
        {
            // This calls the same SearchMemberTypeForList operation as the method above, so both
            // methods return the same data for the same filter.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client =>
            {
                return client.SearchMemberTypeForList(memberTypeModel);
            });
        }

        #endregion

        #region 会员资料

        /// <summary>
        /// 根据会员资料查询会员资料
        /// </summary>
        /// <param name="memberModel">会员模型</param>
        /// <returns></returns>
        internal static List<MemberModel> SearchMemberForList(MemberModel memberModel)
        {
            // This returns a list for a filter model, while SearchMember below returns a single
            // MemberModel from a separate operation.
            return CommonServiceInvoke.Invoke<IMemberService, List<MemberModel>>(client =>
                {
                    return client.SearchMemberForList(memberModel);
                });
        }

        /// <summary>
        ///  根据会员资料查询会员资料
        /// </summary>
        /// <param name="memberModel"></param>
        /// <returns></returns>
        public static MemberModel SearchMember(MemberModel memberModel)
        {
            // The service decides what comes back when no member matches the filter, and that
            // value is returned unchanged.
            return CommonServiceInvoke.Invoke<IMemberService, MemberModel>(client =>
            {
                return client.SearchMember(memberModel);
            });
        }

        /// <summary>
        /// 根据会员资料查询会员资料
        /// </summary>
        /// <param name="tUGuest">会员模型</param>
        /// <returns></returns>
        internal static List<TUGuest> SearchUGuest(TUGuest tUGuest)
        {
            // This goes through IUGuestService with a TUGuest filter, a different contract and
            // model from the member queries around it.
            return CommonServiceInvoke.Invoke<IUGuestService, List<TUGuest>>(client =>
            {
                return client.SearchUGuest(tUGuest);
            });
        }
        /// <summary>
        /// 根据会员资料查询关联资料（不查询储值账户和积分账户）
        /// </summary>
        /// <param name="memberModel">会员模型</param>
        /// <returns></returns>
        internal static List<MemberModel> SearchMemberRelatedInfo(MemberModel memberModel)
        {
            // The element type is the same as SearchMemberForList, so callers can use either where
            // the result shape matters.
            return CommonServiceInvoke.Invoke<IMemberService, List<MemberModel>>(client =>
                {
                    return client.SearchMemberRelatedInfo(memberModel);
                });
        }

        #endregion

        #region  会员签到

        /// <summary>
        /// 保存签到记录
        /// </summary>
        /// <param name="uLog"></param>
        /// <returns></returns>
        internal static bool SaveUCheckInLog(TUCheckInLog uLog)
        {
            // The bool reply from SaveUCheckInLog is the only outcome the caller receives for the
            // check-in save.
            return CommonServiceInvoke.Invoke<IUCheckInLogService, bool>(client =>
                {
                    return client.SaveUCheckInLog(uLog);
                });
        }

        #endregion

        #region 针对营销关系

        /// <summary>
        /// 获取关系类型列表
        /// </summary>
        /// <param name="ymSalesRelate">查询模型</param>
        /// <returns>实体集合</returns>
        internal static List<YMSalesRelate> SearchYmSalesRelatesForList(YMSalesRelate ymSalesRelate)
        {
            // The query goes through IMSalesRelateService, the same contract used by
            // SearchPointExchangeItemForList.
            return CommonServiceInvoke.Invoke<IMSalesRelateService, List<YMSalesRelate>>(
                client =>
                {
                    return client.SearchYMSalesRelatesForList(ymSalesRelate);
                });
        }

        #endregion

        /// <summary>
        /// 查询优惠券列表
        /// </summary>
        /// <param name="yMCouponManagement">查询模型</param>
        /// <returns>优惠券列表</returns>
        internal static List<YMCouponManagement> SearchCouponManagementForList(YMCouponManagement yMCouponManagement)
        {
            var page = new DataPage<YMCouponManagement>();
           // This calls the paged search with null as its second argument, then copies the
           // returned page's List into a new List with ToList.
           return CommonServiceInvoke.Invoke<IMCouponManagementService, Page<YMCouponManagement>>(client =>
            {
                return client.SearchCouponManagementForPage(yMCouponManagement,null);
            }).List.ToList();
        }

        /// <summary>
        /// 获得流水单号
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static string GetSerialNo(string code)
        {
            // The code argument is forwarded to GetSerialNo, and the number string is produced by
            // the service, not in this client.
            return CommonServiceInvoke.Invoke<ISerialNoService, string>(client =>
            {
                return client.GetSerialNo(code);
            });
        }
        #region 积分兑换券操作

        /// <summary>
        /// 保存积分兑换券花费记录
        /// </summary>
        internal static string SavePointExchangeAction(PointExchangeActionModel action)
        {
            // The lambda parameter is named d here but plays the same client role as elsewhere.
            // The spend record is saved through the point-exchange rule contract.
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, string>(d =>
                                                { return d.SavePointExchangeAction(action); });
        }

        #endregion

        #region 会员储值管理

        /// <summary>
        /// 保存会员充值信息
        /// </summary>
        /// <param name="rechargeModel">充值信息</param>
        internal static MemberRechargeResultModel SaveRechargeInfo(MemberRechargeActionModel rechargeModel)
        {
            // The action model goes to the service's SaveRecharge operation, and the
            // MemberRechargeResultModel it returns is passed back to the caller unchanged.
            return CommonServiceInvoke.Invoke<IMemberService, MemberRechargeResultModel>(client =>
            {
                return client.SaveRecharge(rechargeModel);
            });
        }

        #region 新增操作员桌位

        /// <summary>
        /// 获取操作员桌位
        /// </summary>
        /// <param name="rechargeRoleModel"></param>
        /// <returns></returns>
        internal static RechargeRoleModel GetRechargeRoleModel(RechargeRoleModel
            rechargeRoleModel)
        {
            // A RechargeRoleModel is sent to IMemberService and another one comes back. The lambda
            // parameter cleint is the client, as in the other methods.
            return CommonServiceInvoke.Invoke<IMemberService, RechargeRoleModel>(
                cleint =>
                {
                    return cleint.GetRechargeRoleModel(rechargeRoleModel);
                });
        }

        #endregion

        /// <summary>
        /// 保存会员提现信息
        /// </summary>
        /// <param name="sUser">用户信息</param>
        /// <param name="mem">会员信息</param>
        /// <param name="money">提现金额</param>
        /// <param name="remark">提现备注</param>
        internal static AliWeChatQueryModel SaveCashOut(StockUsersInfo sUser, MemberModel mem, decimal money, string remark)
        {
            // All four arguments go to SaveCashOut as given, and any rules on the amount are left
            // to the caller or the service. The reply is an AliWeChatQueryModel rather than a bool
            // or string.
            return CommonServiceInvoke.Invoke<IMemberService, AliWeChatQueryModel>(client =>
            {
                return client.SaveCashOut(sUser, mem, money, remark);
            });
        }

        #endregion

        #region  保存会员卡打印历史记录

        /// <summary>
        /// 保存会员打印历史记录
        /// </summary>
        /// <param name="PrintHistory"></param>
        /// <returns></returns>
        public static bool SavePrintHistoryInfo(THPrintHistory PrintHistory, List<THBillRelated> PrintRelatedList)
        {
            // The history record and its related bill rows are written in one SaveBillPrintInfo
            // call, and its bool result is returned.
            return CommonServiceInvoke.Invoke<IHPrintHistoryService, Boolean>(client =>
            {
                return client.SaveBillPrintInfo(PrintHistory, PrintRelatedList);
            });
        }

        #region  保存会员卡打印历史记录

        /// <summary>
        /// 保存会员打印历史记录
        /// </summary>
        /// <param name="PrintHistory"></param>
        /// <returns></returns>
        public static bool SaveCYPrintHistoryInfo(YPFrontPrintHistoryModel PrintHistory, List<YPFrontPrintRelatedModel> PrintRelatedList)
        {
            // This is the front-print counterpart of SavePrintHistoryInfo. It uses
            // IYPFrontPrintHistoryService and AddFrontPrintHistory with its own history and
            // related-row models.
            return CommonServiceInvoke.Invoke<IYPFrontPrintHistoryService, Boolean>(client =>
            {
                return client.AddFrontPrintHistory(PrintHistory, PrintRelatedList);
            });
        }

        #endregion

        /// <summary>
        /// 获取会员卡打印模型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static VipRegistrationPrintModelS GetVIPRegistrationDataSource(string id, string hotelCode)
        {
           // Both id and hotelCode are forwarded to GetVIPRegistrationDataSource, and the
           // VipRegistrationPrintModelS it yields is returned unchanged.
           return CommonServiceInvoke.Invoke<IPrintDataService, VipRegistrationPrintModelS>(client => 
                {
                    return client.GetVIPRegistrationDataSource(id, hotelCode);
                });
        }


        #endregion
    }
}
