/*
 * Forwards every marketing-management request to a remote service contract through
 * CommonServiceInvoke.Invoke, passing the contract type as the first generic argument and a lambda
 * that calls one method on the client. It covers voucher send and verification logs, coupons,
 * gifts, stock lookups, room types, business sites, sales activities, discounts, serial codes and
 * member types. Every method is static and the class has no fields, so no state is shared between
 * calls and no call order is required. Paged queries unwrap the service's Page<T> into a
 * DataPage<T> whose list is an ObservableCollection; other list queries return the service list
 * directly, converted, or as an array.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Contracts.Depot;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.ServiceInvoke;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.Utils;
using StockContracts.ContractsSet;
using IWWarehouseService = StockContracts.ContractsSet.IWWarehouseService;
using IWGoodsUnitService = StockContracts.ContractsSet.IWGoodsUnitService;
using IWGoodsStoreService = StockContracts.ContractsSet.IWGoodsStoreService;
using StockModels.ModelSet;
using StockModels;
using ALMERO.SvcModel.Dining;
using CY.Contracts.Dining;
using ALMERO.SvcModel.User;
using CY.Contracts.User;
using CY.Contracts.Account;
using CY.Contracts.Order;
using ALMERO.SvcModel.Food;
using CY.Contracts.Food;
using ALMERO.SvcModel.Member;
using CY.Contracts.Member;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Contracts.Room;
using ALMERO.SvcModel.Marketing;
using CY.Contracts.Marketing;
using ALMERO.SvcModel.Hotel;
using CY.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Contracts.Hotel;

namespace MELREVIO.MarketingManagement.ServiceConnect
{
    /// <summary>
    /// 营销管理服务调用
    /// </summary>
    public class MarketingConnect
    {
        # region 代金券发放日志

        /// <summary>
        /// 查询酒店列表
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static List<HHotel> SearchHotelList(HHotel hHotel)
        {
            // The hotel list comes from IDBusinessSiteService, the same contract that
            // SearchBusinessSite and SelectAllBusinessSite use, so hotels and business sites are
            // served by one contract. The HHotel argument is forwarded untouched as the query
            // object.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<HHotel>>(client => client.SearchHotelList(hHotel));
        }

        /// <summary>
        /// 查询代金券发放日志分页数据
        /// </summary>
        /// <param name="sendLog"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMSendLog> SearchSendLogForPage(YMSendLog sendLog, PageUtil pageUtil)
        {
            // The wrapper is created empty and filled only from the service reply. The code reads
            // p.List and p.pageUtil with no null check, so it relies on the service returning a
            // page object.
            DataPage<YMSendLog> dataPage = new DataPage<YMSendLog>();
            // The fully qualified ALMERO page type is used because StockModels.PageSplit also
            // defines a Page type, as SearchGoodsForList shows. sendLog acts as the filter and
            // pageUtil as the requested page.
            ALMERO.SvcModel.PageSplit.Page<YMSendLog> p = CommonServiceInvoke.Invoke<IMSendLogService, ALMERO.SvcModel.PageSplit.Page<YMSendLog>>(client => client.SearchSendLogForPage(sendLog, pageUtil));
            // ObservableCollection raises change notifications when items are added or removed,
            // which the plain list in the service page does not. This page-to-DataPage copy is
            // repeated in each paged method below.
            dataPage.List = p.List.ToObservableCollection();
            // PageUtil is taken from the reply, not from the argument, so any paging values the
            // service fills in reach the caller.
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }

        /// <summary>
        /// 查询可用代金券发放日志分页数据
        /// </summary>
        /// <param name="sendLog"></param>
        /// <param name="SumConsume"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMSendLog> SearchCanUseSendLogForPage(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil)
        {
            // This is the same page-unwrapping pattern as SearchSendLogForPage. Only the service
            // method and its extra arguments differ.
            DataPage<YMSendLog> dataPage = new DataPage<YMSendLog>();
            // SumConsume is int? here and may be null. It is forwarded with orderDishesList
            // exactly as given, so any filtering of usable vouchers by amount or dishes happens
            // inside the service, not in this class.
            ALMERO.SvcModel.PageSplit.Page<YMSendLog> p = CommonServiceInvoke.Invoke<IMSendLogService, ALMERO.SvcModel.PageSplit.Page<YMSendLog>>(client => client.SearchCanUseSendLogForPage(sendLog, SumConsume, orderDishesList, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }

        /// <summary>
        /// 查询代金券使用简要信息
        /// </summary>
        /// <param name="sendLog"></param>
        /// <param name="SumConsume"></param>
        /// <param name="orderDishesList"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static VerificateResponse SearchCanUseSendLogInfo(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil)
        {
            // This takes the same four arguments as SearchCanUseSendLogForPage, including
            // pageUtil, but returns a single VerificateResponse instead of a DataPage. Nothing is
            // unwrapped or converted.
            return CommonServiceInvoke.Invoke<IMSendLogService, VerificateResponse>(client => client.SearchCanUseSendLogInfo(sendLog, SumConsume, orderDishesList, pageUtil));
        }

        /// <summary>
        /// 查询可用代金券发放日志分页数据(pms)
        /// </summary>
        /// <param name="sendLog"></param>
        /// <param name="SumConsume"></param>
        /// <param name="relaCode"></param>
        /// <returns></returns>
        public static ObservableCollection<YMSendLog> SearchCanUseSendLogForPMS(YMSendLog sendLog, decimal? SumConsume, string relaCode)
        {
            // In this variant SumConsume is decimal?, not the int? used by the two methods above,
            // so callers holding one type must convert before choosing an overload. There is no
            // paging; the whole service list is converted to an ObservableCollection.
            return CommonServiceInvoke.Invoke<IMSendLogService, List<YMSendLog>>(client => client.SearchCanUseSendLogForPMS(sendLog, SumConsume, relaCode)).ToObservableCollection();
        }

        /// <summary>
        /// 校验代金券是否可用
        /// </summary>
        /// <param name="sendLog"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static VerificateResponse SearchCanUseSendLogForPMSNew(YMSendLog sendLog, string orderNo)
        {
            // Unlike SearchCanUseSendLogForPMS, this takes an order number instead of an amount
            // and returns the service's VerificateResponse unchanged.
            return CommonServiceInvoke.Invoke<IMSendLogService, VerificateResponse>(client => client.SearchCanUseSendLogForPMSNew(sendLog, orderNo));
        }
        /// <summary>
        /// 增加代金券发放日志
        /// </summary>
        /// <param name="model"></param>
        public static string AddSendLog(YMSendLog model)
        {
            // The string from the service is passed back as is. This class never inspects it, so
            // callers decide what each returned value means.
            return CommonServiceInvoke.Invoke<IMSendLogService, string>(client => client.AddSendLog(model));
        }

        #endregion

        #region 代金券核销日志

        /// <summary>
        /// 查询代金券核销日志分页数据
        /// </summary>
        /// <param name="verificatLog"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMVerificateLog> SearchVerificateLogForPage(YMVerificateLog verificatLog, PageUtil pageUtil)
        {
            // The verification-log page is unwrapped the same way as the send-log page: the list
            // becomes an ObservableCollection and PageUtil is copied from the reply.
            DataPage<YMVerificateLog> dataPage = new DataPage<YMVerificateLog>();
            ALMERO.SvcModel.PageSplit.Page<YMVerificateLog> p = CommonServiceInvoke.Invoke<IMVerificateLogService, ALMERO.SvcModel.PageSplit.Page<YMVerificateLog>>(client => client.SearchVerificateLogForPage(verificatLog, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }

        /// <summary>
        /// 保存代金券核销
        /// </summary>
        /// <param name="verificateLog"></param>
        /// <param name="account"></param>
        public static string SaveVoucher(YMVerificateLog verificateLog, YUAccounts account)
        {
            // The verification log and the YUAccounts record go to the service in one call, so
            // both are handed over together rather than through two separate round trips.
            return CommonServiceInvoke.Invoke<IMVerificateLogService, string>(client => client.SaveVoucher(verificateLog, account));
        }

        /// <summary>
        /// 保存代金券核销(PMS)
        /// </summary>
        /// <param name="verificateLog"></param>
        /// <param name="account"></param>
        public static string SaveVoucherForPMS(YMVerificateLog verificateLog, THAccounts account, THAccounts acc)
        {
            // Both account and acc are THAccounts and are forwarded in that order. Swapping them
            // at a call site still compiles, so argument order has to be kept by hand.
            return CommonServiceInvoke.Invoke<IMVerificateLogService, string>(client => client.SaveVoucherForPMS(verificateLog, account, acc));
        }

        #endregion

        #region 优惠券管理
        /// <summary>
        /// 搜索优惠券管理分页数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMCouponManagement> SearchCouponManagementForPage(YMCouponManagement model, PageUtil pageUtil)
        {
            // This is the same Page-to-DataPage unwrapping, here for coupon management records
            // from IMCouponManagementService.
            DataPage<YMCouponManagement> dataPage = new DataPage<YMCouponManagement>();
            ALMERO.SvcModel.PageSplit.Page<YMCouponManagement> p = CommonServiceInvoke.Invoke<IMCouponManagementService, ALMERO.SvcModel.PageSplit.Page<YMCouponManagement>>(client => client.SearchCouponManagementForPage(model, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }

        /// <summary>
        /// 增加优惠券管理
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddCouponManagement(YMCouponManagement model)
        {
            // The add result is the service's string, returned without interpretation.
            return CommonServiceInvoke.Invoke<IMCouponManagementService, string>(client => client.AddCouponManagement(model));
        }

        /// <summary>
        /// 编辑优惠券管理
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string EditCouponManagement(YMCouponManagement model)
        {
            // An edit sends the whole model. What counts as changed is decided by the service.
            return CommonServiceInvoke.Invoke<IMCouponManagementService, string>(client => client.EditCouponManagement(model));
        }

        /// <summary>
        /// There is no summary here. The full model is sent to the contract's state-update method
        /// and its bool result is returned unchanged.
        /// </summary>
        public static bool UpdateCouponManagementByState(YMCouponManagement model)
        {
            // This uses the same contract as Add and Edit but returns bool instead of string, so
            // success is reported differently from those two methods.
            return CommonServiceInvoke.Invoke<IMCouponManagementService, bool>(client => client.UpdateCouponManagementByState(model));
        }

        /// <summary>
        /// 删除优惠券管理数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool DeleteCouponManagement(YMCouponManagement model)
        {
            // Coupon-management delete returns bool, while DeleteYMGift and DeleteSalesActivity
            // return string. Callers must handle each delete's result type separately.
            return CommonServiceInvoke.Invoke<IMCouponManagementService, bool>(client => client.DeleteCouponManagement(model));
        }

        /// <summary>
        /// 获取优惠券集合
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YMCoupon> SearchCouponForList(YMCoupon model)
        {
            // Coupons come from IMCouponService, a contract separate from
            // IMCouponManagementService used above. The plain List is returned without
            // ObservableCollection conversion.
            return CommonServiceInvoke.Invoke< IMCouponService, List<YMCoupon>>(client => client.SearchCouponForList(model));
        }

        /// <summary>
        /// 搜索柜台代码关联
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YMCouponRelate> SearchCouponRelateForList(YMCouponRelate model)
        {
            // Relation rows are fetched from IMCouponRelateService by example model. The result is
            // a plain List.
            return CommonServiceInvoke.Invoke<IMCouponRelateService, List<YMCouponRelate>>(client => client.SearchCouponRelateForList(model));
        }

        #endregion

        #region 赠送品

        /// <summary>
        /// 判断赠送品是否在使用中
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool IsGiftInUse(YMGift model)
        {
            // The wrapper name differs from the service method: IsGiftInUse forwards to
            // CheckGiftInUse, and its bool is returned unchanged.
            return CommonServiceInvoke.Invoke<IMGiftService, bool>(client => client.CheckGiftInUse(model));
        }

        /// <summary>
        /// 搜索赠送品分页数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMGift> SearchYMGiftForPage(YMGift model, PageUtil pageUtil)
        {
            // The gift page is unwrapped like the other paged queries, with PageUtil copied from
            // the service reply.
            DataPage<YMGift> dataPage = new DataPage<YMGift>();
            ALMERO.SvcModel.PageSplit.Page<YMGift> p = CommonServiceInvoke.Invoke<IMGiftService, ALMERO.SvcModel.PageSplit.Page<YMGift>>(client => client.SearchYMGiftForPage(model, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }

        /// <summary>
        /// 增加赠送品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddYMGift(YMGift model)
        {
            // The string from AddYMGift is returned untouched.
            return CommonServiceInvoke.Invoke<IMGiftService, string>(client => client.AddYMGift(model));
        }

        /// <summary>
        /// 编辑赠送品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string UpdateYMGift(YMGift model)
        {
            // The wrapper forwards to UpdateYMGift, and the string it returns passes through
            // unchanged.
            return CommonServiceInvoke.Invoke<IMGiftService, string>(client => client.UpdateYMGift(model));
        }

        /// <summary>
        /// 删除赠送品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string DeleteYMGift(YMGift model)
        {
            // The gift delete returns string, unlike the bool from DeleteCouponManagement.
            return CommonServiceInvoke.Invoke<IMGiftService, string>(client => client.DeleteYMGift(model));
        }
        #endregion

        #region 赠品发放日志

        /// <summary>
        /// 赠品发放日志 分页数据查询
        /// </summary>
        /// <param name="queryModel"></param>
        /// <param name="curerntPageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMGiftDeliveryLog> SearchYMGiftDeliveryLogForPage(YMGiftDeliveryLog queryModel, PageUtil curerntPageUtil)
        {
            // This performs the same unwrapping as the other paged methods, written as an object
            // initializer after the call instead of filling a pre-created DataPage.
            var page = CommonServiceInvoke.Invoke<IMGiftDeliveryLogService, ALMERO.SvcModel.PageSplit.Page<YMGiftDeliveryLog>>(a => a.SearchYMGiftDeliveryLogForPage(queryModel, curerntPageUtil));
            return new DataPage<YMGiftDeliveryLog>() { List = page.List.ToObservableCollection(), PageUtil = page.pageUtil };
        }

        /// <summary>
        /// 赠品发放日志 赠送数量
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        public static int SearchYMGiftDeliveryLogTotalAmount(YMGiftDeliveryLog queryModel)
        {
            // The total gift amount is fetched in its own call with the same query model, separate
            // from the paged query, so showing a page and its total takes two service calls.
            return CommonServiceInvoke.Invoke<IMGiftDeliveryLogService, int>(a => a.SearchYMGiftDeliveryLogTotalAmount(queryModel));
        }

        #endregion

        #region 仓库管理
        /// <summary>
        /// 查询仓库数据集合
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static ObservableCollection<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse)
        {
            // IWWarehouseService resolves through the using alias to the StockContracts version.
            // The list is converted to an ObservableCollection with no paging.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<WarehouseModel>>(client => client.SearchWarehouseForList(warehouse)).ToObservableCollection();
        }
        #endregion

        #region 单位管理
        /// <summary>
        /// 商品单位分页普通数据搜索  根据条件可搜全部
        /// </summary>
        /// <param name="goodsUnitModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsUnitModel> SearchGoodsUnitForList(GoodsUnitModel goodsUnitModel)
        {
            // Unit lookups use the StockContracts IWGoodsUnitService alias. Every row the service
            // returns is wrapped in an ObservableCollection.
            return CommonServiceInvoke.Invoke<IWGoodsUnitService, List<GoodsUnitModel>>(client => client.SearchGoodsUnitForList(goodsUnitModel)).ToObservableCollection();
        }

        /// <summary>
        /// 商品换算分页普通数据搜索  根据条件可搜全部
        /// </summary>
        /// <param name="goodsUnitRelaModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsUnitRelaModel> SearchGoodsUnitRelaForList(GoodsUnitRelaModel goodsUnitRelaModel)
        {
            // Unit conversion relations come from IWGoodsUnitRelaService. The result is converted
            // the same way as the unit list.
            return CommonServiceInvoke.Invoke<IWGoodsUnitRelaService, List<GoodsUnitRelaModel>>(client => client.SearchGoodsUnitRelaForList(goodsUnitRelaModel)).ToObservableCollection();
        }
        #endregion

        #region 商品管理
        /// <summary>
        /// 商品分页普通数据搜索  根据条件可搜全部
        /// </summary>
        /// <param name="goodsModel"></param>
        /// <returns></returns>
        public static IEnumerable<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, StockModels.PageSplit.PageUtil pageUtil)
        {
            // This uses the StockModels paging types, not the ALMERO ones used elsewhere in this
            // class, so callers must pass a StockModels.PageSplit.PageUtil. Only page.List is
            // returned and the page metadata is discarded, so the caller cannot learn the total
            // count from this method.
            StockModels.PageSplit.Page<GoodsModel> page = CommonServiceInvoke.Invoke<IWGoodsInfoService, StockModels.PageSplit.Page<GoodsModel>>(client => client.SearchGoodsForList(goodsModel, pageUtil));
            // The list is returned as IEnumerable without ObservableCollection conversion, unlike
            // most list methods in this class.
            return page.List;
        }
        #endregion

        #region 商品库存
        /// <summary>
        /// 商品分页普通数据搜索  根据条件可搜全部
        /// </summary>
        /// <param name="gcModel"></param>
        /// <returns></returns>
        public static ObservableCollection<TWCommodity> SearchWCommodityForList(TWCommodity gcModel)
        {
            // The service declares IList rather than List, and its method is SearchWCommodity, not
            // the wrapper's name. The result is still converted to an ObservableCollection.
            return CommonServiceInvoke.Invoke<IWCommodityService, IList<TWCommodity>>(client => client.SearchWCommodity(gcModel)).ToObservableCollection();
        }
        #endregion

        #region 商品分类
        /// <summary>
        /// 商品类别分页普通数据搜索  根据条件可搜全部
        /// </summary>
        /// <param name="gcModel"></param>
        /// <returns></returns>
        public static ObservableCollection<TWCommodityCategory> SearchWCommodityCategoryForList(TWCommodityCategory gcModel)
        {
            // Like the commodity query, this receives an IList from SearchWCommodityCategory and
            // converts it to an ObservableCollection.
            return CommonServiceInvoke.Invoke<IWCommodityCategoryService, IList<TWCommodityCategory>>(client => client.SearchWCommodityCategory(gcModel)).ToObservableCollection();
        }
        #endregion

        #region 商品库存
        /// <summary>
        /// 商品库存数据搜索
        /// </summary>
        public static ObservableCollection<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel)
        {
            // IWGoodsStoreService resolves through the StockContracts alias. The method name is
            // kept identical to the service's SearchGoodsStoreDatailForList.
            return CommonServiceInvoke.Invoke<IWGoodsStoreService, List<StoreModel>>(client => client.SearchGoodsStoreDatailForList(goodsStoreModel)).ToObservableCollection();
        }
        #endregion

        #region 房型管理

        /// <summary>
        /// 获取房型数据
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        public static TRRoomType[] SearchRRoomType(TRRoomType rRoomType)
        {
            // CommonServiceInvoke is written fully qualified here although the namespace is
            // already imported. ToArray returns a fixed-length array, so callers cannot add room
            // types to the result.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke<IRRoomTypeService, List<TRRoomType>>(client => client.SearchRRoomType(rRoomType)).ToArray();
        }
        #endregion

        #region 经营场所管理

        /// <summary>
        /// 查询开房经营场所表数据
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business)
        {
            // This method and SearchSubjectionBusForList share a summary and an input type but
            // call different service methods. Which rows each one returns is decided by the
            // service.
            return CommonServiceInvoke.Invoke<IUSubjectionBusinessService, List<YUSubjectionBusiness>>(client => client.SearchYUSubjectionBusinessForList(business)).ToObservableCollection();
        }
        /// <summary>
        /// 查询开房经营场所表数据
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<YUSubjectionBusiness> SearchSubjectionBusForList(YUSubjectionBusiness business)
        {
            // This forwards to SearchSubjectionBusForList, not SearchYUSubjectionBusinessForList,
            // and converts the list the same way.
            return CommonServiceInvoke.Invoke<IUSubjectionBusinessService, List<YUSubjectionBusiness>>(client => client.SearchSubjectionBusForList(business)).ToObservableCollection();
        }
        #endregion
        /// <summary>
        /// 查询营业点
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<BusinessSiteInfoModel> SearchBusinessSite(BusinessSiteInfoModel businessSite)
        {
            // The wrapper name drops ForList but still calls SearchBusinessSiteForList. The
            // business-site list is converted to an ObservableCollection.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<BusinessSiteInfoModel>>(client => client.SearchBusinessSiteForList(businessSite)).ToObservableCollection();
        }
        /// <summary>
        /// 查询所有营业点信息
        /// </summary>
        /// <param name="business"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSiteInfoModel> SelectAllBusinessSite(BusinessSiteInfoModel business)
        {
            // This is a second business-site query on the same contract. The service's
            // SelectAllBusinessSite decides how the argument narrows the result.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<BusinessSiteInfoModel>>(client => client.SelectAllBusinessSite(business)).ToObservableCollection();
        }


        #region 销售活动
        /// <summary>
        /// 查询销售活动分页数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMSalesActivity> SearchSalesActivityForPage(YMSalesActivity model, PageUtil pageUtil)
        {
            // The sales-activity page is unwrapped like the other paged queries.
            DataPage<YMSalesActivity> dataPage = new DataPage<YMSalesActivity>();
            ALMERO.SvcModel.PageSplit.Page<YMSalesActivity> p = CommonServiceInvoke.Invoke<IMSalesActivityService, ALMERO.SvcModel.PageSplit.Page<YMSalesActivity>>(client => client.SearchSalesActivityForPage(model, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }
        /// <summary>
        /// 获取系统常量列表
        /// </summary>
        /// <param name="sysConstant"></param>
        /// <returns></returns>
        public static List<THSysConstant> LS_SearchHSysConstant(THSysConstant sysConstant)
        {
            // This calls LS_SearchHSysConstants, plural, with a fully qualified invoker. The plain
            // List is returned.
            return MELREVIO.Shared.ServiceInvoke.CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.LS_SearchHSysConstants(sysConstant));
        }
        /// <summary>
        /// 增加销售活动
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddSalesActivity(YMSalesActivity model)
        {
            // The string from AddSalesActivity is passed through unchanged.
            return CommonServiceInvoke.Invoke<IMSalesActivityService, string>(client => client.AddSalesActivity(model));
        }
        /// <summary>
        /// 编辑销售活动
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string EditSalesActivity(YMSalesActivity model,bool isEditDate)
        {
            // isEditDate is forwarded beside the model. How it changes the edit is decided by the
            // service.
            return CommonServiceInvoke.Invoke<IMSalesActivityService, string>(client => client.EditSalesActivity(model, isEditDate));
        }
        /// <summary>
        /// 更改销售活动的操作状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool UpdateSalesActivityByState(YMSalesActivity model)
        {
            // The state update returns bool, while Add, Edit and Delete on the same contract
            // return string.
            return CommonServiceInvoke.Invoke<IMSalesActivityService, bool>(client => client.UpdateSalesActivityByState(model));
        }
        /// <summary>
        /// 删除销售活动
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string DeleteSalesActivity(YMSalesActivity model)
        {
            // Sales-activity delete returns string, matching the gift delete rather than the
            // coupon-management delete.
            return CommonServiceInvoke.Invoke<IMSalesActivityService, string>(client => client.DeleteSalesActivity(model));
        }
        /// <summary>
        /// 获取销售活动关联表字段
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YMSalesRelate> SearchYMSalesRelatesForList(YMSalesRelate model)
        {
            // Relation rows are fetched from IMSalesRelateService by example model. The result is
            // a plain List.
            return CommonServiceInvoke.Invoke<IMSalesRelateService, List<YMSalesRelate>>(client => client.SearchYMSalesRelatesForList(model));

        }
        /// <summary>
        /// 根据销售关联Id查询会员关联
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YMMemberRelate> SelectYMMemberRelateForList(YMMemberRelate model)
        {
            // Member relations come from IMMemberRelateService. The List is returned without
            // conversion.
            return CommonServiceInvoke.Invoke<IMMemberRelateService, List<YMMemberRelate>>(client => client.SelectYMMemberRelateForList(model));
        }
        #endregion
        #region 通用
        /// <summary>
        /// 搜索营业日期
        /// </summary>
        /// <param name="Accounts"></param>
        /// <returns></returns>
        public static List<YUBusiness> SearchYUBusinessForList(YUBusiness Accounts)
        {
            // The parameter is named Accounts but is a YUBusiness query object. Every matching
            // business-date row comes back as a plain List.
            return CommonServiceInvoke.Invoke<IYUBusinessService, List<YUBusiness>>(client => client.SearchYUBusinessForList(Accounts));

        }
        /// <summary>
        /// 查询最后一天的营业日期
        /// </summary>
        /// <param name="Accounts"></param>
        /// <returns></returns>
        public static YUBusiness SelectLastDateBusiness(YUBusiness Accounts)
        {
            // This uses the same contract and argument type as SearchYUBusinessForList but returns
            // one YUBusiness instead of a list.
            return CommonServiceInvoke.Invoke<IYUBusinessService, YUBusiness>(client => client.SelectLastDateBusiness(Accounts));
        }
        /// <summary>
        /// 查询入住人的返回积分
        /// </summary>
        /// <param name="model"></param>
        public static MemberAccModel SelectMemberAcc(MemberAccModel model)
        {
            // The MemberAccModel serves both as query and as result type. The object returned is
            // whatever the service replies with.
            return CommonServiceInvoke.Invoke<IUnitAccountService, MemberAccModel>(client => client.SelectMemberAcc(model));
        }

        /// <summary>
        /// 搜索前台收款表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<FrontCashModel> SelectFrontSkAcc(FrontCashModel model)
        {
            // Front-desk cash rows come from IYUAccountsService as a plain List.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<FrontCashModel>>(client => client.SelectFrontSkAcc(model));
        }
        /// <summary>
        /// 查询营业点点菜表
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<OrderDishListModel> SelectOrderDishDataForList(OrderDishListModel account)
        {
            // The order-dish rows are fetched from IYUOrderDishesService. The argument named
            // account is a query model.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<OrderDishListModel>>(client => client.SelectOrderDishDataForList(account));
        }

        #endregion
        #region 折扣
        /// <summary>
        /// 查询折扣分页数据
        /// </summary>
        /// <param name="discountModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<DiscountModel> SelectDiscountForList(DiscountModel discountModel, PageUtil pageUtil)
        {
            // Despite the ForList name, this returns a page and unwraps it like the other paged
            // methods.
            DataPage<DiscountModel> dataPage = new DataPage<DiscountModel>();
            ALMERO.SvcModel.PageSplit.Page<DiscountModel> p = CommonServiceInvoke.Invoke<IMDiscountService, ALMERO.SvcModel.PageSplit.Page<DiscountModel>>(client => client.SelectDiscountForList(discountModel, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }
        /// <summary>
        /// 插入折扣数据
        /// </summary>
        /// <param name="discountModel"></param>
        /// <returns></returns>
        public static string InsertDiscount(DiscountModel discountModel)
        {
            // The insert result is the service's string, returned unchanged.
            return CommonServiceInvoke.Invoke<IMDiscountService, string>(client => client.InsertDiscount(discountModel));
        }
        /// <summary>
        /// 修改折扣
        /// </summary>
        /// <param name="discountModel"></param>
        /// <returns></returns>
        public static string UpdateDiscount(DiscountModel discountModel)
        {
            // A full-model update returns a string, as the insert does.
            return CommonServiceInvoke.Invoke<IMDiscountService, string>(client => client.UpdateDiscount(discountModel));
        }

        /// <summary>
        /// 修改折扣状态
        /// </summary>
        /// <param name="discountModel"></param>
        /// <returns></returns>
        public static string UpdateDiscountState(DiscountModel discountModel)
        {
            // Unlike the coupon and sales state updates, the discount state update returns string,
            // not bool.
            return CommonServiceInvoke.Invoke<IMDiscountService, string>(client => client.UpdateDiscountState(discountModel));
        }

        /// <summary>
        /// 删除折扣
        /// </summary>
        /// <param name="discountModel"></param>
        /// <returns></returns>
        public static string DeleteDiscount(DiscountModel discountModel)
        {
            // Discount delete returns string from the service untouched.
            return CommonServiceInvoke.Invoke<IMDiscountService, string>(client => client.DeleteDiscount(discountModel));
        }
        /// <summary>
        /// 查询菜品大类和小类
        /// </summary>
        /// <param name="discountModel"></param>
        /// <returns></returns>
        public static ObservableCollection<DiscountDishTypeAndDishModel> SelectDishTypeAndDishForList(DiscountModel discountModel)
        {
            // A DiscountModel is sent to get dish type and dish rows, so the discount contract
            // serves this lookup instead of the dish contracts.
            return CommonServiceInvoke.Invoke<IMDiscountService, List<DiscountDishTypeAndDishModel>>(client => client.SelectDishTypeAndDishForList(discountModel)).ToObservableCollection();
        }
        /// <summary>
        /// 查询菜品类别
        /// </summary>
        /// <param name="dishType"></param>
        /// <returns></returns>
        public static ObservableCollection<DishTypeModel> SearchDishType(DishTypeModel dishType)
        {
            // This is served by IFDishTypeService's SearchDishTypeForList, and the list is
            // converted to an ObservableCollection.
            return CommonServiceInvoke.Invoke<IFDishTypeService, List<DishTypeModel>>(client => client.SearchDishTypeForList(dishType)).ToObservableCollection();
        }
        /// <summary>
        /// 查询菜品
        /// </summary>
        /// <param name="dish"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<SelectDishInfoModel> SelectDishTableForPage(DishModel dish, PageUtil pageUtil)
        {
            // The query type is DishModel but the page holds SelectDishInfoModel rows, so input
            // and output types differ.
            DataPage<SelectDishInfoModel> dataPage = new DataPage<SelectDishInfoModel>();
            ALMERO.SvcModel.PageSplit.Page<SelectDishInfoModel> p = CommonServiceInvoke.Invoke<IFDishService, ALMERO.SvcModel.PageSplit.Page<SelectDishInfoModel>>(client => client.SelectDishTableForPage(dish, pageUtil));
            dataPage.List = p.List.ToObservableCollection();
            dataPage.PageUtil = p.pageUtil;
            return dataPage;
        }
        #endregion

        #region 生成序列号
        /// <summary>
        /// 生成代金券序列号
        /// </summary>
        public static string GetCouponSerialCode(string serialCode)
        {
            // Both serial-code methods call IDSerialCodeService with a single string argument.
            // They differ only in which service method produces the code.
            return CommonServiceInvoke.Invoke<IDSerialCodeService, string>(client => client.GetCouponSerialCode(serialCode));
        }

        /// <summary>
        /// 生成通用序列号
        /// </summary>
        /// <param name="serialCode">具体的序列号配置</param>
        /// <returns></returns>
        public static string GetCommonSerialCode(string serialCode)
        {
            // The string returned by GetCommonSerialCode is passed back as is. Generating the code
            // is left entirely to the service.
            return CommonServiceInvoke.Invoke<IDSerialCodeService, string>(client => client.GetCommonSerialCode(serialCode));
        }

        #endregion

        #region 会员类型查询
        /// <summary>
        /// 查询销售活动会员类型数据
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel uMemberType)
        {
            // Member types come from IMemberTypeService as a list, which is converted to an
            // ObservableCollection with no paging.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client => client.SearchMemberTypeForList(uMemberType)).ToObservableCollection();
        }
        #endregion
    }
}
