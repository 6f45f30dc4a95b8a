/*
 * Static client-side wrappers around remote service contracts for rooms, stock, coupons, members,
 * system constants, orders, income classifications, settlements and permissions. Each method
 * passes its arguments, captured in a lambda, to CommonServiceInvoke.Invoke<TContract, TResult>,
 * which runs the call against the named contract. The method then reshapes the result for the UI:
 * into an array, an ObservableCollection via ToObservableCollection, or a DataPage or Page built
 * from the returned page. The class holds no fields, so calls share no state and may be made in
 * any order. Where a method reads lst.List or lst.pageUtil, a null result from the service would
 * throw a NullReferenceException.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.Room;
using StockModels.ModelSet;
using StockContracts.ContractsSet;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.User;
using CY.Contracts.Member;
using MELREVIO.Server.Models.Member;
using CY.Contracts.User;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Contracts.Hotel;
using ALMERO.SvcModel.Marketing;
using CY.Contracts.Marketing;
using CY.Contracts.Dining;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using CY.Contracts;

namespace MELREVIO.CommonWindows.ServerConnect
{
    /// <summary>
    /// Stateless facade. Every member is static and goes through CommonServiceInvoke, so callers
    /// never open service clients themselves.
    /// </summary>
    public class CommonConnect
    {
        /// <summary>
        /// 获取房间信息
        /// </summary>
        /// <param name="rm"></param>
        /// <returns></returns>
        public static TRRoom[] SearchRRoom(TRRoom rm)
        {
            // The filter model rm is forwarded unchanged. ToArray turns the returned List into an
            // array, and throws ArgumentNullException if the service returns null.
            var lst = CommonServiceInvoke.Invoke<IRRoomService, List<TRRoom>>(client => client.SearchRRoom(rm));

            return lst.ToArray();
        }

        //获取客房锁信息
        public static TRLockRecord[] SearchTRLockRecord(TRLockRecord rm)
        {
            // Lock records come from IRRoomService, the same contract that serves rooms, not from
            // a separate lock service.
            var lst = CommonServiceInvoke.Invoke<IRRoomService, List<TRLockRecord>>(client => client.SearchTRLockRecord(rm));

            return lst.ToArray();
        }

        /// <summary>
        /// 获取房间类型信息
        /// </summary>
        /// <param name="rRoomType"></param>
        /// <returns></returns>
        public static TRRoomType[] SearchRRoomType(TRRoomType rRoomType)
        {
            // Room types use the separate IRRoomTypeService contract, with the same list-to-array
            // shape as SearchRRoom.
            var lst = CommonServiceInvoke.Invoke<IRRoomTypeService, List<TRRoomType>>(client => client.SearchRRoomType(rRoomType));

            return lst.ToArray();
        }

        /// <summary>
        /// 仓存--商品->分类->信息list
        /// </summary>
        /// <param name="goodsModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static IEnumerable<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, StockModels.PageSplit.PageUtil pageUtil)
        {
            // The fully qualified StockModels.PageSplit types keep this call separate from the
            // unqualified Page and PageUtil used by the coupon and member methods.
            var lst = CommonServiceInvoke.Invoke<IWGoodsInfoService, StockModels.PageSplit.Page<GoodsModel>>(client => client.SearchGoodsForList(goodsModel, pageUtil));

            // Only the item list is returned. The paging information in the returned page is
            // dropped, so callers needing totals must use another call.
            return lst.List;
        }
        /// <summary>
        /// 仓存--商品->分类->父子菜单信息
        /// </summary>
        /// <param name="gcModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsCategoryModel> SearchGoodsCategoryForList(GoodsCategoryModel gcModel)
        {
            var lst = CommonServiceInvoke.Invoke<IWGoodsCategoryService, List<GoodsCategoryModel>>(client => client.SearchGoodsCategoryForList(gcModel));

            // The conversion to ObservableCollection lets the category tree be bound directly by
            // WPF views.
            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 仓存--商品->分类->信息详情
        /// </summary>
        /// <param name="goodsStoreModel"></param>
        /// <returns></returns>
        public static ObservableCollection<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel)
        {
            var lst = CommonServiceInvoke.Invoke<IWGoodsStoreService, List<StoreModel>>(client => client.SearchGoodsStoreDatailForList(goodsStoreModel));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 仓存--商品--分类--解压
        /// </summary>
        /// <param name="gciuModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsCategoryInfoUnitModel> SearchGoodsCategoryInfoUnitForList(
            GoodsCategoryInfoUnitModel gciuModel)
        {
            // Category unit information comes from the same IWGoodsCategoryService contract as the
            // categories.
            var lst = CommonServiceInvoke.Invoke<IWGoodsCategoryService, List<GoodsCategoryInfoUnitModel>>(client => client.SearchGoodsCategoryInfoUnitForList(gciuModel));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 仓存--信息list
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static ObservableCollection<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse)
        {
            var lst = CommonServiceInvoke.Invoke<IWWarehouseService, List<WarehouseModel>>(client => client.SearchWarehouseForList(warehouse));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 出入库->设置->查询出入库设置
        /// </summary>
        /// <returns></returns>
        public static List<OutWarehouseSettingModel> SearchOutWarehouseSettingForList(OutWarehouseSettingModel outWarehouseSetting)
        {
            // The returned List is passed back as-is, with no conversion to ObservableCollection,
            // unlike the other warehouse queries.
            var lst = CommonServiceInvoke.Invoke<IWWarehouseService, List<OutWarehouseSettingModel>>(client => client.SearchOutWarehouseSettingForList(outWarehouseSetting));

            return lst;
        }

        /// <summary>
        /// 获取优惠劵分页列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YMCouponManagement> SearchCouponManagementForPage(YMCouponManagement model, PageUtil pageUtil = null)
        {
            // DataPage exposes the list as an ObservableCollection plus a PageUtil property. It is
            // filled from the service Page, whose paging field is spelled pageUtil.
            DataPage<YMCouponManagement> page = new DataPage<YMCouponManagement>();

            // pageUtil defaults to null and is forwarded as given. How the service treats a null
            // page setting is decided on its side.
            var lst = CommonServiceInvoke.Invoke<IMCouponManagementService, Page<YMCouponManagement>>(client => client.SearchCouponManagementForPage(model, pageUtil));

            page.List = lst.List.ToObservableCollection();
            // The service's paging information is carried over so the view can show, for example,
            // page 2 of 7.
            page.PageUtil = lst.pageUtil;

            return page;
        }

        /// <summary>
        /// 添加优惠劵
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddCouponManagement(YMCouponManagement model)
        {
            // The string from the service is returned unchanged. Its meaning is defined by the
            // service contract.
            return CommonServiceInvoke.Invoke<IMCouponManagementService, string>(client => client.AddCouponManagement(model));
        }

        /// <summary>
        /// 编辑优惠劵
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string EditCouponManagement(YMCouponManagement model)
        {
            return CommonServiceInvoke.Invoke<IMCouponManagementService, string>(client => client.EditCouponManagement(model));
        }

        /// <summary>
        /// 修改优惠劵状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool UpdateCouponManagementByState(YMCouponManagement model)
        {
            // State changes send the whole model. The service decides which fields it reads.
            return CommonServiceInvoke.Invoke<IMCouponManagementService, bool>(client => client.UpdateCouponManagementByState(model));
        }

        /// <summary>
        /// 查询优惠劵统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static Page<YMCouponSummaryVM> SearchCouponSummaryForPage(YMCouponSummaryVM model, PageUtil pageUtil)
        {
            // Unlike the coupon list, this method returns a Page, not a DataPage, so List stays in
            // the service's collection type and is not made observable.
            Page<YMCouponSummaryVM> page = new Page<YMCouponSummaryVM>();

            var lst = CommonServiceInvoke.Invoke<IMCouponManagementService, Page<YMCouponSummaryVM>>(client => client.SearchCouponSummaryForPage(model, pageUtil));

            page.List = lst.List;
            // Only List and pageUtil are copied into the new Page. Any other members of the
            // returned page are not carried over.
            page.pageUtil = lst.pageUtil;

            return page;
        }

        /// <summary>
        /// 根据首码读取会员的相关信息
        /// </summary>
        /// <param name="tuMember"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberModel> SearchMemberInfo(MemberModel tuMember)
        {
            // This wrapper calls SearchMemberRelatedInfo on the contract, not a method named
            // SearchMemberInfo.
            var lst = CommonServiceInvoke.Invoke<IMemberService, List<MemberModel>>(client => client.SearchMemberRelatedInfo(tuMember));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 会员管理-》查询会员列表
        /// </summary>
        /// <param name="memModel"></param>
        /// <returns></returns>
        public static DataPage<MemberModel> SearchMemberManagerForList(MemberModel memModel, PageUtil pageUtil)
        {
            DataPage<MemberModel> page = new DataPage<MemberModel>();

            // The paged member query uses the same repackaging as SearchCouponManagementForPage:
            // the list becomes observable and the paging information is copied.
            var lst = CommonServiceInvoke.Invoke<IMemberService, Page<MemberModel>>(client => client.SearchMemberManagerForList(memModel, pageUtil));

            page.List = lst.List.ToObservableCollection();

            page.PageUtil = lst.pageUtil;

            return page;
        }

        /// <summary>
        /// 会员管理-》查询会员类型
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel uMemberType)
        {
            var lst = CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client => client.SearchMemberTypeForList(uMemberType));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 登录-》根据用户读取当前门店以及业务来源
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite)
        {
            // The hotel and business-source lookup used at login is served by IWWarehouseService,
            // not by a hotel or user contract.
            var lst = CommonServiceInvoke.Invoke<IWWarehouseService, List<BusinessSourceModel>>(client => client.SearchHotelAndSiteForList(businessSite));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// YMGift is fully qualified to pick the type from ALMERO.SvcModel.Marketing. The lambda
        /// parameter is named e here but plays the same role as client elsewhere.
        /// </summary>
        public static List<YMStockGift> SearchYMStockGiftForList(ALMERO.SvcModel.Marketing.YMGift ymGift)
        {
            // The gift filter goes in and a list of stock gifts comes back. The List is returned
            // without conversion.
            return CommonServiceInvoke.Invoke<IMGiftService, List<YMStockGift>>(e => e.SearchYMStockGiftForList(ymGift));
        }

        /// <summary>
        /// 根据Code获取联动系统挂账
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool GetLinkSystemControl(string code)
        {
            // Returns the service's boolean for the given code directly, with no local caching, so
            // each call is a remote round trip.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.GetLinkSystemControl(code));
        }

        /// <summary>
        /// 获取固定下拉列表内容
        /// </summary>
        /// <param name="thSys"></param>
        /// <returns></returns>
        public static ObservableCollection<THSysConstant> SearchHSysConstant(THSysConstant thSys)
        {
            // This wrapper's name is singular, but the contract method it calls is
            // SearchHSysConstants.
            var lst = CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.SearchHSysConstants(thSys));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 根据parmodel查询协议单位
        /// </summary>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static DataPage<SelectProtocolUnitModel> SearchBaseProtocolUnit(SelectProtocolUnitModel pro, PageUtil page)
        {
            DataPage<SelectProtocolUnitModel> dt = new DataPage<SelectProtocolUnitModel>();

            // The parameter named page is the PageUtil request. The local dt is the DataPage being
            // built for the caller.
            var lst = CommonServiceInvoke.Invoke<IUProUnitService, Page<SelectProtocolUnitModel>>(client => client.SearchBaseProtocolUnit(pro, page));

            dt.List = lst.List.ToObservableCollection();

            dt.PageUtil = lst.pageUtil;

            return dt;
        }

        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="sysPara"></param>
        public static ObservableCollection<SysParaModel> SearchSysParameter(SysParaModel sysPara)
        {
            // System parameters are filtered by the SysParaModel passed in and returned as a
            // bindable collection.
            var lst = CommonServiceInvoke.Invoke<IDSysParameterService, List<SysParaModel>>(client => client.SearchSysParameter(sysPara));

            return lst.ToObservableCollection();
        }

        /// <summary>
        /// 搜索订单列表
        /// </summary>
        /// <param name="uOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static Page<TUOrder> SearchUOrderPage(TUOrder uOrder, MELREVIO.Server.Models.Utils.PageUtil pageUtil)
        {
            // Orders come back in MELREVIO.Server.Models.Utils page types and are converted into
            // the unqualified Page and PageUtil types that callers use.
            Page<TUOrder> page = new Page<TUOrder>();

            var lst = CommonServiceInvoke.Invoke<IUOrderService, MELREVIO.Server.Models.Utils.Page<TUOrder>>(client => client.SearchUOrderPage(uOrder, pageUtil));

            page.List = lst.List;
            // A new PageUtil(1) is built, then PageIndex, TotalCount, PageCount and Pagesize are
            // copied from the server's page information. For example, server values 3, 45, 5 and
            // 10 appear unchanged in the result. Any other PageUtil members keep whatever the
            // constructor sets.
            page.pageUtil = new PageUtil(1) { PageIndex = lst.pageUtil.PageIndex, TotalCount = lst.pageUtil.TotalCount, PageCount = lst.pageUtil.PageCount, Pagesize = lst.pageUtil.Pagesize };

            return page;
        }

        /// <summary>
        /// 收入分类查询
        /// </summary>
        /// <returns></returns>
        public static List<YUSubjectionClassify> SearchYUSubjectionClassify(YUSubjectionClassify classify, bool forShow)
        {
            // forShow is forwarded untouched alongside the filter. Its effect on the query is
            // defined by the service.
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, List<YUSubjectionClassify>>(client => client.SearchYUSubjectionClassify(classify, forShow));
        }

        /// <summary>
        /// 收入分类数量
        /// </summary>
        /// <returns></returns>
        public static long GetSubjectionClassifyCount(YUSubjectionClassify classify)
        {
            // The count is a long so large totals are not truncated. The filter follows the same
            // rules as SearchYUSubjectionClassify.
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, long>(client => client.GetSubjectionClassifyCount(classify));
        }

        /// <summary>
        /// 收入分类修改
        /// </summary>
        /// <returns></returns>
        public static bool UpdateYUSubjectionClassify(YUSubjectionClassify classify)
        {
            // The boolean result from the service is passed straight through.
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, bool>(client => client.UpdateYUSubjectionClassify(classify));
        }


        /// <summary>
        /// Inserts a new classification and returns the long produced by the service, unchanged.
        /// </summary>
        public static long SaveInsertYUSubjectionClassify(YUSubjectionClassify classify)
        {
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, long>(client => client.SaveInsertYUSubjectionClassify(classify));
        }


        public static string DeleteYUSubjectionClassify(YUSubjectionClassify classify)
        {
            // Deletion returns a string from the service rather than a boolean. Callers must read
            // it according to the contract.
            return CommonServiceInvoke.Invoke<IUSubjectionClassifyService, string>(client => client.DeleteYUSubjectionClassify(classify));
        }


        /// <summary>
        /// 门店付款方式1
        /// </summary>
        /// <param name="hSettlement"></param>
        /// <returns></returns>
        public static ObservableCollection<THSettlement> SearchHSettlementPayMethod(THSettlement hSettlement)
        {
            // The settlement model is the filter for payment methods, and the result is made
            // observable for binding.
            var lst = CommonServiceInvoke.Invoke<IHSettlementService, List<THSettlement>>(client => client.SearchHSettlementPayMethod(hSettlement));

            return lst.ToObservableCollection();
        }


        /// <summary>
        /// 用户权限验证
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static List<StockUser> VerifyAuthorityStock(string code, string hotelcode, string sitecode)
        {
            // Checks one permission code for the given hotel and site. It returns the stock users
            // from the service, not a boolean.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<StockUser>>(client => client.VerifyAuthorityStock(code, hotelcode, sitecode));
        }

        public static List<StockUser> VerifyAuthorityStock(string[] codeList, string hotelcode, string sitecode)
        {
            // Overload taking an array of codes. It calls VerifyAuthorityParamList, so several
            // codes are checked in one service call instead of one call per code.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<StockUser>>(client => client.VerifyAuthorityParamList(codeList, hotelcode, sitecode));
        }

        /// <summary>
        /// 单个权限验证
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool UserAuthority(string userid, string code)
        {
            // Single permission check for a user id and code, returning the service's boolean
            // directly.
            return CommonServiceInvoke.Invoke<IWWarehouseService, bool>(client => client.UserAuthority(userid, code));
        }

        /// <summary>
        /// 根据单位类型获取单位列表
        /// </summary>
        /// <returns></returns>
        public static List<TUUnitMediType> SearchUUnitMediType(TUUnitMediType uUnitMediType)
        {
            // Unit media types are filtered by the passed model, and the service's List is
            // returned without conversion.
            return CommonServiceInvoke.Invoke<IUnitMediTypeService, List<TUUnitMediType>>(client => client.SearchUUnitMediType(uUnitMediType));
        }




    }
}
