/*
 * Every method here wraps a call to a remote service contract for the dining, member, stock,
 * hotel, billing and cost-card domains. Each method names a contract type as the first generic
 * argument of CommonServiceInvoke.Invoke and passes a lambda that calls one operation on the
 * client it receives. The caller's arguments are captured by that lambda. The reply then takes one
 * of four paths: it is returned as is, converted to an ObservableCollection for data binding,
 * repacked from a service Page into a DataPage, or mapped from a numeric code to a status
 * constant. The class keeps no state, so the methods need no setup and no call order; only
 * SearchMPromotionrule combines two other methods of this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CY.Contracts.Dining;
using ALMERO.SvcModel.Dining;
using System.Collections.ObjectModel;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models;
using ALMERO.SvcModel.Food;
using CY.Contracts.Food;
using Print.Contracts;
using ALMERO.SvcModel.PageSplit;
using StockModels;
using StockContracts;
using StockModels.ModelSet;
using StockContracts.ContractsSet;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using CY.Contracts.Member;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Contracts.Common;
using CY.Contracts.Order;
using ALMERO.SvcModel.User;
using ALMERO.Common;
using ALMERO.SvcModel.Billing;
using CY.Contracts.Billing;
using MELREVIO.Server.Contracts.Market;
using MELREVIO.Server.Models.Market;
using CY.Contracts.Marketing;
using ALMERO.SvcModel.Marketing;
using MELREVIO.Server.Contracts.Sms;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.PelleRia;
using CY.Contracts.PelleRia;
using ALMERO.SvcModel.CostCard;
using CY.Contracts.CostCard;

namespace ALMERO.Services.ServiceConnect
{
    /// <summary>
    /// The class has no fields, and every member is static. A call never depends on an earlier
    /// call, and two calls share nothing but whatever CommonServiceInvoke does internally.
    /// </summary>
    public class SysConnect
    {
        #region IDBusinessSiteService 营业网点服务接口

        /// <summary>
        /// Sends the site model and the acting user's id to
        /// IDBusinessSiteService.RecordBusinessSite and returns its string reply unchanged. Both
        /// values are captured by the lambda and passed through as given; this wrapper does not
        /// check them for null.
        /// </summary>
        public static string RecordBusinessSite(BusinessSiteInfoModel businessSite, string UserId)
        {
            // The second generic argument fixes the lambda's return type, so it must match the
            // contract method's return type exactly, here string.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, string>(client =>
            {
                return client.RecordBusinessSite(businessSite, UserId);
            });
        }

        /// <summary>
        /// Gets the site list from SearchBusinessSiteForList and converts it with
        /// ToObservableCollection. The returned collection can be bound directly to a list view
        /// that reacts to later Add or Remove calls.
        /// </summary>
        public static ObservableCollection<BusinessSiteInfoModel> SearchBusinessSite(BusinessSiteInfoModel businessSite)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<BusinessSiteInfoModel>>(client =>
            {
                return client.SearchBusinessSiteForList(businessSite);
            }).ToObservableCollection();
        }

        /// <summary>
        /// Passes the model to UpdateBusinessSiteByState and returns its bool result as is. No
        /// status constant is involved, unlike the batch methods in this class.
        /// </summary>
        public static bool UpdateBusinessSiteByState(BusinessSiteInfoModel model)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, bool>(client =>
            {
                return client.UpdateBusinessSiteByState(model);
            });
        }
        
        #endregion

        #region IDCashierShiftService 收银班次服务

        /// <summary>
        /// Cashier shift search follows the same list-to-ObservableCollection pattern. The filter
        /// model is passed unchanged to SearchCashierShiftForList.
        /// </summary>
        public static ObservableCollection<CashierShiftModel> SearchCashierShift(CashierShiftModel cashierShift)
        {
            return CommonServiceInvoke.Invoke<IDCashierShiftService, List<CashierShiftModel>>(client =>
            {
                return client.SearchCashierShiftForList(cashierShift);
            }).ToObservableCollection();
        }

        /// <summary>
        /// Returns the string reply of AddCashierShift directly. The meaning of that string is
        /// decided by the service, not here.
        /// </summary>
        public static string AddCashierShift(CashierShiftModel cashierShift)
        {
            return CommonServiceInvoke.Invoke<IDCashierShiftService, string>(client =>
            {
                return client.AddCashierShift(cashierShift);
            });
        }

        /// <summary>
        /// Modify mirrors Add: it uses the same contract and the same string return, and the only
        /// difference is the client operation called.
        /// </summary>
        public static string ModifyCashierShift(CashierShiftModel cashierShift)
        {
            return CommonServiceInvoke.Invoke<IDCashierShiftService, string>(client =>
            {
                return client.ModifyCashierShift(cashierShift);
            });
        }

        /// <summary>
        /// Delete returns a bool instead of a string, so callers of the shift methods must handle
        /// two result styles: string for add and modify, bool for delete.
        /// </summary>
        public static bool DeleteCashierShift(CashierShiftModel cashierShift)
        {
            return CommonServiceInvoke.Invoke<IDCashierShiftService, bool>(client =>
            {
                return client.DeleteCashierShift(cashierShift);
            });

        }
        #endregion

        #region IDReasonRemarkService 原因备注服务

        /// <summary>
        /// Reason remark search forwards the filter to SearchReasonRemarkForList. The client method
        /// name carries a ForList suffix that the wrapper name drops.
        /// </summary>
        public static ObservableCollection<ReasonRemarkModel> SearchReasonRemark(ReasonRemarkModel reasonRemark)
        {
            return CommonServiceInvoke.Invoke<IDReasonRemarkService, List<ReasonRemarkModel>>(client =>
            {
                return client.SearchReasonRemarkForList(reasonRemark);
            }).ToObservableCollection();
        }

        /// <summary>
        /// Returns the add operation's string reply unchanged.
        /// </summary>
        public static string AddReasonRemark(ReasonRemarkModel reasonRemark)
        {
            return CommonServiceInvoke.Invoke<IDReasonRemarkService, string>(client =>
            {
                return client.AddReasonRemark(reasonRemark);
            });
        }

        /// <summary>
        /// Returns the modify operation's string reply unchanged.
        /// </summary>
        public static string ModifyReasonRemark(ReasonRemarkModel reasonRemark)
        {
            return CommonServiceInvoke.Invoke<IDReasonRemarkService, string>(client =>
            {
                return client.ModifyReasonRemark(reasonRemark);
            });
        }

        /// <summary>
        /// Returns the delete operation's bool reply unchanged, with the same string/bool split as
        /// the cashier shift methods.
        /// </summary>
        public static bool DeleteReasonRemark(ReasonRemarkModel reasonRemark)
        {
            return CommonServiceInvoke.Invoke<IDReasonRemarkService, bool>(client =>
            {
                return client.DeleteReasonRemark(reasonRemark);
            });
        }
        #endregion

        #region IDSysParameterService 系统参数服务

        /// <summary>
        /// Unlike most search wrappers, this one calls a client method with the same name,
        /// SearchSysParameter, and wraps its list in an ObservableCollection.
        /// </summary>
        public static ObservableCollection<SysParaModel> SearchSysParameter(SysParaModel sysPara)
        {
            return CommonServiceInvoke.Invoke<IDSysParameterService, List<SysParaModel>>(client =>
            {
                return client.SearchSysParameter(sysPara);
            }).ToObservableCollection();
        }
        //批量修改系统参数
        public static string BatchUpdateParameter(List<SysParaModel> sysParaList)
        {
            // The service returns a long rather than a status string. The lines below turn that
            // number into one of two constants for the caller.
            var result = CommonServiceInvoke.Invoke<IDSysParameterService, long >(client =>
            {
                return client.BatchUpdateSysParameter(sysParaList); 
            });
            // Any positive value maps to SUCCESS, while zero and every negative value map to
            // Failure. For example, 4 gives SUCCESS and both 0 and -3 give Failure, so a caller
            // cannot tell a zero result from a negative code.
            if (result > 0)
            {
                return Constants.SUCCESS;
            }
            else
            {
                return Constants.Failure;
            }
        }
        #endregion

        #region 服务接口：3.3.1. 台位服务接口

        /// <summary>
        /// Queries base table information through IDTableService.SelectBaseTableInfo and wraps the
        /// list. This is the same contract that the table CRUD methods further down use.
        /// </summary>
        public static ObservableCollection<TableModel> SelectBaseTableInfo(TableModel table)
        {
            return CommonServiceInvoke.Invoke<IDTableService, List<TableModel>>(client =>
            {
                return client.SelectBaseTableInfo(table);
            }).ToObservableCollection();
        }
        #endregion

        #region 小程序二维码服务

        /// <summary>
        /// Mini-program codes are fetched through IDBusinessSiteService, not a table or marketing
        /// contract. The int type selector and the data list are passed through without checks.
        /// </summary>
        public static ObservableCollection<MiniProgramCode> DownLoadMiniProgramCode(List<MiniProgramDataModel> miniData, int type)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<MiniProgramCode>>(client =>
            {
                return client.DownLoadMiniProgramCode(miniData, type);
            }).ToObservableCollection();
        }


        #endregion
        
        #region IFDishTypeService 菜品类型服务
        /// <summary>
        /// Dish type search wraps the SearchDishTypeForList result in an ObservableCollection.
        /// </summary>
        public static ObservableCollection<DishTypeModel> SearchDishType(DishTypeModel dishType)
        { 
            return CommonServiceInvoke.Invoke<IFDishTypeService, List<DishTypeModel>>(client =>
            {
                return client.SearchDishTypeForList(dishType);
            }).ToObservableCollection();
        }
        /// <summary>
        /// Returns the add reply string unchanged.
        /// </summary>
        public static string AddDishType(DishTypeModel dishType)
        {
            return CommonServiceInvoke.Invoke<IFDishTypeService, string>(client =>
            {
                return client.AddDishType(dishType);
            });
        }
        /// <summary>
        /// Returns the modify reply string unchanged.
        /// </summary>
        public static string ModifyDishType(DishTypeModel dishType)
        {
            return CommonServiceInvoke.Invoke<IFDishTypeService, string>(client =>
            {
                return client.ModifyDishType(dishType);
            });
        }
        /// <summary>
        /// Unlike most delete wrappers in this class, DeleteDishType returns the service's string
        /// rather than a bool.
        /// </summary>
        public static string DeleteDishType(DishTypeModel dishType)
        {
            return CommonServiceInvoke.Invoke<IFDishTypeService, string>(client =>
            {
                return client.DeleteDishType(dishType);
            });
        }
        #endregion

        #region IFDishUnitService菜品单位主体服务

        #region 查询菜品单位
        /// <summary>
        /// 查询菜品单位
        /// </summary>
        /// <param name="dishUnit">菜品单位模型</param>
        public static ObservableCollection<DishUnitModel> SearchDishUnit(DishUnitModel dishUnit)
        {
            // Forwards the unit filter to IFDishUnitService.SearchDishUnit and converts the list
            // for binding.
            return CommonServiceInvoke.Invoke<IFDishUnitService, List<DishUnitModel>>(client =>
            {
                return client.SearchDishUnit(dishUnit);
            }).ToObservableCollection();
        }
        #endregion

        #region 编辑菜品单位
        /// <summary>
        /// 编辑菜品单位
        /// </summary>
        /// <param name="dishUnit">菜品单位模型</param>
        public static string EditDishUnit(DishUnitModel dishUnit)
        {
            // A single EditDishUnit call handles editing, and its string reply is returned
            // unchanged. This contract has no separate add or delete wrapper here.
            return CommonServiceInvoke.Invoke<IFDishUnitService, string>(client =>
            {
                return client.EditDishUnit(dishUnit);
            });
        }
        #endregion

        #endregion

        #region IFRequiredDishService必点菜主体服务接口

        #region 查询必点菜列表
        /// <summary>
        /// 查询必点菜列表
        /// </summary>
        /// <param name="requiredDish"></param>
        /// <returns></returns>
        public static ObservableCollection<RequiredDishModel> SearchRequiredDish(RequiredDishModel requiredDish)
        {
            // Required-dish search calls SearchRequiredDishForList and wraps the list in an
            // ObservableCollection.
            return CommonServiceInvoke.Invoke<IFRequiredDishService, List<RequiredDishModel>>(client =>
            {
                return client.SearchRequiredDishForList(requiredDish);
            }).ToObservableCollection();
        }
        #endregion

        #region 添加必点菜
        /// <summary>
        /// 添加必点菜
        /// </summary>
        /// <param name="requiredDish"></param>
        /// <returns></returns>
        public static string AddRequiredDish(RequiredDishModel requiredDish)
        {
            // Returns the string reply of AddRequiredDish unchanged.
            return CommonServiceInvoke.Invoke<IFRequiredDishService, string>(client =>
            {
                return client.AddRequiredDish(requiredDish);
            });
        }
        #endregion

        #region 编辑必点菜
        /// <summary>
        /// 编辑必点菜
        /// </summary>
        /// <param name="requiredDish"></param>
        /// <returns></returns>
        public static string EditRequiredDish(RequiredDishModel requiredDish)
        {
            // Returns the string reply of EditRequiredDish unchanged.
            return CommonServiceInvoke.Invoke<IFRequiredDishService, string>(client =>
            {
                return client.EditRequiredDish(requiredDish);
            });
        }
        #endregion

        #region 删除必点菜
        /// <summary>
        /// 删除必点菜
        /// </summary>
        /// <param name="requiredDish"></param>
        /// <returns></returns>
        public static bool DeleteRequiredDish(RequiredDishModel requiredDish)
        {
            // Returns the service's bool from DeleteRequiredDish.
            return CommonServiceInvoke.Invoke<IFRequiredDishService, bool>(client =>
            {
                return client.DeleteRequiredDish(requiredDish);
            });
        }
        #endregion

        #region 启用禁用必点菜
        /// <summary>
        /// 启用禁用必点菜
        /// </summary>
        /// <param name="requiredDish"></param>
        /// <returns></returns>
        public static bool UpdateDishByIsEnable(RequiredDishModel requiredDish)
        {
            // The enable or disable state travels inside the passed model. This wrapper only
            // forwards it to UpdateDishByIsEnable and returns the bool.
            return CommonServiceInvoke.Invoke<IFRequiredDishService, bool>(client =>
            {
                return client.UpdateDishByIsEnable(requiredDish);
            });
        }
        #endregion

        #endregion

        #region 菜品主体服务接口
        /// <summary>
        /// 查询菜品
        /// </summary>
        /// <param name="dish"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<DishModel> SearchDish(DishModel dish,PageUtil pageUtil)
        {
            // The service returns a Page<DishModel> that holds the rows and paging data. The
            // following lines copy it into a DataPage, the shape the callers use.
            var p = CommonServiceInvoke.Invoke<IFDishService, Page<DishModel>>(client =>
             {
                 return client.SearchDishForList(dish,pageUtil);
             });
            // p is dereferenced here without a null check, so the service call must return a page
            // object for this method to complete.
            DataPage<DishModel> t = new DataPage<DishModel>();
            t.PageUtil = p.pageUtil;//页码信息。
            // Only the row list is converted to an ObservableCollection; PageUtil is assigned as
            // is from p.pageUtil. With a 20-row page, the DataPage holds those 20 rows plus the
            // same paging object.
            t.List = p.List.ToObservableCollection();//数据。
            return t;
        }
        /// <summary>
        /// 根据菜品名称和类型或IsPinYinCode=True时，根据菜品拼音码,查询菜品信息,查询菜品桌位信息
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static ObservableCollection<SelectDishInfoModel> SelectDishTable(DishModel dish)
        {
            // Passes the dish filter to SelectDishTable and returns SelectDishInfoModel rows, a
            // different element type from the DishModel filter, wrapped for binding.
            return CommonServiceInvoke.Invoke<IFDishService, List<SelectDishInfoModel>>(client =>
            {
                return client.SelectDishTable(dish);
            }).ToObservableCollection();
        }
        /// <summary>
        /// 查询菜品浅表信息
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static ObservableCollection<BaseDishInfoModel> SearchBaseDishInfo(BaseDishInfoModel dish)
        {
            // Base dish info search takes and returns BaseDishInfoModel and wraps the list.
            return CommonServiceInvoke.Invoke<IFDishService, List<BaseDishInfoModel>>(client =>
            {
                return client.SearchBaseDishInfo(dish);
            }).ToObservableCollection();
        }
        /// <summary>
        /// 添加菜品
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static string AddDish(DishModel dish)
        {
            // Returns the AddDish string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishService, string>(client =>
            {
                return client.AddDish(dish);
            });
        }
        /// <summary>
        /// 编辑菜品
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static string EditDish(DishModel dish)
        {
            // Returns the EditDish string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishService, string>(client =>
            {
                return client.EditDish(dish);
            });
        }
        /// <summary>
        /// 上传菜品图片
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool UploadDishImage(DishModel model)
        {
            // The image travels inside the DishModel. The call returns the service's bool as is.
            return CommonServiceInvoke.Invoke<IFDishService, bool>(client =>
            {
                return client.UploadDishImage(model);
            });
        }
        /// <summary>
        /// 批量更新菜品
        /// </summary>
        /// <param name="dishList"></param>
        /// <returns></returns>
        public static string BatchUpdateDish(List<DishModel> dishList)
        {
            // BatchUpdateDish returns a long count or code. It is mapped below with the same rule
            // as BatchUpdateParameter.
            var type = CommonServiceInvoke.Invoke<IFDishService, long>(client =>
           {
               return client.BatchUpdateDish(dishList); 
           });
            // A positive value gives SUCCESS, while zero or negative gives Failure. For example,
            // 12 gives SUCCESS and 0 gives Failure.
            if (type > 0)
            {
                return Constants.SUCCESS;
            }
            else
            {
                return Constants.Failure;
            }
        }
        /// <summary>
        /// 删除菜品
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static string DeleteDish(DishModel dish)
        {
            // Deletes through the dish service and returns its string reply, not a bool.
            return CommonServiceInvoke.Invoke<IFDishService, string>(client =>
            {
                return client.DeleteDish(dish);
            });
        }

        #region 批量添加菜品
        /// <summary>
        /// 批量添加菜品
        /// </summary>
        /// <param name="dishList"></param>
        /// <returns></returns>
        public static string BatchAddDish(List<DishModel> dishList)
        {
            // Batch add returns the service string directly. This differs from BatchUpdateDish,
            // which maps a long to a constant.
            return CommonServiceInvoke.Invoke<IFDishService, string>(client =>
            {
                return client.BatchAddDish(dishList);
            });
        }
        #endregion

        #region 查询最近对应编码菜品的信息
        /// <summary>
        /// 查询最近对应编码菜品的信息
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static DishModel GetNearNumberDishInfo(DishModel dish)
        {
            // Returns a single DishModel, the service's match for the given dish, without
            // wrapping. Any null from the service reaches the caller unchanged.
            return CommonServiceInvoke.Invoke<IFDishService, DishModel>(client =>
            {
                return client.GetNearNumberDishInfo(dish);
            });
        }
        #endregion
        #endregion

        #region IWWarehouseService仓库服务

        /// <summary>
        /// 查询仓库信息
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static ObservableCollection<WarehouseModel> SearchWarehouseForList(WarehouseModel warehouse)
        {
            // Warehouse search wraps the SearchWarehouseForList result in an ObservableCollection.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<WarehouseModel>>(client =>
            {
                return client.SearchWarehouseForList(warehouse);
            }).ToObservableCollection();
        }

        #endregion

        #region IWGoodsUnitRelaService商品与单位关系服务

        /// <summary>
        /// 查询商品与单位列表
        /// </summary>
        /// <param name="goodsUnitRelaModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsUnitRelaModel> SearchGoodsUnitRelaForList(GoodsUnitRelaModel goodsUnitRelaModel)
        {
            // Goods-unit relation search forwards the model and wraps the list.
            return CommonServiceInvoke.Invoke<IWGoodsUnitRelaService, List<GoodsUnitRelaModel>>(client =>
            {
                return client.SearchGoodsUnitRelaForList(goodsUnitRelaModel);
            }).ToObservableCollection();
        }

        #endregion

        #region IWGoodsInfoService商品服务

        /// <summary>
        /// 查询商品信息列表
        /// </summary>
        /// <param name="goodsModel"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsModel> SearchGoods(GoodsModel goodsModel)
        {
            // Goods search forwards the model to SearchGoods and wraps the list.
            return CommonServiceInvoke.Invoke<IWGoodsInfoService, List<GoodsModel>>(client =>
            {
                return client.SearchGoods(goodsModel);
            }).ToObservableCollection();
        }

        #endregion

        #region IWWarehouseService仓库服务

        /// <summary>
        /// 查询出库仓库设置
        /// </summary>
        /// <param name="outWarehouseSettingModel"></param>
        /// <returns></returns>
        public static List<OutWarehouseSettingModel> SearchOutWarehouseSettingForList(OutWarehouseSettingModel outWarehouseSettingModel)
        {
            // Uses the same IWWarehouseService contract as SearchWarehouseForList but returns a
            // plain List rather than an ObservableCollection.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<OutWarehouseSettingModel>>(client =>
            {
                return client.SearchOutWarehouseSettingForList(outWarehouseSettingModel);
            });
        }

        #endregion

        #region IDSerialCodeService 服务接口：3.5.2. 单据流水服务接口
        /// <summary>
        /// 获取系列号
        /// </summary>
        /// <param name="serialCode"></param>
        /// <returns></returns>
        public static string GetSerialCode(string serialCode)
        {
            // Passes the serial code key string to IDSerialCodeService.GetSerialCode and returns
            // the generated string unchanged.
            return CommonServiceInvoke.Invoke<IDSerialCodeService, string>(client =>
            {
                return client.GetSerialCode(serialCode);
            });
        }

        #endregion

        #region IDTableAreaService区域服务

        #region 添加区域
        /// <summary>
        /// 添加区域
        /// </summary>
        /// <param name="tableArea"></param>
        /// <returns></returns>
        public static string AddTableArea(TableAreaModel tableArea)
        {
            // Returns the AddTableArea string reply unchanged.
            return CommonServiceInvoke.Invoke<IDTableAreaService, string>(client =>
            {
                return client.AddTableArea(tableArea);
            });
        }
        #endregion
        #region 编辑区域
        /// <summary>
        /// 编辑区域
        /// </summary>
        /// <param name="tableArea"></param>
        /// <returns></returns>
        public static string EditTableArea(TableAreaModel tableArea)
        {
            // Returns the EditTableArea string reply unchanged.
            return CommonServiceInvoke.Invoke<IDTableAreaService, string>(client =>
            {
                return client.EditTableArea(tableArea);
            });
        }
        #endregion
        #region 删除区域
        /// <summary>
        /// 删除区域
        /// </summary>
        /// <param name="tableArea"></param>
        /// <returns></returns>
        public static bool DeleteTableArea(TableAreaModel tableArea)
        {
            // Returns the DeleteTableArea bool reply unchanged.
            return CommonServiceInvoke.Invoke<IDTableAreaService, bool>(client =>
            {
                return client.DeleteTableArea(tableArea);
            });
        }
        #endregion
        #region 查询区域列表
        /// <summary>
        /// 查询区域列表
        /// </summary>
        /// <param name="tableArea"></param>
        /// <returns></returns>
        public static ObservableCollection<TableAreaModel> SearchTableAreaForList(TableAreaModel tableArea)
        {
            // Area list search wraps the SearchTableAreaForList result for binding.
            return CommonServiceInvoke.Invoke<IDTableAreaService, List<TableAreaModel>>(client =>
            {
                return client.SearchTableAreaForList(tableArea);
            }).ToObservableCollection();
        }
        #endregion

        #region 查询区域对象
        /// <summary>
        /// 查询区域对象
        /// </summary>
        /// <param name="tableArea"></param>
        /// <returns></returns>
        public static TableAreaModel SearchTableArea(TableAreaModel tableArea)
        {
            // Single-area lookup returns the service's TableAreaModel directly, with no wrapping.
            return CommonServiceInvoke.Invoke<IDTableAreaService, TableAreaModel>(client =>
            {
                return client.SearchTableArea(tableArea);
            });
        }
        #endregion

        #endregion

        #region IMemberTypeService服务文件

        /// <summary>
        /// 查询会员类型列表
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel uMemberType)
        {
            // Calls the same IMemberTypeService.SearchMemberTypeForList operation as
            // SearchMemberType further down and returns the same wrapped result type.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client =>
            {
                return client.SearchMemberTypeForList(uMemberType);
            }).ToObservableCollection();
        }

        /// <summary>
        /// 根据会员类型查询相应的优惠积分兑换
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static ObservableCollection<MemberTypeInterestModel> SearchMemberTypeInterestForList(MemberTypeModel uMemberType)
        {
            // Takes a member type model but returns MemberTypeInterestModel rows from
            // SearchMemberTypeInterestForList, wrapped for binding.
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeInterestModel>>(client =>
            {
                return client.SearchMemberTypeInterestForList(uMemberType);
            }).ToObservableCollection();
        }
        #endregion

        #region IMemberService服务

        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public static List<MemberModel> SearchMemberForList(MemberModel uMember)
        {
            // Member search returns the service's List as is, without ObservableCollection
            // conversion.
            return CommonServiceInvoke.Invoke<IMemberService, List<MemberModel>>(client =>
            {
                return client.SearchMemberForList(uMember);
            });
        }

        /// <summary>
        /// 获得充值角色
        /// </summary>
        /// <returns></returns>
        public static RechargeRoleModel GetRechargeRoleModel(RechargeRoleModel rechargeRoleModel)
        {
           // Forwards the recharge role model to IMemberService.GetRechargeRoleModel and returns
           // the single model it gets back.
           return  CommonServiceInvoke.Invoke<IMemberService, RechargeRoleModel>(cleint => 
            {
                return cleint.GetRechargeRoleModel(rechargeRoleModel);
            });
        }
        #endregion
        #region IHotelService
        /// <summary>
        /// 连锁注册码注册
        /// </summary>
        /// <param name="thhotel"></param>
        /// <returns></returns>
        public static string HotelRegisterCodes(THHotel thhotel)
        {
            // Sends the hotel model to IHotelService.HotelRegisterCodes and returns the string
            // reply.
            return CommonServiceInvoke.Invoke<IHotelService, string>(client => 
            {
                return client.HotelRegisterCodes(thhotel);
            });
        }
        /// <summary>
        /// 连锁系统获取主键
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetSerialNo(string code)
        {
            // Although grouped with the hotel methods, GetSerialNo calls ISerialNoService and is
            // separate from GetSerialCode, which uses IDSerialCodeService.
            return CommonServiceInvoke.Invoke<ISerialNoService,string>(client =>
            {
                return client.GetSerialNo(code);
            });
        }
        /// <summary>
        /// 查询门店注册码
        /// </summary>
        /// <returns></returns>
        public static List<MELREVIO.Server.Models.Hotel.THHotel> SearchHHotelList(MELREVIO.Server.Models.Hotel.THHotel hHotel)
        {
            // Wraps IHotelService.SearchHHotel_qly. The fully qualified THHotel name used here is
            // the same type as the unqualified THHotel in the neighbouring methods.
            return CommonServiceInvoke.Invoke<IHotelService, List<MELREVIO.Server.Models.Hotel.THHotel>>(client => 
            {
                return client.SearchHHotel_qly(hHotel);
            });
        }

        /// <summary>
        /// 根据注册码查询门店
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static THHotel GetHotelByRegisterCode(THHotel hHotel)
        {
            // Returns the single THHotel the service finds for the model's register code, without
            // wrapping.
            return CommonServiceInvoke.Invoke<IHotelService, THHotel>(client =>
            {
                return client.GetHotelByRegisterCode(hHotel);
            });
        }

        /// <summary>
        ///  判断是否是连锁门店
        /// </summary>
        /// <returns></returns>
        public static bool IsLinkHotelVesion()
        {
            // Takes no arguments and returns IHotelService.IsLinkHotelVesion as is. The lambda
            // therefore captures nothing.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => 
            {
                return client.IsLinkHotelVesion();
            });
        }

        /// <summary>
        /// 判断是否是专属版
        /// </summary>
        /// <returns></returns>
        public static bool IsOemVesion()
        {
            // Returns the service's IsOemVesion flag. Like IsLinkHotelVesion, it makes one remote
            // call each time it runs and caches nothing.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client =>
            {
                return client.IsOemVesion();
            });
        }

        #endregion

        #region ISysConstantService
        /// <summary>
        /// The wrapper name is singular, but it calls LS_SearchHSysConstants on ISysConstantService
        /// and returns a plain List.
        /// </summary>
        public static List<THSysConstant> LS_SearchHSysConstant(THSysConstant sysConstant)
        {
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client =>
            {
                return client.LS_SearchHSysConstants(sysConstant);
            });
        }
        /// <summary>
        /// 根据编码查询系统控制
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool GetLinkSystemControl(string code)
        {
            // Although placed in the system constant region, this call goes through
            // IHotelService.GetLinkSystemControl with the code string and returns its bool.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client =>
            {
                return client.GetLinkSystemControl(code);
            });
        }
        #endregion
        #region 会员服务新接口

        #region 查询会员促销规则设置

        /// <summary>
        /// Returns the raw TMPromotionrule list from IMemberPromotionRuleService.
        /// SearchMPromotionrule builds on it.
        /// </summary>
        public static List<TMPromotionrule> SearchTMPromotionrule(TMPromotionrule mPromotionrule)
        {
            return CommonServiceInvoke.Invoke<IMemberPromotionRuleService, List<TMPromotionrule>>(client =>
            {
                return client.SearchTMPromotionRuleForList(mPromotionrule);
            });
        }

        /// <summary>
        /// Builds display rows for promotion rules in three steps: it loads the raw rules, loads
        /// every member type, then copies each rule's fields and adds the old and new type names
        /// looked up by code.
        /// </summary>
        public static List<MPromotionrule> SearchMPromotionrule(TMPromotionrule mPromotionrule)
        {
            try
            {
                var model=SearchTMPromotionrule(mPromotionrule);
                // A null rule list ends the method early with null, before any member type query
                // is made. An empty list continues and yields an empty result.
                if (model == null)
                {
                    return null;
                }
                // An empty MemberTypeModel is passed as the filter, and all matching types are
                // loaded once per call rather than once per rule.
                var memberlist = SearchMemberType(new MemberTypeModel());
                // Each rule is mapped to one MPromotionrule in order. SingleOrDefault throws
                // InvalidOperationException if two member types share a TypeCode that a rule
                // refers to.
                return model.Select(obj => new MPromotionrule()
                {
                    TypeNameOld = memberlist.SingleOrDefault(p => p.TypeCode == obj.Oldtypecode).Value(t => t.TypeName)??null,
                    TypeNameNew = memberlist.SingleOrDefault(p => p.TypeCode == obj.Newtypecode).Value(t => t.TypeName)??null,
                    Deductpoint = obj.Deductpoint,
                    Id = obj.Id,
                    LastmodTime = obj.LastmodTime,
                    Needpoint = obj.Needpoint,
                    Newtypecode = obj.Newtypecode,
                    Oldtypecode = obj.Oldtypecode,
                    Operater = obj.Operater,
                    Remark = obj.Remark,
                    Needpay=obj.Needpay,
                    Deductcardcost=obj.Deductcardcost,
                    IsAuto=obj.IsAuto,
                    HotelCode = obj.HotelCode,
                    SiteCode = obj.SiteCode,
                    BusinessSource = obj.BusinessSource
                }).ToList();
            }
            catch (Exception)
            {
                
                // The catch block rethrows with a bare throw, so any exception reaches the caller
                // with its original stack trace.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 查询客人信息
        /// </summary>
        /// <param name="uGuest"></param>
        /// <returns></returns>
        public static List<TUGuest> SearchUGuest(TUGuest uGuest)
        {
            // Guest search on IUGuestService returns the raw TUGuest list.
            return CommonServiceInvoke.Invoke<IUGuestService, List<TUGuest>>(client =>
            {
                return client.SearchUGuest(uGuest);
            });
        }

        #endregion

        #region IMemberTypeService 会员类型服务

        /// <summary>
        /// Provides the member type source that SearchMPromotionrule uses for name lookups. It
        /// wraps the SearchMemberTypeForList result in an ObservableCollection.
        /// </summary>
        public static ObservableCollection<MemberTypeModel> SearchMemberType(MemberTypeModel uMemberType)
        {
            return CommonServiceInvoke.Invoke<IMemberTypeService, List<MemberTypeModel>>(client =>
            {
                return client.SearchMemberTypeForList(uMemberType);
            }).ToObservableCollection();
        }

        /// <summary>
        /// 删除会员类型
        /// </summary>
        /// <param name="uMemberType"></param>
        /// <returns></returns>
        public static bool DeleteMemberType(MemberTypeModel uMemberType)
        {
            // Returns the DeleteMemberType bool reply unchanged.
            return CommonServiceInvoke.Invoke<IMemberTypeService, bool>(client =>
            {
                return client.DeleteMemberType(uMemberType);
            });
        }

        #endregion

        #region IMemberInterestService 会员积分服务

        /// <summary>
        /// 删除积分兑换
        /// </summary>
        /// <param name="uMemberInterest"></param>
        /// <returns></returns>
        public static bool DeleteMemberInterest(MemberInterestModel uMemberInterest)
        {
            // Returns the DeleteMemberInterest bool reply unchanged.
            return CommonServiceInvoke.Invoke<IMemberInterestService, bool>(client =>
            {
                return client.DeleteMemberInterest(uMemberInterest);
            });
        }

        #endregion

        #region IUMemberTypeService 会员类型服务

        /// <summary>
        /// 添加会员类型
        /// </summary>
        /// <param name="tMemberType"></param>
        /// <returns></returns>
        public static string UpdateMemberType(TUMemberType tMemberType)
        {
            // Calls UpdateorAddUMemberType on IUMemberTypeService, a different contract from
            // IMemberTypeService, and returns its string.
            return CommonServiceInvoke.Invoke<IUMemberTypeService, string>(client =>
            {
                return client.UpdateorAddUMemberType(tMemberType);
            });
        }

        /// <summary>
        /// Saves the type, its interest model and the hotel code in one call. The service's long
        /// code is then turned into a message for the caller.
        /// </summary>
        public static string SaveMemberType(MemberTypeModel tMemberType, MemberInterestModel tInterest, string HotelCode)
        {
            var type = CommonServiceInvoke.Invoke<IMemberTypeService, long>(client =>
            {
                return client.SaveMemberType(tMemberType, tInterest, HotelCode);
            });
            // Codes map as follows: positive gives SUCCESS, 0 gives ERROR2, -1 gives a literal
            // name-already-exists message, and any other negative gives Failure. For example, 7
            // gives SUCCESS and -2 gives Failure.
            if (type > 0)
                return Constants.SUCCESS;
            else if (type == 0)
                return Constants.ERROR2;
            else if (type == -1)
                return "名称已存在";
           
            else
                return Constants.Failure;
        }
        #endregion

        #region IYUOrderService 餐饮订单服务
        /// <summary>
        /// Forwards the order filter to IYUOrderService.SelectBaseOrder and wraps the YUOrder list.
        /// </summary>
        public static ObservableCollection<YUOrder> SelectBaseOrder(YUOrder Order)
        {
            return CommonServiceInvoke.Invoke<IYUOrderService, List<YUOrder>>(client =>
            {
                return client.SelectBaseOrder(Order);
            }).ToObservableCollection();

        }
        #endregion  

        #region IDTableService台位服务

        #region 添加台位
        /// <summary>
        /// 添加台位
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string AddTable(TableModel table)
        {
            // Returns the AddTable string reply unchanged.
            return CommonServiceInvoke.Invoke<IDTableService, string>(client =>
            {
                return client.AddTable(table);
            });
        }
        #endregion

        #region 批量添加台位
        /// <summary>
        /// 批量添加台位
        /// </summary>
        /// <param name="tableList"></param>
        /// <returns></returns>
        public static string AddBatchTable(List<TableModel> tableList)
        {
            // Sends the whole table list in one call and returns the service's string. No per-item
            // result is available.
            return CommonServiceInvoke.Invoke<IDTableService, string>(client =>
            {
                return client.AddBatchTable(tableList);
            });
        }
        #endregion 

        #region 编辑台位
        /// <summary>
        /// 编辑台位
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string EditTable(TableModel table)
        {
            // Returns the EditTable string reply unchanged.
            return CommonServiceInvoke.Invoke<IDTableService, string>(client =>
            {
                return client.EditTable(table);
            });
        }
        #endregion

        #region 更新台位二维码
        /// <summary>
        /// 更新台位二维码
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string UpdateTable(TableModel table)
        {
            // UpdateTable is a separate operation from EditTable. This wrapper passes the model
            // through and returns the string.
            return CommonServiceInvoke.Invoke<IDTableService, string>(client =>
            {
                return client.UpdateTable(table);
            });
        }
        #endregion

        #region 删除台位
        /// <summary>
        /// 删除台位
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static bool DeleteTable(TableModel table)
        {
            // Returns the DeleteTable bool reply unchanged.
            return CommonServiceInvoke.Invoke<IDTableService, bool>(client =>
            {
                return client.DeleteTable(table);
            });
        }
        #endregion

        #region 查询台位列表
        /// <summary>
        /// 查询台位列表
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static ObservableCollection<TableModel> SearchTableForList(TableModel table)
        {
            // Table list search wraps the SearchTableForList result for binding.
            return CommonServiceInvoke.Invoke<IDTableService, List<TableModel>>(client =>
            {
                return client.SearchTableForList(table);
            }).ToObservableCollection();
        }
        #endregion

        #region 查询台位对象
        /// <summary>
        /// 查询台位对象
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static TableModel SearchTable(TableModel table)
        {
            // Single-table lookup returns the TableModel directly.
            return CommonServiceInvoke.Invoke<IDTableService, TableModel>(client =>
            {
                return client.SearchTable(table);
            });
        }
        #endregion

        #region 批量添加虚拟台位
        /// <summary>
        /// 批量添加虚拟台位
        /// </summary>
        /// <param name="tablelist"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public static List<TableModel> AddWipeTable(List<TableModel> tablelist, UserParamterModel user)
        {
            // Sends the tables and the user parameters together and returns the table list from
            // the service unchanged.
            return CommonServiceInvoke.Invoke<IDTableService, List<TableModel>>(client =>
            {
                return client.AddWipeTable(tablelist, user);
            });
        }
        #endregion

        #region 批量删除虚拟台位
        /// <summary>
        /// 批量删除虚拟台位
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static List<TableModel> DeleteWipeTable(UserParamterModel user)
        {
            // Takes only the user parameters and returns the service's table list. The caller
            // supplies no tables.
            return CommonServiceInvoke.Invoke<IDTableService, List<TableModel>>(client =>
            {
                return client.DeleteWipeTable(user);
            });
        }
        #endregion

        #endregion

        #region IDSurchargeService附加费服务

        #region 添加附加费
        /// <summary>
        /// 添加附加费
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static string AddSurcharge(SurchargeModel surcharge)
        {
            // Returns the AddSurcharge string reply unchanged.
            return CommonServiceInvoke.Invoke<IDSurchargeService, string>(client =>
            {
                return client.AddSurcharge(surcharge);
            });
        }
        #endregion
        #region 编辑附加费
        /// <summary>
        /// 编辑附加费
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static string EditSurcharge(SurchargeModel surcharge)
        {
            // Returns the EditSurcharge string reply unchanged.
            return CommonServiceInvoke.Invoke<IDSurchargeService, string>(client =>
            {
                return client.EditSurcharge(surcharge);
            });
        }
        #endregion
        #region 删除附加费
        /// <summary>
        /// 删除附加费
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static bool DeleteSurcharge(SurchargeModel surcharge)
        {
            // Returns the DeleteSurcharge bool reply unchanged.
            return CommonServiceInvoke.Invoke<IDSurchargeService, bool>(client =>
            {
                return client.DeleteSurcharge(surcharge);
            });
        }
        #endregion
        #region 查询附加费列表
        /// <summary>
        /// 查询附加费列表
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static ObservableCollection<SurchargeModel> SearchSurchargeForList(SurchargeModel surcharge)
        {
            // Surcharge list search wraps the result for binding.
            return CommonServiceInvoke.Invoke<IDSurchargeService, List<SurchargeModel>>(client =>
            {
                return client.SearchSurchargeForList(surcharge);
            }).ToObservableCollection();
        }
        #endregion

        #region 查询附加费对象
        /// <summary>
        /// 查询附加费对象
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static SurchargeModel SearchSurcharge(SurchargeModel surcharge)
        {
            // Single-surcharge lookup returns the model directly.
            return CommonServiceInvoke.Invoke<IDSurchargeService, SurchargeModel>(client =>
            {
                return client.SearchSurcharge(surcharge);
            });
        }
        #endregion

        #region 查询对应台位附加费对象
        /// <summary>
        /// 查询台位附加费对象
        /// </summary>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        public static ObservableCollection<SurchargeModel> SearchTableSurcharge(SurchargeModel surcharge)
        {
            // Returns the list from SearchTableSurcharge, wrapped for binding. The method takes
            // the same SurchargeModel filter type as SearchSurchargeForList.
            return CommonServiceInvoke.Invoke<IDSurchargeService, List<SurchargeModel>>(client =>
            {
                return client.SearchTableSurcharge(surcharge);
            }).ToObservableCollection();
        }
        #endregion
        #endregion

        #region IDSurchargeAreaService服务

        #region 添加区域附加费

        /// <summary>
        /// 添加区域附加费
        /// </summary>
        /// <param name="surchargeList"></param>
        /// <returns></returns>
        public static string AddSurchargeArea(List<SurchargeAreaModel> surchargeList)
        {
            // AddSurchargeArea returns a long. It is mapped below with the positive-means-success
            // rule used by the other batch methods.
            var type = CommonServiceInvoke.Invoke<IDSurchargeAreaService, long>(client =>
            {
                return client.AddSurchargeArea(surchargeList);
            });
            // For example, 3 gives SUCCESS, while 0 or any negative value gives Failure.
            if (type > 0)
            {
                return Constants.SUCCESS;
            }
            else
            {
                return Constants.Failure;
            }
        }

        #endregion

        #region 查询附加费区域列表
        /// <summary>
        /// 查询附加费区域列表
        /// </summary>
        /// <param name="surchargeArea"></param>
        /// <returns></returns>
        public static ObservableCollection<SurchargeAreaModel> SearchSurchargeAreaForList(SurchargeAreaModel surchargeArea)
        {
            // Area-surcharge list search wraps the result in an ObservableCollection.
            return CommonServiceInvoke.Invoke<IDSurchargeAreaService, List<SurchargeAreaModel>>(client =>
            {
                return client.SearchSurchargeAreaForList(surchargeArea);
            }).ToObservableCollection();
        }
        #endregion
        #region 查询附加费区域对象
        /// <summary>
        /// 查询附加费区域对象
        /// </summary>
        /// <param name="surchargeArea"></param>
        /// <returns></returns>
        public static SurchargeAreaModel SearchSurchargeArea(SurchargeAreaModel surchargeArea)
        {
            // Returns the single SurchargeAreaModel from the service without wrapping.
            return CommonServiceInvoke.Invoke<IDSurchargeAreaService, SurchargeAreaModel>(client =>
            {
                return client.SearchSurchargeArea(surchargeArea);
            });
        }
        #endregion

        #endregion

         #region IWGoodsStoreService商品平台库存明细服务

        /// <summary>
        /// 查询商品库存明细
        /// </summary>
        /// <param name="goodsStoreModel"></param>
        /// <returns></returns>
        public static ObservableCollection<StoreModel> SearchGoodsStoreDatailForList(StoreModel goodsStoreModel)
        {
            // Stock detail search sends a StoreModel to IWGoodsStoreService and wraps the list.
            return CommonServiceInvoke.Invoke<IWGoodsStoreService, List<StoreModel>>(client =>
            {
                return client.SearchGoodsStoreDatailForList(goodsStoreModel);
            }).ToObservableCollection();
        }

        #endregion


         #region IDGroupDinnerService团体用餐服务
         /// <summary>
         /// Group dinner search forwards the YDGroupDinner filter and wraps the list.
         /// </summary>
         public static ObservableCollection<YDGroupDinner> SearchGroupForList(YDGroupDinner goodsStoreModel)
        {
            return CommonServiceInvoke.Invoke<IDGroupDinnerService, List<YDGroupDinner>>(client =>
            {
                return client.SearchGroupForList(goodsStoreModel);
            }).ToObservableCollection();
        }
         /// <summary>
         /// Returns the SaveGroupDinner bool reply unchanged.
         /// </summary>
         public static bool SaveGroupDinner(YDGroupDinner goodsStoreModel)
        {
            return CommonServiceInvoke.Invoke<IDGroupDinnerService, bool>(client =>
            {
                return client.SaveGroupDinner(goodsStoreModel);
            });
        }
         /// <summary>
         /// Update returns the service's string, while save returns a bool.
         /// </summary>
         public static string UpdateGroupDinner(YDGroupDinner goodsStoreModel)
         {
             return CommonServiceInvoke.Invoke<IDGroupDinnerService, string>(client =>
             {
                 return client.UpdateGroupDinner(goodsStoreModel);
             });
         }
         /// <summary>
         /// The only wrapper here that deletes by a bare long id instead of a model.
         /// </summary>
         public static string DeleteGroupDinner(long id)
         {
             return CommonServiceInvoke.Invoke<IDGroupDinnerService, string>(client =>
            {
                return client.DeleteGroupDinner(id);
            });
         }
        #endregion

        #region IDBillingMethodService 计费方式

        #region 查询计费方式项
        /// <summary>
        /// 查询计费方式项
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<BillingMethodItemModel> SearchBillingMethodItemModelForList(YDBillingMethod model)
        {
            // Takes a YDBillingMethod and returns its item models as a plain List.
            return CommonServiceInvoke.Invoke<IDBillingMethodService, List<BillingMethodItemModel>>(client =>
            {
                return client.SearchBillingMethodItemModelForList(model);
            });
        }
        #endregion

        #region 查询计费方式列表
        /// <summary>
        /// 查询计费方式列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YDBillingMethod> SearchBillingMethodForList(YDBillingMethod model)
        {
            // Billing method list search returns a plain List.
            return CommonServiceInvoke.Invoke<IDBillingMethodService, List<YDBillingMethod>>(client =>
            {
                return client.SearchBillingMethodForList(model);
            });
        }
        #endregion

        #region 删除计费方式
        /// <summary>
        /// 删除计费方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string DeleteBillingMethod(YDBillingMethod model)
        {
            // Calls DeleteBillingMethodAlter on the service, not a method named
            // DeleteBillingMethod, and returns its string.
            return CommonServiceInvoke.Invoke<IDBillingMethodService, string>(client =>
             {
                 return client.DeleteBillingMethodAlter(model);
             });
        }
        #endregion

        #region 保存计费方式
        /// <summary>
        /// 保存计费方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string SaveBillingMethod(YDBillingMethod model)
        {
            // Calls SaveBillingMethodAlter and returns its string.
            return CommonServiceInvoke.Invoke<IDBillingMethodService, string>(client =>
            {
                return client.SaveBillingMethodAlter(model);
            });
        }
        #endregion

        #region 更新计费方式
        /// <summary>
        /// 更新计费方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string UpdateBillingMethod(YDBillingMethod model)
        {
            // Calls UpdateBillingMethodAlter and returns its string.
            return CommonServiceInvoke.Invoke<IDBillingMethodService, string>(client =>
            {
                return client.UpdateBillingMethodAlter(model);
            });
        }
        #endregion
        #endregion

        #region IFDishMenuService服务接口

        #region 添加菜单
        /// <summary>
        /// 添加菜单
        /// </summary>
        /// <param name="dishMenu"></param>
        /// <returns></returns>
        public static string AddDishMenu(DishMenuModel dishMenu)
        {
            // Returns the AddDishMenu string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishMenuService, string>(client =>
            {
                return client.AddDishMenu(dishMenu);
            });
        }
        #endregion

        #region 编辑菜单
        /// <summary>
        /// 编辑菜单
        /// </summary>
        /// <param name="dishMenu"></param>
        /// <returns></returns>
        public static string EditDishMenu(DishMenuModel dishMenu)
        {
            // Returns the EditDishMenu string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishMenuService, string>(client =>
            {
                return client.EditDishMenu(dishMenu);
            });
        }
        #endregion

        #region 根据菜品编码查询菜单
        /// <summary>
        /// 根据菜品编码查询菜单
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static DishMenuModel SelectDishMenuByDishCode(DishModel dish)
        {
            // Takes a DishModel and returns the DishMenuModel the service finds by its code.
            return CommonServiceInvoke.Invoke<IFDishMenuService, DishMenuModel>(client =>
            {
                return client.SelectDishMenuByDishCode(dish);
            });
        }
        #endregion

        #region 查询菜单菜品(根据菜品类型分组查询)
        /// <summary>
        /// 查询菜单菜品(根据菜品类型分组查询)
        /// </summary>
        /// <param name="menuDishDetailModel"></param>
        /// <returns></returns>
        public static List<MenuDishDetailModel> SelectMenuDishTypeForList(MenuDishDetailModel menuDishDetailModel)
        {
            // Returns a plain List from SelectMenuDishTypeForList.
            return CommonServiceInvoke.Invoke<IFDishMenuService, List<MenuDishDetailModel>>(client =>
            {
                return client.SelectMenuDishTypeForList(menuDishDetailModel);
            });
        }
        #endregion

        #region 查询菜单菜品(简化版本)
        /// <summary>
        /// 查询菜单菜品(简化版本)
        /// </summary>
        /// <param name="menuDishDetailModel"></param>
        /// <returns></returns>
        public static List<MenuDishDetailModel> SelectEasyMenuDishDetailForList(MenuDishDetailModel menuDishDetailModel)
        {
            // Returns a plain List from SelectEasyMenuDishDetailForList.
            return CommonServiceInvoke.Invoke<IFDishMenuService, List<MenuDishDetailModel>>(client =>
            {
                return client.SelectEasyMenuDishDetailForList(menuDishDetailModel);
            });
        }
        /// <summary>
        /// 查询菜单菜品(根据菜品类型分组查询)
        /// </summary>
        /// <param name="menuDishDetailModel"></param>
        /// <returns></returns>
        public static List<MenuDishDetailModel> SelectEasyMenuDishDetailWithSellOutByTypeCodeForList(MenuDishDetailModel menuDishDetailModel)
        {
            // Forwards the detail model to the sell-out-aware query and returns its List as is.
            return CommonServiceInvoke.Invoke<IFDishMenuService, List<MenuDishDetailModel>>(client =>
            {
                return client.SelectEasyMenuDishDetailWithSellOutByTypeCodeForList(menuDishDetailModel);
            });
        }
        /// <summary>
        /// 查询菜单菜品(根据菜品类型分组查询)不关联菜单查询所有的菜品
        /// </summary>
        /// <param name="menuDishDetailModel"></param>
        /// <returns></returns>
        public static List<MenuDishDetailModel> SelectAllDishEasyMenuDishDetailWithSellOutForList(MenuDishDetailModel menuDishDetailModel)
        {
            // Returns a plain List from SelectAllDishEasyMenuDishDetailWithSellOutForList.
            return CommonServiceInvoke.Invoke<IFDishMenuService, List<MenuDishDetailModel>>(client =>
            {
                return client.SelectAllDishEasyMenuDishDetailWithSellOutForList(menuDishDetailModel);
            });
        }

        /// <summary>
        /// 查询菜单菜品(简化版本)备菜
        /// </summary>
        /// <param name="menuDishDetailModel"></param>
        /// <returns></returns>
        public static List<MenuDishDetailModel> SelectEasyBackUpDetailByForList(MenuDishDetailModel menuDishDetailModel)
        {
            // Returns a plain List from SelectEasyBackUpDetailByForList.
            return CommonServiceInvoke.Invoke<IFDishMenuService, List<MenuDishDetailModel>>(client =>
            {
                return client.SelectEasyBackUpDetailByForList(menuDishDetailModel);
            });
        }
        #endregion


        #endregion

        #region IFDishCookService服务接口
        #region 查询菜品做法类型服务
        /// <summary>
        /// 查询菜品做法类型
        /// </summary>
        /// <param name="dishCookTypeModel">模型参数</param>
        /// <returns></returns>
        public static ObservableCollection<DishCookTypeModel> SelectYFDishCookTypeForList(DishCookTypeModel dishCookTypeModel)
        {
            // Cooking-method type search wraps the SelectYFDishCookTypeForList result in an
            // ObservableCollection.
            return CommonServiceInvoke.Invoke<IFDishCookService, List<DishCookTypeModel>>(client =>
             {
                 return client.SelectYFDishCookTypeForList(dishCookTypeModel);
             }).ToObservableCollection();
        }
        #endregion

        #region 插入菜品做法类型服务
        /// <summary>
        /// 插入菜品做法类型
        /// </summary>
        /// <param name="dishCookTypeModel">菜品做法类型模型</param>
        /// <returns></returns>
        public static string InsertYFDishCookType(DishCookTypeModel dishCookTypeModel)
        {
            // Returns the InsertYFDishCookType string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishCookService, string>(client =>
            {
                return client.InsertYFDishCookType(dishCookTypeModel);
            });
        }
        #endregion

        #region 编辑菜品做法类型服务
        /// <summary>
        /// 编辑菜品做法类型
        /// </summary>
        /// <param name="dishCookTypeModel">菜品做法类型模型</param>
        /// <returns></returns>
        public static string UpdateYFDishCookType(DishCookTypeModel dishCookTypeModel)
        {
            // Returns the UpdateYFDishCookType string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishCookService, string>(client =>
            {
                return client.UpdateYFDishCookType(dishCookTypeModel);
            });
        }
        #endregion

        #region 删除菜品做法类型服务
        /// <summary>
        /// 删除菜品做法类型
        /// </summary>
        /// <param name="dishCookTypeModel">菜品做法类型模型</param>
        /// <returns></returns>
        public static string DeleteFDishCookType(DishCookTypeModel dishCookTypeModel)
        {
            // Delete returns the service's string, not a bool.
            return CommonServiceInvoke.Invoke<IFDishCookService, string>(client =>
            {
                return client.DeleteFDishCookType(dishCookTypeModel);
            });
        }
        #endregion
        #region 菜品做法主体服务
        /// <summary>
        /// 查询菜品做法
        /// </summary>
        /// <param name="dishCookingModel">模型参数</param>
        /// <returns></returns>
        public static DataPage<DishCookingModel> SelectYFDishCookForList(DishCookingModel dishCookingModel,PageUtil pageUtil)
        {
            // Pages cooking methods the same way as SearchDish: the service Page is repacked into
            // a DataPage below.
            var p = CommonServiceInvoke.Invoke<IFDishCookService, Page<DishCookingModel>>(client =>
            {
                return client.SelectYFDishCookForList(dishCookingModel,pageUtil);
            });
            DataPage<DishCookingModel> data = new DataPage<DishCookingModel>();
            // The paging info is copied as is, and the page object must be non-null because p is
            // read without a check.
            data.PageUtil = p.pageUtil;
            data.List = p.List.ToObservableCollection();
            return data;

        }

        /// <summary>
        /// 添加菜品做法
        /// </summary>
        /// <param name="dishCookingModel">菜品做法模型</param>
        /// <returns></returns>
        public static string InsertYFDishCook(DishCookingModel dishCookingModel)
        {
            // Returns the InsertYFDishCook string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishCookService, string>(client =>
            {
                return client.InsertYFDishCook(dishCookingModel);
            });
        }
            
        /// <summary>
        /// 编辑菜品做法
        /// </summary>
        /// <param name="dishCookingModel">菜品做法模型</param>
        /// <returns></returns>
        public static string UpdateYFDishCook(DishCookingModel dishCookingModel)
        {
            // Returns the UpdateYFDishCook string reply unchanged.
            return CommonServiceInvoke.Invoke<IFDishCookService, string>(cliet =>
             {
                 return cliet.UpdateYFDishCook(dishCookingModel);
             });
        }
            
        /// <summary>
        /// 修改菜品做法状态
        /// </summary>
        /// <param name="dishCookingModel">菜品做法模型</param>
        /// <returns></returns>
        public static string ModifyDishCookState(DishCookingModel dishCookingModel)
        {
            // The new state travels inside the model. The call returns the service's string.
            return CommonServiceInvoke.Invoke<IFDishCookService, string>(client =>
             {
                 return client.ModifyDishCookState(dishCookingModel);
             });
        }
        #endregion
        #region 菜品做法详情版本服务
        /// <summary>
        /// 查询菜品做法详情
        /// </summary>
        /// <param name="dishCookingModel">菜品做法模型</param>
        /// <returns></returns>
        public static ObservableCollection<DishCookingDetailModel> SelectYFDishCookDetailForList(DishCookingModel dishCookingModel) 
        {
            // Takes the cooking method model and returns its detail rows wrapped in an
            // ObservableCollection.
            return CommonServiceInvoke.Invoke<IFDishCookService, List<DishCookingDetailModel>>(client =>
            {
                return client.SelectYFDishCookDetailForList(dishCookingModel);
            }).ToObservableCollection();
        }
        #endregion
        #endregion

        #region IMDiscountService 促销服务

        #region 查询促销方案信息
        /// <summary>
        /// 查询促销方案信息
        /// </summary>
        /// <param name="discountModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<DiscountModel> SelectDiscountForList(DiscountModel discountModel,PageUtil pageUtil)
        {
            // Promotion search repacks the service Page into a DataPage. It sets List before
            // PageUtil, which has no effect because the two assignments are independent.
            var p = CommonServiceInvoke.Invoke<IMDiscountService, Page<DiscountModel>>(client =>
            {
                return client.SelectDiscountForList(discountModel,pageUtil);
            });
            DataPage<DiscountModel> data = new DataPage<DiscountModel>();
            data.List = p.List.ToObservableCollection();
            data.PageUtil = p.pageUtil;
            return data;
        }
        #endregion

        #region 查询促销方案详细
        /// <summary>
        /// 查询促销方案详细
        /// </summary>
        /// <param name="discountModel"></param>
        /// <returns></returns>
        public static List<DiscountDetailModel> SelectDiscountDetailForList(DiscountModel discountModel)
        {
            // Returns the detail rows for the given discount as a plain List.
            return CommonServiceInvoke.Invoke<IMDiscountService, List<DiscountDetailModel>>(client =>
            {
                return client.SelectDiscountDetailForList(discountModel);
            });
        }
        #endregion
        #endregion

        #region ISTempletService 短信模板服务

        /// <summary>
        /// SMS template search wraps the SearchSTemplet result.
        /// </summary>
        public static ObservableCollection<TSTemplet> SearchSTemplet(TSTemplet sTemplet)
        {
            return CommonServiceInvoke.Invoke<ISTempletService, List<TSTemplet>>(client =>
            {
                return client.SearchSTemplet(sTemplet);
            }).ToObservableCollection();
        }

        #endregion

        #region IDBusinessSiteService 营业网点账户服务接口

        /// <summary>
        /// 用户关联查询营业网点列表
        /// </summary>
        /// <param name="businessSite"></param>
        /// <returns></returns>
        public static ObservableCollection<BusinessSiteInfoModel> SearchBusinessSiteByUserId(BusinessSiteInfoModel businessSite)
        {
            // Calls SelectYDBusinessSiteByUserId with the site model and wraps the resulting list.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<BusinessSiteInfoModel>>(client =>
            {
                return client.SelectYDBusinessSiteByUserId(businessSite);
            }).ToObservableCollection();
        }        

        #endregion

        #region 餐饮HD运行数据服务

        #region 餐饮上传图片包接口
        /// <summary>
        /// 餐饮上传图片包结合
        /// </summary>
        /// <param name="handle">数据请求对象</param>
        /// <returns>数据响应对象</returns>
        public static ImagePackUploadResponse UploadImagePack(ImagePackUploadRequest handle)
        {
            // Sends the request object to IPelleRiaDataUploadService.UploadImagePack and returns
            // the response object unchanged.
            return CommonServiceInvoke.Invoke<IPelleRiaDataUploadService, ImagePackUploadResponse>(client =>
            {
                return client.UploadImagePack(handle);
            });
        }
        #endregion
        #endregion

        #region IStandardCostCardService标准成本卡服务

        #region 查询菜品标准成本卡
        /// <summary>
        /// Pages standard cost cards with the same Page-to-DataPage repack as SearchDish.
        /// </summary>
        public static DataPage<StandardCostCardModel> SearchDishStandardCostCardDishItems(StandardCostCardModel model, PageUtil pageUtil)
        {
            var p = CommonServiceInvoke.Invoke<IStandardCostCardService, Page<StandardCostCardModel>>(client =>
            {
                return client.SearchDishStandardCostCardDishItems(model, pageUtil);
            });
            var data = new DataPage<StandardCostCardModel>();
            data.PageUtil = p.pageUtil;
            data.List = p.List.ToObservableCollection();
            return data;
        } 
        #endregion

        #region 编辑标准成本卡

        /// <summary>
        /// Sends the card header and its detail list in one call and returns the string reply.
        /// </summary>
        public static string UpdateStandardCostCard(StandardCostCardModel model, List<StandardCostCardDetail> standardCostCards)
        {
            return CommonServiceInvoke.Invoke<IStandardCostCardService, string>(client =>
            {
                return client.UpdateStandardCostCard(model,standardCostCards);
            });
        }
        
        /// <summary>
        /// Calls DeleteStandardCostCard on the service and returns its string reply.
        /// </summary>
        public static string RemoveStandardCostCard(StandardCostCardModel model)
        {
            return CommonServiceInvoke.Invoke<IStandardCostCardService, string>(client =>
            {
                return client.DeleteStandardCostCard(model);
            });
        }

        #endregion


        #region 标准成本卡明细
        /// <summary>
        /// Inserts all detail rows in one call and returns the service's string.
        /// </summary>
        public static string BatchInsertStandardCostCarDetail(List<StandardCostCardDetail> standardCostCards)
        {
            return CommonServiceInvoke.Invoke<IStandardCostCardService, string>(client =>
            {
                return client.BatchInsertStandardCostCarDetail(standardCostCards);
            });
        }

        /// <summary>
        /// Deletes one detail row and returns the service's string.
        /// </summary>
        public static string DeleteStandardCostCarDetail(StandardCostCardDetail standardCostCardDetail)
        {
            return CommonServiceInvoke.Invoke<IStandardCostCardService, string>(client =>
            {
                return client.DeleteStandardCostCarDetail(standardCostCardDetail);
            });
        }
        /// <summary>
        /// Returns the detail rows as a plain List, unlike the header search, which returns a
        /// DataPage.
        /// </summary>
        public static List<StandardCostCardDetail> SearchStandardCostCarDetailForList(StandardCostCardDetail standardCostCardDetail)
        {
            return CommonServiceInvoke.Invoke<IStandardCostCardService, List<StandardCostCardDetail>>(client =>
            {
                return client.SearchStandardCostCarDetailForList(standardCostCardDetail);
            });
        }
        #endregion

        #endregion

        #region IDBillSettingsService账单设置服务

        #region 查询账单设置

        /// <summary>
        /// Bill settings search wraps the SearchBillSettingsForList result in an
        /// ObservableCollection.
        /// </summary>
        public static ObservableCollection<YDBillSettings> SearchBillSettingsForList(YDBillSettings model)
        {
            return CommonServiceInvoke.Invoke<IDBillSettingsService, List<YDBillSettings>>(client =>
            {
                return client.SearchBillSettingsForList(model);
            }).ToObservableCollection();
        }
        #endregion

        #region 保存账单设置

        /// <summary>
        /// Returns the SaveBillSettings string reply unchanged.
        /// </summary>
        public static string SaveBillSettings(YDBillSettings model)
        {
            return CommonServiceInvoke.Invoke<IDBillSettingsService, string>(client =>
            {
               return client.SaveBillSettings(model);
            });
        }
        
        #endregion

        #region 修改账单设置
        /// <summary>
        /// Returns the UpdateBillSettings string reply unchanged.
        /// </summary>
        public static string UpdateBillSettings(YDBillSettings model)
        {
            return CommonServiceInvoke.Invoke<IDBillSettingsService, string>(client =>
            {
                return client.UpdateBillSettings(model);
            });
        }
        
        #endregion

        #region 删除账单设置
        /// <summary>
        /// Returns the DeleteBillSettings bool reply unchanged.
        /// </summary>
        public static bool DeleteBillSettings(YDBillSettings model)
        {
            return CommonServiceInvoke.Invoke<IDBillSettingsService, bool>(client =>
            {
                return client.DeleteBillSettings(model);
            });
        }
        
        #endregion

        #region 修改账单状态
        /// <summary>
        /// The state to set travels inside the model. The call returns the service's bool.
        /// </summary>
        public static bool UpdateStateById(YDBillSettings model)
        {
            return CommonServiceInvoke.Invoke<IDBillSettingsService, bool>(client =>
            {
                return client.UpdateStateById(model);
            });
        } 
        #endregion
        #endregion
    }
}
