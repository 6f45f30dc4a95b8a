/*
 * Gives the client static, one-call access to remote settlement, protocol-unit, user,
 * business-source, business-site and hotel-year services. Each method passes a lambda to
 * CommonServiceInvoke.Invoke, typed by a service contract and a result type, and the lambda
 * forwards its arguments unchanged to the matching contract method. List results are turned into
 * ObservableCollections for binding. Paged results are unpacked into a DataPage that holds the
 * page info and the rows. The class keeps no state, so its methods can be called in any order.
 */
using ALMERO.Common;

using CY.Contracts.Dining;
using CY.Contracts.User;
using ALMERO.SvcModel.PageSplit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Shared.Utils;

namespace ALMERO.Services.ServiceConnect
{
	/// <summary>
	/// 客户基础资料 服务连接
	/// </summary>
    public class UserConnect
    {

        #region 结算方式 Settlement
        /// <summary>
        /// 获取 程序初始化 结算列表
        /// </summary>
        /// <param name="settlement">结算方式实体</param>
        /// <returns>结算列表</returns>
        public static ObservableCollection<SettlementModel> SearchSettlement(SettlementModel settlement)
        {
            // The settlement filter goes to IUSettlementService, and the returned list is wrapped
            // for binding.
            var rslt = CommonServiceInvoke.Invoke<IUSettlementService, List<SettlementModel>>(client =>
            {
                return client.SearchSettlementList(settlement);

            });

            return rslt.ToObservableCollection();
        }

        /// <summary>
        /// 增加结算方式
        /// </summary>
        /// <param name="settlement">结算方式实体</param>
        /// <returns>增加处理结果</returns>
        public static string AddSettlement(SettlementModel settlement)
        {
            // The service's string reply is returned as is. This method does not interpret success
            // or failure itself.
            return CommonServiceInvoke.Invoke<IUSettlementService, string>(client =>
            {
                return client.AddSettlement(settlement);

            });
        }

        /// <summary>
        /// 修改结算
        /// </summary>
        /// <param name="settlement">结算对象</param>
        /// <returns>修改成功或失败</returns>
        public static string ModifySettlement(SettlementModel settlement)
        {
            return CommonServiceInvoke.Invoke<IUSettlementService, string>(client =>
            {
                return client.ModifySettlement(settlement);

            });
        }

        /// <summary>
        /// 删除结算方式
        /// </summary>
        /// <param name="settlement">结算方式实体</param>
        /// <returns>删除结果</returns>
        public static bool DeleteSettlement(SettlementModel settlement)
        {
            // Returns the boolean reported by the service for the delete.
            return CommonServiceInvoke.Invoke<IUSettlementService, bool>(client =>
            {
                return client.DeleteSettlement(settlement);

            });
        }
        #endregion
        #region 协议单位 protocolUnit

        /// <summary>
        /// 获取协议单位列表
        /// </summary>
        /// <param name="surcharge">协议单位实体</param>
        /// <param name="pageUtil">分页实体</param>
        /// <returns>协议单位列表</returns>
        public static DataPage<ProtocolUnitModel> SearchProtocolUnitForList(ProtocolUnitModel surcharge, PageUtil pageUtil)
        {
            // The DataPage is built locally and filled from the service Page: pageUtil carries the
            // paging state and List carries the rows of this page.
            DataPage<ProtocolUnitModel> dataPage = new DataPage<ProtocolUnitModel>();
            var rslt = CommonServiceInvoke.Invoke<IUProUnitService, Page<ProtocolUnitModel>>(client =>
            {
                // The third argument is always passed as false by this wrapper.
                return client.SearchProtocolUnitForList(surcharge, pageUtil, false);

            });
            dataPage.PageUtil = rslt.pageUtil;
            dataPage.List = rslt.List.ToObservableCollection();
            return dataPage;
        }

        /// <summary>
        /// 查询协议单位 公共
        /// </summary>
        /// <param name="pro">协议单位 </param>
        /// <param name="page">分页信息</param>
        /// <returns>协议单位列表</returns>
        public static DataPage<SelectProtocolUnitModel> SearchBaseProtocolUnit(SelectProtocolUnitModel pro, PageUtil page)
        {
            DataPage<SelectProtocolUnitModel> dataPage = new DataPage<SelectProtocolUnitModel>();
            var returnValue = CommonServiceInvoke.Invoke<IUProUnitService, Page<SelectProtocolUnitModel>>(client =>
            {
                return client.SearchBaseProtocolUnit(pro, page);

            });

            // Same unpacking as the protocol-unit list, but for the selection model and through
            // SearchBaseProtocolUnit.
            dataPage.List = returnValue.List.ToObservableCollection();
            dataPage.PageUtil = returnValue.pageUtil;
            return dataPage;
        }

        #endregion

        #region 用户管理 YUUser
        /// <summary>
        /// 员工登陆验证
        /// </summary>
        /// <param name="thUserLogin">登录用户实体</param>
        /// <returns>登陆结果</returns>
        public static ObservableCollection<UserLoginModel> SearchLoginUserForList(UserLoginModel thUserLogin)
        {
            // Login lookup goes through IYUUserService, and the list it returns is converted to an
            // ObservableCollection.
            return CommonServiceInvoke.Invoke<IYUUserService, List<UserLoginModel>>(client =>
            {
                return client.SearchLoginUserForList(thUserLogin);

            }).ToObservableCollection();
        }

        /// <summary>
        /// 是否PMS登录
        /// </summary>
        /// <returns>是或否</returns>
        public static bool IsPmsLogin()
        {
            // The PMS-login check and the phone-code methods below use IUUserService, not
            // IYUUserService.
            return CommonServiceInvoke.Invoke<IUUserService, bool>(client =>
            {
                return client.IsPmsLogin();

            });
        }

        /// <summary>
        /// 手机验证码登录
        /// </summary>
        /// <param name="tel">手机号</param>
        /// <param name="name">登录名称</param>
        /// <param name="code">验证码</param>
        /// <returns>验证成功或失败</returns>
        public static bool LoginByVerifyTel(string tel, string name, string code)
        {
            // The phone number, name and code are all forwarded, and the service alone decides the
            // boolean result.
            return CommonServiceInvoke.Invoke<IUUserService, bool>(client =>
            {
                return client.LoginByVerifyTel(tel, name, code);

            });
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="tel">手机号</param>
        /// <returns>发送成功或失败</returns>
        public static bool SendVerifyCode(string tel)
        {
            return CommonServiceInvoke.Invoke<IUUserService, bool>(client =>
            {
                return client.SendVerifyCode(tel);

            });
        }

        /// <summary>
        /// 验证验证码
        /// </summary>
        /// <param name="sessionId">验证码</param>
        /// <param name="loginName">登录名称</param>
        /// <param name="password">登录密码</param>
        /// <param name="hotelCode">登录站点</param>
        /// <returns>验证成功或失败</returns>
        public static UserLoginModel VerifySuccess(string sessionId, string loginName, string password, string hotelCode)
        {
            // Unlike the phone login, this returns the service's UserLoginModel rather than a
            // boolean.
            return CommonServiceInvoke.Invoke<IYUUserService, UserLoginModel>(client =>
            {
                return client.VerifySuccess(sessionId, loginName, password, hotelCode);

            });
        }

        /// <summary>
        /// 用户管理 列表 搜索
        /// </summary>
        ///<param name="user">用户实体</param>
        ///<returns>员工实体</returns>
        public static ObservableCollection<UsersModel> SearchUserForList(UsersModel user)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, List<UsersModel>>(client =>
            {
                return client.SearchUserForList(user);

            }).ToObservableCollection();
        }
        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="user">用户实体</param>
        /// <returns>处理结果</returns>
        public static bool EditUserByForbidden(UsersModel user)
        {
            // Calls EditUserByForbidden on the service and returns its boolean result.
            return CommonServiceInvoke.Invoke<IYUUserService, bool>(client =>
            {
                return client.EditUserByForbidden(user);

            });
        }
        #endregion

        /// <summary>
        /// Forwards the role string to IYUUserService and returns the UserLoginModel it produces.
        /// </summary>
        public static UserLoginModel VerifyAuthority(string role)
        {
            return CommonServiceInvoke.Invoke<IYUUserService, UserLoginModel>(client =>
            {
                return client.VerifyAuthority(role);
            });
        }
        /// <summary>
        /// Returns the string reported by IYUUserService.ServerVesion without changing it.
        /// </summary>
        public static string ServerVesion()
        {
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client =>
            {
                return client.ServerVesion();
            });
        }
        /// <summary>
        /// Returns the string reported by IYUUserService.UpdateDescrip without changing it.
        /// </summary>
        public static string UpdateDescrip()
        {
            return CommonServiceInvoke.Invoke<IYUUserService, string>(client =>
            {
                return client.UpdateDescrip();
            });
        }

        #region  业务来源
        /// <summary>
        /// 获取业务列表
        /// </summary> 
        /// <param name="business">业务实体</param>
        /// <returns></returns>
        public static ObservableCollection<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business)
        {
            // Business sources come from IUSubjectionBusinessService and are returned as a
            // bindable collection.
            return CommonServiceInvoke.Invoke<IUSubjectionBusinessService, List<YUSubjectionBusiness>>(client =>
            {
                return client.SearchYUSubjectionBusinessForList(business);

            }).ToObservableCollection();
        }
        #endregion

        /// <summary>
        /// 修改用户ID加密问题
        /// </summary>
        /// <param name="role"></param>
        public static void MoveUserId(string role)
        {
            // Uses the Invoke overload without a result type, because MoveUserId returns nothing
            // to the caller.
            CommonServiceInvoke.Invoke<IYUUserService>(client =>
            {
                client.MoveUserId(role);
            });
        }
        #region 营业场所
        #region 营业场所添加
        /// <summary>
        /// 营业场所列表显示
        /// </summary>
        /// <param name="business"></param>
        /// <returns></returns>
        public static ObservableCollection<SvcModel.Dining.BusinessSiteInfoModel> SelectAllBusinessSite(SvcModel.Dining.BusinessSiteInfoModel business)
        {
            // Business sites are read through IDBusinessSiteService using the Dining model type.
            return CommonServiceInvoke.Invoke<IDBusinessSiteService, List<SvcModel.Dining.BusinessSiteInfoModel>>(client =>
            {
                return client.SelectAllBusinessSite(business);

            }).ToObservableCollection();
        }
        #endregion

        #endregion

        #region 查询酒店年度
        public static ObservableCollection<string> SelectAllYear()
        {
            // Starts empty, so the method returns an empty collection if no row has a "years" key.
            ObservableCollection<string> years = new ObservableCollection<string>();
            try
            {
                // Each Hashtable is one row from IHBusinessService.SelectAllYear.
                IList<Hashtable> list = CommonServiceInvoke.Invoke<IHBusinessService, IList<Hashtable>>(client => client.SelectAllYear());
                foreach(Hashtable has in list)
                {
                    foreach (DictionaryEntry de in has)
                    {
                        // Only the entry whose key equals "years" is used, and values are added in
                        // row order. For example, two rows with years values A and B give the
                        // collection [A, B].
                        if(de.Key.Equals("years"))
                        {
                            years.Add(de.Value.ToString());
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so callers see the original error and stack
                // trace.
                throw;
            }
            return years;
        }

        #endregion
    }
}
