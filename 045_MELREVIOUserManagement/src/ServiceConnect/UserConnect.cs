/*
 * Static gateway from the user-management client to its remote services. Each method hands a
 * lambda to CommonServiceInvoke.Invoke, naming the service contract and the result type, calls one
 * contract method with its arguments, and returns what that method returns. The calls cover
 * hotels, departments, users, employees, roles, user roles, business sites, serial codes, and
 * hotel roles with their permissions. Most methods pass data through unchanged. GetListHRole maps
 * THRole records to HRole, GetHRolePerm builds HRolePerm objects from key/value rows, and
 * IsSynthesisType and IsSynthesis chain the hotel lookups to decide from a hotel's version type.
 * The class has no fields, so it keeps no state between calls and imposes no call order.
 */
using CY.Contracts.Dining;
using CY.Contracts.User;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UserManagement.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.UserManagement.ServiceConnect
{
    class UserConnect
    {
        public static List<THHotel> SearchHHotelList(THHotel hHotel)
        {
            // The hHotel object acts as the search filter; IsSynthesis passes a new THHotel with
            // nothing set.
            return CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>(client =>
            {
                return client.SearchHHotel_qly(hHotel);
            });
        }

        /// <summary>
        /// 根据连锁号得到连锁酒店
        /// </summary>
        /// <param name="linkCode"></param>
        /// <returns></returns>
        public static List<THHotel> SearchHotelsWidthLinkCode(string linkCode, string sessionId)
        {
            try
            {
                return CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>(client =>
                {
                    // ToList turns whatever sequence the contract returns into a List; the session
                    // id goes to the service as given.
                    return client.SearchHotelsWidthLinkCode(linkCode, sessionId).ToList();
                });
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool IsLinkHotelVesion()
        {
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client =>
             {
                 return client.IsLinkHotelVesion();
             });
        }
        /// <summary>
        /// 用于获取系统配置 查看开启连锁模式、开启集团模式
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool GetLinkSystemControl(string code)
        {
            // The code argument selects which system setting is read, and the service's answer is
            // returned as is.
            return CommonServiceInvoke.Invoke<IHotelService, bool>(client =>
            {
                return client.GetLinkSystemControl(code);
            });
        }
        #region 部门管理
        public static List<DeptModel> SearchDeptForList(DeptModel dept)
        {
            try
            {
                // Department calls go through IUDeptService; add, edit and delete return the
                // service's string result untouched, so callers must interpret it themselves.
                return CommonServiceInvoke.Invoke<IUDeptService, List<DeptModel>>(client =>
                {
                    return client.SearchDeptForList(dept);
                });
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string AddDept(DeptModel dept)
        {
            return CommonServiceInvoke.Invoke<IUDeptService, string>(client =>
            {
                return client.AddDept(dept);
            });
        }

        public static string EditDept(DeptModel dept)
        {
            return CommonServiceInvoke.Invoke<IUDeptService, string>(client =>
            {
                return client.EditDept(dept);
            });
        }

        public static string DeleteDept(DeptModel dept)
        {
            return CommonServiceInvoke.Invoke<IUDeptService, string>(client =>
            {
                return client.DeleteDept(dept);
            });
        }
        #endregion
        #region 用户管理
        public static List<UsersModel> SearchUserForList(UsersModel user)
        {
            // User calls go through IYUUserService; the DeleteUser, EditUser and AddUser strings
            // come back as the service produced them.
            return CommonServiceInvoke.Invoke<IYUUserService, List<UsersModel>>(client =>
            {
                return client.SearchUserForList(user);
            });
        }

        public static string AddUser(UsersModel user)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client =>
            {
                return client.AddUser(user);
            });
        }

        public static string EditUser(UsersModel user)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client =>
            {
                return client.EditUser(user);
            });
        }

        public static string DeleteUser(UsersModel user)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client =>
            {
                return client.DeleteUser(user);
            });
        }

        public static bool EditUserByForbidden(UsersModel user)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, bool>(client =>
            {
                // Unlike the other user edits, this call returns a bool from the service.
                return client.EditUserByForbidden(user);
            });
        }
        #endregion

        #region 员工管理
        public static List<EmplModel> SearchEmplForList(EmplModel empl)
        {
            return CommonServiceInvoke.Invoke<IUEmplService, List<EmplModel>>(client =>
            {
                return client.SearchEmplForList(empl);
            });
        }

        public static long AddEmpl(EmplModel empl)
        {
            // The long returned here is whatever the service's AddEmpl gives back.
            return CommonServiceInvoke.Invoke<IUEmplService, long>(client =>
            {
                return client.AddEmpl(empl);
            });
        }

        public static bool EditEmpl(EmplModel empl)
        {
            return CommonServiceInvoke.Invoke<IUEmplService, bool>(client =>
             {
                 return client.EditEmpl(empl);
             });
        }

        public static bool DeleteEmpl(EmplModel empl)
        {
            return CommonServiceInvoke.Invoke<IUEmplService, bool>(client =>
             {
                 return client.DeleteEmpl(empl);
             });
        }
        #endregion
        #region 角色管理
        public static List<RoleModel> SearchRoleAndUserRoleForList(RoleModel role, UserRoleModel userRole)
        {
            return CommonServiceInvoke.Invoke<IURoleService, List<RoleModel>>(client =>
            {
                // Both the role filter and the user-role filter go to the service together in one
                // call.
                return client.SearchRoleAndUserRoleForList(role, userRole);
            });
        }

        #endregion
        /// <summary>
        /// 账户验证函数
        /// </summary>
        /// <returns>是否验证成功</returns>
        public static UserLoginModel VerifyAuthority(string role)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, UserLoginModel>(client =>
            {
                // The role string goes to the service, and its UserLoginModel is returned as
                // received.
                return client.VerifyAuthority(role);
            });
        }

        #region 用户角色管理
        public static List<UserRoleModel> SearchUserRoleForList(UserRoleModel role)
        {
            return CommonServiceInvoke.Invoke<IUUserRoleService, List<UserRoleModel>>(client =>
            {
                return client.SearchUserRoleForList(role);
            });
        }
        #endregion

        #region 营业点管理
        public static string RecordBusinessSite(BusinessSiteInfoModel businessSite, string UserId)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, string>(client =>
            {
                // The user id is passed alongside the business site record.
                return client.RecordBusinessSite(businessSite, UserId);
            });
        }
        public static List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business)
        {
            // This lookup uses the IUSubjectionBusinessService contract, not IDBusinessSiteService
            // like the rest of this group.
            return CommonServiceInvoke.Invoke<IUSubjectionBusinessService, List<YUSubjectionBusiness>>(client =>
             {
                 return client.SearchYUSubjectionBusinessForList(business);
             });
        }
        public static List<BusinessSiteInfoModel> SearchBusinessSite(BusinessSiteInfoModel businessSite)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<BusinessSiteInfoModel>>(client =>
             {
                 return client.SearchBusinessSiteForList(businessSite);
             });
        }

        public static bool UpdateBusinessSiteByState(BusinessSiteInfoModel model)
        {
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, bool>(client =>
            {
                return client.UpdateBusinessSiteByState(model);
            });
        }

        #endregion
        #region 最大接待号维护
        public static string GetSerialCode(string serialCode)
        {
            return CommonServiceInvoke.Invoke<IDSerialCodeService, string>(client =>
            {
                // The two serial code reads share a contract and differ only in which service
                // method they call.
                return client.GetSerialCode(serialCode);
            });
        }
        public static string GetCommonSerialCode(string serialCode)
        {
            return CommonServiceInvoke.Invoke<IDSerialCodeService, string>(client =>
              {
                  return client.GetCommonSerialCode(serialCode);
              });
        }
        #endregion

        #region  酒店角色
        /// <summary>
        /// 查询Role
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static List<HRole> GetListHRole(THRole role)
        {
            List<HRole> lst = new List<HRole>();
            var ls = CommonServiceInvoke.Invoke<IRoleService, List<THRole>>(client =>
            {
                return client.SearchHRole(role);
            });
            // A null service result gives null rather than an empty list, so callers must check
            // for it; an empty result gives an empty list.
            if (ls == null)
            {
                return null;
            }
            foreach (var item in ls)
            {
                // Only these seven fields are copied from THRole; anything else on HRole keeps its
                // default.
                HRole dd = new HRole
                {
                    RoleCode = item.RoleCode,
                    Id = item.Id,
                    RoleName = item.RoleName,
                    Creater = item.Creater,
                    CreateTime = item.CreateTime,
                    IsLinkRole = item.IsLinkRole,
                    Remark = item.Remark,
                };
                lst.Add(dd);
            }
            return lst;
        }
        /// <summary>
        /// 修改或者添加
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static string UpdateorAddHRole(THRole role)
        {
            return CommonServiceInvoke.Invoke<IRoleService, string>(client =>
            {
                return client.UpdateorAddHRole(role);
            });
        }
        /// <summary>
        /// 得到HRolePerm
        /// </summary>
        /// <param name="thRolePerm"></param>
        /// <returns></returns>
        public static ObservableCollection<HRolePerm> GetHRolePerm(THRolePerm thRolePerm)
        {
            var lstHRolePerm = new ObservableCollection<HRolePerm>();
            try
            {
                // Each permission row arrives as a Hashtable keyed by column name, not as a typed
                // object.
                List<Hashtable> lstRolePermRows = CommonServiceInvoke.Invoke<IRolePermService, List<Hashtable>>(client =>
                {
                    return client.QueryHRolePerm(thRolePerm).ToList();
                });
                // The method builds one HRolePerm per row, in the order the service returned them.
                for (int i = 0; i < lstRolePermRows.Count(); i++)
                {
                    HRolePerm curr = new HRolePerm();
                    // Keys are compared as exact strings, so a key spelled or cased differently is
                    // ignored and that property keeps its default.
                    foreach (DictionaryEntry de in lstRolePermRows[i])
                    {
                        if (de.Key.ToString() == "id")
                        { curr.Id = Convert.ToInt32(de.Value); }
                        if (de.Key.ToString() == "role_code")
                        { curr.RoleCode = de.Value == null ? thRolePerm.RoleCode : de.Value.ToString(); }
                        if (de.Key.ToString() == "perm_code")
                        { curr.PermCode = de.Value == null ? string.Empty : de.Value.ToString(); }
                        if (de.Key.ToString() == "create")
                        { curr.Creater = de.Value == null ? string.Empty : de.Value.ToString(); }
                        if (de.Key.ToString() == "run")
                        {
                            // Convert.ToInt32 turns a null value into 0. Only a run value of 1
                            // marks the permission as selected: 1 gives IsSelected true, while 0,
                            // 2 or null give false.
                            curr.Run = (short)Convert.ToInt32(de.Value);
                            if (curr.Run == 1)
                                curr.IsSelected = true;
                            else
                                curr.IsSelected = false;
                        }
                        if (de.Key.ToString() == "perm_name")
                        { curr.PermName = de.Value == null ? "" : de.Value.ToString(); }
                        if (de.Key.ToString() == "parent_code")
                        { curr.ParentCode = de.Value == null ? "" : de.Value.ToString(); }
                        if (de.Key.ToString() == "remark")
                        { curr.Remark = de.Value == null ? "" : de.Value.ToString(); }
                        // The create_time value is converted only when it is present; null leaves
                        // CreateTime at its default.
                        if (de.Key.ToString() == "create_time" && de.Value != null)
                        { curr.CreateTime = Convert.ToDateTime(de.Value); }
                        // A null type_code becomes 0; any other value goes through
                        // Convert.ToInt16.
                        if (de.Key.ToString() == "type_code")
                        { curr.TypeCode = de.Value == null ? (short)0 : Convert.ToInt16(de.Value); }
                    }
                    lstHRolePerm.Add(curr);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lstHRolePerm;
        }

        /// <summary>
        /// 删除HRolePerm
        /// </summary>
        /// <param name="rolePerm"></param>
        /// <returns></returns>
        public static string DeleteHRolePerm(THRolePerm rolePerm)
        {
            return CommonServiceInvoke.Invoke<IRolePermService, string>(client =>
            {
                return client.DeleteHRolePerm(rolePerm);
            });
        }

        /// <summary>
        /// 修改或者添加HRolePerm
        /// </summary>
        /// <param name="rolePerm"></param>
        /// <returns></returns>
        public static string UpdateorAddHRolePerm(THRolePerm rolePerm)
        {
            return CommonServiceInvoke.Invoke<IRolePermService, string>(client =>
            {
                return client.UpdateorAddHRolePerm(rolePerm);
            });
        }
        /// <summary>
        /// 删除Role
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static string DeleteHRole(THRole role)
        {
            return CommonServiceInvoke.Invoke<IRoleService, string>(client =>
            {
                return client.DeleteHRole(role);
            });
        }
        #endregion


        /// <summary>
        /// 根据机身码或机场授权码得到酒店信息
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static THHotel GetHotelByRegisterCode(THHotel hHotel)
        {
            return CommonServiceInvoke.Invoke<IHotelService, THHotel>(client =>
            {
                return client.GetHotelByRegisterCode(hHotel);
            });

        }

        public static bool IsSynthesisType(string hotel_code = null)
        {
            if (hotel_code == null)
            {
                // With no code given, the current user's hotel code from StockUsers is used.
                hotel_code = StockUsers.GetStockUser().HotelCode;
            }
            // The hotel is looked up by its register code through GetHotelByRegisterCode, and only
            // its VersionType is read.
            var versiontype = GetHotelByRegisterCode(new THHotel() { HotelCode = hotel_code }).VersionType;
            // A blank or whitespace-only version type counts as true.
            if (string.IsNullOrWhiteSpace(versiontype))
            {
                return true;
            }
            int ver = 0;
            // TryParse leaves ver at 0 when the text is not a whole number. For example, "abc"
            // gives 0 and false, "12" gives true, and "15" gives false.
            int.TryParse(versiontype, out ver);
            switch (ver)
            {
                case 11:
                case 12:
                case 13:
                case 14:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsSynthesis()
        {
            var isresult = false;
            // Each hotel from the unfiltered search is checked with its own lookup call, and the
            // loop stops at the first true. An empty hotel list returns false.
            var hotels = SearchHHotelList(new THHotel());
            foreach (var item in hotels)
            {
                isresult = IsSynthesisType(item.HotelCode);
                if (isresult)
                {
                    break;
                }
            }
            return isresult;
        }
    }
}
