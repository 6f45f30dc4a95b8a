/*
 * Collects the member-management client's server calls as static methods. Each method passes a
 * lambda to CommonServiceInvoke.Invoke, naming a service contract and a result type, and the
 * lambda forwards the caller's arguments to one method of that contract. The class has no fields,
 * so these calls share no state here and need no particular order. Most wrappers return the
 * service result unchanged. Some turn a List or IList into an ObservableCollection, copy a server
 * Page into a DataPage or between two PageUtil types, or map a numeric save code to a message
 * string; SearchMPromotionrule combines two other wrappers to add member type names to promotion
 * rules.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls;
using ALMERO.Common;
using ALMERO.Common.Utils;

using ALMERO.SvcModel.Dining;
using CY.Contracts.Dining;
using ALMERO.SvcModel.Member;
using CY.Contracts.Member;
using ALMERO.SvcModel.Marketing;
using CY.Contracts.Marketing;
using ALMERO.SvcModel.PageSplit;

using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Contracts.Sms;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Contracts.Market;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel;

namespace MELREVIO.MemberManagement.ServerConnect
{
    /// <summary>
    /// Nothing is cached between calls, so every method reaches its service again each time. For
    /// example, SearchMPromotionrule reloads the member types on every call rather than reusing an
    /// earlier result.
    /// </summary>
    public class SysConnect
    {
        #region 公共序列号
        /// <summary>
        /// 区域序列 ( 登记编号)
        /// </summary>
        /// <param name="serialCode"></param>
        /// <returns></returns>
        public static string GetSerialCode(string serialCode)
        {
            // serialCode is passed to GetSerialCode without any local check, so a null or empty
            // code reaches the lambda as it is. The returned string is whatever the service
            // produces.
            return CommonServiceInvoke.Invoke<IDSerialCodeService, string>(client =>
            {
                return client.GetSerialCode(serialCode);
            });
        }

        /// <summary>
        /// 公共序列
        /// </summary>
        /// <param name="serialCode"></param>
        /// <returns></returns>
        public static string GetCommonSerialCode(string serialCode)
        {
            // Uses the same IDSerialCodeService contract as GetSerialCode, but calls
            // GetCommonSerialCode; the two wrappers differ only in which service method they
            // reach.
            return CommonServiceInvoke.Invoke<IDSerialCodeService, string>(client =>
            {
                return client.GetCommonSerialCode(serialCode);
            });
        }
        #endregion

        #region 营业点设置
        /// <summary>
        /// 保存营业地点信息
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static string RecordBusinessSite(BusinessSiteInfoModel businessSite, string UserId)
        {
            // UserId is sent together with the site model. The returned string is the service's
            // own result text, and this method does not interpret it.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, string>(client =>
            {
                return client.RecordBusinessSite(businessSite, UserId);
            });
        }

        /// <summary>
        /// 获取营业点设置信息
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSiteInfoModel> SearchBusinessSite(BusinessSiteInfoModel businessSite)
        {
            // The service answers with a List, which is turned into an ObservableCollection after
            // Invoke returns rather than inside the lambda.
            return CommonServiceInvoke
                .Invoke<IDBusinessSiteService, List<BusinessSiteInfoModel>>(client =>
                {
                    return client.SearchBusinessSiteForList(businessSite);
                })
                .ToObservableCollection();
        }

        /// <summary>
        /// 查询酒店下面的分店
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite)
        {
            // Same List-to-ObservableCollection shaping as SearchBusinessSite, but for
            // BusinessSourceModel rows from SearchHotelAndSiteForList.
            return CommonServiceInvoke
                .Invoke<IDBusinessSiteService, List<BusinessSourceModel>>(client =>
                {
                    return client.SearchHotelAndSiteForList(businessSite);
                })
                .ToObservableCollection();
        }


        /// <summary>
        /// Returns the service's bool as is. Which state is applied depends entirely on the fields
        /// the caller set on model.
        /// </summary>
        public static bool UpdateBusinessSiteByState(BusinessSiteInfoModel model)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, bool>(client =>
            {
                return client.UpdateBusinessSiteByState(model);
            });
        }
        #endregion 营业点设置


        #region 会员系统
        /// <summary>
        /// 【分销设置】
        /// </summary>
        public static List<MixSite> SearchThirdSource(MixSite ms)
        {
            // The whole MixSite object goes to IHotelService.ThirdSource as its argument. The
            // result list is returned without conversion, unlike the ObservableCollection wrappers
            // above.
            return CommonServiceInvoke.Invoke<IHotelService, List<MixSite>>(client => { return client.ThirdSource(ms); });
        }
        #region 票务管理［礼品库存］
        /// <summary>
        /// 礼品库存查询
        /// </summary>
        /// <param name="yMStockGift"></param>
        /// <returns></returns>
        public static List<YMStockGift> SearchYMStockGiftForList(YMGift model)
        {
            // Takes a YMGift as filter but returns YMStockGift rows; any relation between the two
            // is resolved by IMGiftService.
            return CommonServiceInvoke.Invoke<IMGiftService, List<YMStockGift>>(d => { return d.SearchYMStockGiftForList(model); });
        }
        #endregion

        #region 营销管理
        #region 优惠券管理
        /// <summary>
        /// 优惠券 分页数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMCouponManagement> SearchCouponManagementForPage(YMCouponManagement model, PageUtil pageUtil)
        {
            // Builds an empty DataPage and fills it from the server's Page. The List becomes an
            // ObservableCollection, and the PageUtil the caller receives is the one the service
            // returned, not the pageUtil passed in.
            DataPage<YMCouponManagement> datapage = new DataPage<YMCouponManagement>();
            Page<YMCouponManagement> pp = CommonServiceInvoke.Invoke<IMCouponManagementService, Page<YMCouponManagement>>(client =>
            {
                return client.SearchCouponManagementForPage(model, pageUtil);
            });
            datapage.List = pp.List.ToObservableCollection();
            datapage.PageUtil = pp.pageUtil;
            return datapage;
        }
        #endregion
        #region 佣金提成
        /// <summary>
        /// Same Page-to-DataPage reshaping as SearchCouponManagementForPage, applied to discount
        /// rows from IMDiscountService. The PageUtil comes from the service's reply.
        /// </summary>
        public static ALMERO.Common.DataPage<DiscountModel> SelectDiscountForList(DiscountModel discountModel, PageUtil pageUtil)
        {
            var result = new DataPage<DiscountModel>();
            var p = CommonServiceInvoke.Invoke<IMDiscountService, Page<DiscountModel>>(client =>
            {
                return client.SelectDiscountForList(discountModel, pageUtil);
            });
            result.List = p.List.ToObservableCollection();
            result.PageUtil = p.pageUtil;
            return result;
        }

        /// <summary>
        /// Unpaged detail rows for the same DiscountModel filter that SelectDiscountForList pages
        /// through.
        /// </summary>
        public static List<DiscountDetailModel> SelectDiscountDetailForList(DiscountModel discountModel)
        {
            return CommonServiceInvoke.Invoke<IMDiscountService, List<DiscountDetailModel>>(client =>
            {
                return client.SelectDiscountDetailForList(discountModel);
            });
        }

        #endregion
        #region 销售人员
        /// <summary>
        /// 查询销售人员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YMSalesRelate> SearchYmSalesRelatesForList(ALMERO.SvcModel.Marketing.YMSalesRelate model)
        {
            // Returns the sales-relate list exactly as the service gives it, with no collection
            // conversion.
            return CommonServiceInvoke.Invoke<IMSalesRelateService, List<YMSalesRelate>>(client => { return client.SearchYMSalesRelatesForList(model); });
        }
        /// <summary>
        /// A RechargeExtInfo goes in as the query and a RechargeExtInfo comes back from
        /// IMRechargeRuleService. Both are the ALMERO.SvcModel.Member type named in full.
        /// </summary>
        public static ALMERO.SvcModel.Member.RechargeExtInfo SearchRechargeExtInfo(ALMERO.SvcModel.Member.RechargeExtInfo info)
        {
            return CommonServiceInvoke.Invoke<IMRechargeRuleService, ALMERO.SvcModel.Member.RechargeExtInfo>(client => { return client.SearchRechargeExtInfo(info); });
        }
        #endregion
        #endregion
        #region 短信管理
        /// <summary>
        /// 查询短信模板
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<TSTemplet> SearchSTemplet(TSTemplet sTemplet)
        {
            // Template rows arrive as a List and are converted to an ObservableCollection after
            // Invoke.
            return CommonServiceInvoke.Invoke<ISTempletService, List<TSTemplet>>(client => { return client.SearchSTemplet(sTemplet); }).ToObservableCollection();
        }
        #endregion
        #region 会员类型管理
        /// <summary>
        /// 获取营业点设置信息
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSiteInfoModel> SearchBusinessSiteByUserId(BusinessSiteInfoModel businessSite)
        {
            // Shares its summary with SearchBusinessSite but calls SelectYDBusinessSiteByUserId
            // instead. Which fields of businessSite take part in the selection is decided by the
            // service.
            return CommonServiceInvoke
                .Invoke<IDBusinessSiteService, List<BusinessSiteInfoModel>>(client =>
                {
                    return client.SelectYDBusinessSiteByUserId(businessSite);
                })
                .ToObservableCollection();
        }

        /// <summary>
        /// 查询会员级别
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberTypeModel> SearchMemberType(MemberTypeModel uMemberType)
        {
            // Makes the same SearchMemberTypeForList call as SearchMemberTypeForList further down.
            // SearchMPromotionrule relies on this wrapper, passing a newly constructed
            // MemberTypeModel as the filter, to build its code-to-name lookup.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client =>
            {
                return client.SearchMemberTypeForList(uMemberType);
            }).ToObservableCollection();
        }

        /// <summary>
        /// 查询获得消费兑换积分最低消费金额
        /// </summary>
        /// <param name="uMemberTypeInterest"></param>
        /// <returns></returns>
        public static MemberTypeInterestModel SearchMemberTypeInterest(MemberTypeInterestModel uMemberTypeInterest)
        {
            // Returns a single MemberTypeInterestModel rather than a list, taken directly from
            // IMemberTypeService.
            return CommonServiceInvoke.Invoke<IMemberTypeService, MemberTypeInterestModel>(client =>
            {
                return client.SearchMemberTypeInterest(uMemberTypeInterest);
            });
        }

        /// <summary>
        /// 查询会员级别
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberInterestModel> SearchMemberInterestForList(MemberInterestModel uMemberType)
        {
            // Interest rows come back as a List from IMemberInterestService and are then converted
            // to an ObservableCollection.
            return CommonServiceInvoke.Invoke<IMemberInterestService, List<MemberInterestModel>>(client =>
            {
                return client.SearchMemberInterestForList(uMemberType);
            }).ToObservableCollection();
        }

        /// <summary>
        /// 删除会员级别
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static bool DeleteMemberType(MemberTypeModel uMemberType)
        {
            // The bool from DeleteMemberType is returned unchanged; no local lookup happens before
            // the delete.
            return CommonServiceInvoke.Invoke<IMemberTypeService, bool>(client =>
            {
                return client.DeleteMemberType(uMemberType);
            });
        }

        /// <summary>
        /// 删除会员级别
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static bool DeleteMemberInterest(MemberInterestModel uMemberInterest)
        {
            // Forwards uMemberInterest to DeleteMemberInterest and returns its bool.
            return CommonServiceInvoke.Invoke<IMemberInterestService, bool>(client =>
            {
                return client.DeleteMemberInterest(uMemberInterest);
            });
        }


        /// <summary>
        /// 修改会员类型
        /// </summary>
        /// <param name="tMemberType"></param>
        /// <returns></returns>
        public static string UpdateMemberType(TUMemberType tMemberType)
        {
            // Reaches IUMemberTypeService.UpdateorAddUMemberType, the same call made by the
            // UpdateorAddUMemberType wrapper below, so the two methods behave alike for the same
            // TUMemberType.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, string>(client => { return client.UpdateorAddUMemberType(tMemberType); });
        }

        /// <summary>
        /// 修改会员积分参数
        /// </summary>
        /// <param name="tMemberType"></param>
        /// <returns></returns>
        public static bool UpdateMemberInterest(MemberInterestModel tMemberInterest)
        {
            // The bool from UpdateMemberInterest is passed straight through.
            return CommonServiceInvoke.Invoke<IMemberInterestService, bool>(client => { return client.UpdateMemberInterest(tMemberInterest); });
        }

        /// <summary>
        /// 保存会员类型
        /// </summary>
        /// <param name="tMemberType"></param>
        /// <returns></returns>
        public static string SaveMemberType(MemberTypeModel tMemberType, MemberInterestModel tInterest, string HotelCode)
        {
            // The service answers with a long code, mapped to a message as follows. A value above
            // zero gives SUCCESS, zero gives ERROR2, minus one gives a literal text meaning the
            // name already exists, and any other negative value gives Failure. For example, 15
            // maps to SUCCESS and -3 maps to Failure.
            var result = CommonServiceInvoke.Invoke<IMemberTypeService, long>(client => { return client.SaveMemberType(tMemberType, tInterest, HotelCode); });

            if (result > 0)
            {
                return ALMERO.Common.Constants.SUCCESS;
            }
            else if (result == 0)
            {
                return ALMERO.Common.Constants.ERROR2;
            }
            else if (result == -1)
            {
                // This is the only result here that is not taken from ALMERO.Common.Constants.
                // Callers comparing the string against those constants will see it as a separate
                // outcome.
                return "名称已存在";
            }
            else
                return ALMERO.Common.Constants.Failure;
        }

        /// <summary>
        /// 保存会员级别
        /// </summary>
        /// <param name="tMemberInterest"></param>
        /// <returns></returns>
        public static string SaveMemberInterest(MemberInterestModel tMemberInterest)
        {
            // Unlike SaveMemberType, zero and every negative code fall into Failure. Only a
            // positive result, such as 7, gives SUCCESS.
            var result = CommonServiceInvoke.Invoke<IMemberInterestService, long>(client => { return client.SaveMemberInterest(tMemberInterest); });
            if (result > 0)
            {
                return ALMERO.Common.Constants.SUCCESS;
            }
            else
                return ALMERO.Common.Constants.Failure;
        }


        /// <summary>
        /// 查询获得会员等级列表
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel uMemberType)
        {
            // Identical service call to SearchMemberType. Either wrapper returns the same rows for
            // the same filter.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client =>
            {
                return client.SearchMemberTypeForList(uMemberType);
            }).ToObservableCollection();
        }

        /// <summary>
        /// 查询获得势力范围列表
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberTypeInterestModel> SearchMemberTypeInterestForList(MemberTypeModel uMemberType)
        {
            // Takes a MemberTypeModel filter but returns MemberTypeInterestModel rows, converted
            // to an ObservableCollection.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeInterestModel>>(client =>
            {
                return client.SearchMemberTypeInterestForList(uMemberType);
            }).ToObservableCollection();
        }

        #endregion

        #region 积分兑换规则下的新增
        /// <summary>
        /// The rule object serves as the filter for SearchMPointExchangeRulesForList. The resulting
        /// list is returned without conversion.
        /// </summary>
        public static List<MPointExchangeRule> SearchMPointExchangeRuleForList(MPointExchangeRule rule)
        {
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, List<MPointExchangeRule>>(client =>
            {
                return client.SearchMPointExchangeRulesForList(rule);
            });
        }

        /// <summary>
        /// Add, update and delete below each return the service's string unchanged. Any success or
        /// error wording is therefore defined by IPointExchangeRuleService, not by this class.
        /// </summary>
        public static string AddMPointExchangeRule(MPointExchangeRule rule)
        {
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, string>(client =>
            {
                return client.AddMPointExchangeRule(rule);
            });
        }
        /// <summary>
        /// Sends the edited rule to UpdateMPointExchangeRule and returns the service's string.
        /// </summary>
        public static string UpdateMPointExchangeRule(MPointExchangeRule rule)
        {
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, string>(client =>
            {
                return client.UpdateMPointExchangeRule(rule);
            });
        }
        /// <summary>
        /// Sends the rule to DeleteMPointExchangeRule; the service's string result is the only
        /// feedback.
        /// </summary>
        public static string DeleteMPointExchangeRule(MPointExchangeRule rule)
        {
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, string>(client =>
            {
                return client.DeleteMPointExchangeRule(rule);
            });

        }

        /// <summary>
        /// Returns a bool, unlike the string results of the add, update and delete rule calls
        /// above.
        /// </summary>
        public static bool SwitchMPointExchangeRuleState(MPointExchangeRule rule)
        {
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, bool>(client =>
            {
                return client.SwitchMPointExchangeRuleState(rule);
            });
        }
        #endregion

        #region 会员查询

        /// <summary>
        ///  查询宾客列表
        /// </summary>
        /// <returns></returns>
        public static List<GuestModel> SearchGuestForList(GuestModel uGuest)
        {
            // Guest rows are returned as the service's List, with no ObservableCollection
            // conversion.
            return CommonServiceInvoke
                .Invoke<IGuestService, List<GuestModel>>(client =>
                {
                    return client.SearchGuestForList(uGuest);
                });
        }

        /// <summary>
        /// 查询宾客信息
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        public static GuestModel SearchGuest(GuestModel uGuest)
        {
            // Single-guest lookup; uGuest carries the criteria and the service's GuestModel comes
            // back.
            return CommonServiceInvoke.Invoke<IGuestService, GuestModel>(client => { return client.SearchGuest(uGuest); });
        }

        /// <summary>
        ///  查询会员
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static MemberModel SearchMember(MemberModel uMember)
        {
            // Single-member lookup through IMemberService.SearchMember.
            return CommonServiceInvoke.Invoke<IMemberService, MemberModel>(client => { return client.SearchMember(uMember); });
        }

        /// <summary>
        /// Takes a YUShift from ALMERO.SvcModel.User, yet it is served by IMemberService. It
        /// returns that service's string.
        /// </summary>
        public static string StrShiftNo(ALMERO.SvcModel.User.YUShift shift)
        {
            return CommonServiceInvoke.Invoke<IMemberService, string>(client => { return client.StrShiftNo(shift); });
        }

        /// <summary>
        /// 查询会员列表
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static List<MemberModel> SearchMemberForList(MemberModel uMember)
        {
            // List form of SearchMember through the same contract.
            return CommonServiceInvoke.Invoke<IMemberService, List<MemberModel>>(client => { return client.SearchMemberForList(uMember); });
        }


        public static List<MemberModel> SearchMemberRelatedInfo(MemberModel uMember)
        {
            // Uses the same MemberModel filter and List result type as SearchMemberForList, but
            // calls SearchMemberRelatedInfo.
            return CommonServiceInvoke.Invoke<IMemberService, List<MemberModel>>(client => { return client.SearchMemberRelatedInfo(uMember); });
        }


        #endregion

        #region 会员制作 变更
        /// <summary>
        /// 修改宾客信息
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        public static bool UpdateGuest(GuestModel uGuest)
        {
            // Returns UpdateGuest's bool unchanged.
            return CommonServiceInvoke.Invoke<IGuestService, bool>(client => { return client.UpdateGuest(uGuest); });
        }

        /// <summary>
        /// 保存宾客
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        public static long SaveGuest(GuestModel uGuest)
        {
            // Returns the long from SaveGuest without mapping it to a message, unlike
            // SaveMemberType.
            return CommonServiceInvoke.Invoke<IGuestService, long>(client => { return client.SaveGuest(uGuest); });
        }

        /// <summary>
        /// 保存会员及宾客
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        public static long SaveMemberGuest(MemberModel uMember, GuestModel uGuest, string hotelCode)
        {
            // Member and guest are saved in one service call together with hotelCode. The long
            // result is returned raw.
            return CommonServiceInvoke.Invoke<IGuestService, long>(client => { return client.SaveMemberGuest(uMember, uGuest, hotelCode); });
        }

        /// <summary>
        /// 保存充值信息
        /// </summary>
        /// <param name="uMember"></param>
        /// <param name="chargeMoney"></param>
        /// <param name="giftMoney"></param>
        /// <param name="rechargetype"></param>
        /// <returns></returns>
        public static MemberRechargeResultModel SaveRechargeInfo(MemberRechargeActionModel rechargeRoleModel)
        {
            // This overload takes one MemberRechargeActionModel, is served by IMemberService and
            // returns a MemberRechargeResultModel.
            return CommonServiceInvoke.Invoke<IMemberService, MemberRechargeResultModel>(client => { return client.SaveRecharge(rechargeRoleModel); });
        }
        /// <summary>
        /// 保存充值信息
        /// </summary>
        /// <param name="uMember"></param>
        /// <param name="chargeMoney"></param>
        /// <param name="giftMoney"></param>
        /// <param name="rechargetype"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel SaveRechargeInfo(TUMember member, Decimal rechargeMoney, Decimal giftMoney, int rechargetype, string authCode, string remark, short businessSource, string hotelcode, string userid, string sitecode)
        {
            // The other SaveRechargeInfo overload goes to IUMemberService with ten separate values
            // and returns an AliWeChatQueryModel. Arguments are passed strictly by position, so
            // rechargeMoney and giftMoney, both Decimal, would compile unnoticed if swapped.
            return CommonServiceInvoke.Invoke<IUMemberService, AliWeChatQueryModel>(client => { return client.SaveRecharge(member, rechargeMoney, giftMoney, rechargetype, authCode, remark, businessSource, hotelcode, userid, sitecode); });
        }

        /// <summary>
        /// 更新会员宾客
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        public static long UpdateMemberGuest(MemberModel uMember, GuestModel uGuest)
        {

            // p is the result of uMember.Copy(), and only p is changed and sent. The nine total
            // and balance fields below are set on p, so they always reach the service as null,
            // whatever the caller's model holds.
            var p = uMember.Copy();

            p.TotalRecharge = null;
            p.TotalMoney = null;
            p.TotalScore = null;
            p.TotalExchange = null;
            p.RemainPoint = null;
            p.Overage = null;
            p.FreezeMoney = null;

            // ConsumeMoney and TotalConsume are cleared as well. A total field added to
            // MemberModel later would be sent with its value unless it is also nulled here.
            p.ConsumeMoney = null;
            p.TotalConsume = null;

            // uGuest is sent unchanged; only the member side is trimmed before the call.
            return CommonServiceInvoke.Invoke<IGuestService, long>(client => { return client.UpdateMemberGuest(p, uGuest); });
        }

        /// <summary>
        /// 更新会员信息
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static bool UpdateMember(MemberModel uMember)
        {
            // Sends uMember with all its total and balance fields intact, unlike
            // UpdateMemberGuest.
            return CommonServiceInvoke.Invoke<IMemberService, bool>(client => { return client.UpdateMember(uMember); });
        }


        public static RechargeRoleModel GetRechargeRoleModel(RechargeRoleModel rechargeRoleModel)
        {
            // Round-trips a RechargeRoleModel through GetRechargeRoleModel. The lambda parameter
            // cleint plays the same role as client elsewhere.
            return CommonServiceInvoke.Invoke<IMemberService, RechargeRoleModel>(cleint=>{return cleint.GetRechargeRoleModel(rechargeRoleModel);});
        }

        public static string SendCouponAndGift(RechargeRoleModel rechargeRoleModel)
        {
            // The service's string is returned as the only report of what was sent.
            return CommonServiceInvoke.Invoke<IMemberService,string>(client => { return client.SendCouponAndGift(rechargeRoleModel); });
        }
        #region 积分新增的方法


        /// <summary>
        /// 保存积分日志
        /// </summary>
        /// <param name="uPoint"></param>
        /// <returns></returns>
        public static bool SaveMPointLog(MELREVIO.Server.Models.Member.TMPointLog uPoint)
        {
            // Saves a point log of the MELREVIO.Server.Models.Member type, named in full, and
            // returns the service's bool.
            return CommonServiceInvoke.Invoke<IMPointLogService, bool>(client => { return client.SaveMPointLog(uPoint); });
        }

        /// <summary>
        /// 充值返利功能中查询注册返还的情况
        /// </summary>
        /// <param name="thhotel"></param>
        /// <returns></returns>
        public static string HotelRegisterCodes(THHotel thhotel)
        {
            // The THHotel goes to IHotelService.HotelRegisterCodes, and the string comes back
            // without interpretation.
            return CommonServiceInvoke.Invoke<IHotelService, string>(client => { return client.HotelRegisterCodes(thhotel); });
        }


        public static ObservableCollection<TUHistoryOrder> LS_SearchUHistoryOrder(TUHistoryOrder tuHistoryOrder)
        {
            // History orders arrive as a List and are converted to an ObservableCollection after
            // Invoke.
            return CommonServiceInvoke.Invoke<IUHistoryOrderService, List<TUHistoryOrder>>(client => { return client.LS_SearchUHistoryOrder(tuHistoryOrder); }).ToObservableCollection();
        }

        /// <summary>
        /// 保存兑换日志
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <returns></returns>
        public static bool SaveMPointExchangeLog(MELREVIO.Server.Models.Member.TMPointExchangeLog uPoint)
        {
            // Returns the bool from SaveMPointExchangeLog as is.
            return CommonServiceInvoke.Invoke<IMPointExchangeLogService, bool>(client => { return client.SaveMPointExchangeLog(uPoint); });
        }
        /// <summary>
        /// 积分兑换时保存酒店账户信息
        /// </summary>
        /// <param name="uPoint"></param>
        /// <returns></returns>
        public static Int64 SaveHUnitAccount(MELREVIO.Server.Models.Hotel.THUnitAccount uPoint)
        {
            // Returns the Int64 produced by SaveHUnitAccount; no code-to-message mapping is
            // applied here.
            return CommonServiceInvoke.Invoke<IHUnitAccountService, Int64>(client => { return client.SaveHUnitAccount(uPoint); });
        }

        public static string UpdateorAddUMemberType(MELREVIO.Server.Models.User.TUMemberType uMemberType)
        {
            // Same contract call as UpdateMemberType above.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, string>(client => { return client.UpdateorAddUMemberType(uMemberType); });
        }

        #endregion
        #endregion

        #region 储值查询
        /// <summary>
        /// 获得储值单号
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetSerialNo(string code)
        {
            // Reaches ISerialNoService in MELREVIO.Server.Contracts.Common, not the
            // IDSerialCodeService that GetSerialCode uses.
            return CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Common.ISerialNoService, string>(client => { return client.GetSerialNo(code); });
        }

        /// <summary>
        /// Copies the service Page into a DataPage. Setting PageUtil before List makes no
        /// difference, since both values are read only from p.
        /// </summary>
        public static DataPage<MemberModel> SearchMemberInfoForList(MemberModel uMember, PageUtil pageUtil)
        {
            DataPage<MemberModel> data = new DataPage<MemberModel>();
            var p = CommonServiceInvoke.Invoke<IMemberService, Page<MemberModel>>(client => { return client.SearchMemberInfoForList(uMember, pageUtil); });
            data.PageUtil = p.pageUtil;
            data.List = p.List.ToObservableCollection();
            return data;

        }

        /// <summary>
        /// Same reshaping as SearchMemberInfoForList, but the rows come from
        /// SearchMemberManagerForList.
        /// </summary>
        public static DataPage<MemberModel> SearchMemberManagerForList(MemberModel uMember, PageUtil pageUtil)
        {
            var data = new DataPage<MemberModel>();
            var p = CommonServiceInvoke.Invoke<IMemberService, Page<MemberModel>>(client => { return client.SearchMemberManagerForList(uMember, pageUtil); });
            data.PageUtil = p.pageUtil;
            data.List = p.List.ToObservableCollection();
            return data;
        }

        /// <summary>
        /// User rows from IUserService are returned as a plain List.
        /// </summary>
        public static List<THUser> SearchHUser(THUser user)
        {
            return CommonServiceInvoke.Invoke<IUserService, List<THUser>>(client => { return client.SearchHUser(user); });
        }


        public static List<THHotel> SearchHHotelList(THHotel hHotel)
        {
            // Calls SearchHHotel_qly on IHotelService. The THHotel filter is passed through
            // unchanged.
            return CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>(client => { return client.SearchHHotel_qly(hHotel); });
        }

        /// <summary>
        /// Takes no arguments; the bool reflects only what IHotelService.IsLinkHotelVesion reports.
        /// </summary>
        public static bool IsLinkHotelVesion()
        {
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => { return client.IsLinkHotelVesion(); });
        }
        /// <summary>
        /// Also takes no arguments; the bool is IsOemVesion's answer.
        /// </summary>
        public static bool IsOemVesion()
        {
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => { return client.IsOemVesion(); });
        }

        public static List<THSysConstant> LS_SearchHSysConstant(THSysConstant sysConstant)
        {
            // Calls LS_SearchHSysConstants, which is plural, and returns its list unchanged.
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => { return client.LS_SearchHSysConstants(sysConstant); });
        }

        /// <summary>
        /// 获取会员系统集成控制
        /// </summary>

        public static bool GetLinkSystemControl(string code)
        {
            // code is the only input to the service's bool answer.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => { return client.GetLinkSystemControl(code); });
        }

        public static List<THLink> SearchHLink(THLink think)
        {
            // Link rows are returned as the service's List. The argument think is the filter.
            return CommonServiceInvoke.Invoke<IHLinkService, List<THLink>>(client => { return client.SearchHLink(think); });

        }

        public static ObservableCollection<THHotel> SearchHotelsWidthLinkCode(string linkCode,string sessionId)
        {
            // The service itself returns an ObservableCollection, so no conversion is needed.
            // sessionId is forwarded alongside linkCode.
            return CommonServiceInvoke.Invoke<IHotelService, ObservableCollection<THHotel>>(client => { return client.SearchHotelsWidthLinkCode(linkCode, sessionId); });
        }


        public static List<MPointLog> SearchMPointLog(MPointLog para)
        {
            // Served by SelectMPointLogReport, so the rows have the shape of that report query
            // rather than of a plain log search.
            return CommonServiceInvoke.Invoke<IMPointLogService, List<MPointLog>>(client => { return client.SelectMPointLogReport(para); });
        }

        /// <summary>
        /// 查询会员升降级日志
        /// </summary>
        /// <param name="upromotionLog"></param>
        /// <returns></returns>
        public static List<TMPromotionLog> SearchMPromotionLog(TMPromotionLog upromotionLog)
        {
            // Reaches IMPromationLogService, spelled that way in the contract, and returns its
            // list.
            return CommonServiceInvoke.Invoke<IMPromationLogService, List<TMPromotionLog>>(client => { return client.SearchMPromotionLog(upromotionLog); });
        }

        /// <summary>
        /// 保存会员升降级日志
        /// </summary>
        /// <param name="upromotionLog"></param>
        /// <returns></returns>
        public static bool SaveMPromotionLog(TMPromotionLog upromotionLog)
        {
            // Saves one promotion log and returns the service's bool.
            return CommonServiceInvoke.Invoke<IMPromationLogService, bool>(client => { return client.SaveMPromotionLog(upromotionLog); });
        }

        /// <summary>
        /// 查询会员变更卡号日志
        /// </summary>
        /// <param name="upromotionLog"></param>
        /// <returns></returns>
        public static List<TMChangeCardLog> SearchTMChangeCardLog(TMChangeCardLog upromotionLog)
        {
            // The parameter is named upromotionLog, but it is a TMChangeCardLog filter for the
            // card-change log.
            return CommonServiceInvoke.Invoke<ITMChangeCardLogService, List<TMChangeCardLog>>(client => { return client.SearchTMChangeCardLog(upromotionLog); });
        }
        /// <summary>
        /// 查询积分兑换日志
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        public static List<MPointExchangeLog> SearchMPointExchangeLog(MPointExchangeLog log, PageUtil pageUtil)
        {
            // pageUtil is forwarded, but the result is a plain List. Any paging totals the service
            // computes are not returned to the caller through this method.
            return CommonServiceInvoke.Invoke<IPointExchangeRuleService, List<MPointExchangeLog>>(client => { return client.SearchMPointExchangeLogsForList(log, pageUtil); });
        }

        /// <summary>
        /// 变更会员卡号
        /// </summary>
        /// <param name="tuMember"></param>
        /// <param name="newCardNo"></param>
        /// <param name="remark"></param>
        /// <param name="hotelcode"></param>
        /// <param name="sitecode"></param>
        /// <param name="username"></param>
        /// <param name="businessSource"></param>
        /// <returns></returns>
        public static string UpdateChangedCard(TUMember tuMember, string newCardNo, string remark, string hotelcode = null, string sitecode = null, string username = null, short? businessSource = 1)
        {
            // Optional parameters default to null for hotelcode, sitecode and username, and to 1
            // for businessSource. A call such as UpdateChangedCard(m, "123", "note") therefore
            // sends businessSource 1.
            return CommonServiceInvoke.Invoke<IUMemberService, string>(client => { return client.UpdateChangedCard(tuMember, newCardNo, remark, hotelcode, sitecode, username, businessSource); });
        }

        /// <summary>
        /// 保存更改到店登记日志
        /// </summary>
        /// <param name="checkInLog"></param>
        /// <returns></returns>
        public static bool SaveUCheckInLog(TUCheckInLog checkInLog)
        {
            // Returns the bool from SaveUCheckInLog as is.
            return CommonServiceInvoke.Invoke<IUCheckInLogService,bool>(client=>{return client.SaveUCheckInLog(checkInLog);});
        }

        public static string UpdatePwd(TUMember member, string oldPwd, string newPwd, string okNewPwd, bool isRemOldPwd)
        {
            // oldPwd, newPwd, okNewPwd and isRemOldPwd are all forwarded without any comparison
            // here. The outcome is carried entirely by the returned string.
            return CommonServiceInvoke.Invoke<IUMemberService, string>(client => { return client.UpdatePwd(member, oldPwd, newPwd, okNewPwd, isRemOldPwd); });

        }
        #region 之前的
        /// <summary>
        /// 补录积分和积分消耗
        /// </summary>
        /// <param name="tuMember"></param>
        /// <param name="point"></param>
        /// <param name="flag"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public static bool SaveAddOrMinusPoints(TUMember tuMember, int point, bool flag, string remark)
        {
            // point and flag are passed unchanged, and a fixed null is supplied as the service's
            // fifth argument. The meaning of flag is applied by the service.
            return CommonServiceInvoke.Invoke<IUMemberService, bool>(client => { return client.SaveAddOrMinusPoints(tuMember, point, flag, remark, null); });
        }

        /// <summary>
        /// 手动补录过程中的会员的升降级
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        public static bool UpdateUMemberWithPromotion(TUMember member, TMPromotionLog pLog, MELREVIO.Server.Models.Member.TMPointLog pointLog, THUnitAccount account)
        {
            // The wrapper's name differs from the service method it calls,
            // UpdateUMemberWithPromotionManual. The member, both logs and the account are all sent
            // in one call.
            return CommonServiceInvoke.Invoke<IUMemberService, bool>(client => { return client.UpdateUMemberWithPromotionManual(member, pLog, pointLog, account); });
        }
        #endregion

        /// <summary>
        /// 查询会员升降级规则
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static List<TMPromotionrule> SearchTMPromotionrule(TMPromotionrule mPromotionrule)
        {
            // The rule object acts as the filter for SearchTMPromotionRuleForList.
            // SearchMPromotionrule builds on this result.
            return CommonServiceInvoke.Invoke<IMemberPromotionRuleService, List<TMPromotionrule>>(client => { return client.SearchTMPromotionRuleForList(mPromotionrule); });
        }
        public static string AddTMPromotionRule(TMPromotionrule model)
        {
            // The add goes to SaveMPromotionRule, and its string is returned unchanged.
            return CommonServiceInvoke.Invoke<IMemberPromotionRuleService, string>(client => { return client.SaveMPromotionRule(model); });
        }
        public static string UpdateTMPromotionRule(TMPromotionrule model)
        {
            // Update goes through UpdateMPromotionRule.
            return CommonServiceInvoke.Invoke<IMemberPromotionRuleService, string>(client => { return client.UpdateMPromotionRule(model); });
        }
        public static string DeleteTMPromotionRule(TMPromotionrule model)
        {
            // Delete goes through DeleteTMPromotionRule; note the TM prefix, which the update call
            // does not have.
            return CommonServiceInvoke.Invoke<IMemberPromotionRuleService, string>(client => { return client.DeleteTMPromotionRule(model); });
        }
        /// <summary>
        /// 根据会员升降级规则
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static List<MPromotionrule> SearchMPromotionrule(TMPromotionrule mPromotionrule)
        {
            try
            {

                // The raw rules are loaded first. If the service returns null, the method returns
                // null before any member types are fetched.
                List<TMPromotionrule> list1 = SearchTMPromotionrule(mPromotionrule);
                if (list1 == null)
                {
                    return null;
                }
                // Member types are loaded once per call, with a new empty MemberTypeModel as
                // filter, and serve as the lookup for both type names.
                ObservableCollection<MemberTypeModel> memberlist = SysConnect.SearchMemberType(new MemberTypeModel());
                // The query is deferred until ToList, so the name lookups run then, once for each
                // rule against memberlist. Every other field is copied one to one from the raw
                // rule.
                var list2 =
                    from obj in list1
                    select
                    new MPromotionrule()
                    {
                        // SingleOrDefault matches TypeCode to the rule's old and new codes. It
                        // throws InvalidOperationException if two types share a code. For example,
                        // a rule with Oldtypecode A and Newtypecode B gets TypeNameOld from type A
                        // and TypeNameNew from type B.
                        TypeNameOld = memberlist.SingleOrDefault(p => p.TypeCode == obj.Oldtypecode).Value(t => t.TypeName),
                        TypeNameNew = memberlist.SingleOrDefault(p => p.TypeCode == obj.Newtypecode).Value(t => t.TypeName),
                        Deductpoint = obj.Deductpoint,
                        Id = obj.Id,
                        LastmodTime = obj.LastmodTime,
                        Needpoint = obj.Needpoint,
                        Newtypecode = obj.Newtypecode,
                        Oldtypecode = obj.Oldtypecode,
                        Operater = obj.Operater,
                        Remark = obj.Remark,
                        Needpay = obj.Needpay,
                        Deductcardcost = obj.Deductcardcost,
                        IsAuto = obj.IsAuto,
                        HotelCode = obj.HotelCode,
                        SiteCode = obj.SiteCode,
                        BusinessSource = obj.BusinessSource
                    };
                // Materializes the projection. A lookup exception raised while it runs surfaces
                // here.
                return list2.ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static List<TUMemberType> SearchUMemberType(TUMemberType uMemberType)
        {
            // Returns TUMemberType rows from IUMemberTypeService unchanged.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, List<TUMemberType>>(client => { return client.SearchUMemberType(uMemberType); });
        }


        /// <summary>
        /// 查询会员消费列表
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static Page<TMemberCardConsume> QueryTuMembeCardConsumeList(TUMember uMember, PageUtil pageUtil)
        {
            // datapage is captured by the lambda, filled inside it and returned through Invoke as
            // the method's result.
            Page<TMemberCardConsume> datapage = new Page<TMemberCardConsume>();
            MELREVIO.Server.Models.Utils.Page<TMemberCardConsume> consumeList = new MELREVIO.Server.Models.Utils.Page<TMemberCardConsume>();

            return CommonServiceInvoke.Invoke<IMemberConsumeService, Page<TMemberCardConsume>>(client =>
            {
                // With no pageUtil, null is passed to the service and datapage.pageUtil is left
                // unset, so the caller gets only List.
                if (pageUtil == null)
                {
                    consumeList = client.QueryTuMembeCardConsume(uMember, null);
                }
                else
                {
                    // Converts the caller's PageUtil into the server's
                    // MELREVIO.Server.Models.Utils.PageUtil. PageIndex is given both to the
                    // constructor and to the initializer. For example, PageIndex 3 with Pagesize
                    // 20 becomes a server PageUtil with PageIndex 3 and Pagesize 20.
                    MELREVIO.Server.Models.Utils.PageUtil p = new MELREVIO.Server.Models.Utils.PageUtil(pageUtil.PageIndex)
                    {
                        PageIndex = pageUtil.PageIndex,
                        TotalCount = pageUtil.TotalCount,
                        PageCount = pageUtil.PageCount,
                        Pagesize = pageUtil.Pagesize,
                    };
                    consumeList = client.QueryTuMembeCardConsume(uMember, p);
                }

                // The List is taken from the server page as is; it is not converted to an
                // ObservableCollection.
                datapage.List = consumeList.List;
                // Paging data is copied back only when the caller asked for paging, mirroring the
                // branch above.
                if (pageUtil != null)
                {
                    // Rebuilds the caller-side PageUtil from the server's values, including
                    // TotalCount and PageCount.
                    datapage.pageUtil = new PageUtil(consumeList.pageUtil.PageIndex)
                    {
                        PageIndex = consumeList.pageUtil.PageIndex,
                        TotalCount = consumeList.pageUtil.TotalCount,
                        PageCount = consumeList.pageUtil.PageCount,
                        Pagesize = consumeList.pageUtil.Pagesize,
                    };
                }
                return datapage;
            });
        }
        /// <summary>
        /// 查询某会员消费总额
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static Decimal QueryTuMembeCardConsumeSum(TUMember uMember)
        {
            // Returns the service's Decimal sum for the member as is.
            return CommonServiceInvoke.Invoke<IMemberConsumeService, Decimal>(client => { return client.QueryTuMembeCardConsumeSum(uMember); });
        }
        /// <summary>
        /// 查询会员充值统计
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static List<ALMERO.SvcModel.Report.MemberCardPayModel> SelectMemberCardPayDetail(ALMERO.SvcModel.Report.MemberCardPayModel tUMember)
        {
            // Recharge statistics use the report model from ALMERO.SvcModel.Report as both filter
            // and row type.
            return CommonServiceInvoke.Invoke<IMemberService, List<ALMERO.SvcModel.Report.MemberCardPayModel>>(client => { return client.SelectMemberCardPayDetail(tUMember); });
        }

        public static List<ALMERO.SvcModel.Report.MemberConsumeModel> SelectAllMemberConsumeDetail(ALMERO.SvcModel.Report.MemberConsumeModel tUMember)
        {
            // Same report-model pattern as SelectMemberCardPayDetail, for consumption detail.
            return CommonServiceInvoke.Invoke<IMemberService, List<ALMERO.SvcModel.Report.MemberConsumeModel>>(client => { return client.SelectAllMemberConsumeDetail(tUMember); });
        }


        public static ObservableCollection<TUMemberDetail> QueryMemberConsumeDetail(TUMember mem)
        {
            // The service returns an IList, which is converted to an ObservableCollection after
            // Invoke.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke<MELREVIO.Server.Contracts.Member.IMemberConsumeService, IList<TUMemberDetail>>(client => { return client.QueryMemberConsumeDetail(mem); }).ToObservableCollection();
        }
        #endregion

        #region 会员储值

        /// <summary>
        /// 会员储值列表查询
        /// </summary>
        /// <param name="tUMember"></param>
        /// <returns></returns>
        public static ObservableCollection<TUMember> SearchUMember(TUMember uMember)
        {
            // The conversion happens inside the lambda, so Invoke's result type is already
            // ObservableCollection. Elsewhere the conversion is done after Invoke returns.
            return CommonServiceInvoke.Invoke<IUMemberService, ObservableCollection<TUMember>>(client =>
                                 {
                                     return client.SearchUMember(uMember).ToObservableCollection();
                                 }
            );
        }


        public static string SaveUndoCharge(string orderNo, string UserId, short BusinessSoure, string SiteCode)
        {
            // Served by IHAccounts. The order number, user, BusinessSoure and SiteCode are
            // forwarded in that order.
            return CommonServiceInvoke.Invoke<IHAccounts, string>(client => { return client.SaveUndoCharge(orderNo, UserId, BusinessSoure, SiteCode); });
        }
        #endregion
        #region 宾客设置
        /// <summary>
        /// 获取宾客列表
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        public static List<TUGuest> SearchUGuest(TUGuest uGuest)
        {
            // Guest rows from IUGuestService are returned as a List.
            return CommonServiceInvoke.Invoke<IUGuestService, List<TUGuest>>(client => { return client.SearchUGuest(uGuest); });
        }
        #endregion

        #region 值班日志

        /// <summary>
        /// 添加值班日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static long SaveOperation(ALMERO.SvcModel.User.YUOperation model)
        {
            // Calls AddOperation on CY.Contracts.User.IUOperationService and returns its long.
            return CommonServiceInvoke.Invoke<CY.Contracts.User.IUOperationService, long>(client => { return client.AddOperation(model); });
        }
        #endregion
        #region 餐饮系统设置
        /// <summary>
        /// 获取系统参数集合
        /// </summary>
        /// <param name="sysPara"></param>
        /// <returns></returns>
        public static List<SysParaModel> SearchSysParameterForList(SysParaModel sysPara)
        {
            // The SysParaModel filter goes to SearchSysParameter, and the resulting list is
            // returned without conversion.
            return CommonServiceInvoke.Invoke<IDSysParameterService, List<SysParaModel>>(client =>
            {
                return client.SearchSysParameter(sysPara);
            });
        }
        #endregion
        #endregion
    }
}
