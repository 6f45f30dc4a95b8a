/*
 * Keeps the logged-in user, the chosen business site and the sign-in model in static state shared
 * across the process. It also gives helpers for permission checks and for the local host name and
 * IPv4 address. SetUser stores the login result and selects a site from its list. GetUser and
 * GetSiteCode never return null: before anything is set, each creates an empty model and keeps it.
 * VerifyRolePerm reads the same stored user, so it returns false until a user with RolePerms has
 * been set.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ALMERO.Common
{
    public sealed class User
    {
        private static UserLoginModel hUser { get; set; }
        public static UserLoginModel GetUser()
        {
            if (hUser == null)
            {
                hUser = new UserLoginModel();
            }
            return hUser;
        }

        public static void SetUser(UserLoginModel thUser)
        {
            hUser = thUser;
            // Both branches pick the first site in list order. If the list is empty, the earlier
            // site stays selected. thUser and its list must be non-null, or this line throws after
            // hUser has already been replaced.
            if (thUser.BusinessSiteInfoList.Count == 1)
            {
                SetSiteCode(thUser.BusinessSiteInfoList.First());
            }
            else if (thUser.BusinessSiteInfoList.Count > 1)
            {
                SetSiteCode(thUser.BusinessSiteInfoList.First());
            }
        }

        private static BusinessSiteInfoModel businessSiteInfo { get; set; }
        public static BusinessSiteInfoModel GetSiteCode()
        {
            if (businessSiteInfo == null)
                businessSiteInfo = new BusinessSiteInfoModel();
            return businessSiteInfo;
        }

        public static void SetSiteCode(BusinessSiteInfoModel businessSite)
        {
            businessSiteInfo = businessSite;
        }

        /// <summary>
        /// 验证角色是否有相应权限
        /// </summary>
        /// <param name="code">权限code</param>
        /// <returns></returns>
        public static bool VerifyRolePerm(string code)
        {
            if (hUser == null || hUser.RolePerms == null)
            {
                return false;
            }
            // The comparison is exact and case-sensitive, and the result is true if any one
            // permission matches.
            return hUser.RolePerms.Any(roleperm => roleperm.PermCode.Equals(code));
        }

        /// <summary>
        ///     获取Host名称
        /// </summary>
        /// <returns>Host名称</returns>
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }

        /// <summary>
        ///     获取Host IP
        /// </summary>
        /// <returns>Host IP</returns>
        public static string GetHostIp()
        {
            // Returns the first IPv4 address the host resolves to. First throws
            // InvalidOperationException when there is none.
            return Dns.GetHostAddresses(Dns.GetHostName()).Where(c => c.AddressFamily == AddressFamily.InterNetwork).First().ToString();
        }


        /// <summary>
        /// This is null until SetCurrentModel is called.
        /// </summary>
        public static SignInModel CurrentModel { get; private set; }
        public static void SetCurrentModel(SignInModel model)
        {
            CurrentModel = model;
        }
    }
}
