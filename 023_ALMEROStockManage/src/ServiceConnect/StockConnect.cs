/*
 * Static gateway from the stock-management client to its remote services: warehouses, suppliers,
 * goods, stock documents, reports, printing and payables. Most methods hand their arguments to
 * CommonServiceInvoke.Invoke inside a lambda that calls one method on a client of a single service
 * contract, then return what that call returns. Plain list results meant for binding are turned
 * into ObservableCollection, and most paged results are repacked from the service's Page into a
 * DataPage. Several print-data methods first read StockUsers.GetStockPrinter().Source, and some
 * use it to blank the hotel code. The class has no fields, so its methods share no state and need
 * no call order; AllotBillPrint is the one method that chains another method of this class.
 */
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using StockContracts.ContractsSet;
using ALMERO.SvcModel.Print.PrintSetting;
using StockModels.ModelSet;
using StockModels.PageSplit;
using StockModels.PrintModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALMERO.StockManage.StockPrint;

namespace ALMERO.StockManage.ServiceConnect
{
    /// <summary>
    /// 数据库连接方法
    /// </summary>
    public class StockConnect
    {
        #region 仓库管理

        /// <summary>
        /// 添加仓库
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static string AddWarehouse(WarehouseModel warehouse)
        {
            // The model is sent as is and the string from the warehouse service comes back
            // unchanged, so whatever success or error text it holds is defined by the service.
            // Nothing here catches exceptions, so any failure inside Invoke reaches the caller.
            return CommonServiceInvoke.Invoke<IWWarehouseService, string>(client => client.AddYWWarehouse(warehouse));
        }

        /// <summary>
        /// 修改仓库
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static string EditWarehouse(WarehouseModel warehouse)
        {
            // Works like AddWarehouse but is bound to the EditYWWarehouse contract method. No
            // field of the model is checked or filled in here before it is sent.
            return CommonServiceInvoke.Invoke<IWWarehouseService, string>(client => client.EditYWWarehouse(warehouse));
        }

        /// <summary>
        /// 根据仓库ID更新删除状态 0：正常，1：已删除 
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static bool DeleteWarehouse(WarehouseModel warehouse)
        {
            // The whole model is sent, not a bare ID. The bool from the service is returned
            // unchanged, so the caller decides how to react to false.
            return CommonServiceInvoke.Invoke<IWWarehouseService, bool>(client => client.DeleteYWWarehouse(warehouse));
        }

        /// <summary>
        /// 显示有效仓库
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static ObservableCollection<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse)
        {
            // The service returns a List; ToObservableCollection turns it into the collection type
            // this method declares, so a bound view is notified when items are later added to or
            // removed from the returned instance.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<WarehouseModel>>(client => client.SearchWarehouseForList(warehouse)).ToObservableCollection();
        }

        /// <summary>
        /// 查看仓库
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static WarehouseModel SearchWarehouse(WarehouseModel warehouse)
        {
            // Returns a single model from the same contract, in contrast to
            // SearchWarehouseForList, which returns a collection for the same kind of filter
            // object.
            return CommonServiceInvoke.Invoke<IWWarehouseService, WarehouseModel>(client => client.SearchWarehouse(warehouse));
        }

        /// <summary>
        /// 查询酒店仓库是否设置了自动出库
        /// </summary>
        /// <param name="outWarehouseSetting"></param>
        /// <returns></returns>
        public static ObservableCollection<OutWarehouseSettingModel> SearchOutWarehouseSettingForList(OutWarehouseSettingModel outWarehouseSetting)
        {
            // Wrapped in an ObservableCollection for binding. GetAutoOutWarehouseList, on the same
            // service, returns a plain List of the same model type instead.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<OutWarehouseSettingModel>>(client => client.SearchOutWarehouseSettingForList(outWarehouseSetting)).ToObservableCollection();
        }

        /// <summary>
        /// 批量保存自动出库设置
        /// </summary>
        /// <param name="outWarehouseSettings"></param>
        /// <returns></returns>
        public static string SaveOutWarehousesSetting(List<OutWarehouseSettingModel> outWarehouseSettings)
        {
            // The whole list goes to the service in one call, so all settings travel in a single
            // request; an empty list is still forwarded rather than skipped here.
            return CommonServiceInvoke.Invoke<IWWarehouseService, string>(client => client.SaveOutWarehousesSetting(outWarehouseSettings));
        }

        /// <summary>
        /// 获取门店所有已设置自动出库的仓库列表
        /// </summary>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static List<OutWarehouseSettingModel> GetAutoOutWarehouseList(string hotelCode)
        {
            // The hotel code is the only input. The result stays a plain List and is not
            // converted, unlike the other OutWarehouseSetting query in this class.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<OutWarehouseSettingModel>>(client => client.GetAutoOutWarehouseList(hotelCode));
        }


        /// <summary>
        /// 设置页面的查询仓库的服务
        /// </summary>
        /// <param name="Warehouse"></param>
        /// <returns></returns>
        public static List<WarehouseModel> SearchManagerWarehouseByUsidForList(WarehouseModel Warehouse, string userid)
        {
            // The user ID travels as its own argument next to the filter model; both reach
            // SearchManagerWarehouseByUsidForList unchanged, and the plain List result is returned
            // as is.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<WarehouseModel>>(client => client.SearchManagerWarehouseByUsidForList(Warehouse, userid));
        }
        #endregion

        #region 供应商管理

        /// <summary>
        /// 添加供应商类别(打字)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddSupplierCategory(SupplierCategoryModel model)
        {
            // The wrapper is named Add, but it calls the contract's SaveSupplierCategory method
            // and returns that method's string.
            return CommonServiceInvoke.Invoke<IWSupplierService, string>(client => client.SaveSupplierCategory(model));
        }
        /// <summary>
        /// 修改供应商类别
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string EditSupplierCategory(SupplierCategoryModel model)
        {
            // Maps to UpdateSupplierCategory on the supplier service; the returned string is
            // passed back without interpretation.
            return CommonServiceInvoke.Invoke<IWSupplierService, string>(client => client.UpdateSupplierCategory(model));
        }
        /// <summary>
        /// 供应商--显示list(lc-根据分类代码查看供应商列表)
        /// </summary>
        public static ObservableCollection<SupplierCategoryModel> SearchSupplierCategoryForList(SupplierCategoryModel model)
        {
            // Takes the same input type as SearchSupplierCategoryTreeNodes but calls
            // SearchSupplierCategoryForList, so the two methods can return different sets for the
            // same filter.
            return CommonServiceInvoke.Invoke<IWSupplierService, List<SupplierCategoryModel>>(client => client.SearchSupplierCategoryForList(model)).ToObservableCollection();
        }
        /// <summary>
        /// 供应商类别的树节点
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ObservableCollection<SupplierCategoryModel> SearchSupplierCategoryTreeNodes(SupplierCategoryModel model)
        {
            // Calls the contract method SearchSupplierTreeNodeForList and wraps its List for
            // binding, as the flat category query does.
            return CommonServiceInvoke.Invoke<IWSupplierService, List<SupplierCategoryModel>>(client => client.SearchSupplierTreeNodeForList(model)).ToObservableCollection();
        }
        /// <summary>
        /// 删除供应商类别
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string DeleteSupplierCategory(SupplierCategoryModel model)
        {
            // Returns the service's string, whereas DeleteSupplier returns a bool, so callers of
            // the two deletes must check different kinds of result.
            return CommonServiceInvoke.Invoke<IWSupplierService, string>(client => client.DeleteSupplierCategory(model));
        }
        #endregion

        #region 供应商信息

        /// <summary>
        /// 新增供应商
        /// </summary>
        /// <param name="supModel"></param>
        /// <returns></returns>
        public static string AddSupplier(SupplierModel supModel)
        {
            // Forwards to the contract method AddSuppliers and returns its string result
            // unchanged.
            return CommonServiceInvoke.Invoke<IWSupplierService, string>(client => client.AddSuppliers(supModel));
        }

        /// <summary>
        /// 修改供应商
        /// </summary>
        /// <param name="supModel"></param>
        /// <returns></returns>
        public static string EditSupplier(SupplierModel supModel)
        {
            // Forwards to EditSuppliers; the model goes out exactly as the caller built it.
            return CommonServiceInvoke.Invoke<IWSupplierService, string>(client => client.EditSuppliers(supModel));
        }

        /// <summary>
        /// 条件是供应商类型时（01,02,03），则返回该类型的供应商；否则都返回--显示列表
        /// </summary>
        /// <param name="supModel"></param>
        /// <returns></returns>
        public static DataPage<SupplierModel> SearchSupplierForList(SupplierModel supModel, PageUtil pageUtil = null)
        {
            // An empty DataPage is created first and then filled from the service's Page, so the
            // caller gets a bindable collection instead of the service's List.
            DataPage<SupplierModel> data = new DataPage<SupplierModel>();
            // pageUtil defaults to null and is forwarded even when null; how a null PageUtil is
            // handled is up to the service.
            Page<SupplierModel> list = CommonServiceInvoke.Invoke<IWSupplierService, Page<SupplierModel>>(client => client.SearchSupplierForList(supModel, pageUtil));
            // list and list.List are used without a null check, so this line needs the service to
            // return a page object that holds a list.
            data.List = list.List.ToObservableCollection();
            // The paging state copied here is the one the service returned in its pageUtil field,
            // not the object the caller passed in, so the caller reads the server's view of
            // paging.
            data.PageUtil = list.pageUtil;
            return data;
        }
        /// <summary>
        /// 供应商删除
        /// </summary>
        /// <param name="supModel"></param>
        /// <returns></returns>
        public static bool DeleteSupplier(SupplierModel supModel)
        {
            // Returns the service's bool unchanged; false is not turned into an exception here.
            return CommonServiceInvoke.Invoke<IWSupplierService, bool>(client => client.DeleteSuppliers(supModel));
        }

        #endregion

        #region 商品分类管理

        /// <summary>
        /// 新增商品分类
        /// </summary>
        /// <param name="categoryModel"></param>
        /// <returns></returns>
        public static string AddGoodsCategory(GoodsCategoryModel categoryModel)
        {
            // Sends the category model to AddGoodsCategory and returns the service's string result
            // as is.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, string>(client => client.AddGoodsCategory(categoryModel));
        }

        /// <summary>
        /// 修改商品分类
        /// </summary>
        /// <param name="categoryModel"></param>
        /// <returns></returns>
        public static string ModifyGoodsCategory(GoodsCategoryModel categoryModel)
        {
            // Calls the same contract method as ModifyGoodsCategoryModel further down, so the two
            // wrappers behave the same for the same input.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, string>(client => client.ModifyGoodsCategory(categoryModel));
        }

        /// <summary>
        /// 删除商品分类
        /// </summary>
        /// <param name="categoryModel"></param>
        /// <returns></returns>
        public static string DeleteGoodsCategory(GoodsCategoryModel categoryModel)
        {
            // The delete result is a string here, not a bool as in the warehouse and supplier
            // deletes.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, string>(client => client.DeleteGoodsCategory(categoryModel));
        }
        #endregion

        #region 商品信息管理

        /// <summary>
        /// 查物品信息中不重名的计量单位
        /// </summary>
        /// <param name="goodsUnitModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsUnitModel> SearchGoodsUnitForList(GoodsUnitModel goodsUnitModel)
        {
            // Unit queries go to IWGoodsUnitService, while conversion rates in the next method go
            // to a separate contract, IWGoodsUnitRelaService.
            return CommonServiceInvoke.Invoke<IWGoodsUnitService, List<GoodsUnitModel>>(client => client.SearchGoodsUnitForList(goodsUnitModel)).ToObservableCollection();
        }

        /// <summary>
        /// 查单位换算率
        /// </summary>
        /// <param name="goodsUnitRelaModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsUnitRelaModel> SearchGoodsUnitRelaForList(GoodsUnitRelaModel goodsUnitRelaModel)
        {
            // Conversion-rate rows come from their own service and are wrapped for binding, like
            // the unit list above.
            return CommonServiceInvoke.Invoke<IWGoodsUnitRelaService, List<GoodsUnitRelaModel>>(client => client.SearchGoodsUnitRelaForList(goodsUnitRelaModel)).ToObservableCollection();
        }

        /// <summary>
        /// 保存物品信息及单位换算
        /// </summary>
        /// <param name="goodsModel"></param>
        /// <param name="GoodsUnitRelaList"></param>
        /// <returns></returns>
        public static string SaveGoods(GoodsModel goodsModel, List<GoodsUnitRelaModel> GoodsUnitRelaList, int Type)
        {
            // The goods record, its unit-conversion rows and Type go out in one call. Within this
            // class only SaveGoods sends a unit-conversion list, so conversion rows change only
            // through it.
            return CommonServiceInvoke.Invoke<IWGoodsInfoService, string>(client => client.SaveGoodsInfo(goodsModel, GoodsUnitRelaList, Type));
        }

        /// <summary>
        /// 修改物品信息
        /// </summary>
        /// <param name="goodsModel"></param>
        /// <returns></returns>
        public static bool ModifyGoods(GoodsModel goodsModel)
        {
            // Only the goods model is sent, with no unit-conversion list; the service's bool is
            // returned unchanged.
            return CommonServiceInvoke.Invoke<IWGoodsInfoService, bool>(client => client.ModifyGoods(goodsModel));
        }

        /// <summary>
        /// 查询满足查询条件物品信息列表
        /// </summary>
        /// <param name="goodsModel"></param>
        /// <returns></returns>
        public static DataPage<GoodsModel> SearchGoodsForList(GoodsModel goodsModel, PageUtil pageUtil)
        {
            // Builds a DataPage the same way as SearchSupplierForList. Here pageUtil has no
            // default, so every caller must pass one.
            DataPage<GoodsModel> data = new DataPage<GoodsModel>();
            // Needs the service to return a non-null Page, because its List and pageUtil are read
            // on the next lines without checks.
            Page<GoodsModel> list = CommonServiceInvoke.Invoke<IWGoodsInfoService, Page<GoodsModel>>(client => client.SearchGoodsForList(goodsModel, pageUtil));
            // The page's List becomes the bindable collection the grid uses.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// Queries the same goods service as SearchGoodsForList, but without a PageUtil, and
        /// returns the service's List as a bindable collection.
        /// </summary>
        public static ObservableCollection<GoodsModel> SearchGoods(GoodsModel goodsModel)
        {
            return CommonServiceInvoke.Invoke<IWGoodsInfoService, List<GoodsModel>>(client => client.SearchGoods(goodsModel)).ToObservableCollection();
        }

        /// <summary>
        /// 导入Excel获取物品信息列表
        /// </summary>
        /// <param name="goodsModel"></param>
        /// <returns></returns>
        public static List<ImportGoodsModel> SearchImportGoodsForList(GoodsModel goodsModel)
        {
            // The import result stays a plain List of ImportGoodsModel, so it is not meant for
            // direct binding like the other goods queries.
            return CommonServiceInvoke.Invoke<IWGoodsInfoService, List<ImportGoodsModel>>(client => client.SearchImportGoodsForList(goodsModel));
        }

        /// <summary>
        /// 保存从excel里导出的物品信息
        /// </summary>
        /// <param name="importGoodsList"></param>
        /// <param name="goodsCategoriesList"></param>
        /// <returns></returns>
        public static string SaveImportGoods(List<ImportGoodsModel> importGoodsList, List<GoodsCategoryModel> goodsCategoriesList, string userId, string hotelCode)
        {
            // The user ID and hotel code are taken from the caller rather than read from any
            // session state here, so the caller must supply both.
            return CommonServiceInvoke.Invoke<IWGoodsInfoService, string>(client => client.SaveImportGoods(importGoodsList, goodsCategoriesList, userId, hotelCode));
        }

        /// <summary>
        /// 批量修改物品信息
        /// </summary>
        /// <param name="goodsModelList"></param>
        /// <returns></returns>
        public static string BatchEditGoods(List<GoodsModel> goodsModelList)
        {
            // Every edited goods model goes out in one list and one call; the string result is
            // returned unchanged.
            return CommonServiceInvoke.Invoke<IWGoodsInfoService, string>(client => client.BatchEditGoods(goodsModelList));
        }

        #endregion

        #region 进仓

        /// <summary>
        /// 进仓信息查询
        /// </summary>
        /// <param name="allotModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YWEnterWarehouseModel> SearchEnterWarehouseForList(YWEnterWarehouseModel allotModel, PageUtil pageUtil)
        {
            // Same paging repack as the other list screens, over the enter-warehouse service.
            DataPage<YWEnterWarehouseModel> data = new DataPage<YWEnterWarehouseModel>();
            // The filter model and pageUtil are forwarded unchanged; the returned Page must be
            // non-null for the next two lines.
            Page<YWEnterWarehouseModel> list = CommonServiceInvoke.Invoke<IYWEnterWarehouseService, Page<YWEnterWarehouseModel>>(client => client.SearchEnterWarehouseForList(allotModel, pageUtil));
            // The page's List is converted so the grid can bind to it.
            data.List = list.List.ToObservableCollection();
            // The caller receives the paging state the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// 添加进仓信息和明细
        /// </summary>
        /// <param name="enterwarehouse"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static string AddEnterWarehouse(YWEnterWarehouseModel enterwarehouse, List<YWEnterWarehouseDetailModel> detailList, int savetype)
        {
            // The header, its detail rows and savetype go out together in one call, so the service
            // receives the header and its rows as one request.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseService, string>(client => client.AddEnterWarehouse(enterwarehouse, detailList, savetype));
        }

        /// <summary>
        /// 更新进仓表信息表
        /// </summary>
        /// <param name="enterwarehouse"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static string EditEnterWarehouse(YWEnterWarehouseModel enterwarehouse, List<YWEnterWarehouseDetailModel> detailList, int savetype)
        {
            // Same shape as AddEnterWarehouse, but bound to EditEnterWarehouse; the detail list
            // sent here is taken from the caller as a whole.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseService, string>(client => client.EditEnterWarehouse(enterwarehouse, detailList, savetype));
        }

        /// <summary>
        /// 删除进仓信息表
        /// </summary>
        /// <param name="enterwarehouse"></param>
        /// <returns></returns>
        public static bool DeleteEnterWarehouse(YWEnterWarehouseModel enterwarehouse)
        {
            // Only the header model is passed; the bool result is returned unchanged.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseService, bool>(client => client.DeleteEnterWarehouse(enterwarehouse));
        }

        /// <summary>
        /// 获取进仓打印数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static GoodsInPrintModel GetEnterWarePrintData(long id, string no, string hotelCode)
        {
            // The printer source is read from StockUsers.GetStockPrinter() on each call and never
            // cached, so a change to that setting affects the next print request.
            string strType = StockUsers.GetStockPrinter().Source;
            // Sends id, bill number, printer source and hotel code to the service. Unlike
            // GetAdjustPrintData(AdjustModel, …), hotelCode is not blanked here for non-PMS
            // sources.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseService, GoodsInPrintModel>(client => client.GetEnterWarePrintData(id, no, strType, hotelCode));
        }

        /// <summary>
        /// 客户确认
        /// </summary>
        /// <param name="enterwarehouse"></param>
        /// <returns></returns>
        public static string SaveInWarehouseReconfirmOperate(YWEnterWarehouseModel enterwarehouse)
        {
            // Sends the enter-warehouse model to SaveInWarehouseReconfirmOperate and returns its
            // string result.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseService, string>(client => client.SaveInWarehouseReconfirmOperate(enterwarehouse));
        }
        #endregion

        #region 调拨管理

        /// <summary>
        /// 取消调拨
        /// </summary>
        /// <param name="allotmModel"></param>
        /// <returns></returns>
        public static bool CancleAllot(AllotModel allotmModel, YWOperateRecordModel operateModel)
        {
            // The operation record is sent with the allot model in the same call, so the cancel
            // and its record reach the service together.
            return CommonServiceInvoke.Invoke<IWAllotService, bool>(client => client.CancleAllot(allotmModel, operateModel));
        }

        /// <summary>
        /// 修改调拨和明细
        /// </summary>
        /// <param name="allotmModel"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool UpdateAllotAndDetail(AllotModel allotmModel, List<AllotDetailModel> list, string creater)
        {
            // The creater string is forwarded as its own argument next to the header and detail
            // list.
            return CommonServiceInvoke.Invoke<IWAllotService, bool>(client => client.UpdateAllotAndDetail(allotmModel, list, creater));
        }

        /// <summary>
        /// 保存申请调拨单 打印用
        /// </summary>
        /// <param name="allotModel"></param>
        /// <returns></returns>
        public static bool SaveAllot(AllotModel allotModel)
        {
            // Starts as true, so only a negative id from the service changes the outcome.
            bool result = true;
            // The service returns the saved record's id; only its sign is used, and the id itself
            // is not returned to the caller.
            long id = CommonServiceInvoke.Invoke<IWAllotService, long>(client => client.SaveAllot(allotModel));
            // Example: an id of -1 gives false, while 0 or 15 give true, because the test is
            // strictly less than zero.
            if (id < 0)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 反确认调拨
        /// </summary>
        /// <param name="allotModel"></param>
        /// <returns></returns>
        public static bool NagativeComfirmAllot(AllotModel allotModel, YWOperateRecordModel operateModel)
        {
            // The operation record travels with the allot model, and the bool result is returned
            // unchanged.
            return CommonServiceInvoke.Invoke<IWAllotService, bool>(client => client.NagativeComfirmAllot(allotModel, operateModel));
        }
        /// <summary>
        /// 保存调拨和明细
        /// </summary>
        /// <param name="allotModel"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool SaveAllotAndDetail(AllotModel allotModel, List<AllotDetailModel> list, string creater)
        {
            // Works like UpdateAllotAndDetail but calls SaveAllotAndDetail; the header, details
            // and creater go out in one call.
            return CommonServiceInvoke.Invoke<IWAllotService, bool>(client => client.SaveAllotAndDetail(allotModel, list, creater));
        }

        /// <summary>
        /// 根据调拨单号获取调拨单信息
        /// </summary>
        /// <param name="AllotNo"></param>
        /// <returns></returns>
        public static AllotModel SelectAllotByAllotNo(string AllotNo)
        {
            // Calls the contract method SelectYWAllotByAllotNo with only the bill number.
            return CommonServiceInvoke.Invoke<IWAllotService, AllotModel>(client => client.SelectYWAllotByAllotNo(AllotNo));
        }
        /// <summary>
        /// 修改调拨
        /// </summary>
        /// <param name="allotModel"></param>
        /// <returns></returns>
        public static bool UpdateAllot(AllotModel allotModel)
        {
            // The wrapper is named Update, but it calls the contract's EditAllot method.
            return CommonServiceInvoke.Invoke<IWAllotService, bool>(client => client.EditAllot(allotModel));
        }
        /// <summary>
        /// 分页显示调拨单
        /// </summary>
        /// <param name="allotModel"></param>
        /// <returns></returns>
        public static DataPage<AllotModel> SelectAllotForPage(AllotModel allotModel, PageUtil pageUtil)
        {
            // Uses var but follows the same DataPage repack as the other paged queries.
            var data = new DataPage<AllotModel>();
            // The returned page must be non-null, because its members are read below.
            var page = CommonServiceInvoke.Invoke<IWAllotService, Page<AllotModel>>(client => client.SearchAllotForPage(allotModel, pageUtil));
            // Converts the page's list so the grid can bind to it.
            data.List = page.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = page.pageUtil;
            return data;
        }

        /// <summary>
        /// 根据调拨单号查找调拨单明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ObservableCollection<AllotDetailModel> SelectAllotDetailForList(AllotDetailModel model)
        {
            // Detail rows come from IWAllotDetailService, a separate contract from the allot
            // header service.
            return CommonServiceInvoke.Invoke<IWAllotDetailService, List<AllotDetailModel>>(client => client.SearchAllotDetailForList(model)).ToObservableCollection();
        }
        #endregion

        #region 盘点

        /// <summary>
        /// 获取调拨打印数据
        /// </summary>
        public static GoodsAllocatePrintModel GetAllotPrintData(string no, string hotelCode)
        {
            string strType = StockUsers.GetStockPrinter().Source;
            // Only the bill number and hotel code are sent to GetAllotPrintData; hotelCode is
            // passed as given.
            return CommonServiceInvoke.Invoke<IWAllotService, GoodsAllocatePrintModel>(client => client.GetAllotPrintData(no, hotelCode));
        }

        /// <summary>
        /// 打印调拨单
        /// </summary>
        public static void AllotBillPrint(AllotModel model)
        {
            // The print data is fetched outside the try block, so a failure while loading data
            // reaches the caller as is and is not wrapped.
            GoodsAllocatePrintModel data = StockConnect.GetAllotPrintData(model.AllotNo, model.HotelCode);
            try
            {
                // The print model is handed to StockRealPrint.FrontPrint with the fixed string
                // "GoodsAllocateRenderer"; any exception raised while printing is caught below.
                StockRealPrint.FrontPrint(data, "GoodsAllocateRenderer");
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception whose message is the fixed prefix followed by the
                // original message, so callers can show it directly.
                throw new Exception("打印调拨单出错:" + ex.Message);
            }
        }
        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="model"></param> 
        public static GoodsAdjustPrintModel GetAdjustPrintData(AdjustModel model, string hotelCode, string userId, StockTypeEnum changeType)
        { 
            // hotelCode is replaced with an empty string unless the printer source is exactly
            // "PMS". For example, with source "PMS" and code "H01", "H01" is sent; with any other
            // source, "" is sent.
            hotelCode = StockUsers.GetStockPrinter().Source != "PMS" ? "" : hotelCode;
            // The model, the possibly blanked hotelCode, userId and changeType are all forwarded
            // to GetAdjustPrintData.
            return CommonServiceInvoke.Invoke<IWAdjustService, GoodsAdjustPrintModel>(client => client.GetAdjustPrintData(model, hotelCode, userId, changeType));
        }

        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="id"></param> 
        public static GoodsAdjustPrintModel GetAdjustPrintData(long id, string no,string hotelCode="")
        {
            // hotelCode defaults to "" when the caller omits it. The printer source is read fresh
            // for every call.
            string strType = StockUsers.GetStockPrinter().Source;
            // This overload calls a different contract method, GetAdjustInPrintData, and passes
            // the printer source through rather than using it to blank the hotel code.
            return CommonServiceInvoke.Invoke<IWAdjustService, GoodsAdjustPrintModel>(client => client.GetAdjustInPrintData(id, no, strType,hotelCode));
        }

        /// <summary>
        /// 多条件查询盘点信息
        /// </summary>
        /// <param name="adjustModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<AdjustModel> SearchAdjustForPage(AdjustModel adjustModel, PageUtil pageUtil)
        {
            // Paged adjust query built with the same DataPage repack.
            DataPage<AdjustModel> data = new DataPage<AdjustModel>();
            // The service must return a non-null Page, because its fields are read next.
            Page<AdjustModel> list = CommonServiceInvoke.Invoke<IWAdjustService, Page<AdjustModel>>(client => client.SearchAdjustForPage(adjustModel, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // The caller gets the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// 修改盘点信息
        /// </summary>
        /// <param name="adjustModel"></param>
        /// <returns></returns>
        public static bool EditAdjust(AdjustModel adjustModel, YWOperateRecordModel operateModel)
        {
            // The operation record is sent with the adjust model; the bool result is returned
            // unchanged.
            return CommonServiceInvoke.Invoke<IWAdjustService, bool>(client => client.EditAdjust(adjustModel, operateModel));
        }

        /// <summary>
        /// 保存盘点单和明细
        /// </summary>
        /// <param name="adjustModel"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ReturnModel SaveAdjustAndDetail(AdjustModel adjustModel, List<AdjustDetailModel> list, int operate_type)
        {
            // Unlike most saves here, this one returns the service's ReturnModel whole, so the
            // caller reads the outcome from that object; operate_type is passed through.
            return CommonServiceInvoke.Invoke<IWAdjustService, ReturnModel>(client => client.SaveAdjustAndDetail(adjustModel, list, operate_type));
        }

        /// <summary>
        /// 查找盘点单明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ObservableCollection<AdjustDetailModel> SelectAdjustDetailForList(AdjustDetailModel model)
        {
            // Detail rows come from IWAdjustDetailService and are wrapped for binding.
            return CommonServiceInvoke.Invoke<IWAdjustDetailService, List<AdjustDetailModel>>(client => client.SearchAdjustDetailForList(model)).ToObservableCollection();
        }
        #endregion

        #region 入库管理

        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="model"></param> 
        public static GoodsOutPrintModel GetCheckPrintData(CheckModel model, string hotelCode, string userId, StockTypeEnum changeType)
        {
            // Same hotel-code rule as the adjust print data: any printer source other than "PMS"
            // sends an empty code.
            hotelCode = StockUsers.GetStockPrinter().Source != "PMS" ? "" : hotelCode;
            // Calls GetCheckPrintData on the check service, and the result is typed
            // GoodsOutPrintModel.
            return CommonServiceInvoke.Invoke<IWCheckService, GoodsOutPrintModel>(client => client.GetCheckPrintData(model, hotelCode, userId, changeType));
        }

        /// <summary>
        /// 多条件查询盘点信息
        /// </summary>
        /// <param name="checkModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<CheckModel> SearchCheckForPage(CheckModel checkModel, PageUtil pageUtil)
        {
            // Paged check query built with the same DataPage repack.
            DataPage<CheckModel> data = new DataPage<CheckModel>();
            // Forwards the filter and pageUtil; a null Page from the service would fail on the
            // next line.
            Page<CheckModel> list = CommonServiceInvoke.Invoke<IWCheckService, Page<CheckModel>>(client => client.SearchCheckForPage(checkModel, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// 修改盘点信息
        /// </summary>
        /// <param name="checkModel"></param>
        /// <returns></returns>
        public static bool EditCheck(CheckModel checkModel, YWOperateRecordModel operateModel)
        {
            // Sends the check model together with its operation record and returns the service's
            // bool.
            return CommonServiceInvoke.Invoke<IWCheckService, bool>(client => client.EditCheck(checkModel, operateModel));
        }

        /// <summary>
        /// 保存盘点单和明细（出仓）
        /// </summary>
        /// <param name="checkModel"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ReturnModel SaveCheckAndDetail(CheckModel checkModel, List<CheckDetailModel> list, int operate_type)
        {
            // Returns the service's ReturnModel whole; operate_type reaches the service unchanged.
            return CommonServiceInvoke.Invoke<IWCheckService, ReturnModel>(client => client.SaveCheckAndDetail(checkModel, list, operate_type));
        }

        /// <summary>
        /// 查找盘点单明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ObservableCollection<CheckDetailModel> SelectCheckDetailForList(CheckDetailModel model)
        {
            // Check detail rows come from IWCheckDetailService and are wrapped for binding.
            return CommonServiceInvoke.Invoke<IWCheckDetailService, List<CheckDetailModel>>(client => client.SearchCheckDetailForList(model)).ToObservableCollection();
        }
        #endregion

        #region 进仓明细

        /// <summary>
        /// 根据进仓单号查进仓明细
        /// </summary>
        /// <param name="enterwarehouse"></param>
        /// <returns></returns>
        public static ObservableCollection<YWEnterWarehouseDetailModel> SearchEnterWarehouseDetailForList(YWEnterWarehouseDetailModel enterwarehouse)
        {
            // Detail rows for an enter-warehouse bill come from the detail service contract, not
            // the header contract used above.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseDetailService, List<YWEnterWarehouseDetailModel>>(client => client.SearchEnterWarehouseDetailForList(enterwarehouse)).ToObservableCollection();
        }

        /// <summary>
        /// 添加进仓明细
        /// </summary>
        /// <param name="enterwarehouse"></param>
        /// <returns></returns> 
        public static string AddEnterWarehouseDetail(YWEnterWarehouseDetailModel enterwarehouse)
        {
            // Adds one detail row by itself, apart from the header-and-details call in
            // AddEnterWarehouse.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseDetailService, string>(client => client.AddEnterWarehouseDetail(enterwarehouse));
        }

        /// <summary>
        /// 删除进仓明细
        /// </summary>
        /// <param name="enterwarehouse"></param>
        /// <returns></returns>
        public static bool DeleteEnterWarehouseDetail(YWEnterWarehouseDetailModel enterwarehouse)
        {
            // Deletes one detail row and returns the service's bool.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseDetailService, bool>(client => client.DeleteEnterWarehouseDetail(enterwarehouse));
        }
        #endregion

        #region 退货管理

        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="model"></param> 
        public static GoodsReturnPrintModel GetReturnPrintData(YWReturnGoodsModel model, string hotelCode, string userId, StockTypeEnum changeType)
        {
            // Same PMS-only hotel-code rule as the other GetXxxPrintData methods that take a model
            // and userId.
            hotelCode = StockUsers.GetStockPrinter().Source != "PMS" ? "" : hotelCode;
            // Model, hotelCode, userId and changeType go to GetReturnPrintData on the return-goods
            // service.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, GoodsReturnPrintModel>(client => client.GetReturnPrintData(model, hotelCode, userId, changeType));
        }

        /// <summary>
        /// 退货主表--（列表显示查询退货单）
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static ObservableCollection<YWReturnGoodsModel> SearchYWReturnGoodsForList(YWReturnGoodsModel grModel)
        {
            // The return-goods List is converted for binding.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, List<YWReturnGoodsModel>>(client => client.SearchYWReturnGoodsForList(grModel)).ToObservableCollection();
        }

        /// <summary>
        /// 退货主表--（查询单个）
        /// </summary>
        /// <param name="grdModel"></param>
        /// <returns></returns>
        public static YWReturnGoodsModel SearchYWReturnGoods(YWReturnGoodsModel grdModel)
        {
            // Single-record lookup on the same contract, with the same model type as the list
            // query.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, YWReturnGoodsModel>(client => client.SearchYWReturnGoods(grdModel));
        }

        /// <summary>
        /// 退货管理
        /// </summary>
        /// <param name="grswModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YWReturnGoodsSupplierWHouseModel> SearchReturnGoodsSupplierWHouseForList(YWReturnGoodsSupplierWHouseModel grswModel, PageUtil pageUtil)
        {
            DataPage<YWReturnGoodsSupplierWHouseModel> data = new DataPage<YWReturnGoodsSupplierWHouseModel>();
            // Paged query over the return-goods service; the returned Page must be non-null for
            // the lines that follow.
            Page<YWReturnGoodsSupplierWHouseModel> list = CommonServiceInvoke.Invoke<IYWReturnGoodsService, Page<YWReturnGoodsSupplierWHouseModel>>(client => client.SearchReturnGoodsSupplierWHouseForList(grswModel, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// 退货管理主从表】添加
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static long SaveYWReturnGoods(YWReturnGoodsModel grModel, ObservableCollection<YWReturnGoodsDetailModel> detailList, YWOperateRecordModel operateModel, int state)
        {
            // Returns the long produced by the service as is, unlike SaveAllot, which reduces its
            // long to a bool.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, long>(client => client.SaveYWReturnGoods(grModel, detailList, operateModel, state));
        }

        /// <summary>
        /// 退货管理主从表】修改
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static bool UpdateYWReturnGoods(YWReturnGoodsModel grModel, ObservableCollection<YWReturnGoodsDetailModel> detailList, YWOperateRecordModel operateModel, int state)
        {
            // The detail rows are sent as the ObservableCollection the caller holds, together with
            // the operation record and state.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, bool>(client => client.UpdateYWReturnGoods(grModel, detailList, operateModel, state));
        }

        /// <summary>
        /// 【出仓、退货管理】编辑退货计划单
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static bool EditReturnGoods(YWReturnGoodsModel grModel)
        {
            // Sends only the header model, with no detail rows or operation record.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, bool>(client => client.EditReturnGoods(grModel));
        }

        /// <summary>
        /// 出仓、退货管理】退货出库/确认
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static bool ComfirmReturnGoods(YWReturnGoodsModel grModel, YWOperateRecordModel operateModel)
        {
            // The wrapper is named Comfirm, but it calls the contract's SaveComfirmReturnGoods
            // method and passes the operation record with the model.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, bool>(client => client.SaveComfirmReturnGoods(grModel, operateModel));
        }

        /// <summary>
        /// 出仓、退货管理】退货取消
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static bool CancleReturnGoods(YWReturnGoodsModel grModel, YWOperateRecordModel operateModel)
        {
            // Calls SaveCancleReturnGoods with the model and operation record, and returns the
            // bool unchanged.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, bool>(client => client.SaveCancleReturnGoods(grModel, operateModel));
        }

        #endregion

        #region 供应商退货出库

        /// <summary>
        /// 退货详情表 -供应商退货出库  查询详情列表
        /// </summary>
        /// <param name="grdModel"></param>
        /// <returns></returns>
        public static ObservableCollection<YWReturnGoodsDetailModel> SearchYWReturnGoodsDetailForList(YWReturnGoodsDetailModel grdModel)
        {
            // Return-goods detail rows come from IYWReturnGoodsDetailService and are wrapped for
            // binding.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsDetailService, List<YWReturnGoodsDetailModel>>(client => client.SearchYWReturnGoodsDetailForList(grdModel)).ToObservableCollection();
        }

        /// <summary>
        /// 退货详情表 -供应商退货出库  查询一个详情(确认入库返回退货详情对象)
        /// </summary>
        /// <param name="grdModel"></param>
        /// <returns></returns>
        public static YWReturnGoodsDetailModel SearchYWReturnGoodsDetail(YWReturnGoodsDetailModel grdModel)
        {
            // Single detail lookup; the result is the model returned by the service.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsDetailService, YWReturnGoodsDetailModel>(client => client.SearchYWReturnGoodsDetail(grdModel));
        }

        /// <summary>
        /// 退货详情表 -供应商退货出库  添加
        /// </summary>
        /// <param name="grdModel"></param>
        /// <returns></returns>
        public static long SaveYWReturnGoodsDetail(YWReturnGoodsDetailModel grdModel)
        {
            // Adds one detail row and returns the long from the service.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsDetailService, long>(client => client.SaveYWReturnGoodsDetail(grdModel));
        }

        /// <summary>
        /// 退货详情表 -供应商退货出库  修改
        /// </summary>
        /// <param name="grdModel"></param>
        /// <returns></returns>
        public static bool UpdateYWReturnGoodsDetail(YWReturnGoodsDetailModel grdModel)
        {
            // Updates one detail row and returns the service's bool.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsDetailService, bool>(client => client.UpdateYWReturnGoodsDetail(grdModel));
        }
        #endregion

        #region 出仓出库

        /// <summary>
        /// 出仓单疮库修改-查询所有1 全部数据
        /// </summary>
        /// <param name="soModel"></param>
        /// <returns></returns>
        public static ObservableCollection<YWSaleOutModel> SearchSaleOutForList(YWSaleOutModel soModel)
        {
            // The sale-out header List is converted for binding.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, List<YWSaleOutModel>>(client => client.SearchSaleOutForList(soModel)).ToObservableCollection();
        }

        /// <summary>
        /// 出仓单疮库修改-查询一条2 
        /// </summary>
        /// <param name="soModel"></param>
        /// <returns></returns>
        public static YWSaleOutModel SearchSaleOut(YWSaleOutModel soModel)
        {
            // Single sale-out header lookup, using the same model type as the filter.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, YWSaleOutModel>(client => client.SearchSaleOut(soModel));
        }

        /// <summary>
        /// 出仓单仓库--查询分页3 
        /// </summary>
        /// <param name="grswModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YWSaleOutDetailWarehouseModel> SearchSaleOutWarehouseForList(YWSaleOutDetailWarehouseModel grswModel, PageUtil pageUtil)
        {
            // Paged sale-out warehouse query built with the same DataPage repack.
            DataPage<YWSaleOutDetailWarehouseModel> data = new DataPage<YWSaleOutDetailWarehouseModel>();
            // The returned Page must be non-null, because its fields are read next.
            Page<YWSaleOutDetailWarehouseModel> list = CommonServiceInvoke.Invoke<IYWSaleOutService, Page<YWSaleOutDetailWarehouseModel>>(client => client.SearchSaleOutWarehouseForList(grswModel, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// [出仓明细]保存出仓和明细4 添加
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static long SaveSaleOut(YWSaleOutModel grModel, ObservableCollection<YWSaleOutDetailModel> detailList, YWOperateRecordModel operateModel)
        {
            // Header, detail rows and operation record are saved in one call; the long result is
            // passed back unchanged.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, long>(client => client.SaveSaleOut(grModel, detailList, operateModel));
        }

        /// <summary>
        /// 出仓单疮库修改--出库，新增,5编辑 
        /// </summary>
        /// <param name="grModel"></param>
        /// <param name="detailList"></param>
        /// <param name="operateModel"></param>
        /// <returns></returns>
        public static string SaveSaleOutDatailListInfo(YWSaleOutModel grModel, ObservableCollection<YWSaleOutDetailModel> detailList, YWOperateRecordModel operateModel, int state)
        {
            // Takes an extra state argument and returns a string rather than the long from
            // SaveSaleOut; both are forwarded to the service unchanged.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, string>(client => client.SaveSaleOutDatailListInfo(grModel, detailList, operateModel, state));
        }

        /// <summary>
        /// 出仓单疮库修改-编辑 6
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static bool UpdateSaleOut(YWSaleOutModel grModel)
        {
            // Updates the header only, with no details or operation record.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, bool>(client => client.UpdateSaleOut(grModel));
        }

        /// <summary>
        /// 出仓单疮库修改--出库，编辑 7
        /// </summary>
        /// <param name="grModel"></param>
        /// <param name="detailList"></param>
        /// <param name="operateModel"></param>
        /// <returns></returns>
        public static bool UpdateSaleOutDatailListInfo(YWSaleOutModel grModel, ObservableCollection<YWSaleOutDetailModel> detailList, YWOperateRecordModel operateModel, int Type)
        {
            // Header, details, operation record and Type go out together; the bool from the
            // service is returned.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, bool>(client => client.UpdateSaleOutDatailListInfo(grModel, detailList, operateModel, Type));
        }

        /// <summary>
        /// [出仓明细]保存--确认出仓 8
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static bool SaveComfirmSaleOut(YWSaleOutModel grModel, YWOperateRecordModel operateModel)
        {
            // Confirms the sale-out by sending the model and operation record in one call.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, bool>(client => client.SaveComfirmSaleOut(grModel, operateModel));
        }

        /// <summary>
        /// 出仓单疮库修改--取消出仓 9
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static bool SaveCancleSaleOut(YWSaleOutModel grModel, YWOperateRecordModel operateModel)
        {
            // Cancels through SaveCancleSaleOut, with the operation record travelling alongside
            // the model.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, bool>(client => client.SaveCancleSaleOut(grModel, operateModel));
        }

        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="model"></param> 
        public static GoodsOutPrintModel GetGoodOutPrintData(YWSaleOutModel model, string hotelCode, string userId, StockTypeEnum changeType)
        {
            // Blanks hotelCode unless the printer source is "PMS", as the other model-based
            // print-data methods do.
            hotelCode = StockUsers.GetStockPrinter().Source != "PMS" ? "" : hotelCode;
            // Calls GetGoodOutPrintData on the sale-out service, which returns the same print
            // model type as GetCheckPrintData.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, GoodsOutPrintModel>(client => client.GetGoodOutPrintData(model, hotelCode, userId, changeType));
        }

        /// <summary>
        /// 查询出库详情
        /// </summary>
        /// <param name="sodModel"></param>
        /// <returns></returns>
        public static ObservableCollection<YWSaleOutDetailModel> SearchSaleOutDetailForList(YWSaleOutDetailModel sodModel)
        {
            // Sale-out detail rows come from IYWSaleOutDetailService and are wrapped for binding.
            return CommonServiceInvoke.Invoke<IYWSaleOutDetailService, List<YWSaleOutDetailModel>>(client => client.SearchSaleOutDetailForList(sodModel)).ToObservableCollection();
        }

        /// <summary>
        /// 出仓单疮库修改--确认入库查询单个10 
        /// </summary>
        /// <param name="sodModel"></param>
        /// <returns></returns>
        public static YWSaleOutDetailModel SearchSaleOutDetail(YWSaleOutDetailModel sodModel)
        {
            // Single detail lookup on the detail service.
            return CommonServiceInvoke.Invoke<IYWSaleOutDetailService, YWSaleOutDetailModel>(client => client.SearchSaleOutDetail(sodModel));
        }

        /// <summary>
        /// 出仓单疮库修改-添加 11
        /// </summary>
        /// <param name="sodModel"></param>
        /// <returns></returns>
        public static long SaveSaleOutDetail(YWSaleOutDetailModel sodModel)
        {
            // Adds one detail row and returns the long from the service.
            return CommonServiceInvoke.Invoke<IYWSaleOutDetailService, long>(client => client.SaveSaleOutDetail(sodModel));
        }

        /// <summary>
        /// 出仓单疮库修改-编辑 12
        /// </summary>
        /// <param name="sodModel"></param>
        /// <returns></returns>
        public static bool UpdateSaleOutDetail(YWSaleOutDetailModel sodModel)
        {
            // Updates one detail row and returns the service's bool.
            return CommonServiceInvoke.Invoke<IYWSaleOutDetailService, bool>(client => client.UpdateSaleOutDetail(sodModel));
        }
        #endregion

        #region 库存管理

        /// <summary>
        /// 商品分类查询
        /// </summary>
        /// <param name="gcModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsCategoryModel> SearchGoodsCategoryForList(GoodsCategoryModel gcModel)
        {
            // The goods-category List is converted for binding.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, List<GoodsCategoryModel>>(client => client.SearchGoodsCategoryForList(gcModel)).ToObservableCollection();
        }

        /// <summary>
        /// 商品分类物品和计量单位查询
        /// </summary>
        /// <param name="gciuModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsCategoryInfoUnitModel> SearchGoodsCategoryInfoUnitForList(GoodsCategoryInfoUnitModel gciuModel)
        {
            // Returns categories joined with goods and units from the category service, wrapped
            // for binding.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, List<GoodsCategoryInfoUnitModel>>(client => client.SearchGoodsCategoryInfoUnitForList(gciuModel)).ToObservableCollection();
        }

        /// <summary>
        /// 修改商品分类
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static string ModifyGoodsCategoryModel(GoodsCategoryModel grModel)
        {
            // Calls the same ModifyGoodsCategory contract method as the wrapper of that name
            // above, so either wrapper gives the same result.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, string>(client => client.ModifyGoodsCategory(grModel));
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        /// <param name="goodsStoreModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<StoreModel> SearchGoodsStoreForList(StoreModel goodsStoreModel, PageUtil pageUtil)
        {
            // Paged stock query built with the same DataPage repack.
            DataPage<StoreModel> data = new DataPage<StoreModel>();
            // The returned Page must be non-null, because its fields are read next.
            Page<StoreModel> list = CommonServiceInvoke.Invoke<IWGoodsStoreService, Page<StoreModel>>(client => client.SearchGoodsStoreForList(goodsStoreModel, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }
        /// <summary>
        /// 查询库存(供报表打印使用)
        /// </summary>
        /// <param name="goodsStoreModel"></param>
        /// <returns></returns>
        public static List<StoreModel> SearchGoodsStoreRptForList(StoreModel goodsStoreModel)
        {
            // Unpaged and unconverted, so the whole List returned by the service goes to the
            // report caller.
            return CommonServiceInvoke.Invoke<IWGoodsStoreService, List<StoreModel>>(client => client.SearchGoodsStoreRptForList(goodsStoreModel));
        }

        /// <summary>
        /// 库存明细查询
        /// </summary>
        /// <param name="goodsStoreModel"></param>
        /// <returns></returns>
        public static ObservableCollection<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel)
        {
            // Stock detail rows are returned as a bindable collection, not paged.
            return CommonServiceInvoke.Invoke<IWGoodsStoreService, List<StoreModel>>(client => client.SearchGoodsStoreDatailForList(goodsStoreModel)).ToObservableCollection();
        }

        /// <summary>
        /// 库存预警查询
        /// </summary>
        /// <param name="goodsWarning"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<GoodsWarningModel> SearchGoodsWaringForList(GoodsWarningModel goodsWarning, PageUtil pageUtil = null)
        {
            // pageUtil defaults to null here, as in SearchSupplierForList, and is forwarded as is.
            DataPage<GoodsWarningModel> data = new DataPage<GoodsWarningModel>();
            // The returned Page must be non-null, because its fields are read next.
            Page<GoodsWarningModel> list = CommonServiceInvoke.Invoke<IWGoodsStoreService, Page<GoodsWarningModel>>(client => client.SearchGoodsWaringForList(goodsWarning, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }
        #endregion

        #region 出入库记录

        /// <summary>
        /// 查询操作记录
        /// </summary>
        /// <param name="grModel"></param>
        /// <returns></returns>
        public static ObservableCollection<YWOperateRecordModel> SearchOperateRecordForList(YWOperateRecordModel grModel)
        {
            // The operation records come from IYWOperateRecordService and are wrapped for binding.
            return CommonServiceInvoke.Invoke<IYWOperateRecordService, List<YWOperateRecordModel>>(client => client.SearchOperateRecordForList(grModel)).ToObservableCollection();
        }

        /// <summary>
        /// 查询库存记录(出仓明细，盘点单)
        /// </summary>
        /// <param name="stockModel"></param>
        /// <returns></returns>
        public static ObservableCollection<YWStockRecordModel> SearchStockRecordForList(YWStockRecordModel stockModel)
        {
            // Stock record rows come back as a bindable collection.
            return CommonServiceInvoke.Invoke<IYWStockRecordService, List<YWStockRecordModel>>(client => client.SearchStockRecordForList(stockModel)).ToObservableCollection();
        }

        /// <summary>
        /// 添加调拨单库存
        /// </summary>
        /// <param name="allot"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool SaveAllotStockRecord(AllotModel allot, List<AllotDetailModel> list, string creater, int type, out string allotNo)
        {
            // A lambda cannot capture an out parameter, so a local takes the ref value inside the
            // lambda. It starts as "" because a ref argument must be definitely assigned.
            string allotNo2 = "";
            // The service may write the allot number into the captured local through ref while it
            // returns the bool.
            bool result = CommonServiceInvoke.Invoke<IYWStockRecordService, bool>(client => client.SaveAllotStockRecord(allot, list, creater, type, ref allotNo2));
            // Copies the number out after the call; if the service leaves it unchanged, the caller
            // gets "".
            allotNo = allotNo2;
            return result;
        }

        /// <summary>
        /// 确认入库操作
        /// </summary>
        /// <param name="stockRecord"></param>
        /// <returns></returns>
        public static string ReconfirmOperate(YWStockRecordModel stockRecord)
        {
            // Sends the stock record to ReconfirmOperate and returns its string result.
            return CommonServiceInvoke.Invoke<IYWStockRecordService, string>(client => client.ReconfirmOperate(stockRecord));
        }

        /// <summary>
        /// 供应商退货出库，减库存
        /// </summary>
        /// <param name="stockRecordList"></param>
        /// <param name="UserId"></param>
        /// <param name="goodsModel"></param>
        /// <returns></returns>
        public static ReturnModel SaveReturnGoodsSubtractStockRecord(ObservableCollection<YWReturnGoodsDetailModel> stockRecordList, string UserId, YWReturnGoodsModel goodsModel, YWOperateRecordModel operateModel)
        {
            // Goes to the return-goods service, not the stock-record service, even though this
            // method sits with the stock records.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, ReturnModel>(client => client.SaveReturnGoodsSubtractStockRecord(stockRecordList, UserId, goodsModel, operateModel));
        }

        /// <summary>
        /// 出仓出库
        /// </summary>
        /// <param name="stockRecordList"></param>
        /// <param name="UserId"></param>
        /// <param name="SelectAllSaleOut"></param>
        /// <returns></returns>
        public static ReturnModel SaveSaleOutSubtractStockRecord(ObservableCollection<YWSaleOutDetailModel> stockRecordList, string UserId, YWSaleOutModel SelectAllSaleOut, YWOperateRecordModel operateModel, int Type)
        {
            // Goes to the sale-out service with the details, user, header, operation record and
            // Type, and returns its ReturnModel whole.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, ReturnModel>(client => client.SaveSaleOutSubtractStockRecord(stockRecordList, UserId, SelectAllSaleOut, operateModel, Type));
        }

        /// <summary>
        /// 确认销售出库
        /// </summary>
        /// <param name="yWSaleOutModel"></param>
        /// <param name="OperateRecord"></param>
        /// <returns></returns>
        public static bool SaveComfirmSaleOutOperate(YWSaleOutModel yWSaleOutModel, YWOperateRecordModel OperateRecord)
        {
            // Confirms through SaveComfirmSaleOutOperate, which is a different contract method
            // from SaveComfirmSaleOut above.
            return CommonServiceInvoke.Invoke<IYWSaleOutService, bool>(client => client.SaveComfirmSaleOutOperate(yWSaleOutModel, OperateRecord));
        }

        /// <summary>
        /// 确认销售退货
        /// </summary>
        /// <param name="yWReturnGoods"></param>
        /// <param name="OperateRecord"></param>
        /// <returns></returns>
        public static bool SaveComfirmReturnGoodsOperate(YWReturnGoodsModel yWReturnGoods, YWOperateRecordModel OperateRecord)
        {
            // Confirms through SaveComfirmReturnGoodsOperate, separate from the
            // SaveComfirmReturnGoods call used by ComfirmReturnGoods.
            return CommonServiceInvoke.Invoke<IYWReturnGoodsService, bool>(client => client.SaveComfirmReturnGoodsOperate(yWReturnGoods, OperateRecord));
        }
        #endregion

        #region 变动记录表

        /// <summary>
        /// 查询库存记录（库存流水）
        /// </summary>
        /// <param name="allotModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YWStockRecordViewModel> SearchStockRecordViewForList(YWStockRecordViewModel allotModel, PageUtil pageUtil)
        {
            // Uses var but follows the same DataPage repack as the other paged queries.
            var data = new DataPage<YWStockRecordViewModel>();
            // The returned Page must be non-null, because its members are read next.
            var list = CommonServiceInvoke.Invoke<IYWStockRecordService, Page<YWStockRecordViewModel>>(client => client.SearchStockRecordViewForList(allotModel, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }
        #endregion

        #region 报表查询

        /// <summary>
        /// 查询酒店和二级分店
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSourceModel> SearchHotelAndSiteForList(BusinessSourceModel businessSite)
        {
            // Hotel and site rows come from the warehouse service and are wrapped for binding.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<BusinessSourceModel>>(client => client.SearchHotelAndSiteForList(businessSite)).ToObservableCollection();
        }

        /// <summary>
        /// 进仓单明细表
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static List<YWStockRecordViewModel> SelectInWarehouseDetailRpt(YWStockRecordViewModel businessSite)
        {
            // One of two overloads named SelectInWarehouseDetailRpt. Passing a
            // YWStockRecordViewModel picks this one, which calls the detail report.
            return CommonServiceInvoke.Invoke<IYWStockRecordService, List<YWStockRecordViewModel>>(client => client.SelectInWarehouseDetailRpt(businessSite));
        }

        /// <summary>
        /// 进仓单汇总表
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static List<InWarehouseSumModel> SelectInWarehouseDetailRpt(InWarehouseSumModel businessSite)
        {
            // Passing an InWarehouseSumModel picks this overload, which calls
            // SelectInWarehouseSumRpt even though the wrapper shares the detail method's name.
            return CommonServiceInvoke.Invoke<IYWStockRecordService, List<InWarehouseSumModel>>(client => client.SelectInWarehouseSumRpt(businessSite));
        }

        /// <summary>
        /// 仓库物品明细表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YWStockRecordViewModel> SelectStoreHouseDetailRpt(YWStockRecordViewModel model)
        {
            // Report rows are returned as a plain List, not converted.
            return CommonServiceInvoke.Invoke<IYWStockRecordService, List<YWStockRecordViewModel>>(client => client.SelectStoreHouseDetailRpt(model));
        }

        /// <summary>
        /// 仓库物品汇总表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<StoreHouseSummaryModel> SelectStoreHouseSummaryRpt(StoreHouseSummaryModel model)
        {
            // Summary report rows are returned as a plain List from the stock-record service.
            return CommonServiceInvoke.Invoke<IYWStockRecordService, List<StoreHouseSummaryModel>>(client => client.SelectStoreHouseSummaryRpt(model));
        }


        #endregion

        /// <summary>
        /// 查询系统设置
        /// </summary>
        /// <param name="sysConstant"></param>
        /// <returns></returns>
        public static List<THSysConstant> SearchHSysConstant(THSysConstant sysConstant)
        {
            // Calls LS_SearchHSysConstants on ISysConstantService and returns the List unchanged.
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.LS_SearchHSysConstants(sysConstant));
        }

        #region 打印记录

        /// <summary>
        /// 保存打印记录(后台打印使用)
        /// </summary>
        /// <param name="PrintHistory"></param>
        /// <param name="PrintRelatedList"></param>
        /// <returns></returns>
        public static bool SavePrintHistoryInfo(THPrintHistory PrintHistory, List<THBillRelated> PrintRelatedList)
        {
            // History and related-bill rows are sent together in one call to SaveBillPrintInfo.
            return CommonServiceInvoke.Invoke<IHPrintHistoryService, bool>(client => client.SaveBillPrintInfo(PrintHistory, PrintRelatedList));
        }

        /// <summary>
        /// 保存打印记录
        /// </summary>
        /// <param name="PrintHistory"></param>
        /// <param name="PrintRelatedList"></param>
        /// <returns></returns>
        public static bool SaveCYPrintHistoryInfo(YPFrontPrintHistoryModel PrintHistory, List<YPFrontPrintRelatedModel> PrintRelatedList)
        {
            // Uses IWStockPrintHistoryService and AddStockPrintHistory, a different contract and
            // model from SavePrintHistoryInfo.
            return CommonServiceInvoke.Invoke<IWStockPrintHistoryService, bool>(client => client.AddStockPrintHistory(PrintHistory, PrintRelatedList));
        }
        #endregion

        #region 用户权限

        /// <summary>
        /// 验证用户权限
        /// </summary>
        public static bool UserAuthority(string userid, string code)
        {
            // The user ID and code go to the warehouse service, and its bool is returned
            // unchanged.
            return CommonServiceInvoke.Invoke<IWWarehouseService, bool>(client => client.UserAuthority(userid, code));
        }
        #endregion

        #region 领用出仓管理

        /// <summary>
        /// 领用出仓信息查询
        /// </summary>
        /// <param name="drawingOutWarehouse"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<DrawingOutWarehouseModel> SearchDrawingOutWarehouseForList(DrawingOutWarehouseModel drawingOutWarehouse, PageUtil pageUtil)
        {
            // Paged drawing-out query built with the same DataPage repack.
            DataPage<DrawingOutWarehouseModel> data = new DataPage<DrawingOutWarehouseModel>();
            // The returned Page must be non-null, because its fields are read next.
            Page<DrawingOutWarehouseModel> list = CommonServiceInvoke.Invoke<IYWDrawingOutService, Page<DrawingOutWarehouseModel>>(client => client.SearchDrawingOutWarehouseForList(drawingOutWarehouse, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// 添加领用出仓信息和明细
        /// </summary>
        /// <param name="darwingOutWarehouse"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static ReturnModel AddDrawingOutWarehouse(DrawingOutWarehouseModel darwingOutWarehouse, List<DrawingOutDetailModel> detailList, int savetype)
        {
            // Unlike AddEnterWarehouse, this add returns the service's ReturnModel rather than a
            // string.
            return CommonServiceInvoke.Invoke<IYWDrawingOutService, ReturnModel>(client => client.AddDrawingOutWarehouse(darwingOutWarehouse, detailList, savetype));
        }

        /// <summary>
        /// 更新领用出仓表信息表
        /// </summary>
        /// <param name="darwingOutWarehouse"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static string EditDrawingOutWarehouse(DrawingOutWarehouseModel darwingOutWarehouse, List<DrawingOutDetailModel> detailList, int savetype)
        {
            // The edit still returns a string, even though the matching add returns a ReturnModel.
            return CommonServiceInvoke.Invoke<IYWDrawingOutService, string>(client => client.EditDrawingOutWarehouse(darwingOutWarehouse, detailList, savetype));
        }

        /// <summary>
        /// 删除领用出仓信息表
        /// </summary>
        /// <param name="darwingOutWarehouse"></param>
        /// <returns></returns>
        public static bool DeleteDrawingOutWarehouse(DrawingOutWarehouseModel darwingOutWarehouse)
        {
            // Only the header model is sent, and the bool is returned unchanged.
            return CommonServiceInvoke.Invoke<IYWDrawingOutService, bool>(client => client.DeleteDrawingOutWarehouse(darwingOutWarehouse));
        }

        /// <summary>
        /// 获取领用出仓打印数据
        /// </summary>
        /// <param name="drawingOutWarehouse"></param>
        public static DrawingOutPrintModel GetDrawingOutWarePrintData(DrawingOutWarehouseModel drawingOutWarehouse)
        {
            // Takes the whole model and reads no printer source, unlike the enter-warehouse and
            // adjust print-data methods.
            return CommonServiceInvoke.Invoke<IYWDrawingOutService, DrawingOutPrintModel>(client => client.GetDrawingOutWarePrintData(drawingOutWarehouse));
        }

        /// <summary>
        /// 获取领用出仓明细
        /// </summary>
        /// <param name="drawingOutDetailModel"></param>
        public static List<DrawingOutDetailModel> SearchDrawingOutWarehouseDetailForList(DrawingOutDetailModel drawingOutDetailModel)
        {
            // Detail rows come from IYWDrawingOutWarehouseDetailService as a plain List, not
            // converted.
            return CommonServiceInvoke.Invoke<IYWDrawingOutWarehouseDetailService, List<DrawingOutDetailModel>>(client => client.SearchDrawingOutWarehouseDetailForList(drawingOutDetailModel));
        }

        /// <summary>
        /// 领用出仓确认
        /// </summary>
        /// <param name="drawingOutWarehouse"></param>
        /// <returns></returns>
        public static string SaveConfirm(DrawingOutWarehouseModel drawingOutWarehouse)
        {
            // Sends the drawing-out model to SaveConfirm and returns its string.
            return CommonServiceInvoke.Invoke<IYWDrawingOutService, string>(client => client.SaveConfirm(drawingOutWarehouse));
        }
        #endregion

        #region 部门管理

        /// <summary>
        /// 通过门店查部门
        /// </summary>
        /// <param name="departMentInfoModel"></param>
        /// <returns></returns>
        public static ObservableCollection<DepartMentInfoModel> SearchDepartmentList(DepartMentInfoModel departMentInfoModel)
        {
            // Department rows are fetched through the warehouse service and wrapped for binding.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<DepartMentInfoModel>>(client => client.SearchDepartmentList(departMentInfoModel)).ToObservableCollection();
        }

        #endregion

        /// <summary>
        /// 查询仓库管理员信息
        /// </summary>
        /// <param name="warehouseManager"></param>
        /// <returns></returns>
        public static ObservableCollection<WarehouseManagerModel> SearchWarehouseManagerForList(WarehouseManagerModel warehouseManager)
        {
            // Warehouse manager rows are wrapped for binding.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<WarehouseManagerModel>>(client => client.SearchWarehouseManagerForList(warehouseManager)).ToObservableCollection();
        }

        /// <summary>
        /// 查询员工信息列表
        /// </summary>
        /// <param name="stockUser"></param>
        /// <returns></returns>
        public static ObservableCollection<StockUser> SearchStockUserList(StockUser stockUser)
        {
            // StockUser rows come from the warehouse service and are wrapped for binding.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<StockUser>>(client => client.SearchStockUserList(stockUser)).ToObservableCollection();
        }

        #region 应付账款管理

        /// <summary>
        /// 查询应付款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<PayablesDocumentItem> SearchPayablesDocuments(PayablesDocumentItem model)
        {
            // Returns the payables List from ICashflowManagementService unchanged.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, List<PayablesDocumentItem>>(client => client.SearchPayablesDocumentForList(model));
        }

        /// <summary>
        /// 查询期初应付账款
        /// </summary>
        /// <param name="model"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static Page<OpenningPayablesModel> SearchOpeningPayableForPage(OpenningPayablesModel model, PageUtil page)
        {
            // Returns the service's Page itself rather than a DataPage, so callers read List and
            // pageUtil directly and convert them if they bind.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, Page<OpenningPayablesModel>>(client => client.SearchOpeningPayableForPage(model, page));
        }

        /// <summary>
        /// 查询供应商的账款
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static Page<PayablesItem> SearchPayableForPage(PayablesItem model, PageUtil page)
        {
            // Also returns a raw Page, as the other cash-flow paged queries in this group do.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, Page<PayablesItem>>(client => client.SearchPayableForPage(model, page));
        }

        /// <summary>
        /// 查询付款执行情况
        /// </summary>
        /// <param name="model"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static Page<PaymentRegistrationModel> SearchPaymentRegistrationForPage(PaymentRegistrationModel model, PageUtil page)
        {
            // Raw Page of payment registrations, returned without conversion.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, Page<PaymentRegistrationModel>>(client => client.SearchPaymentRegistrationForPage(model, page));
        }
        /// <summary>
        /// 查询应付单支付明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IEnumerable<PaymentDetail> SearchPaymentDetailForList(PaymentDetail model)
        {
            // The result is typed IEnumerable and passed through exactly as the service returned
            // it.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, IEnumerable<PaymentDetail>>(client => client.SearchPaymentDetailForList(model));
        }

        /// <summary>
        /// 出纳登记的付款操作
        /// </summary>
        /// <param name="action">付款操作对象</param>
        /// <returns>执行成功时返回空白字符串，否则值为错误详情</returns>
        internal static string PayAction(PayActionModel action)
        {
            // Internal, so only code in the same assembly can send a payment action.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, string>(client => client.PayAction(action));
        }

        /// <summary>
        /// 撤销付款操作
        /// </summary>
        /// <param name="model">付款登记对象</param>
        /// <returns>执行成功时返回空白字符串，否则值为错误详情</returns>
        internal static string UndoPayAction(PaymentRegistrationModel model)
        {
            // Internal like PayAction; it sends the registration model to UndoPayAction.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, string>(client => client.UndoPayAction(model));
        }
        /// <summary>
        /// 查询应付期初数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YWPayables> SearchPayablesForList(YWPayables model)
        {
            // Calls SearchYWPayablesForList and returns the List unchanged.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, List<YWPayables>>(client => client.SearchYWPayablesForList(model));
        }
        /// <summary>
        /// 期初应付款添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddPayables(YWPayables model)
        {
            // Calls AddYWPayables and returns its string result.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, string>(client => client.AddYWPayables(model));
        }
        /// <summary>
        /// 期初应付账款编辑
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string UpdatePayables(YWPayables model)
        {
            // Calls UpdateYWPayables and returns its string result.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, string>(client => client.UpdateYWPayables(model));
        }
        /// <summary>
        /// 期初应付账款删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string RemovePayables(YWPayables model)
        {
            // The wrapper is named Remove and calls RemoveYWPayables, returning its string.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, string>(client => client.RemoveYWPayables(model));
        }
        /// <summary>
        /// 应付账款列表
        /// </summary>
        /// <param name="payablesItem"></param>
        /// <returns></returns>
        public static List<InStockDetailsModel> SearchInStockDetailsForList(PayablesItem payablesItem)
        {
            // Takes a PayablesItem but returns InStockDetailsModel rows, as the contract method
            // defines.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, List<InStockDetailsModel>>(client => client.SearchInStockDetailsForList(payablesItem));
        }
        /// <summary>
        /// 查询应付账款情况
        /// </summary>
        /// <param name="payablesBalanceRpt"></param>
        /// <returns></returns>
        public static List<PayablesBalanceRptModel> SearchPayablesBalanceRptForList(PayablesBalanceRptModel payablesBalanceRpt)
        {
            // Balance report rows are returned as a plain List.
            return CommonServiceInvoke.Invoke<ICashflowManagementService, List<PayablesBalanceRptModel>>(client => client.SearchPayablesBalanceRptForList(payablesBalanceRpt));
        }

        #endregion

        #region 参数设置

        /// <summary>
        /// 查询所有记录(系统参数设置使用)
        /// </summary>
        /// <param name="sysPara"></param>
        /// <returns></returns>
        public static List<StockSysParaModel> SearchSysParameterForList(StockSysParaModel sysPara)
        {
            // The wrapper is named ForList but calls the contract's SearchSysParameter, and the
            // List is returned unchanged.
            return CommonServiceInvoke.Invoke<IWSysParameterService, List<StockSysParaModel>>(client => client.SearchSysParameter(sysPara));
        }

        /// <summary>
        /// 保存系统配置
        /// </summary>
        /// <param name="stockSysParaModels"></param>
        /// <returns></returns>
        public static string BatchUpdateSysParameter(List<StockSysParaModel> stockSysParaModels)
        {
            // All parameter models go to the service in one list and one call.
            return CommonServiceInvoke.Invoke<IWSysParameterService, string>(client => client.BatchUpdateSysParameter(stockSysParaModels));
        }
        #endregion

        #region 期初库存

        /// <summary>
        /// 查询期初库存信息
        /// </summary>
        /// <param name="opentingStockModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<OpentingStockModel> SearchOpentingStockForList(OpentingStockModel opentingStockModel, PageUtil pageUtil)
        {
            // Paged opening-stock query built with the same DataPage repack.
            DataPage<OpentingStockModel> data = new DataPage<OpentingStockModel>();
            // The returned Page must be non-null, because its fields are read next.
            Page<OpentingStockModel> list = CommonServiceInvoke.Invoke<IYWOpentingStockService, Page<OpentingStockModel>>(client => client.SearchOpentingStockForList(opentingStockModel, pageUtil));
            // The list is converted for binding.
            data.List = list.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = list.pageUtil;
            return data;
        }

        /// <summary>
        /// 添加期初库存信息和明细
        /// </summary>
        /// <param name="opentingStockModel"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static string AddOpentingStock(OpentingStockModel opentingStockModel, List<OpentingStockDetailModel> detailList)
        {
            // Header and detail rows go out in one call; unlike the enter-warehouse add, there is
            // no save-type argument.
            return CommonServiceInvoke.Invoke<IYWOpentingStockService, string>(client => client.AddOpentingStock(opentingStockModel, detailList));
        }

        /// <summary>
        /// 更新期初库存信息表
        /// </summary>
        /// <param name="opentingStockModel"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public static string EditOpentingStock(OpentingStockModel opentingStockModel, List<OpentingStockDetailModel> detailList)
        {
            // Same shape as AddOpentingStock but bound to EditOpentingStock.
            return CommonServiceInvoke.Invoke<IYWOpentingStockService, string>(client => client.EditOpentingStock(opentingStockModel, detailList));
        }

        /// <summary>
        /// 删除期初库存信息表
        /// </summary>
        /// <param name="opentingStockModel"></param>
        /// <returns></returns>
        public static string DeleteOpentingStock(OpentingStockModel opentingStockModel)
        {
            // The delete returns a string from the service.
            return CommonServiceInvoke.Invoke<IYWOpentingStockService, string>(client => client.DeleteOpentingStock(opentingStockModel));
        }

        /// <summary>
        /// 查询期初库存明细
        /// </summary>
        /// <param name="opentingStockDetail"></param>
        /// <returns></returns>
        public static List<OpentingStockDetailModel> SearchOpentingDetalList(OpentingStockDetailModel opentingStockDetail)
        {
            // Calls the contract method SearchEnterWarehouseDetailForList on
            // IYWOpentingStockDetailService with the opening-stock detail model.
            return CommonServiceInvoke.Invoke<IYWOpentingStockDetailService, List<OpentingStockDetailModel>>(client => client.SearchEnterWarehouseDetailForList(opentingStockDetail));
        }
        #endregion

        #region 商品保质期预警
        /// <summary>
        /// 商品保质期预警
        /// </summary>
        /// <param name="expirationWarning"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<ExpirationWarningModel> SearchExpirationWarningForList(ExpirationWarningModel expirationWarning, PageUtil pageUtil = null)
        {
            // pageUtil defaults to null and is forwarded as is, as in the other optional-page
            // queries.
            DataPage<ExpirationWarningModel> data = new DataPage<ExpirationWarningModel>();
            // The query runs on the enter-warehouse detail service, and the returned Page must be
            // non-null.
            Page<ExpirationWarningModel> page = CommonServiceInvoke.Invoke<IYWEnterWarehouseDetailService, Page<ExpirationWarningModel>>(client => client.SearchExpirationWarningForList(expirationWarning, pageUtil));
            // The list is converted for binding.
            data.List = page.List.ToObservableCollection();
            // Copies back the paging state that the service returned.
            data.PageUtil = page.pageUtil;
            return data;
        }

        /// <summary>
        /// 获取期初库存仓库列表
        /// </summary>
        /// <param name="opentingStockModel"></param>
        /// <param name="warehousesList"></param>
        /// <returns></returns>
        public static List<WarehouseModel> GetOpengtingWarehouseList(OpentingStockModel opentingStockModel, List<WarehouseModel> warehousesList)
        {
            // Both the filter model and the caller's warehouse list are sent, and the List from
            // the service is returned.
            return CommonServiceInvoke.Invoke<IYWOpentingStockService, List<WarehouseModel>>(client => client.GetOpengtingWarehouseList(opentingStockModel, warehousesList));
        }
        #endregion

        #region 统计分析

        /// <summary>
        /// 查询物品不相同的出入库情况
        /// </summary>
        /// <param name="goodsStockInOut"></param>
        /// <returns></returns>
        public static List<GoodsStockInOutModel> SearchGoodsStockInOutForList(GoodsStockInOutModel goodsStockInOut)
        {
            // In/out statistics come from the goods-store service as a plain List.
            return CommonServiceInvoke.Invoke<IWGoodsStoreService, List<GoodsStockInOutModel>>(client => client.SearchGoodsStockInOutForList(goodsStockInOut));
        }
        /// <summary>
        /// 商品销售成本分析
        /// </summary>
        /// <param name="goodsSaleCostAnalyze"></param>
        /// <returns></returns>
        public static List<GoodsSaleCostAnalyzeModel> SearchGoodsSaleCostAnalyzeForList(GoodsSaleCostAnalyzeModel goodsSaleCostAnalyze)
        {
            // Cost analysis rows come from the sale-out detail service.
            return CommonServiceInvoke.Invoke<IYWSaleOutDetailService, List<GoodsSaleCostAnalyzeModel>>(client => client.SearchGoodsSaleCostAnalyzeForList(goodsSaleCostAnalyze));
        }
        /// <summary>
        /// 查询商品明细
        /// </summary>
        /// <param name="goodsSaleCostAnalyzeDetail"></param>
        /// <returns></returns>
        public static List<GoodsSaleCostAnalyzeDetailModel> SearchGoodsSaleCostAnalyzeDetailForList(GoodsSaleCostAnalyzeDetailModel goodsSaleCostAnalyzeDetail)
        {
            // Detail rows for the cost analysis come from the same sale-out detail service.
            return CommonServiceInvoke.Invoke<IYWSaleOutDetailService, List<GoodsSaleCostAnalyzeDetailModel>>(client => client.SearchGoodsSaleCostAnalyzeDetailForList(goodsSaleCostAnalyzeDetail));
        }

        /// <summary>
        /// 查询物品当天进仓的价格变动情况
        /// </summary>
        /// <param name="goodsInPriceChange"></param>
        /// <returns></returns>
        public static List<GoodsInPriceChangeModel> SearchInPriceChangeForList(GoodsInPriceChangeModel goodsInPriceChange)
        {
            // Price-change rows come from the enter-warehouse detail service as a plain List.
            return CommonServiceInvoke.Invoke<IYWEnterWarehouseDetailService, List<GoodsInPriceChangeModel>>(client => client.SearchInPriceChangeForList(goodsInPriceChange));
        }
        #endregion
    }
}
