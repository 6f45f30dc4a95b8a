// 补写：首次提交缺少登录视图模型 LoginVm，按调用方（Login：构造 LoginVm(thUser, isExperience)、Refresh、Login(酒店代码, 是否体验版)、
// 手机号登录的 GetCaptcha、VerifyTelAndCode、LoginByTel，以及 ErrorTip、Password；Login.xaml 绑定 UserId、Tel、UserName、Code）
// 与 041 UserConnect 的登录接口（VerifySuccess、VerifySuccessTelLogin、SendVerifyCode、LoginByVerifyTel）写出。
// 服务端答复的处理照 028 LoginVM 的同一套常量：成功或"试用期三个月，到期日为："（试用期内，提示后登录）才登录；
// 注册码过期、非法、无效与试用过期打开软件注册窗口，不登录；其余答复只显示。体验版与正式版在登录上的区别无从得知。
// 登录成功时照 028 LoginVM 记下库存与各部分共用的门店用户（StockUsers：用户、酒店与连锁编码、权限，营业来源 1 为酒店）
// 与版本类型（当前酒店的 VersionType），023 的库存界面、各处 BusinessSource == 1 的权限判断与 VerifyByVersiontype 读它们；
// 权限只取酒店端的 TSQX 开头的编码（028 取餐饮端的 CYTSQX），QlyHotelCode 取当前酒店的。
using System.Linq;
using Common;
using MELREVIO.Shared.UserCommon;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Main.View;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 登录ViewModel
    /// </summary>
    public class LoginVm : BaseViewModel
    {
        #region 变量
        private string _userId;
        private string _password;
        private string _tel;
        private string _userName;
        private string _code;
        private string _errorTip;
        private bool _verifySuccess;
        #endregion

        #region 初始化
        public LoginVm(THUser thUser, bool isExperience)
        {
            // The constructor reuses Refresh, so a new instance and a refreshed one start from the
            // same state.
            Refresh(thUser, isExperience);
        }

        /// <summary>
        /// 换了账号：记下账号，清掉提示
        /// </summary>
        public void Refresh(THUser thUser, bool isExperience)
        {
            // thUser must not be null. Only UserId and ErrorTip are reset; Password, Tel, UserName
            // and Code keep their earlier values.
            UserId = thUser.UserId;
            ErrorTip = string.Empty;
        }
        #endregion

        #region 功能
        /// <summary>
        /// 账号密码登录；hotelCode 不空且是该用户的酒店时，以它为当前酒店
        /// </summary>
        public bool Login(string hotelCode, bool isExperience)
        {
            // UserId must be non-null or Trim throws. The account is trimmed but the password is
            // sent as entered, together with the current session id.
            var loginUser = UserConnect.VerifySuccess(Session.GetSession.SessionId(), UserId.Trim(), Password);
            // Both login paths end in Verify, which also sets ErrorTip and VerifySuccess as side
            // effects.
            return Verify(loginUser, hotelCode);
        }

        /// <summary>
        /// 发送手机验证码
        /// </summary>
        public bool GetCaptcha(string tel)
        {
            // The service result is returned directly, and no state on this view model changes.
            return UserConnect.SendVerifyCode(tel);
        }

        /// <summary>
        /// 验证手机号、姓名和验证码
        /// </summary>
        public bool VerifyTelAndCode()
        {
            // It reads the bound Tel, UserName and Code, so all three must be filled in before the
            // call.
            return UserConnect.LoginByVerifyTel(Tel, UserName, Code);
        }

        /// <summary>
        /// 手机号登录（验证码已通过）
        /// </summary>
        public bool LoginByTel()
        {
            var loginUser = UserConnect.VerifySuccessTelLogin(Session.GetSession.SessionId(), Tel);
            // Passing an empty hotel code means the hotel lookup in Verify never replaces the
            // current hotel.
            return Verify(loginUser, string.Empty);
        }

        /// <summary>
        /// 按服务端答复决定能否登录
        /// </summary>
        private bool Verify(THUser loginUser, string hotelCode)
        {
            // A null reply is treated as a wrong account or password.
            if (loginUser == null)
            {
                ErrorTip = Constants.UIDANDPWD;
                // This assignment expression stores false in VerifySuccess, which raises the
                // change, and returns it.
                return VerifySuccess = false;
            }
            // A null Result is mapped to empty so that the comparisons below cannot throw. An
            // empty reply falls through to the failure path.
            var result = loginUser.Result ?? string.Empty;
            // Two replies log in: an exact SUCCESS, or any text starting with Constants.ERROR13.
            // The second kind is shown to the user as a message first.
            if (Constants.SUCCESS.Equals(result) || result.StartsWith(Constants.ERROR13))
            {
                if (!Constants.SUCCESS.Equals(result))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                }
                User.SetUser(User.ConverthUser(loginUser));
                // The user is stored first. The hotel is only replaced when hotelCode is non-empty
                // and matches one of the user's HHotels; otherwise User.GetHotel() keeps what
                // SetUser left.
                var hotel = loginUser.HHotels == null ? null : loginUser.HHotels.FirstOrDefault(x => x.HotelCode == hotelCode);
                if (!string.IsNullOrEmpty(hotelCode) && hotel != null)
                {
                    User.SetHotel(hotel);
                }
                // SetStockUser dereferences the hotel, so User.GetHotel() must not return null
                // here.
                SetStockUser(loginUser, User.GetHotel());
                // Expiry is the GetTimeSpan value plus SessionInvalidTime × 60. For example,
                // SessionInvalidTime 30 adds 1800, and a missing value adds 0.
                Session.GetSession.SetSessionTime(Common.Utils.Utils.GetTimeSpan() + loginUser.SessionInvalidTime.GetValueOrDefault() * 60);
                return VerifySuccess = true;
            }

            // Every other reply becomes the error text exactly as received.
            ErrorTip = result;
            // Only these four replies open the registration dialog. The login fails afterwards
            // whatever happens in that dialog.
            if (result.Equals(Constants.ERROR1) || result.Equals(Constants.ERROR10) || result.Equals(Constants.ERROR11) || result.Equals(Constants.ERROR12))
            {
                // 会话先续上，注册窗口才能与服务端交互
                Session.GetSession.SetSessionTime(Common.Utils.Utils.GetTimeSpan() + loginUser.SessionInvalidTime.GetValueOrDefault() * 60);
                // ShowDialog blocks until the registration window closes, and only then is
                // VerifySuccess set to false.
                new Registered().ShowDialog();
            }
            return VerifySuccess = false;
        }

        /// <summary>
        /// 记下门店用户与版本类型（照 028 LoginVM 登录成功时所记）
        /// </summary>
        private static void SetStockUser(THUser loginUser, THHotel hotel)
        {
            // BusinessSource is fixed at 1. Only permission codes starting with "TSQX" are kept,
            // and a null RolePerms stays null rather than becoming an empty list.
            StockUsers.SetStockUser(new StockUsersInfo
            {
                Id = loginUser.Id,
                UserId = loginUser.UserId,
                Name = loginUser.Name,
                HotelCode = hotel.HotelCode,
                QlyHotelCode = hotel.QlyHotelCode,
                HotelName = hotel.Name,
                IsLink = loginUser.IsLink,
                LinkCode = loginUser.LinkCode,
                BusinessSource = 1,
                RolePerms = loginUser.RolePerms == null ? null : loginUser.RolePerms.Where(x => x.PermCode != null && x.PermCode.StartsWith("TSQX")).Select(x => x.PermCode).ToList()
            });
            // The version type comes from the hotel passed in, which is the current hotel, not
            // HHotels[0].
            StockUsers.SetVersionType(hotel.VersionType);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 账号
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            // Each setter raises PropertyChanged with a literal name, so renaming a property means
            // changing this string too.
            set { _userId = value; RaisePropertyChanged("UserId"); }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; RaisePropertyChanged("Password"); }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Tel
        {
            get { return _tel; }
            set { _tel = value; RaisePropertyChanged("Tel"); }
        }

        /// <summary>
        /// 姓名（手机号登录）
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; RaisePropertyChanged("UserName"); }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        public string ErrorTip
        {
            get { return _errorTip; }
            set { _errorTip = value; RaisePropertyChanged("ErrorTip"); }
        }

        /// <summary>
        /// This holds the outcome of the last Verify; every path through Verify sets it.
        /// </summary>
        public bool VerifySuccess
        {
            get { return _verifySuccess; }
            set { _verifySuccess = value; RaisePropertyChanged("VerifySuccess"); }
        }
        #endregion
    }
}
