/*
 * Holds the logged-in hotel employee and the selected hotel as process-wide static state, and
 * answers permission checks against that employee's role permissions. SetUser stores the employee
 * and, when it carries at least one hotel, selects the first one through SetHotel. SetHotel
 * registers the user and hotel code with the message socket and then stores the hotel. GetUser and
 * GetHotel create empty objects on first access, so neither returns null. VerifyAuthority and
 * VerifyAuthoritySGGJ fall back to a modal authorization dialog owned by the main window when the
 * current employee lacks a permission code, and the two ConverthUser overloads copy fields between
 * the client user model and the server user type.
 */
using System;
using System.Linq;
using System.Windows;
using MELREVIO.CommonWindows.View;

namespace Common
{
    /// <summary>
    /// All members are static, so every caller in the process shares the same employee, hotel and
    /// first-load flag.
    /// </summary>
    public sealed class User
    {
        /// <summary>
        /// Starts true and is changed only through _IsOneLoadRoomState; nothing in this class
        /// resets it.
        /// </summary>
        private static bool _isoneloadroomstate = true; //首次加载客房情况
        public static bool _IsOneLoadRoomState
        {
            get
            {
                return _isoneloadroomstate;
            }
            set
            {
                _isoneloadroomstate = value;
            }
        }
        //酒店员工实体信息
        private static Model.HUser hUser { get; set; }
        /// <summary>
        /// Stays null until SetHotel assigns it or GetHotel creates an empty one.
        /// </summary>
        private static MELREVIO.Server.Models.Hotel.THHotel thHotel { get; set; }
 
        #region 返回员工和酒店的对象
        /// <summary>
        /// The empty HUser created here when nothing has been set is kept in hUser, so later calls
        /// return that same blank object until SetUser replaces it.
        /// </summary>
        public static Model.HUser GetUser()
        {
            if (hUser == null)
                hUser = new Model.HUser();
            return hUser;
        }

        /// <summary>
        /// Stores the new employee before selecting a hotel, because SetHotel reads hUser's UserId
        /// when registering. With more than one hotel the user is also flagged as able to change
        /// hotel. With exactly one hotel it is selected without the flag. With none, the previously
        /// stored hotel is left as it was.
        /// </summary>
        public static void SetUser(Model.HUser thUser)
        {
            hUser = thUser;
            if (thUser.HHotels.Count() > 1) //判断是否登录多间酒店
            {
                hUser._IsChangeHotel = true;
                SetHotel(((MELREVIO.Server.Models.Hotel.THUser)thUser).HHotels.First());
            }
            else if (thUser.HHotels.Count() == 1)
            {
                SetHotel(((MELREVIO.Server.Models.Hotel.THUser)thUser).HHotels.First());
            }
        }

        public static MELREVIO.Server.Models.Hotel.THHotel GetHotel()
        {
            if (thHotel == null)
                thHotel = new MELREVIO.Server.Models.Hotel.THHotel();
            return thHotel;
        }

        /// <summary>
        /// Registration runs before the assignment, so if RegisterOrNot throws, thHotel keeps its
        /// old value; it reads hUser, so SetUser needs to have stored an employee first.
        /// </summary>
        public static void SetHotel(MELREVIO.Server.Models.Hotel.THHotel hHotel)
        {
            //注册或更新注册号 根据用户编号酒店代码
            MELREVIO.Client.Services.MsgSocket.Msg2Server.RegisterOrNot(((MELREVIO.Server.Models.Hotel.THUser)hUser).UserId, ((MELREVIO.Server.Models.Hotel.THHotel)hHotel).HotelCode, true);
            thHotel= hHotel;
        }
        #region 权限验证
        /// <summary>
        /// Returns Constants.SUCCESS when the given user has a role permission whose PermCode
        /// equals code. Otherwise it returns Constants.ERROR0, and it does the same when the user
        /// or its permission list is null.
        /// </summary>
        static public string VerifyRolePerm(Model.HUser thUser, string code)
        {
            if(thUser == null || ((MELREVIO.Server.Models.Hotel.THUser)thUser).RolePerms == null)
                return  Constants.ERROR0;

            if (!((MELREVIO.Server.Models.Hotel.THUser)thUser).RolePerms.Any(roleperm =>
                roleperm.PermCode.Equals(code)))
            {
                return Constants.ERROR0;
            }
            return Constants.SUCCESS;
        }

        /// <summary>
        /// Same check as the overload above, but against the stored employee and returning a bool.
        /// It reads the hUser field directly rather than GetUser, so before any SetUser or GetUser
        /// call it returns false.
        /// </summary>
        public static bool VerifyRolePerm(string code)
        {
            if (hUser == null || ((MELREVIO.Server.Models.Hotel.THUser)hUser).RolePerms == null)
                return false;

            if (((MELREVIO.Server.Models.Hotel.THUser)hUser).RolePerms.Any(roleperm =>
                roleperm.PermCode.Equals(code)))
                return true;
            return false;
        }
        #endregion
        /// <summary>
        /// 将小C系统的userModel转化为服务器端userModel
        /// </summary>
        /// <param name="hUser"></param>
        /// <returns></returns>
        public static MELREVIO.Server.Models.Hotel.THUser ConverthUser(Model.HUser hUser)
        {
            // Builds a new server-side user by assigning fields one by one. Unlike the reverse
            // overload, it does not set the hotel and link lists, IsLink, Result,
            // SessionInvalidTime, AllowManualPrice or DiscountLowerLimit.
            var thUser = new MELREVIO.Server.Models.Hotel.THUser()
            {
                HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)hUser).HotelCode,
                Id = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Id,
                LinkCode = ((MELREVIO.Server.Models.Hotel.THUser)hUser).LinkCode,
                UserId = ((MELREVIO.Server.Models.Hotel.THUser)hUser).UserId,
                Birthday = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Birthday,
                CreateTime = ((MELREVIO.Server.Models.Hotel.THUser)hUser).CreateTime,
                DeptCode = ((MELREVIO.Server.Models.Hotel.THUser)hUser).DeptCode,
                EmplNo = ((MELREVIO.Server.Models.Hotel.THUser)hUser).EmplNo,
                Fingerprint = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Fingerprint,
                Forbidden = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Forbidden,
                Ip = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Ip,
                LoginTime = ((MELREVIO.Server.Models.Hotel.THUser)hUser).LoginTime,
                Mobile = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Mobile,
                Name = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Name,
                Password = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Password,
                PositionId = ((MELREVIO.Server.Models.Hotel.THUser)hUser).PositionId,
                Qq = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Qq,
                Remark = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Remark,
                RolePerms = ((MELREVIO.Server.Models.Hotel.THUser)hUser).RolePerms,
                Sex = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Sex,
                Weixin = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Weixin
            };
            return thUser;
        }
        /// <summary>
        /// 验证权限
        /// </summary>
        /// <param name="authority"></param>
        /// <returns></returns>
        public static bool VerifyAuthority(string authority)
        {
            // Only when the stored employee lacks the code does it open a modal VerifyAuthority
            // dialog for that code and the current user's hotel code, and then the dialog's
            // IsSuccess decides the result. ShowDialog blocks until the dialog closes, so this has
            // to run on the WPF UI thread.
            if (!VerifyRolePerm(authority))
            {
                var verifyAuthorityDialog = new MELREVIO.CommonWindows.View.VerifyAuthority(authority,User.GetUser().HotelCode);
                verifyAuthorityDialog.Owner = Application.Current.MainWindow;
                verifyAuthorityDialog.ShowDialog();
                if (!verifyAuthorityDialog.IsSuccess)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 验证权限 返回对象
        /// </summary>
        /// <param name="authority"></param>
        /// <returns></returns>
        public static MELREVIO.Shared.StockUser VerifyAuthoritySGGJ(string authority)
        {
            MELREVIO.Shared.StockUser smUser = null;
            // The dialog is built before the permission check. When the employee already holds the
            // permission, the dialog is never shown and its Huser is returned as it stands. When
            // it is shown and not successful, null is returned.
            MELREVIO.CommonWindows.View.VerifyAuthority verifyAuthorityDialog = new MELREVIO.CommonWindows.View.VerifyAuthority(authority, User.GetUser().HotelCode);
            verifyAuthorityDialog.Owner = Application.Current.MainWindow;
            if (!VerifyRolePerm(authority))
            {
                verifyAuthorityDialog.ShowDialog();
                if (!verifyAuthorityDialog.IsSuccess)
                {
                    return smUser;
                }
            }
            return verifyAuthorityDialog.Huser;
        }

        /// <summary>
        /// 将服务器端userModel转化为小C系统的userModel
        /// </summary>
        /// <param name="hUser"></param>
        /// <returns></returns>
        public static Model.HUser ConverthUser(MELREVIO.Server.Models.Hotel.THUser hUser, bool CleanHotel = false)
        {
            // The three lists are read through Copy() before HotelCode may be cleared below, and
            // the new model receives these results instead of hUser's own list properties.
            var RolePermsCopy = hUser.RolePerms.Copy();
            var HHotelsCopy = hUser.HHotels.Copy();
            var HLinksCopy = hUser.HLinks.Copy();
            // With CleanHotel true, a user marked IsLink == 1 and HotelConnect reporting a
            // link-hotel version, HotelCode is emptied on the incoming server object itself, so
            // the caller's object changes too, not only the returned model.
            if (CleanHotel)  //清空，按前一次的配置使用云端还是局域网
                if (hUser.IsLink == 1 && MELREVIO.Client.Services.ServiceConnect.HotelConnect.IsLinkHotelVesion())
                    hUser.HotelCode = string.Empty;
            // Unlike the overload above, this one also carries the hotel and link lists, IsLink,
            // Result, SessionInvalidTime and the two price fields.
            var thUser = new Model.HUser()
            {
                HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)hUser).HotelCode,
                Id = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Id,
                LinkCode = ((MELREVIO.Server.Models.Hotel.THUser)hUser).LinkCode,
                UserId = ((MELREVIO.Server.Models.Hotel.THUser)hUser).UserId,
                Birthday = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Birthday,
                CreateTime = ((MELREVIO.Server.Models.Hotel.THUser)hUser).CreateTime,
                DeptCode = ((MELREVIO.Server.Models.Hotel.THUser)hUser).DeptCode,
                EmplNo = ((MELREVIO.Server.Models.Hotel.THUser)hUser).EmplNo,
                Fingerprint = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Fingerprint,
                Forbidden = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Forbidden,
                Ip = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Ip,
                LoginTime = ((MELREVIO.Server.Models.Hotel.THUser)hUser).LoginTime,
                Mobile = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Mobile,
                Name = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Name,
                IsLink = int.Parse(((MELREVIO.Server.Models.Hotel.THUser)hUser).IsLink.ToString()),
                Password = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Password,
                PositionId = ((MELREVIO.Server.Models.Hotel.THUser)hUser).PositionId,
                Qq = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Qq,
                Remark = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Remark,
                RolePerms = RolePermsCopy,
                HHotels = HHotelsCopy,
                HLinks = HLinksCopy,
                Result = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Result,
                Sex = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Sex,
                SessionInvalidTime = ((MELREVIO.Server.Models.Hotel.THUser)hUser).SessionInvalidTime,
                Weixin = ((MELREVIO.Server.Models.Hotel.THUser)hUser).Weixin,
                AllowManualPrice = ((MELREVIO.Server.Models.Hotel.THUser)hUser).AllowManualPrice,
                DiscountLowerLimit = ((MELREVIO.Server.Models.Hotel.THUser)hUser).DiscountLowerLimit
            };
            return thUser;
        }
        #endregion
    }
}
