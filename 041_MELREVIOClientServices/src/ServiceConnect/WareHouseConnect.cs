/*
 * Client-side wrapper that sends hotel, user, permission, warehouse, supplier, goods, sales and
 * commodity requests to server contracts and turns the replies into collections the UI can bind
 * to. Each method passes its arguments to one contract through CommonServiceInvoke.Invoke and
 * returns what the lambda produces, either unchanged, as an array, or as an ObservableCollection.
 * Many queries get rows back as Hashtable dictionaries and copy columns onto client models by
 * matching each key string exactly, so unmatched keys are ignored and absent keys leave defaults.
 * The class has no fields. Several methods change the filter object the caller passed before
 * sending it, so a caller that reuses that object sees those changes.
 */
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Reprot;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.Depot;
using MELREVIO.Server.Contracts.User;
using Model;
using MELREVIO.Server.Contracts.Common;
using MELREVIO.Shared.Utils;
using Model.DepotModels;
using Model.Common;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.Client.Services.ServiceConnect
{
    //大仓库服务
    public static class WareHouseConnect
    {
        #region WareHouseService
        /// <summary>
        /// 仓库服务连接
        /// </summary>
        public static void CreateWareHouseService()
        {
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public static void CloseService()
        {
        }
        #endregion

        #region 酒店管理
        /// <summary>
        /// 详细（目前只有查询功能）
        /// </summary>
        /// <param name="hotel"></param>
        /// <returns></returns>
        public static ObservableCollection<THHotel> SearchHHotel(THHotel hotel)
        {
            #region 根据条件查询数据库
            // The collection is filled by hand with one Add per item, in the order the service
            // list yields them, rather than through ToObservableCollection as most sibling queries
            // do.
            ObservableCollection<THHotel> thHotels = new ObservableCollection<THHotel>();
            // The hotel filter is passed to SearchHHotel unchanged. Because the result is
            // enumerated with foreach, a null list from the service raises NullReferenceException
            // here instead of producing an empty collection.
            foreach (THHotel t in CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>(client => client.SearchHHotel(hotel)))
            {
                // Items are the same THHotel objects the service call returned; no fields are
                // copied or reshaped.
                thHotels.Add(t);
            }
            // An empty service list yields an empty, non-null collection.
            return thHotels;
            #endregion
        }

        /// <summary>
        /// 详细（目前只有查询功能）
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static THHotel[] QueryHHotel(THHotel wc)
        {
            // This is the same service call as SearchHHotel, but the result is copied into a
            // fixed-size array for callers that do not need change notifications.
            return CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>(client => client.SearchHHotel(wc)).ToArray();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="hotel"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHHotel(THHotel hotel)
        {
            // The service's status string is returned as is, and the caller must check it; nothing
            // here turns a non-success code into an exception.
            return CommonServiceInvoke.Invoke<IHotelService, string>(client => client.DeleteHHotel(hotel));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="hotel"></param>
        /// <returns></returns>
        public static string UpdateorAddHHotel(THHotel hotel)
        {
            // A single call covers both insert and update. Its string result is passed back
            // without inspection, so any status handling belongs to the caller.
            return CommonServiceInvoke.Invoke<IHotelService, string>(client => client.UpdateorAddHHotel(hotel));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="hotel"></param>
        /// <returns></returns>
        public static bool UpdateHHotel(THHotel hotel)
        {
            // The bool from the contract is returned directly; this method adds no retry or error
            // mapping.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client => client.UpdateHHotel(hotel));
        }


        #endregion

        #region 酒店关联管理
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public static ObservableCollection<THLink> SearchHLink(THLink link)
        {
            #region 根据条件查询数据库
            // Whatever fields are set on link become the query filter; the list is converted with
            // ToObservableCollection for binding.
            return CommonServiceInvoke.Invoke<IHLinkService, List<THLink>>(client => client.SearchHLink(link)).ToObservableCollection();
            #endregion
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="link"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHLink(THLink link)
        {
            // The status string comes straight from IHLinkService.DeleteHLink.
            return CommonServiceInvoke.Invoke<IHLinkService, string>(client => client.DeleteHLink(link));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public static string UpdateorAddHLink(THLink link)
        {
            // The whole THLink object is sent, and the contract's string result is returned to the
            // caller.
            return CommonServiceInvoke.Invoke<IHLinkService, string>(client => client.UpdateorAddHLink(link));
        }
        #endregion

        #region 支付管理
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="payMethod"></param>
        /// <returns></returns>
        public static ObservableCollection<TUPayMethod> SearchUPayMethod(TUPayMethod payMethod)
        {
            // Payment methods come back as typed TUPayMethod objects, so no column mapping is
            // needed; only the collection type changes.
            return CommonServiceInvoke.Invoke<IUPayMethodService, List<TUPayMethod>>(client => client.SearchUPayMethod(payMethod)).ToObservableCollection();
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static TUPayMethod[] QueryUPayMethod(TUPayMethod wc)
        {
            #region 返回结果
            // This is the array form of SearchUPayMethod and uses the same contract call with the
            // filter wc.
            return CommonServiceInvoke.Invoke<IUPayMethodService, List<TUPayMethod>>(client => client.SearchUPayMethod(wc)).ToArray();
            #endregion
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="payMethod"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteUPayMethod(TUPayMethod payMethod)
        {
            // The string status from DeleteUPayMethod is passed through untouched.
            return CommonServiceInvoke.Invoke<IUPayMethodService, string>(client => client.DeleteUPayMethod(payMethod));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="payMethod"></param>
        /// <returns></returns>
        public static string UpdateorAddUPayMethod(TUPayMethod payMethod)
        {
            // One round trip for insert or update; the result string is the caller's to interpret.
            return CommonServiceInvoke.Invoke<IUPayMethodService, string>(client => client.UpdateorAddUPayMethod(payMethod));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="payMethod"></param>
        /// <returns></returns>
        public static bool UpdateUPayMethod(TUPayMethod payMethod)
        {
            // The bool is returned exactly as IUPayMethodService reports it.
            return CommonServiceInvoke.Invoke<IUPayMethodService, bool>(client => client.UpdateUPayMethod(payMethod));
        }
        #endregion

        #region 账号角色管理
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public static ObservableCollection<THUserRole> SearchHUserRole(THUserRole userRole)
        {
            // User-role records are returned as the service's own THUserRole objects inside a
            // bindable collection.
            return CommonServiceInvoke.Invoke<IUserRoleService, List<THUserRole>>(client => client.SearchHUserRole(userRole)).ToObservableCollection();
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static THUserRole[] QueryHUserRole(THUserRole wc)
        {
            // This has the same filter semantics as SearchHUserRole but gives a plain array.
            return CommonServiceInvoke.Invoke<IUserRoleService, List<THUserRole>>(client => client.SearchHUserRole(wc)).ToArray();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userRole"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHUserRole(THUserRole userRole)
        {
            // The caller gets the contract's status string unchanged.
            return CommonServiceInvoke.Invoke<IUserRoleService, string>(client => client.DeleteHUserRole(userRole));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public static string UpdateorAddHUserRole(THUserRole userRole)
        {
            // The full THUserRole is sent in one call; no fields are touched on the client side.
            return CommonServiceInvoke.Invoke<IUserRoleService, string>(client => client.UpdateorAddHUserRole(userRole));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public static bool UpdateHUserRole(THUserRole userRole)
        {
            // This is a pass-through of the bool result from UpdateHUserRole.
            return CommonServiceInvoke.Invoke<IUserRoleService, bool>(client => client.UpdateHUserRole(userRole));
        }
        #endregion

        #region 部门管理
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="dept"></param>
        /// <returns></returns>
        public static ObservableCollection<HDepts> SearchHDept(THDept dept)
        {
            #region 根据条件查询数据库

            //重组数据
            ObservableCollection<HDepts> hDeptsList = new ObservableCollection<HDepts>();
            // The department query returns typed THDept records. A null list makes this method
            // return null rather than an empty collection, so callers must handle both outcomes.
            List<THDept> tdepts = CommonServiceInvoke.Invoke<IDeptService, List<THDept>>(client => client.SearchHDept(dept));
            if (tdepts == null) return null;


            // Service order is kept, and each THDept produces exactly one HDepts.
            foreach (THDept temp in tdepts)
            {
                // Only DeptCode, Id, DeptName, ParentId and HotelCode are copied. Any other THDept
                // field is dropped and stays at its HDepts default, so a new field needed on
                // screen must be added here.
                HDepts tempHdepts = new HDepts();
                tempHdepts.DeptCode = temp.DeptCode;
                tempHdepts.Id = temp.Id;
                tempHdepts.DeptName = temp.DeptName;
                tempHdepts.ParentId = temp.ParentId;
                tempHdepts.HotelCode = temp.HotelCode;
                hDeptsList.Add(tempHdepts);
            }

            // The collection is empty, not null, when the service returns an empty list.
            return hDeptsList;
            #endregion
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static THDept[] QueryHDept(THDept wc)
        {
            // Unlike SearchHDept, this keeps the raw THDept objects with all their fields, as an
            // array.
            return CommonServiceInvoke.Invoke<IDeptService, List<THDept>>(client => client.SearchHDept(wc)).ToArray();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dept"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHDept(THDept dept)
        {
            // The delete status string is returned for the caller to check.
            return CommonServiceInvoke.Invoke<IDeptService, string>(client => client.DeleteHDept(dept));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="dept"></param>
        /// <returns></returns>
        public static string UpdateorAddHDept(THDept dept)
        {
            // Insert-or-update goes in one call, and its string result is returned unchanged.
            return CommonServiceInvoke.Invoke<IDeptService, string>(client => client.UpdateorAddHDept(dept));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="dept"></param>
        /// <returns></returns>
        public static bool UpdateHDept(THDept dept)
        {
            // The bool from UpdateHDept is returned directly.
            return CommonServiceInvoke.Invoke<IDeptService, bool>(client => client.UpdateHDept(dept));
        }
        #endregion

        #region 供应商应收预付账

        /// <summary>
        /// 获取供应商账目
        /// </summary>
        /// <param name="unitAccount"></param>
        /// <returns></returns>
        public static  ObservableCollection<TWUnitAccount> SelectTWUnitAccountDetail(TWUnitAccount unitAccount)
        {
            // The collection is created before the try, so it is the return value whenever the
            // service list is non-null, including when that list is empty.
            ObservableCollection<TWUnitAccount> tWUnit=new ObservableCollection<TWUnitAccount>();
           
            try
            {
                // This local gives the null branch of the create_time conditional the type
                // DateTime?, so both branches have the same nullable type.
                DateTime? nulltime = null;
                // The contract returns an enumerable of Hashtable rows; ToList inside the lambda
                // materialises it before Invoke returns.
                List<Hashtable> list =
               CommonServiceInvoke.Invoke<IWUnitAccountService, List<Hashtable>>(client =>client.SelectTWUnitAccountDetail(unitAccount).ToList());
                // A null list makes the whole method return null rather than the empty collection
                // built above.
                if (list == null) return null;

                // Each row becomes one TWUnitAccount. Keys are compared by exact, case-sensitive
                // string equality, so a column named Price would not match "price".
                for (int i = 0; i < list.Count(); i++)
                {
                    TWUnitAccount tempTWUnitAccount = new TWUnitAccount();
                    // Every entry is tested against all the key names below; a row missing a key
                    // simply leaves that property at its default.
                    foreach (DictionaryEntry dic in list[i])
                    {
                        // The mapping is fixed here: supplier_title fills SupplierCode and
                        // account_no fills BankCode, so a renamed column on the server needs a
                        // matching change in this method.
                        if (dic.Key.ToString() == "supplier_title")
                            tempTWUnitAccount.SupplierCode = dic.Value != null ? dic.Value.ToString() : null;
                        if (dic.Key.ToString() == "business_type")
                            tempTWUnitAccount.BusinessType = dic.Value != null ? dic.Value.ToString() : null;
                        // Convert.ToDateTime accepts a DateTime or a parsable string. A null value
                        // gives a null CreateTime instead of DateTime.MinValue.
                        if (dic.Key.ToString() == "create_time")
                            tempTWUnitAccount.CreateTime =dic.Value != null ? (DateTime?)Convert.ToDateTime(dic.Value) : nulltime;
                        // (decimal)dic.Value is an unboxing cast, so it succeeds only when the
                        // boxed value is exactly a decimal. A boxed int or double throws
                        // InvalidCastException, while null yields 0.
                        if (dic.Key.ToString() == "price")
                            tempTWUnitAccount.Price = dic.Value != null ? (decimal)dic.Value : 0;
                        if (dic.Key.ToString() == "account_no")
                            tempTWUnitAccount.BankCode = dic.Value != null ? dic.Value.ToString() : null;
                        if (dic.Key.ToString() == "code")
                            tempTWUnitAccount.Code = dic.Value != null ? dic.Value.ToString() : null;
                    }
                    // Rows are added in service order, one object per Hashtable.
                    tWUnit.Add(tempTWUnitAccount);
                }
            }
            catch (Exception)
            {
                // The bare throw keeps the original exception and stack trace, so failures reach
                // the caller as if there were no try block.
                throw;
            }
            return tWUnit; 
        }
        
        /// <summary>
        /// 查询角色
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.HRole> SearchHRole(THRole role)
        {
            #region 根据条件查询数据库

            //重组数据
            ObservableCollection<Model.HRole> hRoleList = new ObservableCollection<Model.HRole>();
            // Roles come back as THRole and are reshaped into the client Model.HRole type; a null
            // list returns null.
            List<THRole> troles = CommonServiceInvoke.Invoke<IRoleService, List<THRole>>(client => client.SearchHRole(role));
            if (troles == null) return null;

            foreach (THRole temp in troles)
            {
                // Only RoleCode, Id, RoleName, Creater and CreateTime are copied, and IsLinkRole
                // and Remark are left at defaults. Use GetListHRole when those are needed.
                Model.HRole hroles = new Model.HRole()
                {
                    RoleCode = temp.RoleCode,
                    Id = temp.Id,
                    RoleName = temp.RoleName,
                    Creater = temp.Creater,
                    CreateTime = temp.CreateTime
                };
                // Order matches the service list, one HRole per THRole.
                hRoleList.Add(hroles);
            }

            // An empty service list yields an empty collection.
            return hRoleList;
            #endregion
        }

        /// <summary>
        /// 查询角色
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.HRole> GetListHRole(THRole role)
        {
            #region 根据条件查询数据库

            //重组数据
            ObservableCollection<Model.HRole> hRoleList = new ObservableCollection<Model.HRole>();
            // This is the same IRoleService query as SearchHRole; the difference lies only in
            // which fields are copied below.
            List<THRole> troles = CommonServiceInvoke.Invoke<IRoleService, List<THRole>>(client => client.SearchHRole(role));
            if (troles == null) return null;

            foreach (THRole temp in troles)
            {
                // Compared with SearchHRole, this initialiser also copies IsLinkRole and Remark.
                Model.HRole hroles = new Model.HRole()
                {
                    RoleCode = temp.RoleCode,
                    Id = temp.Id,
                    RoleName = temp.RoleName,
                    Creater = temp.Creater,
                    CreateTime = temp.CreateTime,
                    IsLinkRole = temp.IsLinkRole,
                    Remark = temp.Remark,
                };

                
                    // Every mapped role is added, with no filtering on the client side.
                    hRoleList.Add(hroles);
            }

            // The result is null only when the service list itself is null.
            return hRoleList;
            #endregion
        }
        /// <summary>
        /// 查询角色
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.HRole> SearchHRoleAndUserRole(THRole role, THUserRole obj)
        {
            // The try only rethrows, so exceptions from either service call reach the caller
            // unchanged.
            try
            {
                #region 根据条件查询数据库
                //重组数据
                ObservableCollection<Model.HRole> hRoleList = new ObservableCollection<Model.HRole>();
                //角色查询
                List<THRole> troleArr = CommonServiceInvoke.Invoke<IRoleService, List<THRole>>(client => client.SearchHRole(role));
                // No roles from the service means null is returned, and no user-role queries are
                // made.
                if (troleArr == null) return null;

                // Each role triggers one extra IUserRoleService call, so N roles cost N+1 round
                // trips in total.
                foreach (THRole arrtemp in troleArr)
                {
                    // Id is not taken from the role here; it is filled from the user-role lookup
                    // below.
                    Model.HRole hroles = new Model.HRole();
                    // Only these four role fields are copied; Id comes from elsewhere, and other
                    // role fields are not set.
                    hroles.RoleCode = arrtemp.RoleCode;
                    hroles.RoleName = arrtemp.RoleName;
                    hroles.Creater = arrtemp.Creater;
                    hroles.CreateTime = arrtemp.CreateTime;

                    //用户角色查询
                    obj.RoleCode = arrtemp.RoleCode;//角色Code
                    // obj belongs to the caller, and its RoleCode is overwritten on every pass.
                    // With roles A then B, the queries use A and then B, and obj.RoleCode ends as
                    // B; obj's other fields act as the fixed part of the filter.
                    List<THUserRole> tuserSole = CommonServiceInvoke.Invoke<IUserRoleService, List<THUserRole>>(client => client.SearchHUserRole(obj));
                    //检验是否为空
                    if (tuserSole.Count() > 0)
                    {
                        // Id takes the Id of the first matching user-role record, not the role's
                        // own Id. When nothing matches, Id stays at its default, which marks a
                        // role with no user-role record for this filter.
                        hroles.Id = tuserSole.First().Id;
                    }
                    // Roles are added whether or not a user-role record was found.
                    hRoleList.Add(hroles);
                }
                // The result has one entry per role, in service order.
                return hRoleList;
                #endregion
            }
            catch (Exception)
            {
                // The bare throw keeps the original exception for the caller.
                throw;
            }
           
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static THRole[] QueryHRole(THRole wc)
        {
            // Returns the raw THRole objects as an array, with no reshaping.
            return CommonServiceInvoke.Invoke<IRoleService, List<THRole>>(client => client.SearchHRole(wc)).ToArray();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="role"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHRole(THRole role)
        {
            // The delete status string is passed back unchanged.
            return CommonServiceInvoke.Invoke<IRoleService, string>(client => client.DeleteHRole(role));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static string UpdateorAddHRole(THRole role)
        {
            // The role is sent whole for insert or update, and the string result is returned.
            return CommonServiceInvoke.Invoke<IRoleService, string>(client => client.UpdateorAddHRole(role));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static bool UpdateHRole(THRole role)
        {
            // The bool result comes straight from UpdateHRole.
            return CommonServiceInvoke.Invoke<IRoleService, bool>(client => client.UpdateHRole(role));
        }

        #endregion

        #region 角色权限管理

        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="rolePerm"></param>
        /// <returns></returns>
        public static ObservableCollection<THRolePerm> SearchHRolePermByUserId(THRolePerm rolePerm)
        {
            #region 根据条件查询数据库
            // This calls the typed SearchHRolePerm contract and returns THRolePerm objects, unlike
            // the method below, which calls QueryHRolePerm and maps Hashtable rows.
            return CommonServiceInvoke.Invoke<IRolePermService, List<THRolePerm>>(client => client.SearchHRolePerm(rolePerm)).ToObservableCollection();
            #endregion
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="thRolePerm"></param>
        /// <returns></returns>
        public static ObservableCollection<HRolePerm> SearchHRolePerm(THRolePerm thRolePerm)
        {
            // The collection is created up front and returned when the row list is non-null.
            ObservableCollection<HRolePerm> hRolePermsList = new ObservableCollection<Model.HRolePerm>();
            try
            {
               
                // QueryHRolePerm returns row dictionaries; ToList inside the lambda materialises
                // them before Invoke returns.
                List<Hashtable> permList =
                    CommonServiceInvoke.Invoke<IRolePermService, List<Hashtable>>(client => client.QueryHRolePerm(thRolePerm).ToList());
                // A null row list returns null instead of the empty collection.
                if (permList == null) return null;

                // One HRolePerm is built per row, in service order.
                for (int i = 0; i < permList.Count(); i++)
                {
                    HRolePerm roleperms = new HRolePerm();
                    foreach (DictionaryEntry dic in permList[i])
                    {
                        // Convert.ToInt32(null) returns 0, so a null id column produces Id 0.
                        if (dic.Key.ToString() == "id")
                            roleperms.Id = Convert.ToInt32(dic.Value);
                        // Null text columns in this row map to an empty string, not null.
                        if (dic.Key.ToString() == "role_code")
                            roleperms.RoleCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "perm_code")
                            roleperms.PermCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "create")
                            roleperms.Creater = dic.Value == null ? "" : dic.Value.ToString();
                        // run drives both Run and IsSelected.
                        if (dic.Key.ToString() == "run")
                        {
                            // Run passes through int to short. IsSelected is true only when Run is
                            // 1, so a null run (which converts to 0) or a value of 2 leaves the
                            // item unselected.
                            roleperms.Run = (short)Convert.ToInt32(dic.Value);
                            if (roleperms.Run == 1)
                            { roleperms.IsSelected = true; }
                            else
                            { roleperms.IsSelected = false; }
                        }
                       
                        if (dic.Key.ToString() == "perm_name")
                            roleperms.PermName = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "parent_code")
                            roleperms.ParentCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "remark")
                            roleperms.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        // CreateTime is written only for a non-null value; otherwise it keeps its
                        // default.
                        if (dic.Key.ToString() == "create_time")
                            if (dic.Value != null)
                                roleperms.CreateTime = Convert.ToDateTime(dic.Value);
                        // A null type_code becomes 0 rather than null, even though TypeCode is
                        // nullable.
                        if (dic.Key.ToString() == "type_code")
                            roleperms.TypeCode = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value);
                    }
                    // Each row is added after all of its keys have been processed.
                    hRolePermsList.Add(roleperms);
                }

            }
            catch (Exception)
            {
                throw;
            }
            // A non-null row list always produces a non-null collection here.
            return hRolePermsList;
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="thRolePerm"></param>
        /// <returns></returns>
        public static ObservableCollection<HRolePerm> GetHRolePerm(THRolePerm thRolePerm)
        {
            // This has the same mapping as SearchHRolePerm except for the role_code fallback
            // below.
            ObservableCollection<HRolePerm> hRolePermsList = new ObservableCollection<Model.HRolePerm>();
            try
            {
                #region 根据条件查询数据库

                // The same QueryHRolePerm call is used with the caller's filter.
                List<Hashtable> permList =
                    CommonServiceInvoke.Invoke<IRolePermService, List<Hashtable>>(client => client.QueryHRolePerm(thRolePerm).ToList());
                // Rows are walked in service order, one HRolePerm each.
                for (int i = 0; i < permList.Count(); i++)
                {
                    HRolePerm roleperms = new HRolePerm();
                    foreach (DictionaryEntry dic in permList[i])
                    {
                        if (dic.Key.ToString() == "id")
                            roleperms.Id = Convert.ToInt32(dic.Value);
                        // A null role_code takes the filter's RoleCode instead of an empty string,
                        // so rows without a role code still carry the role being queried.
                        if (dic.Key.ToString() == "role_code")
                            roleperms.RoleCode = dic.Value == null ? thRolePerm.RoleCode : dic.Value.ToString();
                        if (dic.Key.ToString() == "perm_code")
                            roleperms.PermCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "create")
                            roleperms.Creater = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "run")
                        {
                            // IsSelected is true only for Run equal to 1; any other value,
                            // including a null converted to 0, clears it.
                            roleperms.Run = (short)Convert.ToInt32(dic.Value);
                            if (roleperms.Run == 1)
                            { roleperms.IsSelected = true; }
                            else
                            { roleperms.IsSelected = false; }
                        }
                        if (dic.Key.ToString() == "perm_name")
                            roleperms.PermName = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "parent_code")
                            roleperms.ParentCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "remark")
                            roleperms.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        // CreateTime is set only for a non-null value.
                        if (dic.Key.ToString() == "create_time")
                            if (dic.Value != null)
                                roleperms.CreateTime = Convert.ToDateTime(dic.Value);
                        // A null type_code becomes 0.
                        if (dic.Key.ToString() == "type_code")
                            roleperms.TypeCode = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value);
                    }
                    // Each finished object is added in row order.
                    hRolePermsList.Add(roleperms);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return hRolePermsList;
        }
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static THRolePerm[] QueryHRole(THRolePerm wc)
        {
            // This overload shares the name QueryHRole with the THRole version, and C# picks it by
            // argument type. It queries IRolePermService and returns THRolePerm[].
            return CommonServiceInvoke.Invoke<IRolePermService, List<THRolePerm>>(client => client.SearchHRolePerm(wc)).ToArray();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="rolePerm"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHRolePerm(THRolePerm rolePerm)
        {
            // The delete status string is returned unchanged.
            return CommonServiceInvoke.Invoke<IRolePermService, string>(client => client.DeleteHRolePerm(rolePerm));
        }

        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="rolePerm"></param>
        /// <returns></returns>
        public static string UpdateorAddHRolePerm(THRolePerm rolePerm)
        {
            // Insert-or-update goes in one call, and its string result passes through.
            return CommonServiceInvoke.Invoke<IRolePermService, string>(client => client.UpdateorAddHRolePerm(rolePerm));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="rolePerm"></param>
        /// <returns></returns>
        public static bool UpdateHRolePerm(THRolePerm rolePerm)
        {
            // The bool result of UpdateHRolePerm is returned directly.
            return CommonServiceInvoke.Invoke<IRolePermService, bool>(client => client.UpdateHRolePerm(rolePerm));
        }
        #endregion

        #region 系统功能管理

        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.HPermission> SearchHPermission(THPermission permission)
        {
            // The try only rethrows, so service errors reach the caller unchanged.
            try
            {
                #region 根据条件查询数据库

                //重组数据
                ObservableCollection<Model.HPermission> hPermsList = new ObservableCollection<Model.HPermission>();

                // Permissions are fetched as typed THPermission; a null list returns null.
                List<THPermission> wpers = CommonServiceInvoke.Invoke<IPermissionService, List<THPermission>>(client => client.SearchHPermission(permission));
                if (wpers == null) return null;

                foreach (THPermission temp in wpers)
                {
                    // PermCode, Id, PermName, FileName, ParentCode and Remark are copied. Other
                    // THPermission fields do not reach Model.HPermission.
                    Model.HPermission hpers = new Model.HPermission();
                    hpers.PermCode = temp.PermCode;
                    hpers.Id = temp.Id;
                    hpers.PermName = temp.PermName;
                    hpers.FileName = temp.FileName;
                    hpers.ParentCode = temp.ParentCode;
                    hpers.Remark = temp.Remark;
                    // Order matches the service list.
                    hPermsList.Add(hpers);
                }

                // An empty service list gives an empty collection.
                return hPermsList;
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            
        }
        /// <summary>
        /// 查询权限页面
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public static ObservableCollection<PermissionModel> QueryHPermission(THPermission permission)
        {
            // This collection is built but not returned; the result comes from CreateInstanceHash
            // below.
            ObservableCollection<PermissionModel> permissionModelList =
                new ObservableCollection<PermissionModel>();

            try
            {
                // The rows come from QueryHPermission as Hashtable dictionaries.
                List<Hashtable> permList =
                    CommonServiceInvoke.Invoke<IPermissionService, List<Hashtable>>(client => client.QueryHPermission(permission).ToList());

                // An empty string list is passed as the second argument of CreateInstanceHash.
                List<string> list = new List<string>();
              
                // The first argument names PermissionModel with its assembly in "type,assembly"
                // form. The compiler does not check this string, so renaming or moving that type
                // will not update it.
                return ResolveHashTable.CreateInstanceHash<PermissionModel>("MELREVIO.Server.Models.User.PermissionModel,MELREVIO.Server.Models", list, permList);
            }
            catch (Exception)
            {
                // Any exception here yields an empty collection instead of propagating, unlike
                // most queries in this class. A caller therefore cannot tell a failed call from a
                // query with no rows.
                return new ObservableCollection<PermissionModel>();
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="permission"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHPermission(THPermission permission)
        {
            // The delete status string comes straight from the contract.
            return CommonServiceInvoke.Invoke<IPermissionService, string>(client => client.DeleteHPermission(permission));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public static string UpdateorAddHPermission(THPermission permission)
        {
            // The permission is sent whole for insert or update.
            return CommonServiceInvoke.Invoke<IPermissionService, string>(client => client.UpdateorAddHPermission(permission));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public static bool UpdateHPermission(THPermission permission)
        {
            // The bool from UpdateHPermission is returned directly.
            return CommonServiceInvoke.Invoke<IPermissionService, bool>(client => client.UpdateHPermission(permission));
        }

        #endregion

        #region 员工档案管理

        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="empl"></param>
        /// <returns></returns>
        public static ObservableCollection<THEmpl> SearchHEmpl(THEmpl empl)
        {
            // Employee records come back typed and are wrapped for binding; the filter fields on
            // empl select them.
            return CommonServiceInvoke.Invoke<IEmplService, List<THEmpl>>(client => client.SearchHEmpl(empl)).ToObservableCollection();
        }

        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static string UpdateorAddHEmpl(THEmpl wc)
        {
            // The string result of UpdateorAddHEmpl is returned unchanged.
            return
            CommonServiceInvoke.Invoke<IEmplService, string>(client => client.UpdateorAddHEmpl(wc));
        }
        #endregion



        #region  用户管理

        #region 查询根据单位编号、用户编号、部门编号
        /// <summary>
        /// Despite its name, twGoods is a THUser filter passed to IUserService.QueryHUser.
        /// </summary>
        public static ObservableCollection<HUser> QueryHUser(THUser twGoods)
        {
            // Users are collected here and returned after the loop.
            ObservableCollection<HUser> hUsers = new ObservableCollection<HUser>();
            try
            {
                // Rows come back as Hashtable dictionaries, one per user.
                List<Hashtable> list =
                    CommonServiceInvoke.Invoke<IUserService, List<Hashtable>>(client => client.QueryHUser(twGoods).ToList());

                // One HUser is built per row, then kept or dropped by the Forbidden test at the
                // end of the loop.
                for (int i = 0; i < list.Count(); i++)
                {

                    HUser user = new HUser();
                    foreach (DictionaryEntry dic in list[i])
                    {
                        // Convert.ToInt32(null) gives 0, so a null id becomes Id 0.
                        if (dic.Key.ToString() == "id")
                            user.Id = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "link_code")
                            user.LinkCode = dic.Value == null ? "" : dic.Value.ToString();
                        // Forbidden goes through int to short, and a null or missing value becomes
                        // 0; this value decides below whether the user is kept.
                        if (dic.Key.ToString() == "forbidden")
                            user.Forbidden = (short)Convert.ToInt32(dic.Value);
                        // IsLink is an int, not a short like the other flags here.
                        if (dic.Key.ToString() == "islink")
                            user.IsLink = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "salesman")
                            user.Salesman = (short)Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "user_id")
                            user.UserId = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "name")
                            user.Name = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "sex")
                            user.Sex = (short)Convert.ToInt32(dic.Value);
                        // The password column is copied into the client object as stored in the
                        // row.
                        if (dic.Key.ToString() == "password")
                            user.Password = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "dept_code")
                            user.DeptCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "dept_name")
                            user.DeptName = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "empl_no")
                            user.EmplNo = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "position_id")
                            user.PositionId = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "empl_name")
                            user.EmplName = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "fingerprint")
                            user.Fingerprint = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "mobile")
                            user.Mobile = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "qq")
                            user.Qq = dic.Value == null ? "" : dic.Value.ToString();
                        // Birthday is written only when the column is non-null; otherwise it keeps
                        // the HUser default.
                        if (dic.Key.ToString() == "birthday")
                            if (dic.Value != null)
                                user.Birthday = Convert.ToDateTime(dic.Value);
                        if (dic.Key.ToString() == "weixin")
                            user.Weixin = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "remark")
                            user.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "create_time")
                            if (dic.Value != null)
                                user.CreateTime = Convert.ToDateTime(dic.Value);
                        // AllowManualPrice is set only for a non-null value, so a null column
                        // leaves its default.
                        if (dic.Key.ToString() == "allow_manual_price")
                            if (dic.Value != null)
                                user.AllowManualPrice = dic.Value == null ? (short)0 : Convert.ToInt16(dic.Value);
                        // DiscountLowerLimit is a float converted with Convert.ToSingle and is
                        // written only for non-null values.
                        if (dic.Key.ToString() == "discount_lower_limit")
                            if (dic.Value != null)
                                user.DiscountLowerLimit = dic.Value == null ? 0 : Convert.ToSingle(dic.Value);
                        if (dic.Key.ToString() == "hotel_code")
                            user.HotelCode = dic.Value == null ? "" : dic.Value.ToString();
                        // The is_* flags are converted through ToString and then Convert.ToInt16,
                        // so numeric values and numeric strings both work. Null becomes 0, and a
                        // non-numeric string throws FormatException.
                        if (dic.Key.ToString() == "is_pms")
                            user.IsPms = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                        if (dic.Key.ToString() == "is_cy")
                            user.IsCy = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                        if (dic.Key.ToString() == "is_waiter")
                            user.IsWaiter = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                        if (dic.Key.ToString() == "is_cook")
                            user.IsCook = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                        if (dic.Key.ToString() == "is_buyer")
                            user.IsBuyer = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                        if (dic.Key.ToString() == "is_room_cleaner")
                            user.IsRoomCleaner = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                        if (dic.Key.ToString() == "is_technician")
                            user.IsTechnician = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                        if (dic.Key.ToString() == "is_receptionist")
                            user.IsReceptionist = dic.Value == null ? (short?)0 : Convert.ToInt16(dic.Value.ToString());
                    }
                    // A user is dropped only when Forbidden is exactly -1. Any other value,
                    // including the 0 produced by a missing column, keeps the user.
                    if (user.Forbidden != -1) hUsers.Add(user);
                }

            }
            catch (Exception)
            {
                throw;
            }
            // The result holds the users that passed the Forbidden test, in service order.
            return hUsers;
        }

        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static ObservableCollection<THUser> SearchHUser(THUser user)
        {
            // The lambda sets IsPms to 1 on the caller's own object before sending it, so that
            // filter stays changed after the call; SearchHUserAll sends the object untouched.
            return CommonServiceInvoke.Invoke<IUserService, List<THUser>>(client => { user.IsPms = 1; return client.SearchHUser(user); }).ToObservableCollection();
        }

        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static ObservableCollection<THUser> SearchHUserAll(THUser user)
        {
            // This has the same contract call as SearchHUser but without forcing IsPms, so the
            // caller's IsPms value is used as given.
            return CommonServiceInvoke.Invoke<IUserService, List<THUser>>(client => client.SearchHUser(user)).ToObservableCollection();
        }
        #endregion


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="user"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteHUser(THUser user)
        {
            // The delete status string is returned unchanged.
            return CommonServiceInvoke.Invoke<IUserService, string>(client => client.DeleteHUser(user));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static string UpdateorAddHUser(THUser user)
        {
            // The user is sent whole for insert or update, and the string result passes through.
            return CommonServiceInvoke.Invoke<IUserService, string>(client => client.UpdateorAddHUser(user));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static bool UpdateHUser(THUser user)
        {
            // The bool result of UpdateHUser is returned directly.
            return CommonServiceInvoke.Invoke<IUserService, bool>(client => client.UpdateHUser(user));
        }

        #endregion



        #region 入库保存
        /// <summary>
        /// 保存入库
        /// </summary>
        /// <param name="twGoods"></param>
        /// <param name="twGoodsIn"></param>
        /// <param name="twGoodsInDetails"></param>
        /// <returns></returns>
        public static string SaveWGoods_in(TWGoods twGoods, TWGoodsIn twGoodsIn, List<TWGoodsInDetail> twGoodsInDetails, TWUnitAccount twUnitAccount)
        {
            // Goods, receipt header, detail lines and the supplier account entry go to
            // IWGoodsService in one call; the string result is returned unchanged.
            return
                CommonServiceInvoke.Invoke<IWGoodsService, string>(
                    client => client.SaveWGoods_in(twGoods, twGoodsIn, twGoodsInDetails, twUnitAccount));
        }
        /// <summary>
        /// 保存供应商账务信息
        /// </summary>
        /// <param name="tua"></param>
        /// <returns></returns>
        public static bool SaveUnitAccount(TWUnitAccount tua)
        {
            // The unit account goes to IWUnitAccountService.SaveWUnitAccount, which is named
            // differently from this method.
            return CommonServiceInvoke.Invoke<IWUnitAccountService, bool>(client => client.SaveWUnitAccount(tua));
        }

        /// <summary>
        /// 查询供应商结款表
        /// </summary>
        /// <param name="twUnitAccount1"></param>
        /// <returns></returns>
        public static ObservableCollection<SupplierSchedule> SelectTWAccountsPayable(TWUnitAccount twUnitAccount1)
        {
            // One SupplierSchedule is built per payable row and then enriched with that supplier's
            // opening balance.
            ObservableCollection<SupplierSchedule> schedules = new ObservableCollection<SupplierSchedule>();
            try
            {
                // The payable rows come from SelectTWAccountsPayable as Hashtable dictionaries.
                List<Hashtable> list =
                    CommonServiceInvoke.Invoke<IWUnitAccountService, List<Hashtable>>(client => client.SelectTWAccountsPayable(twUnitAccount1).ToList());

                for (int i = 0; i < list.Count(); i++)
                {

                    SupplierSchedule schedule = new SupplierSchedule();
                    foreach (DictionaryEntry dic in list[i])
                    {
                        // These assignments call ToString with no null check, so every mapped
                        // column must be non-null. A null value throws NullReferenceException,
                        // which the catch rethrows.
                        if (dic.Key.ToString() == "supplier_code")
                            schedule.SupplierCode = dic.Value.ToString();
                        if (dic.Key.ToString() == "supplier_title")
                            schedule.SupplierTitle = dic.Value.ToString();
                        // The mapping is fixed here: cg fills PaymentAmount, th fills
                        // ReturnAmount, fk fills PurchaseAmount and tk fills SupplierRefund.
                        // decimal.Parse reads the text with the current culture's number format.
                        if (dic.Key.ToString() == "cg")
                            schedule.PaymentAmount = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "th")
                            schedule.ReturnAmount = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "fk")
                            schedule.PurchaseAmount = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "tk")
                            schedule.SupplierRefund = decimal.Parse(dic.Value.ToString());
       
                    }


                   
                    // Each row costs one more service round trip, because SearchWSupplierSchedule
                    // is queried with only SupplierCode set.
                    ObservableCollection<SupplierSchedule> supplierSchedule = SearchWSupplierSchedule(new TWSupplierSchedule { SupplierCode = schedule.SupplierCode });
                    // With no schedule for the supplier, InitialAmount and InitialBalance keep
                    // their defaults.
                    if (supplierSchedule.Count > 0)
                    {
                        // Only the first schedule is used, and its InitialBalance becomes this
                        // row's InitialAmount.
                        schedule.InitialAmount = supplierSchedule[0].InitialBalance;
                        // For example, fk 1000, tk 100, cg 600, th 50 and an opening 200 give 1000
                        // - 100 - (600 - 50) + 200 = 550.
                        schedule.InitialBalance = schedule.PurchaseAmount - schedule.SupplierRefund - (schedule.PaymentAmount - schedule.ReturnAmount) + schedule.InitialAmount;
                    }

                    // Rows are added whether or not a schedule was found.
                    schedules.Add(schedule);

                }

                // The result holds one schedule per payable row, in service order.
                return schedules;
            }
            catch (Exception)
            {

                // The bare throw keeps the original exception for the caller.
                throw;
            }
        }

        /// <summary>
        /// 查询供应商账期
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public static ObservableCollection<SupplierSchedule> SearchWSupplierSchedule(TWSupplierSchedule supplier)
        {
            // This method is also called once per row from SelectTWAccountsPayable.
            ObservableCollection<SupplierSchedule> schedules = new ObservableCollection<SupplierSchedule>();
            try
            {
                // Schedule rows come back as Hashtable dictionaries from
                // IWSupplierScheduleService.
                List<Hashtable> list =
                    CommonServiceInvoke.Invoke<IWSupplierScheduleService, List<Hashtable>>(client => client.SearchWSupplierSchedule(supplier).ToList());
                // A null list returns null rather than an empty collection.
                if (list == null) return null;
                for (int i = 0; i < list.Count(); i++)
                {

                    SupplierSchedule schedule = new SupplierSchedule();
                    foreach (DictionaryEntry dic in list[i])
                    {
                        // Keys here mix the snake_case supplier_title with PascalCase names such
                        // as InitialId. Matching is exact, so each must arrive spelled as written.
                        if (dic.Key.ToString() == "supplier_title")
                            schedule.SupplierTitle = dic.Value.ToString();
                        if (dic.Key.ToString() == "InitialId")
                            schedule.InitialId = dic.Value.ToString();
                        if (dic.Key.ToString() == "HotelCode")
                            schedule.HotelCode = dic.Value.ToString();
                        // DateTime.Parse on the text form uses the current culture; a null value
                        // throws at ToString.
                        if (dic.Key.ToString() == "CreateTime")
                            schedule.CreateTime = DateTime.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "SupplierCode")
                            schedule.SupplierCode = dic.Value.ToString();
                        // Every amount is parsed from its text form with decimal.Parse, so the
                        // columns must be non-null numeric text.
                        if (dic.Key.ToString() == "InitialAmount")
                            schedule.InitialAmount = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "PurchaseAmount")
                            schedule.PurchaseAmount = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "SupplierRefund")
                            schedule.SupplierRefund = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "InitialBalance")
                            schedule.InitialBalance = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "PaymentAmount")
                            schedule.PaymentAmount = decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "ReturnAmount")
                            schedule.ReturnAmount = decimal.Parse(dic.Value.ToString());

                        
                    }


                    // One schedule per row, in service order.
                    schedules.Add(schedule);

                }

                // An empty list gives an empty collection.
                return schedules;
            }
            catch (Exception)
            {

                throw;
            }
        }


        #endregion

        #region 仓库档案维护
        /// <summary>
        /// 取得仓库记录
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static ObservableCollection<TWWarehouse> SearchWWarehouse(TWWarehouse warehouse, string isAll)
        {
            // When isAll is "1", this writes Stop = 0 into the caller's filter before the query.
            // Any other value, such as "0" or null, leaves Stop as the caller set it.
            if (isAll == "1") warehouse.Stop = 0;
            // The filter, possibly changed above, is sent, and the typed warehouses come back
            // wrapped for binding.
            return CommonServiceInvoke.Invoke<IWWarehouseService, List<TWWarehouse>>(client => client.SearchWWarehouse(warehouse)).ToObservableCollection();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteWWarehouse(TWWarehouse warehouse)
        {
            // The delete status string is returned unchanged.
            return CommonServiceInvoke.Invoke<IWWarehouseService, string>(client => client.DeleteWWarehouse(warehouse));
        }
        /// <summary>
        /// 修改并新增
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static string UpdateorAddWWarehouse(TWWarehouse warehouse)
        {
            // Insert-or-update goes in one call, and the string result passes through.
            return CommonServiceInvoke.Invoke<IWWarehouseService, string>(client => client.UpdateorAddWWarehouse(warehouse));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static bool UpdateWWarehouse(TWWarehouse warehouse)
        {
            // The bool from UpdateWWarehouse is returned directly.
            return CommonServiceInvoke.Invoke<IWWarehouseService, bool>(client => client.UpdateWWarehouse(warehouse));
        }
        #endregion

        #region 供应商档案
        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="wSupplier"></param>
        /// <returns></returns>
        public static bool DeleteWSupplier(TWSupplier wSupplier)
        {
            // Supplier deletion reports a bool here, not the status string the other delete
            // wrappers return.
            return CommonServiceInvoke.Invoke<IWSupplierService, bool>(client => client.DeleteWSupplier(wSupplier));
        }
        /// <summary>
        /// 修改供应商
        /// </summary>
        /// <param name="wSupplier"></param>
        /// <returns></returns>
        public static bool UpdateWSupplier(TWSupplier wSupplier)
        {
            // The bool result of UpdateWSupplier is returned directly.
            return CommonServiceInvoke.Invoke<IWSupplierService, bool>(client => client.UpdateWSupplier(wSupplier));
        }

        /// <summary>
        /// 修改并新增供应商
        /// </summary>
        /// <param name="wsSupplier"></param>
        /// <returns></returns>
        public static string UpdateorAddWSupplier(TWSupplier wsSupplier, TWSupplierSchedule wSS)
        {
            // The supplier and its schedule go together in a single call; the string result is
            // returned unchanged.
            return CommonServiceInvoke.Invoke<IWSupplierService, string>(client => client.UpdateorAddWSupplier(wsSupplier, wSS));
        }

        /// <summary>
        /// 保存供应商账期
        /// </summary>
        /// <param name="wSupplierSchedule"></param>
        /// <returns></returns>
        public static bool SaveWSupplierSchedule(TWSupplierSchedule wSupplierSchedule)
        {
            // The schedule is saved through IWSupplierScheduleService, and the bool passes
            // through.
            return CommonServiceInvoke.Invoke<IWSupplierScheduleService, bool>(client => client.SaveWSupplierSchedule(wSupplierSchedule));
        }
        #endregion

        #region 入库详细
        /// <summary>
        /// 保存入库详细
        /// </summary>
        /// <param name="wGoodsInDetail"></param>
        /// <returns></returns>
        public static bool SaveWGoodsInDetail(TWGoodsInDetail wGoodsInDetail)
        {
            // A single detail line is saved, and the bool result is returned.
            return CommonServiceInvoke.Invoke<IWGoodsInDetailService, bool>(client => client.SaveWGoodsInDetail(wGoodsInDetail));
        }
        /// <summary>
        /// 查询入库详细
        /// </summary>
        /// <param name="goodsInDetailList"></param>
        /// <returns></returns>
        public static ObservableCollection<TWGoodsInDetail> SearchWGoodsInDetail(TWGoodsInDetail goodsInDetailList)
        {
            // Detail lines come back typed and are wrapped for binding.
            return CommonServiceInvoke.Invoke<IWGoodsInDetailService, List<TWGoodsInDetail>>(client => client.SearchWGoodsInDetail(goodsInDetailList)).ToObservableCollection();
        }
        #endregion

        #region 供应商档案
        /// <summary>
        /// 取得供应商档案
        /// </summary>
        /// <param name="supplier"></param>
        /// <param name="isAll"></param>
        /// <returns></returns>
        public static ObservableCollection<TWSupplier> SearchWSupplier(TWSupplier supplier, string isAll)
        {
            // When isAll is "1", this writes Stop = 1 into the caller's filter, whereas
            // SearchWWarehouse writes 0 for the same flag. The two methods do not treat isAll the
            // same way.
            if (isAll == "1") supplier.Stop = 1;
            // The typed suppliers are returned in a bindable collection.
            return CommonServiceInvoke.Invoke<IWSupplierService, List<TWSupplier>>(client => client.SearchWSupplier(supplier)).ToObservableCollection();
        }
        #endregion

        #region 库存管理


        /// <summary>
        /// 单个查询库存信息
        /// </summary>
        /// <param name="tWGoods"></param>
        /// <returns></returns>
        public static ObservableCollection<GoodsStoreClient> QueryWGoodsStore(TWGoodsStore tWGoods)
        {
            #region 更据条件查询数据库
            // One GoodsStoreClient is built per stock row.
            ObservableCollection<GoodsStoreClient> goodsStoreList = new ObservableCollection<GoodsStoreClient>();
            try
            {
                // Stock rows come from QueryWGoodsStore as Hashtable dictionaries.
                List<Hashtable> goodsStores =
                    CommonServiceInvoke.Invoke<IWGoodsStoreService, List<Hashtable>>(client => client.QueryWGoodsStore(tWGoods).ToList());
                for (int i = 0; i < goodsStores.Count(); i++)
                {
                    //重组数据
                    GoodsStoreClient goodsstores = new GoodsStoreClient();
                    foreach (DictionaryEntry dic in goodsStores[i])
                    {
                        // Text columns here have no null guard except t2remark, so a null in any
                        // of them throws NullReferenceException at ToString.
                        if (dic.Key.ToString() == "goods_code")
                            goodsstores.GoodsCode = dic.Value.ToString();
                        if (dic.Key.ToString() == "goods_title")
                            goodsstores.GoodsName = dic.Value.ToString();
                        if (dic.Key.ToString() == "cate_title")
                            goodsstores.GoodsType = dic.Value.ToString();
                        if (dic.Key.ToString() == "unit_title")
                            goodsstores.GoodsUnit = dic.Value.ToString();
                        // Convert.ToInt32 rounds a decimal to the nearest integer with ties going
                        // to even, so 2.5 becomes 2 and 3.5 becomes 4.
                        if (dic.Key.ToString() == "store_num")
                            goodsstores.GoodsStoreNum = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "warehouse_code")
                            goodsstores.Warehouse_Code = dic.Value.ToString();
                        if (dic.Key.ToString() == "warehouse_title")
                            goodsstores.GoodsWareHouse = dic.Value.ToString();
                        if (dic.Key.ToString() == "ref_price")
                            goodsstores.GoodsRefPrice = Convert.ToDecimal(dic.Value);
                        // The nullable unboxing cast accepts a boxed decimal or null, and null
                        // becomes 0 through ??. Any other boxed numeric type throws
                        // InvalidCastException.
                        if (dic.Key.ToString() == "mini_price")
                            goodsstores.MiniPrice = (decimal?)dic.Value ?? 0;
                        // MiniInPrice stays null when the column is null, unlike MiniPrice.
                        if (dic.Key.ToString() == "mini_in_price")
                            goodsstores.MiniInPrice = (decimal?)dic.Value;
                        // (short?) unboxes only a boxed short or null; a boxed int throws
                        // InvalidCastException.
                        if (dic.Key.ToString() == "mini_price_consult")
                            goodsstores.MiniPriceConsult = (short?)dic.Value;
                        if (dic.Key.ToString() == "total_amount")
                            goodsstores.GoodsTotalAmount = Convert.ToDecimal(dic.Value);
                        // A null remark becomes an empty string.
                        if (dic.Key.ToString() == "t2remark")
                            goodsstores.GoodsRemark = (dic.Value == null) ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "sale_size")
                            goodsstores.SaleSize = dic.Value.ToString();
                        // SaleByZero also needs a boxed short or null.
                        if (dic.Key.ToString() == "sale_byzero")
                            goodsstores.SaleByZero = (short?)dic.Value;
                    }
                  
                    // Each row is added after mapping, in service order.
                    goodsStoreList.Add(goodsstores);
                }

            }

            catch (Exception)
            {
                throw;
            }
            // The collection is returned; exceptions were rethrown above.
            return goodsStoreList;
            #endregion
        }



        /// <summary>
        /// 取得商品明细
        /// </summary>
        /// <param name="twGoods"></param>
        /// <returns></returns>
        public static ObservableCollection<WGoods> SelectTWGoodsStore(TWGoods twGoods, string isAll)
        {
            // isAll "1" writes Stop = 1 into the caller's goods filter before the query.
            if (isAll == "1") twGoods.Stop = 1;

            #region
            ObservableCollection<WGoods> twGoodsClientList = new ObservableCollection<WGoods>();
            try
            {
                // The rows come back as Hashtable dictionaries from SelectTWGoodsStore.
                List<Hashtable> blueLine =
                    CommonServiceInvoke.Invoke<IWGoodsService, List<Hashtable>>(client => client.SelectTWGoodsStore(twGoods).ToList());
                for (int i = 0; i < blueLine.Count(); i++)
                {
                    //重组数据
                    WGoods thGoods = new WGoods();
                    foreach (DictionaryEntry dic in blueLine[i])
                    {
                        // Only goods_title has a null guard among these four columns.
                        if (dic.Key.ToString() == "goods_title")
                            thGoods.GoodsTitle = dic.Value==null?"":dic.Value.ToString();
                        if (dic.Key.ToString() == "goods_code")
                            thGoods.GoodsCode = dic.Value.ToString();
                        if (dic.Key.ToString() == "store_num")
                            thGoods.StoreNum = dic.Value.ToString();
                        // Convert.ToDecimal(null) returns 0, so a null mini_price becomes 0.
                        if (dic.Key.ToString() == "mini_price")
                            thGoods.MiniPrice = Convert.ToDecimal(dic.Value);

                    }


                    if (thGoods.Stop != -1)
                        twGoodsClientList.Add(thGoods);
                }

            }

            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return twGoodsClientList;

            #endregion
        }

        /// <summary>
        /// 取得商品明细
        /// </summary>
        /// <param name="twGoods"></param>
        /// <param name="isAll"></param>
        /// <returns></returns>
        public static ObservableCollection<WGoods> SearchWGoods(TWGoods twGoods, string isAll)
        {
            // As in SelectTWGoodsStore, isAll "1" writes Stop = 1 into the caller's filter.
            if (isAll == "1") twGoods.Stop = 1;

            #region
            ObservableCollection<WGoods> twGoodsClientList = new ObservableCollection<WGoods>();
            try
            {
                // The goods rows come from SearchWGoods as Hashtable dictionaries.
                List<Hashtable> blueLine =
                    CommonServiceInvoke.Invoke<IWGoodsService, List<Hashtable>>(client => client.SearchWGoods(twGoods).ToList());
                for (int i = 0; i < blueLine.Count(); i++)
                {
                    //重组数据
                    WGoods thGoods = new WGoods();
                    foreach (DictionaryEntry dic in blueLine[i])
                    {
                        // Numeric columns use Convert, so nulls become 0; the short flags convert
                        // through int.
                        if (dic.Key.ToString() == "id")
                            thGoods.Id = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "minimum")
                            thGoods.Minimum = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "maximum")
                            thGoods.Maximum = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "sale")
                            thGoods.Sale = (short)Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "mini_price_consult")
                            thGoods.MiniPriceConsult = (short)Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "mini_sale")
                            thGoods.MiniSale = (short)Convert.ToInt32(dic.Value);
                        // Stop is read from the row and later decides whether the item is kept.
                        if (dic.Key.ToString() == "stop")
                            thGoods.Stop = (short)Convert.ToInt32(dic.Value);
                        // goods_code has no null guard, unlike the other text columns here.
                        if (dic.Key.ToString() == "goods_code")
                            thGoods.GoodsCode = dic.Value.ToString();
                        if (dic.Key.ToString() == "barcode")
                            thGoods.Barcode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "goods_title")
                            thGoods.GoodsTitle = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "cate_code")
                            thGoods.CateCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "cate_title")
                            thGoods.CateTitle = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "unit_code")
                            thGoods.UnitCode = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "unit_title")
                            thGoods.UnitTitle = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "spell")
                            thGoods.Spell = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "remark")
                            thGoods.Remark = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "ref_price")
                            thGoods.RefPrice = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "mini_price")
                            thGoods.MiniPrice = Convert.ToDecimal(dic.Value);
                        // The nullable unboxing cast requires a boxed decimal or null.
                        if (dic.Key.ToString() == "mini_in_price")
                            thGoods.MiniInPrice =(decimal?) dic.Value;
                        // CreateTime is written only for a non-null value.
                        if (dic.Key.ToString() == "create_time")
                            if (dic.Value != null)
                                thGoods.CreateTime = Convert.ToDateTime(dic.Value);
                       
                        if (dic.Key.ToString() == "sale_size")
                            thGoods.SaleSize = dic.Value == null ? "" : dic.Value.ToString();
                        if (dic.Key.ToString() == "sale_byzero")
                            thGoods.SaleByZero = (short)Convert.ToInt32(dic.Value);
                        // A null salesizename becomes an empty string.
                        if (dic.Key.ToString() == "salesizename")
                            thGoods.SaleSizeName = dic.Value == null ? "" : dic.Value.ToString();
                    }


                    // Rows whose stop column is -1 are dropped. A missing or null stop becomes 0
                    // and is kept.
                    if (thGoods.Stop != -1)
                        twGoodsClientList.Add(thGoods);
                }

            }

            catch (Exception)
            {
                throw;
            }
            // The result holds the goods that passed the stop test, in service order.
            return twGoodsClientList;

            #endregion
        }
        #endregion

        #region 销售管理

        /// <summary>
        /// 查询销售单
        /// </summary>
        /// <param name="tWSale"></param>
        /// <returns></returns>
        public static ObservableCollection<WSale> SearchWSale(TWSale tWSale)
        {
            // One WSale is built per row, and its totals and margin are computed after mapping.
            ObservableCollection<WSale> saleList = new ObservableCollection<WSale>();
            try
            {
                // The sales rows come from IWSaleService.SearchWSale as Hashtable dictionaries.
                List<Hashtable> list =
                    CommonServiceInvoke.Invoke<IWSaleService, List<Hashtable>>(client => client.SearchWSale(tWSale).ToList());
                for (int i = 0; i < list.Count(); i++)
                {
                    //重组数据
                    WSale wSales = new WSale();
                    foreach (DictionaryEntry dic in list[i])
                    {
                        if (dic.Key.ToString() == "id")
                            wSales.Id = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "goods_code")
                            wSales.GoodsCode = dic.Value.ToString();
                        if (dic.Key.ToString() == "goods_title")
                            wSales.GoodsTitle = dic.Value.ToString();
                        if (dic.Key.ToString() == "num")
                            wSales.Num = Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "price")
                            wSales.Price = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "cost")
                            wSales.Cost = Convert.ToDecimal(dic.Value);
                        // Convert.ToDateTime(null) gives DateTime.MinValue, so a sale with no time
                        // shows that value.
                        if (dic.Key.ToString() == "sale_time")
                            wSales.Saletime = Convert.ToDateTime(dic.Value);
                    }
                    // Price is nullable and read with .Value, so each row must carry a price or
                    // InvalidOperationException is thrown. Num is widened to decimal before
                    // multiplying.
                    wSales.GoodsTotalAmount = Convert.ToDecimal(wSales.Num) * wSales.Price.Value;
                    wSales.GoodsCbTotalAmount = Convert.ToDecimal(wSales.Num) * wSales.Cost;
                    // For example, Num 3, Price 10 and Cost 8 give total 30, cost 24 and profit 6.
                    // The margin is 6 / 24 = 0.25, rounded to four places with round-half-to-even,
                    // and a zero total cost sets the margin to 1.
                    wSales.GoodsLrTotalAmount = wSales.GoodsTotalAmount - wSales.GoodsCbTotalAmount;
                    //如果总成本是0
                    if (wSales.GoodsCbTotalAmount == 0)
                        wSales.GoodsLrl = 1;
                    else
                        wSales.GoodsLrl = Decimal.Round((wSales.GoodsLrTotalAmount / wSales.GoodsCbTotalAmount), 4);



                    // Rows are added after their derived amounts have been set.
                    saleList.Add(wSales);
                }

            }

            catch (Exception)
            {
                throw;
            }
            // The collection is returned; errors were rethrown above.
            return saleList;


        }
        /// <summary>
        /// 根据房账查询销售单
        /// </summary>
        /// <param name="wSaleAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<WSale> SearWSaleByAccount(TwSaleAccount wSaleAccount)
        {
            // One WSale is built per room-account row.
            ObservableCollection<WSale> saleList = new ObservableCollection<WSale>();
            try
            {
                // The rows come from SearWSaleByAccount as Hashtable dictionaries.
                List<Hashtable> list =
                    CommonServiceInvoke.Invoke<IWSaleService, List<Hashtable>>(client => client.SearWSaleByAccount(wSaleAccount).ToList());
                for (int i = 0; i < list.Count(); i++)
                {
                    //重组数据
                    WSale wSales = new WSale();
                    foreach (DictionaryEntry dic in list[i])
                    {

                        // catetitle, goodstitle, creater, sale_time, no, id and name have no null
                        // guard here and throw on a null value.
                        if (dic.Key.ToString() == "catetitle")
                            wSales.Catetitle = dic.Value.ToString();
                        if (dic.Key.ToString() == "goodstitle")
                            wSales.GoodsTitle = dic.Value.ToString();
                        if (dic.Key.ToString() == "roomno")
                            wSales.Roomno = dic.Value == null ? "" : dic.Value.ToString();  //此处需要做空判断
                        // num is converted through its text form, so a value such as "2.0" throws
                        // FormatException in Convert.ToInt32; null becomes 0.
                        if (dic.Key.ToString() == "num")
                            wSales.Num = dic.Value == null ? 0 : Convert.ToInt32(dic.Value.ToString());
                        // Price and Avgprice convert through text, and a null gives 0.
                        if (dic.Key.ToString() == "price")
                            wSales.Price = dic.Value == null ? 0 : Convert.ToDecimal(dic.Value.ToString());
                        if (dic.Key.ToString() == "avgprice")
                            wSales.Avgprice = dic.Value == null ? 0 : Convert.ToDecimal(dic.Value.ToString());
                        if (dic.Key.ToString() == "creater")
                            wSales.Creater = dic.Value.ToString();
                        if (dic.Key.ToString() == "sale_time")
                            wSales.Saletime =DateTime.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "no")
                            wSales.No = dic.Value.ToString();
                        // A null money column becomes 0, and otherwise the value is parsed from
                        // text.
                        if (dic.Key.ToString() == "money")
                            wSales.Money = dic.Value == null ? 0 : decimal.Parse(dic.Value.ToString());
                        if (dic.Key.ToString() == "id")
                            wSales.Id = int.Parse(dic.Value.ToString());
                        // The name column fills SaleSize, not a name property.
                        if (dic.Key.ToString() == "name")
                            wSales.SaleSize = dic.Value.ToString();

                    }
                    // No rows are filtered out, unlike SearWSaleByTotal.
                    saleList.Add(wSales);
                }
                return saleList;
            }

            catch (Exception ex)
            {
                // A new Exception carrying only the message is thrown, so the original type and
                // stack trace do not reach the caller.
                throw new Exception(ex.Message);
            }
          

        }

        /// <summary>
        /// 查询合计
        /// </summary>
        /// <param name="wSaleAccount"></param>
        /// <returns></returns>
        public static ObservableCollection<WSale> SearWSaleByTotal(TWSaleTotal wSaleAccount)
        {
            // One WSale is built per total row, and rows with no quantity and no money are
            // dropped.
            ObservableCollection<WSale> saleList = new ObservableCollection<WSale>();
            try
            {
                // The total rows come from SearWSaleTotal as Hashtable dictionaries.
                List<Hashtable> list =
                    CommonServiceInvoke.Invoke<IWSaleService, List<Hashtable>>(client => client.SearWSaleTotal(wSaleAccount).ToList());
               
                for (int i = 0; i < list.Count(); i++)
                {
                    //重组数据
                    WSale wSales = new WSale();
                    foreach (DictionaryEntry dic in list[i])
                    {

                        // Text columns here map null to string.Empty instead of throwing.
                        if (dic.Key.ToString() == "catetitle")
                            wSales.Catetitle = dic.Value == null ? string.Empty : dic.Value.ToString();
                        if (dic.Key.ToString() == "goodstitle")
                            wSales.GoodsTitle = dic.Value == null ? string.Empty : dic.Value.ToString();
                        if (dic.Key.ToString() == "salesize")
                            wSales.SaleSize = dic.Value == null ? string.Empty : dic.Value.ToString();
                        if (dic.Key.ToString() == "roomno")
                            wSales.Roomno = dic.Value == null ? string.Empty : dic.Value.ToString();  //此处需要做空判断
                        // Convert.ToInt32 and Convert.ToDecimal turn null into 0 for num, price
                        // and avgprice.
                        if (dic.Key.ToString() == "num")
                            wSales.Num =  Convert.ToInt32(dic.Value);
                        if (dic.Key.ToString() == "price")
                            wSales.Price = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "avgprice")
                            wSales.Avgprice = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "creater")
                            wSales.Creater = dic.Value == null ? string.Empty : dic.Value.ToString();
                        // A missing sale time leaves Saletime at its default value.
                        if (dic.Key.ToString() == "sale_time" && dic.Value != null)
                            wSales.Saletime = DateTime.Parse(dic.Value.ToString());
                        // A null voucher number becomes string.Empty.
                        if (dic.Key.ToString() == "no")
                            wSales.No = dic.Value == null ? string.Empty : dic.Value.ToString();
                        // A null money column becomes decimal.Zero.
                        if (dic.Key.ToString() == "money")
                            wSales.Money = dic.Value == null ?  decimal.Zero : decimal.Parse(dic.Value.ToString());
                        // id is parsed from text with int.Parse.
                        if (dic.Key.ToString() == "id")
                            wSales.Id = int.Parse(dic.Value.ToString());

                    }
                    // A row is kept when either Num or Money is non-zero. Num 0 with Money 5
                    // stays, and Num 0 with Money 0 is dropped.
                    if (wSales.Num != 0 || wSales.Money != 0)
                    {
                        saleList.Add(wSales);
                    }
                }
                // The result holds only the rows that passed the test above.
                return saleList;
            }

            catch (Exception ex)
            {
                // As in SearWSaleByAccount, only the message survives in the rethrown Exception.
                throw new Exception(ex.Message);
            }


        }


        #endregion

        #region 库存预警查询
        /// <summary>
        /// 取得某一个商品的详细
        /// </summary>
        /// <param name="tWGoods"></param>
        /// <returns></returns>
        public static ObservableCollection<InventoryWarning> SearchInventoryAlarm(TWGoodsStore tWGoods)
        {
            #region 更据条件查询数据库
            // One InventoryWarning is built per row returned by QueryInventoryAlarm.
            ObservableCollection<InventoryWarning> goodsStoreList = new ObservableCollection<InventoryWarning>();
            try
            {
                // The rows come from IWGoodsStoreService as Hashtable dictionaries.
                List<Hashtable> goodsStores =
                    CommonServiceInvoke.Invoke<IWGoodsStoreService, List<Hashtable>>(client => client.QueryInventoryAlarm(tWGoods).ToList());
                for (int i = 0; i < goodsStores.Count(); i++)
                {
                    //重组数据
                    InventoryWarning goodsstores = new InventoryWarning();
                    foreach (DictionaryEntry dic in goodsStores[i])
                    {
                        // The two title columns have no null guard.
                        if (dic.Key.ToString() == "goods_title")
                            goodsstores.GoodsTitle = dic.Value.ToString();
                        if (dic.Key.ToString() == "unit_title")
                            goodsstores.UnitTitle = dic.Value.ToString();
                        // maximum, minimum and store_num all become decimals, and a null converts
                        // to 0.
                        if (dic.Key.ToString() == "maximum")
                            goodsstores.Maximum = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "minimum")
                            goodsstores.Minimum = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "store_num")
                            goodsstores.StoreNum = Convert.ToDecimal(dic.Value);
                    }

                    // No client-side filtering is done; every row is added.
                    goodsStoreList.Add(goodsstores);
                }

            }

            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return goodsStoreList;
            #endregion
        }
        #endregion



        #region 商品入库单表

        /// <summary>
        /// 取得商品出入库的流水号
        /// </summary>
        /// <returns></returns>
        public static string GetSerialNo(string code)
        {
            // code is passed straight to GetSerialNo, and the generated number comes back as a
            // string.
            return CommonServiceInvoke.Invoke<ISerialNoService, string>(client => client.GetSerialNo(code));
        }

        /// <summary>
        /// 保存商品入库单
        /// </summary>
        /// <param name="twGoods"></param>
        /// <param name="twGoodsInDetails"></param>
        /// <returns></returns>
        public static bool SaveWGoodsIn(TWGoodsIn twGoods, List<TWGoodsInDetail> twGoodsInDetails, TWUnitAccount money)
        {
            // The receipt header, its detail lines and the account entry are saved in one call
            // that returns a bool.
            return
                CommonServiceInvoke.Invoke<IWGoodsInService, bool>(
                    client => client.SaveWGoodsIn(twGoods, twGoodsInDetails, money));
        }


        /// <summary>
        /// 查询入库单
        /// </summary>
        /// <param name="twGoodsIn"></param>
        /// <returns></returns>
        public static ObservableCollection<PutInSerialNo> SearchWGoodsIn(TWGoodsIn twGoodsIn)
        {
            #region 根据条件查询数据库
            // One PutInSerialNo is built per row, using its lowercase detail properties.
            ObservableCollection<PutInSerialNo> goodsStoreList = new ObservableCollection<PutInSerialNo>();
            try
            {
                // This uses the same SearchWGoodsIn contract as QueryWGoodsIn below, but maps
                // different columns.
                List<Hashtable> goodsStores =
                    CommonServiceInvoke.Invoke<IWGoodsInService, List<Hashtable>>(client => client.SearchWGoodsIn(twGoodsIn).ToList());
                for (int i = 0; i < goodsStores.Count(); i++)
                {
                    //重组数据
                    PutInSerialNo goodsstores = new PutInSerialNo();

                    foreach (DictionaryEntry dic in goodsStores[i])
                    {
                        // goods_title and warehouse_title are read with no null check.
                        if (dic.Key.ToString() == "goods_title")
                            goodsstores.goods_title = dic.Value.ToString();
                        // in_price and goods_num become decimals, and null gives 0.
                        if (dic.Key.ToString() == "in_price")
                            goodsstores.in_price = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "goods_num")
                            goodsstores.goods_num = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "warehouse_title")
                            goodsstores.warehouse_title = dic.Value.ToString();
                    }
                    // Rows are added in service order.
                    goodsStoreList.Add(goodsstores);
                }

            }

            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return goodsStoreList;
            #endregion
        }

        #endregion

        #region 保存调拨单
        /// <summary>
        /// 保存调拨单
        /// </summary>
        /// <param name="twStoreAllot"></param>
        /// <param name="twAllotDetails"></param>
        /// <returns></returns>
        public static string SaveWStoreAllot(TWStoreAllot twStoreAllot, List<TWAllotDetail> twAllotDetails)
        {
            // The transfer header and its detail lines go in one call; the string result is
            // returned unchanged.
            return
                CommonServiceInvoke.Invoke<IWStoreAllotService, string>(
                    client => client.SaveWStoreAllot(twStoreAllot, twAllotDetails));
        }
        /// <summary>
        /// 查询入库单主单
        /// </summary>
        /// <param name="twGoodsIn"></param>
        /// <returns></returns>
        public static ObservableCollection<PutInSerialNo> QueryWGoodsIn(TWGoodsIn twGoodsIn)
        {
            // Same contract call as SearchWGoodsIn, but this maps the header columns instead of
            // the detail ones.
            ObservableCollection<PutInSerialNo> goodsInList = new ObservableCollection<PutInSerialNo>();
            try
            {
                List<Hashtable> goodsIn =
                    CommonServiceInvoke.Invoke<IWGoodsInService, List<Hashtable>>(client => client.SearchWGoodsIn(twGoodsIn).ToList());
                // A null row list returns null.
                if (goodsIn == null) return null;

                for (int i = 0; i < goodsIn.Count(); i++)
                {
                    PutInSerialNo goodsInSerial = new PutInSerialNo();
                    foreach (DictionaryEntry dic in goodsIn[i])
                    {

                        // Every assignment below is guarded by a non-null check, so null columns
                        // leave properties at defaults instead of throwing.
                        if (dic.Key.ToString() == "in_code")
                        { if (dic.Value != null) goodsInSerial.InCode = dic.Value.ToString(); }

                        if (dic.Key.ToString() == "supplier_code")
                        { if (dic.Value != null) goodsInSerial.SupplierCode = dic.Value.ToString(); }

                        if (dic.Key.ToString() == "warehouse_code")
                        { if (dic.Value != null) goodsInSerial.WarehouseCode = dic.Value.ToString(); }

                        // in_time goes through Convert.ToDateTime only when non-null.
                        if (dic.Key.ToString() == "in_time")
                        { if (dic.Value != null) goodsInSerial.InDateTime = Convert.ToDateTime(dic.Value); }

                        if (dic.Key.ToString() == "in_type")
                        { if (dic.Value != null) goodsInSerial.In_Type = dic.Value.ToString(); }

                        if (dic.Key.ToString() == "in_money")
                        { if (dic.Value != null) goodsInSerial.InMoney = Convert.ToDecimal(dic.Value); }

                        if (dic.Key.ToString() == "operator")
                        { if (dic.Value != null) goodsInSerial.Operator = dic.Value.ToString(); }

                        if (dic.Key.ToString() == "purc_dept_code")
                        { if (dic.Value != null) goodsInSerial.PurcDeptCode = dic.Value.ToString(); }

                        if (dic.Key.ToString() == "remark")
                        { if (dic.Value != null) goodsInSerial.Remark = dic.Value.ToString(); }

                        // The key is spelled hotl_code, and matching is exact, so the column must
                        // arrive with that name.
                        if (dic.Key.ToString() == "hotl_code")
                        { if (dic.Value != null) goodsInSerial.HotelCode = dic.Value.ToString(); }

                        if (dic.Key.ToString() == "rebate")
                        { if (dic.Value != null) goodsInSerial.Rebate = Convert.ToDecimal(dic.Value); }

                        if (dic.Key.ToString() == "supplier_title")
                        { if (dic.Value != null) goodsInSerial.SupplierName = dic.Value.ToString(); }

                        if (dic.Key.ToString() == "warehouse_title")
                        { if (dic.Value != null) goodsInSerial.WarehouseName = dic.Value.ToString(); }
                        if (dic.Key.ToString() == "creater")
                        { if (dic.Value != null) goodsInSerial.Creater = dic.Value.ToString(); }

                    }
                    // Each header row becomes one PutInSerialNo.
                    goodsInList.Add(goodsInSerial);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return goodsInList;
        }
        #endregion

        #region 调拨单查询

        /// <summary>
        /// 查询全部调拨单
        /// </summary>
        /// <param name="twStoreAllot"></param>
        /// <returns></returns>
        public static ObservableCollection<AllotSerialNo> SearchWStoreAllot(TWStoreAllot twStoreAllot, ObservableCollection<TWWarehouse> _twWarehousesList)
        {
            // One AllotSerialNo is built per transfer, and warehouse titles come from the list the
            // caller passes in.
            ObservableCollection<AllotSerialNo> storeAllotList = new ObservableCollection<AllotSerialNo>();
          
            try
            {
                // Transfers come back typed as TWStoreAllot, not as Hashtable rows.
                List<TWStoreAllot> storeAllot =
                      CommonServiceInvoke.Invoke<IWStoreAllotService, List<TWStoreAllot>>(client => client.SearchWStoreAllot(twStoreAllot));

                //重组数据
                foreach (TWStoreAllot thStoreAllot in storeAllot)
                {
                    AllotSerialNo storeAllot1 = new AllotSerialNo();
                    storeAllot1.AllotCode = thStoreAllot.AllotCode; ;
                    storeAllot1.AllotDateTime = thStoreAllot.AllotTime;
                    // First throws InvalidOperationException when no warehouse matches.
                    // _twWarehousesList must therefore contain the code of every receiving
                    // warehouse in the result, or the whole method throws.
                    var firstOrDefault = _twWarehousesList.First(a => a.WarehouseCode == thStoreAllot.InWareCode);
                    storeAllot1.InWareHousey = firstOrDefault.WarehouseTitle;
                    storeAllot1.Operator = thStoreAllot.Operator;
                    // The same lookup applies to the sending warehouse, so its code must also be
                    // present in the list.
                    var wareOut = _twWarehousesList.First(a => a.WarehouseCode == thStoreAllot.OutWareCode);
                    storeAllot1.OutWareHouse =wareOut.WarehouseTitle;
                    storeAllot1.Remark = thStoreAllot.Remark;
                    // Transfers are added in service order.
                    storeAllotList.Add(storeAllot1);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The collection is returned; lookup errors were rethrown above.
            return storeAllotList;
        }

        /// <summary>
        /// 根据入库单取得调拨单详细表
        /// </summary>
        /// <param name="twStoreAllot"></param>
        /// <returns></returns>
        public static ObservableCollection<AllotDetailClient> QueryTwStoreAllot(TWStoreAllot twStoreAllot)
        {
            // One AllotDetailClient is built per detail row of the transfer.
            ObservableCollection<AllotDetailClient> allotDetailList = new ObservableCollection<AllotDetailClient>();
            try
            {
                // Detail rows come from QueryWStoreAllot as Hashtable dictionaries.
                List<Hashtable> allotDetail =
                    CommonServiceInvoke.Invoke<IWStoreAllotService, List<Hashtable>>(client => client.QueryWStoreAllot(twStoreAllot).ToList());
                // A null row list returns null.
                if (allotDetail == null) return null;

                for (int i = 0; i < allotDetail.Count(); i++)
                {
                    AllotDetailClient allotDetailclient = new AllotDetailClient();
                    foreach (DictionaryEntry dic in allotDetail[i])
                    {

                        // GoodsNum is a float, and Convert.ToSingle(null) gives 0.
                        if (dic.Key.ToString() == "goods_num")
                            allotDetailclient.GoodsNum = Convert.ToSingle(dic.Value);
                        // GoodsName comes from goods_title and GoodUnit from unit_title.
                        if (dic.Key.ToString() == "goods_title")
                            allotDetailclient.GoodsName = dic.Value.ToString();
                        // A null unit title becomes an empty string, while goods_title above has
                        // no such guard.
                        if (dic.Key.ToString() == "unit_title")
                            allotDetailclient.GoodUnit = dic.Value == null ? "" : dic.Value.ToString();

                    }
                    // Rows are added in service order.
                    allotDetailList.Add(allotDetailclient);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return allotDetailList; ;
        }

        #endregion

        #region 保存报损报溢单
        /// <summary>
        /// 保存报损报溢单
        /// </summary>
        /// <param name="twLossOverflow"></param>
        /// <param name="twLossOverflowDetails"></param>
        /// <returns></returns>
        public static bool SaveWLossOverflow(TWLossOverflow twLossOverflow, List<TWLossOverflowDetail> twLossOverflowDetails)
        {
            // The loss/overflow header and its detail lines are saved in one call that returns a
            // bool.
            return
               CommonServiceInvoke.Invoke<IWLossOverflowService, bool>(client => client.SaveWLossOverflow(twLossOverflow, twLossOverflowDetails));
        }
        #endregion

        #region 报损报益查询

        /// <summary>
        /// 查询全部报损报溢单
        /// </summary>
        /// <param name="twLossOverflow"></param>
        /// <returns></returns>
        public static ObservableCollection<LossOverSerialNo> QueryWLossOverflow(TWLossOverflow twLossOverflow)
        {
            // One LossOverSerialNo is built per voucher row.
            ObservableCollection<LossOverSerialNo> lossOverList = new ObservableCollection<LossOverSerialNo>();
            try
            {
                // The rows come from SearchWLossOverflow as Hashtable dictionaries.
                List<Hashtable> lossOver =
                   CommonServiceInvoke.Invoke<IWLossOverflowService, List<Hashtable>>(client => client.SearchWLossOverflow(twLossOverflow).ToList());
                // A null row list returns null.
                if (lossOver == null) return null;

                //重组数据
                for (int i = 0; i < lossOver.Count(); i++)
                {
                    LossOverSerialNo lossOverSerial = new LossOverSerialNo();
                    foreach (DictionaryEntry dic in lossOver[i])
                    {
                        if (dic.Key.ToString() == "voucher_type")
                        {
                            // The text values "1" and "2" select one of the two labels set here.
                            // Any other value leaves LossOverType unset, and a null value throws
                            // at ToString.
                            if (dic.Value.ToString() == "1") lossOverSerial.LossOverType = "报损";
                            if (dic.Value.ToString() == "2") lossOverSerial.LossOverType = "报溢";
                        }


                        // voucher_code and warehouse_title are read with no null check.
                        if (dic.Key.ToString() == "voucher_code")
                            lossOverSerial.LossOverCode = dic.Value.ToString();

                        if (dic.Key.ToString() == "warehouse_title")
                            lossOverSerial.WareHouse = dic.Value.ToString();
                        // operator and remark are written only when non-null.
                        if (dic.Key.ToString() == "operator")
                        {
                            if (dic.Value != null)
                                lossOverSerial.Operator = dic.Value.ToString();
                        }
                        if (dic.Key.ToString() == "remark")
                        {
                            if (dic.Value != null)
                                lossOverSerial.Remark = dic.Value.ToString();
                        }
                        // Convert.ToDateTime(null) gives DateTime.MinValue.
                        if (dic.Key.ToString() == "create_time")
                            lossOverSerial.LossOVerDateTime = Convert.ToDateTime(dic.Value);


                    }
                    // Each voucher row becomes one entry.
                    lossOverList.Add(lossOverSerial);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return lossOverList;
        }
        #endregion


        #region 银行账户管理
        /// <summary>
        /// 查询授权银行账户
        /// </summary>
        /// <param name="account"></param>
        /// <param name="isAll"></param>
        /// <returns></returns>
        public static ObservableCollection<THBankAccount> SearchHBankAccount(THBankAccount account, string isAll)
        {
            // When isAll is "1", this writes State = 1 into the caller's account filter; other
            // values leave State unchanged.
            if (isAll == "1") account.State = 1;
            // The typed bank accounts are returned in a bindable collection.
            return CommonServiceInvoke.Invoke<IBankAccountService, List<THBankAccount>>(client => client.SearchHBankAccount(account)).ToObservableCollection();
        }
        /// <summary>
        /// 删除授权银行账户
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static bool DeleteHBankAccount(THBankAccount account)
        {
            // The bool result of DeleteHBankAccount is returned directly.
            return CommonServiceInvoke.Invoke<IBankAccountService, bool>(client => client.DeleteHBankAccount(account));
        }
        /// <summary>
        /// 修改并新增授权银行账户
        /// </summary>
        /// <param name="account"></param>
        /// <param name="wTwUnitAccount"></param>
        /// <returns></returns>
        public static string UpdateAndSaveHBankAccount(THBankAccount account, TWUnitAccount wTwUnitAccount)
        {
            // This calls the contract's UpdateorAddHBankAccount with the account and a unit
            // account entry together; the string result passes through.
            return CommonServiceInvoke.Invoke<IBankAccountService, string>(client => client.UpdateorAddHBankAccount(account, wTwUnitAccount));
        }
        #endregion


        #region 商品分类
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static ObservableCollection<WGoodsCategory> SearchWGoodsCategory(TWGoodsCategory wc)
        {
            // The try only rethrows, so service errors reach the caller unchanged.
            try
            {
                ObservableCollection<WGoodsCategory> thGoodsList = new ObservableCollection<WGoodsCategory>();
                // The service list is enumerated directly, so a null result throws
                // NullReferenceException here.
                foreach (TWGoodsCategory t in CommonServiceInvoke.Invoke<IWGoodsCategoryService, List<TWGoodsCategory>>(client => client.SearchWGoodsCategory(wc)))
                {
                    //重组数据
                    WGoodsCategory tWS = new WGoodsCategory();
                    // CateCode, Id, FirstLetter, CateTitle and ParentCateCode are copied into
                    // WGoodsCategory; other fields are not.
                    tWS.CateCode = t.CateCode;
                    tWS.Id = t.Id;
                    tWS.FirstLetter = t.FirstLetter;
                    tWS.CateTitle = t.CateTitle;
                    tWS.ParentCateCode = t.ParentCateCode;
                    // Categories are added in service order.
                    thGoodsList.Add(tWS);
                }
                return thGoodsList;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static TWGoodsCategory[] SearchWGoodsCategory1(TWGoodsCategory wc)
        {
            // The raw TWGoodsCategory objects are returned as an array, with no reshaping.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, List<TWGoodsCategory>>(client => client.SearchWGoodsCategory(wc)).ToArray();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static bool DeleteWGoods(TWGoods wc)
        {
            // Although it sits among the category methods, this calls DeleteWGoods on
            // IWGoodsService with a TWGoods argument.
            return CommonServiceInvoke.Invoke<IWGoodsService, bool>(client => client.DeleteWGoods(wc));
        }

        /// <summary>
        /// 修改添加商品分类
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static string UpdateorAddWGoodsCategory(TWGoodsCategory wc)
        {
            // Insert-or-update of a category, with the string result returned unchanged.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, string>(client => client.UpdateorAddWGoodsCategory(wc));
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="wc"></param>
        /// <returns>200000：成功；500000：失败；其他：错误</returns>
        public static string DeleteWGoodsCategory(TWGoodsCategory wc)
        {
            // The category delete status string passes through.
            return CommonServiceInvoke.Invoke<IWGoodsCategoryService, string>(client => client.DeleteWGoodsCategory(wc));
        }
        #endregion

        #region 商品单位
        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static ObservableCollection<TWGoodsUnit> SearchWGoodsUnit(TWGoodsUnit wc)
        {
            // The typed units are returned in a bindable collection.
            return CommonServiceInvoke.Invoke<IWGoodsUnitService, List<TWGoodsUnit>>(client => client.SearchWGoodsUnit(wc)).ToObservableCollection();
        }
        /// <summary>
        /// 修改添加商品单位
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static string UpdateorAddWGoodsUnit(TWGoodsUnit wc)
        {
            // The unit is sent whole for insert or update.
            return CommonServiceInvoke.Invoke<IWGoodsUnitService, string>(client => client.UpdateorAddWGoodsUnit(wc));
        }

        #endregion


        #region 商品编辑
        /// <summary>
        /// 修改并插入商品
        /// </summary>
        /// <param name="wc"></param>
        /// <returns></returns>
        public static string UpdateorAddWGoods(TWGoods wc)
        {
            // The goods record is sent for insert or update, and the string result passes through.
            return CommonServiceInvoke.Invoke<IWGoodsService, string>(client => client.UpdateorAddWGoods(wc));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public static bool UpdateWGoods(TWGoods goods)
        {
            // The bool result of UpdateWGoods is returned directly.
            return CommonServiceInvoke.Invoke<IWGoodsService, bool>(client => client.UpdateWGoods(goods));
        }
        #endregion

        #region 出库单

        /// <summary>
        /// 查询出库单
        /// </summary>
        /// <param name="outGoodsOut"></param>
        /// <returns></returns>
        public static ObservableCollection<CheckOutClient> SearchWGoodsOut(TWGoodsOut outGoodsOut)
        {
            // One CheckOutClient is built per stock-out row.
            ObservableCollection<CheckOutClient> outClientList = new ObservableCollection<CheckOutClient>();
            try
            {
                // The rows come from SearchWGoodsOut as Hashtable dictionaries.
                List<Hashtable> out1 =
                    CommonServiceInvoke.Invoke<IWGoodsOutService, List<Hashtable>>(client => client.SearchWGoodsOut(outGoodsOut).ToList());
                for (int i = 0; i < out1.Count(); i++)
                {
                    //重组数据
                    CheckOutClient outclient = new CheckOutClient();
                    foreach (DictionaryEntry dic in out1[i])
                    {
                        if (!out1.Any())
                        {
                            return null;
                        }

                        // out_code, warehouse_title and out_time are read with no null check.
                        if (dic.Key.ToString() == "out_code")
                            outclient.OutCode = dic.Value.ToString();
                        if (dic.Key.ToString() == "warehouse_title")
                            outclient.StoreName = dic.Value.ToString();
                        // OutDateTime is a string, so a DateTime value is formatted with the
                        // current culture's default pattern.
                        if (dic.Key.ToString() == "out_time")
                            outclient.OutDateTime = dic.Value.ToString();
                        if (dic.Key.ToString() == "out_time")
                            outclient.OutDateTime = dic.Value.ToString();
                        // out_type, operator and remark are written only when non-null.
                        if (dic.Key.ToString() == "out_type")
                        {
                            if (dic.Value != null)
                                outclient.OutType = dic.Value.ToString();
                        }

                        if (dic.Key.ToString() == "operator")
                        {
                            if (dic.Value != null)
                                outclient.Operator = dic.Value.ToString();
                        }


                        if (dic.Key.ToString() == "remark")
                        {
                            if (dic.Value != null)
                                outclient.Remark = dic.Value.ToString();
                        }


                    }
                    // Each row becomes one entry.
                    outClientList.Add(outclient);
                }

            }

            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return outClientList;
        }

        /// <summary>
        /// 保存出库
        /// </summary>
        /// <param name="twGoodsOut"></param>
        /// <param name="twGoodsOutDetails"></param>
        /// <param name="twUnitAccount"></param>
        /// <returns></returns>
        public static bool SaveWGoodsOut(TWGoodsOut twGoodsOut, List<TWGoodsOutDetail> twGoodsOutDetails, TWUnitAccount twUnitAccount)
        {
            // The stock-out header, detail lines and account entry are saved in one call that
            // returns a bool.
            return CommonServiceInvoke.Invoke<IWGoodsOutService, bool>(client => client.SaveWGoodsOut(twGoodsOut, twGoodsOutDetails, twUnitAccount));
        }


        /// <summary>
        /// 保存商品库存信息
        /// </summary>
        /// <param name="wGoodsStore"></param>
        /// <returns></returns>
        public static bool SaveWGoodsStore(TWGoodsStore wGoodsStore)
        {
            // A single stock record is saved through IWGoodsStoreService.
            return CommonServiceInvoke.Invoke<IWGoodsStoreService, bool>(client => client.SaveWGoodsStore(wGoodsStore));

        }
        /// <summary>
        /// 根据出库单取得出库单详细表
        /// </summary>
        /// <param name="twGoodsOut"></param>
        /// <returns></returns>
        public static ObservableCollection<CheckStoreDetailClient> QueryWGoodsOut(TWGoodsOut twGoodsOut)
        {
            // One CheckStoreDetailClient is built per detail row of the stock-out.
            ObservableCollection<CheckStoreDetailClient> goodsInList = new ObservableCollection<CheckStoreDetailClient>();
            try
            {
                // The detail rows come from QueryWGoodsOut as Hashtable dictionaries.
                List<Hashtable> outer =
                    CommonServiceInvoke.Invoke<IWGoodsOutService, List<Hashtable>>(client => client.QueryWGoodsOut(twGoodsOut).ToList());
                // A null row list returns null.
                if (outer == null) return null;

                for (int i = 0; i < outer.Count(); i++)
                {
                    CheckStoreDetailClient checkstoreDetailclient = new CheckStoreDetailClient();
                    foreach (DictionaryEntry dic in outer[i])
                    {

                        // out_num becomes a double, and out_price_one fills _in_price.
                        if (dic.Key.ToString() == "out_num")
                            checkstoreDetailclient._num = Convert.ToDouble(dic.Value);
                        // goods_title and creater are read with no null check.
                        if (dic.Key.ToString() == "goods_title")
                            checkstoreDetailclient.GoodsName = dic.Value.ToString();
                        if (dic.Key.ToString() == "out_price_one")
                            checkstoreDetailclient._in_price = Convert.ToDecimal(dic.Value);
                        if (dic.Key.ToString() == "creater")
                            checkstoreDetailclient.Creater = dic.Value.ToString();
                    }
                    // Rows are added in service order.
                    goodsInList.Add(checkstoreDetailclient);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return goodsInList;

        }

        /// <summary>
        /// 报损报溢单
        /// </summary>
        /// <param name="twLossOverflow"></param>
        /// <returns></returns>
        public static ObservableCollection<LossOverDetailClient> QueryWGoodsOut(TWLossOverflow twLossOverflow)
        {
            // This overload shares the name QueryWGoodsOut, is chosen by its TWLossOverflow
            // argument, and queries IWLossOverflowService.
            ObservableCollection<LossOverDetailClient> goodsInList = new ObservableCollection<LossOverDetailClient>();
            try
            {
                List<Hashtable> outer =
                    CommonServiceInvoke.Invoke<IWLossOverflowService, List<Hashtable>>(client => client.QueryWLossOverflow(twLossOverflow).ToList());
                // A null row list returns null.
                if (outer == null) return null;

                for (int i = 0; i < outer.Count(); i++)
                {
                    LossOverDetailClient checkstoreDetailclient = new LossOverDetailClient();
                    foreach (DictionaryEntry dic in outer[i])
                    {
                        // num becomes a float, and ref_price fills _in_price.
                        if (dic.Key.ToString() == "num")
                            checkstoreDetailclient.Num = Convert.ToSingle(dic.Value);
                        if (dic.Key.ToString() == "goods_title")
                            checkstoreDetailclient.GoodsName = dic.Value.ToString();
                        if (dic.Key.ToString() == "ref_price")
                            checkstoreDetailclient._in_price = Convert.ToDecimal(dic.Value);
                    }
                    // Each detail row becomes one entry.
                    goodsInList.Add(checkstoreDetailclient);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The collection is returned after the loop.
            return goodsInList;

        }

        #endregion


        #region 酒店更新详情
        /// <summary>
        /// 查询酒店更新日志
        /// </summary>
        /// <param name="updateLog"></param>
        /// <returns></returns>
        public static ObservableCollection<THUpdateLog> SearchHUpdateLog(THUpdateLog updateLog)
        {
            // The update-log result is materialised with ToList inside the lambda, then wrapped
            // for binding.
            return CommonServiceInvoke.Invoke<IUpdateLogService, List<THUpdateLog>>(client => (client.SearchHUpdateLog(updateLog).ToList())).ToObservableCollection();
            
        }
        #endregion
        #region 酒店授权
        /// <summary>
        /// 授权
        /// </summary>
        /// <param name="thhotel"></param>
        /// <returns></returns>
        public static string HotelRegisterCodes(THHotel thhotel)
        {
            // The hotel is sent to HotelRegisterCodes, and the string result is returned
            // unchanged.
            return CommonServiceInvoke.Invoke<IHotelService, string>(client => client.HotelRegisterCodes(thhotel));
        }
        #endregion


        #region 进销存报表
        /// <summary>
        /// 入库明细表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static PutInOutDetailReport[] SelectPutInDetailReport(ReportInPutParStore rip)
        {
            // The report rows come back as an IList and are copied into an array.
            return CommonServiceInvoke.Invoke<IWGoodsService, IList<PutInOutDetailReport>>(client => client.SelectPutInDetailReport(rip)).ToArray();
        }

        /// <summary>
        /// 出库明细表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static PutInOutDetailReport[] SelectPutOutDetailReport(ReportInPutParStore rip)
        {
            // This takes the same parameter type as the receipt detail report but calls the
            // outbound query.
            return CommonServiceInvoke.Invoke<IWGoodsService, IList<PutInOutDetailReport>>(client => client.SelectPutOutDetailReport(rip)).ToArray();
        }

        /// <summary>
        ///   入库汇总表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static PutInOutSummaryReport[] SelectPutInSummaryReport(ReportInPutParStore rip)
        {
            // Summary rows are copied into an array.
            return CommonServiceInvoke.Invoke<IWGoodsService, IList<PutInOutSummaryReport>>(client => client.SelectPutInSummaryReport(rip)).ToArray();
        }

        /// <summary>
        /// 出库汇总表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        public static PutInOutSummaryReport[] SelectPutOutSummaryReport(ReportInPutParStore rip)
        {
            // The outbound summary uses the same parameter object type as the other three reports.
            return CommonServiceInvoke.Invoke<IWGoodsService, IList<PutInOutSummaryReport>>(client => client.SelectPutOutSummaryReport(rip)).ToArray();
        }
        #endregion


        #region 物品类别
        /// <summary>
        /// 查询物品类别
        /// </summary>
        /// <param name="commodityCategory"></param>
        /// <returns></returns>
        public static ObservableCollection<TWCommodityCategory> SearchWCommodityCategory(TWCommodityCategory commodityCategory)
        {
            // The typed categories are returned in a bindable collection.
            return CommonServiceInvoke.Invoke<IWCommodityCategoryService, IList<TWCommodityCategory>>(client => client.SearchWCommodityCategory(commodityCategory)).ToObservableCollection();
        }

        /// <summary>
        /// 查询物品类别 分页
        /// </summary>
        /// <param name="commodityCategory"></param>
        /// <returns></returns>
        public static DataPage<TWCommodityCategory> SearchWCommodityCategoryByPage(TWCommodityCategory commodityCategory, PageUtil pageUtil)
        {
            // The DataPage is built from the service's Page; the list is converted and the paging
            // info is copied across.
            DataPage<TWCommodityCategory> commodityCategoryData = new DataPage<TWCommodityCategory>();
            try
            {
                // The service applies the paging from pageUtil, and the Page it returns exposes
                // its paging info as a lowercase pageUtil member.
                Page<TWCommodityCategory> wCmPage = CommonServiceInvoke.Invoke<IWCommodityCategoryService, Page<TWCommodityCategory>>(client => client.SearchWCommodityCategoryByPage(commodityCategory, pageUtil));
                // Only the current page's items are converted for binding.
                commodityCategoryData.List = wCmPage.List.ToObservableCollection();
                // The paging info is copied so the UI can show its page position.
                commodityCategoryData.PageUtil = wCmPage.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            // The DataPage is returned; exceptions were rethrown above.
            return commodityCategoryData;
        }

        /// <summary>
        /// 新增物品类别
        /// </summary>
        /// <param name="commodityCategory"></param>
        /// <returns></returns>
        public static bool SaveWCommodityCategory(TWCommodityCategory commodityCategory)
        {
            // The bool result of SaveWCommodityCategory passes through.
            return CommonServiceInvoke.Invoke<IWCommodityCategoryService, bool>(client => client.SaveWCommodityCategory(commodityCategory));
        }

        /// <summary>
        /// 物品类别级联修改
        /// </summary>
        /// <param name="commodityCategory"></param>
        /// <returns></returns>
        public static bool UpdateTWCommodityCategoryEntirety(TWCommodityCategory commodityCategory)
        {
            // This calls the contract's UpdateTWCommodityCategoryEntirety and returns its bool.
            return CommonServiceInvoke.Invoke<IWCommodityCategoryService, bool>(client => client.UpdateTWCommodityCategoryEntirety(commodityCategory));
        }

        /// <summary>
        /// 物品类别修改
        /// </summary>
        /// <param name="commodityCategory"></param>
        /// <returns></returns>
        public static bool UpdateWCommodityCategory(TWCommodityCategory commodityCategory)
        {
            // This is a plain category update, with the bool returned directly.
            return CommonServiceInvoke.Invoke<IWCommodityCategoryService, bool>(client => client.UpdateWCommodityCategory(commodityCategory));
        }

        /// <summary>
        /// 删除物品类别
        /// </summary>
        /// <param name="commodityCategory"></param>
        /// <returns></returns>
        public static bool DeleteWCommodityCategory(TWCommodityCategory commodityCategory)
        {
            // The bool result of DeleteWCommodityCategory passes through.
            return CommonServiceInvoke.Invoke<IWCommodityCategoryService, bool>(client => client.DeleteWCommodityCategory(commodityCategory));
        }

        #endregion

        #region 物品档案
        
        /// <summary>
        /// 更新物品(物品分类拖动所有物品修改)
        /// </summary>
        /// <param name="WCommodity"></param>
        /// <returns></returns>
        public static bool UpdateTWCommodityEntirety(TWCommodity WCommodity)
        {
            // One commodity object is sent to UpdateTWCommodityEntirety, and the bool is returned.
            return CommonServiceInvoke.Invoke<IWCommodityService, bool>(client => client.UpdateTWCommodityEntirety(WCommodity));
        }

        /// <summary>
        /// 物品档案批量新增
        /// </summary>
        /// <param name="WCommodityList"></param>
        /// <returns></returns>
        public static bool SaveWCommodityBatch(List<TWCommodity> WCommodityList)
        {
            // The whole list is sent in one call, not one call per item.
            return CommonServiceInvoke.Invoke<IWCommodityService, bool>(client => client.SaveWCommodityBatch(WCommodityList));
        }

        /// <summary>
        /// 物品档案批量更新
        /// </summary>
        /// <param name="WCommodityList"></param>
        /// <returns></returns>
        public static bool UpdateTWCommodityBatch(List<TWCommodity> WCommodityList)
        {
            // The batch update is a single call with the full list.
            return CommonServiceInvoke.Invoke<IWCommodityService, bool>(client => client.UpdateTWCommodityBatch(WCommodityList));
        }

        /// <summary>
        /// 物品档案存在数量
        /// </summary>
        /// <param name="commodity"></param>
        /// <returns></returns>
        public static int SearchWCommodityExsit(TWCommodity commodity)
        {
            // The count from SearchWCommodityExsit is returned as an int.
            return CommonServiceInvoke.Invoke<IWCommodityService, int>(client => client.SearchWCommodityExsit(commodity));
        }


        /// <summary>
        /// 查询物品returnList
        /// </summary>
        /// <param name="commodity"></param>
        /// <returns></returns>
        public static List<TWCommodity> SearchWCommodityForList(TWCommodity commodity)
        {
            // Commodities are fetched, their BusinessPointName is filled from BusinessPointCode,
            // and they are returned as a List.
            try
            {
                //获取物品返回list
                IList<TWCommodity> wCommodityList = CommonServiceInvoke.Invoke<IWCommodityService, IList<TWCommodity>>(client => client.SearchWCommodity(commodity));
                //物品设置所在营业点
                 for (int i = 0; i < wCommodityList.Count; i++)
                {
                    // The three fixed codes in the cases set a display name. Any other code leaves
                    // BusinessPointName as the service returned it, and the objects are changed in
                    // place.
                    switch (wCommodityList[i].BusinessPointCode)
                    {
                        case "YYD171220000000010003":
                            wCommodityList[i].BusinessPointName = "前厅";
                            break;
                        case "YYD171220000000010002":
                            wCommodityList[i].BusinessPointName = "客房";
                            break;
                        case "YYD171220000000010001":
                            wCommodityList[i].BusinessPointName = "前厅和客房";
                            break;
                    }
                }
                // ToList copies the references into a new List.
                return wCommodityList.ToList();
            }
            catch (Exception ex)
            {
                // The caught exception object is thrown again to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 查询物品不分页
        /// </summary>
        /// <param name="commodity"></param>
        /// <returns></returns>
        public static ObservableCollection<TWCommodity> SearchWCommodity(TWCommodity commodity)
        {
            // This is the same SearchWCommodity call without any business-point naming.
            return CommonServiceInvoke.Invoke<IWCommodityService, IList<TWCommodity>>(client => client.SearchWCommodity(commodity)).ToObservableCollection();
        }

        /// <summary>
        /// 查询物品不分页 Clinet
        /// </summary>
        /// <param name="commodity"></param>
        /// <param name="isKZJM">是否空置卷码</param>
        /// <returns></returns>
        public static ObservableCollection<TWCommodityClinet> SearchWCommodityClinet(TWCommodity commodity, bool isKZJM = false)
        {
            // The collection receives TWCommodityClinet copies of each returned commodity.
            ObservableCollection<TWCommodityClinet> wCommodityList = new ObservableCollection<TWCommodityClinet>();
            try
            {
                IList<TWCommodity> wCommodityList2 =
                    CommonServiceInvoke.Invoke<IWCommodityService, IList<TWCommodity>>(client =>
                    {
                        // The special path runs only when isKZJM is true and the filter's
                        // IsPreviousSet is 0; otherwise the filter is sent unchanged.
                        if (isKZJM)
                        {
                            if (commodity.IsPreviousSet == 0)
                            {
                                // Copy is used so that clearing IsPreviousSet does not change the
                                // caller's filter object.
                                TWCommodity ss = commodity.Copy();
                                //查询所有物品
                                ss.IsPreviousSet = null;
                                // The query runs with IsPreviousSet cleared, fetching commodities
                                // regardless of that flag.
                                IList<TWCommodity> _wCommodityList = client.SearchWCommodity(ss);
                                //只保留当前账套物品
                                if (_wCommodityList.Any()) _wCommodityList = _wCommodityList.Where(x => x.IsPreviousSet == 0 || x.CommodityCode == StockUsers.GetStockUser().HotelCode+ "00hyf").ToList();
                                // The list was narrowed to items with IsPreviousSet 0 plus the
                                // item whose CommodityCode equals the current stock user's
                                // HotelCode followed by the fixed suffix. A hotel code "H1" would
                                // match "H100hyf".
                                return _wCommodityList;
                            }
                        }
                        
                            // This is the normal path, which sends the caller's filter unchanged.
                            return client.SearchWCommodity(commodity);
                    });

                foreach (TWCommodity wCommodity in wCommodityList2)
                {
                    TWCommodityClinet wtemp = new TWCommodityClinet();
                    // Every public property of TWCommodity that can be both read and written is
                    // copied onto wtemp. SetValue needs wtemp to be a TWCommodity, so
                    // TWCommodityClinet must derive from it, and reference-typed values are shared
                    // rather than cloned.
                    foreach (System.Reflection.PropertyInfo propInfo in typeof(TWCommodity).GetProperties())
                        if (propInfo.CanRead && propInfo.CanWrite)
                            propInfo.SetValue(wtemp, propInfo.GetValue(wCommodity, null), null);
                    // Each copy is added in service order.
                    wCommodityList.Add(wtemp);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The collection is returned after the copy loop.
            return wCommodityList;
        }


        /// <summary>
        /// 查询物品分页
        /// </summary>
        /// <param name="commodity"></param>
        /// <returns></returns>
        public static DataPage<TWCommodity> SearchWCommodityByPage(TWCommodity commodity, PageUtil pageUtil)
        {
            DataPage<TWCommodity> WCommodityPage = new DataPage<TWCommodity>();
            ObservableCollection<TWCommodity> wCommodityList = new ObservableCollection<TWCommodity>();
            try
            {
                // The service applies paging from pageUtil, and only that page's items are named
                // below.
                Page<TWCommodity> wCmPage = CommonServiceInvoke.Invoke<IWCommodityService, Page<TWCommodity>>(client => client.SearchWCommodityByPage(commodity, pageUtil));

                var wCommodityList2 = wCmPage.List;
                //物品设置所在营业点
                for (int i = 0; i < wCommodityList2.Count; i++)
                {
                    // The same three codes are mapped to display names as in
                    // SearchWCommodityForList; unmatched codes keep the returned name.
                    switch (wCommodityList2[i].BusinessPointCode)
                    {
                        case "YYD171220000000010003":
                            wCommodityList2[i].BusinessPointName = "前厅";
                            break;
                        case "YYD171220000000010002":
                            wCommodityList2[i].BusinessPointName = "客房";
                            break;
                        case "YYD171220000000010001":
                            wCommodityList2[i].BusinessPointName = "客房及前厅";
                            break;
                    }
                }

                // The mapped page items are wrapped for binding.
                WCommodityPage.List = wCommodityList2.ToObservableCollection();
                // The paging info from the service is copied into the DataPage.
                WCommodityPage.PageUtil = wCmPage.pageUtil;
                // The DataPage is returned from inside the try, and errors are rethrown below.
                return WCommodityPage;//返回出去
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 新增物品
        /// </summary>
        /// <param name="commodity"></param>
        /// <returns></returns>
        public static bool SaveWCommodity(TWCommodity commodity)
        {
            // The bool result of SaveWCommodity passes through.
            return CommonServiceInvoke.Invoke<IWCommodityService, bool>(client => client.SaveWCommodity(commodity));
        }

        /// <summary>
        /// 修改物品
        /// </summary>
        /// <param name="commodity"></param>
        /// <returns></returns>
        public static bool UpdateWCommodity(TWCommodity commodity)
        {
            // The bool result of UpdateWCommodity is returned directly.
            return CommonServiceInvoke.Invoke<IWCommodityService, bool>(client => client.UpdateWCommodity(commodity));
        }

        /// <summary>
        /// 删除物品
        /// </summary>
        /// <param name="commodity"></param>
        /// <returns></returns>
        public static bool DeleteWCommodity(TWCommodity commodity)
        {
            // The bool result of DeleteWCommodity passes through.
            return CommonServiceInvoke.Invoke<IWCommodityService, bool>(client => client.DeleteWCommodity(commodity));
        }

        #endregion

    }
}
