/*
 * Drives the login window. Refresh loads the enabled users into HUsers and the hotels into the
 * HotelList field, and the view binds the selected user, hotel, mode and password. Login sends
 * these with the session id to UserConnect.VerifySuccess. Depending on the returned Result text,
 * it fills the global User and StockUsers state, sets the session expiry, may open the Registered
 * dialog, and on full success rewrites LocalUserHotel.txt. ReadLocalUserFile reads that file back
 * to preselect hotel and mode for SelectHUser, so SelectHUser must be set first; it searches
 * HHotels, which Refresh does not fill.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using ALMERO.Common;
using ALMERO.Common.ConfigurationCommon;
using ALMERO.Common.Config;
using ALMERO.Common.Utils;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.Converters;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.Client.Main.View;
using MELREVIO.Controls.CustomControls;
using log4net;
using ALMERO.Services.MsgSocket;

namespace ALMERO.Client.Main.ViewModel
{
    /// <summary>
    /// 登录ViewModle；
    /// </summary>
    public class LoginVM : BaseViewModel
    {
        /// <summary>
        /// Shared logger for the local file read and write traces and for the session renewal timer
        /// ticks.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(LoginVM));
        #region 变量
        private string _Phone;
        private string _UserName;
        private string _Code;
        private string _UserId;
        /// <summary>
        /// Backing store for HUsers; the getter creates it on first read so bindings never see
        /// null.
        /// </summary>
        private ObservableCollection<UserLoginModel> _hUsers;
        /// <summary>
        /// 酒店集合
        /// </summary>
        public ObservableCollection<HHotel> HotelList = new ObservableCollection<HHotel>();
        /// <summary>
        /// Backing store for HHotels, the list ReadLocalUserFile searches for the saved hotel code;
        /// it is separate from the HotelList field that Refresh replaces.
        /// </summary>
        private ObservableCollection<HHotel> _hHotels;
        private HHotel _selectHHotel;
        /// <summary>
        /// Holds the mode text, one of PCModel or TouchModel; Login maps it to SignInModel and
        /// stores it as the third tab-separated field of the local record.
        /// </summary>
        private string _SelectModel;
        /// <summary>
        /// 电脑模式
        /// </summary>
        public readonly string PCModel = "电脑模式";
        /// <summary>
        /// 触摸屏模式
        /// </summary>
        public readonly string TouchModel = "触摸屏模式";
        private UserLoginModel _selectHUser;
        private string _password;
        private string _errorTip;
        /// <summary>
        /// Result of the last Login attempt; Login returns this field's value, so branches that do
        /// not assign it return whatever an earlier call left.
        /// </summary>
        private bool _verifySuccess;
        #endregion
        #region 初始化
        public LoginVM()
        {
            // Loads users and hotels at construction; service failures are caught inside Refresh
            // and shown as an error box instead of being thrown.
            Refresh();
        }
        public void Refresh()
        {
            try
            {
                // Filters the server-side search with Forbidden 0 and IsCy 1; assigning through
                // HUsers raises a change notification so the user list rebinds.
                HUsers = UserConnect.SearchLoginUserForList(new UserLoginModel() { Forbidden = 0 ,IsCy = 1});
                // HotelList is a plain field, so replacing it raises no change notification and
                // bindings to it do not update.
                HotelList = HotelConnect.SearchHotelList(new HHotel());
            }
            catch (Exception)
            {
                // Any failure from either call ends here, so HUsers may already be replaced when
                // the hotel query fails.
                NotificationShow.ShowErrorBox(Common.Constants.EXCEPTION);
            }
        }
        #endregion
        #region 功能
        /// <summary>
        /// 验证手机号、用户名和验证码；
        /// </summary>
        /// <returns></returns>
        public bool VerifyTelAndCode()
        {
            var result = false;
            try
            {
                // Returns the server's answer directly; no local state is changed.
                result= UserConnect.LoginByVerifyTel(Phone, UserName, Code);
            }
            catch (Exception e)
            {
                // Exceptions are passed on to the caller, which must handle service failures
                // itself.
                throw e;
            }
            return result;
        }
        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        public bool Login(bool isExperience=false)
        {
            // Any exception whose message lacks the site-information text is rethrown to the
            // caller; otherwise the result is VerifySuccess as left by whichever branch ran.
            try
            {
                // Experience login skips the list selection: the user id is taken from Phone and
                // the hotel is the first one the server returns, which is null when it returns
                // none.
                if (isExperience)
                {
                    SelectHUser = new UserLoginModel() { UserId = Phone };
                    SelectHHotel = HotelConnect.SearchHotelList(new HHotel()).FirstOrDefault();
                }
                else if (SelectHUser == null)
                {
                    // A normal login without a selected user fails before any server call and
                    // leaves VerifySuccess unchanged.
                    ErrorTip = "此用户不存在!";
                    return false;
                }
                // The current session id is sent together with the user id, password and hotel
                // code.
                var sid = Session.GetSession.SessionId();
                // A null result means the user id or password was rejected; otherwise the Result
                // text picks one of the branches below.
                var loginUser = UserConnect.VerifySuccess(sid, SelectHUser.UserId, Password, SelectHHotel.HotelCode);
                if (loginUser==null)
                {
                    ErrorTip = Common.Constants.UIDANDPWD;
                    // On rejection the version-type lookup further down is skipped, because it
                    // sits in the non-null branch.
                    VerifySuccess = false;
                }
                else
                {
                    // Only permission codes that start with CYTSQX are handed to StockUsers as
                    // RolePerms.
                    var rolePerms =
                        loginUser.RolePerms.Where(x => x.PermCode.StartsWith("CYTSQX")).Select(y => y.PermCode).ToList();
                    var SiteName = string.Empty;
                    // SiteName stays empty unless the user has a hotel code and a site entry with
                    // that same code; it is stored as HotelName, while SiteName in StockUsers
                    // comes from the first site entry.
                    if (!string.IsNullOrEmpty(loginUser.HotelCode))
                    {
                        var BusinessSiteInfo =
                            loginUser.BusinessSiteInfoList.FirstOrDefault(x => x.HotelCode == loginUser.HotelCode);
                        if (BusinessSiteInfo != null)
                            SiteName = BusinessSiteInfo.Name;
                    }
                    if (Common.Constants.SUCCESS.Equals(loginUser.Result))
                    {
                        // Any SelectModel text other than PCModel gives TouchModel; since the
                        // getter returns PCModel when unset, an untouched selector gives the PC
                        // mode.
                        User.SetCurrentModel(SelectModel == PCModel ? SignInModel.PCModel : SignInModel.TouchModel);
                        // SetUser must run before the register call below, which reads the site
                        // code back through User.GetSiteCode.
                        User.SetUser(loginUser);
                        VerifySuccess = true;
                        // Expiry is the current time span plus SessionInvalidTime times 60, e.g.
                        // 30 adds 1800; a null SessionInvalidTime adds 0.
                        Session.GetSession.SetSessionTime(Utils.GetTimeSpan() + loginUser.SessionInvalidTime.GetValueOrDefault() * 60);
                        Msg2Server.RegisterOrNot(loginUser.UserId, User.GetSiteCode().SiteCode, true);
                        // First() on BusinessSiteInfoList throws when the list is empty; that
                        // exception reaches the outer catch and is rethrown.
                        MELREVIO.Shared.UserCommon.StockUsers.SetStockUser(new MELREVIO.Shared.UserCommon.StockUsersInfo
                        {
                            Id = loginUser.Id,
                            UserId =loginUser.UserId,
                            Name = loginUser.Name,
                            HotelCode = loginUser.HotelCode,
                            QlyHotelCode= loginUser.BusinessSiteInfoList.First().QlyHotelCode,
                            IsLink=loginUser.IsLink,
                            SiteCode= loginUser.BusinessSiteInfoList.First().SiteCode,
                            LinkCode=loginUser.LinkCode,
                            BusinessSource=2,
                            SiteName=loginUser.BusinessSiteInfoList.First().SiteName,
                            HotelName = SiteName,
                            RolePerms=rolePerms
                        });
                        // Saving the last hotel and mode is best effort: any file error is only
                        // logged and the login still counts as successful.
                        try
                        {
                            string AppDoMainPath = @AppDomain.CurrentDomain.BaseDirectory;
                            string path = AppDoMainPath + "\\LocalUserHotel.txt";
                            if (!File.Exists(path))
                            {
                                // File.Create returns an open stream; disposing it at once
                                // releases the file so the FileStream below can open it.
                                using (File.Create(path)) { log.Info("创建文件:" + path); }
                            }
                            // Opened for read and write so the same stream can be read, truncated
                            // and rewritten.
                            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                            byte[] dates = new byte[fs.Length];
                            fs.Read(dates, 0, dates.Length);//读取文件中所有字符  
                            string UserHotelCode = Encoding.UTF8.GetString(dates);
                            // One record per user: user id, hotel code and mode separated by tabs
                            // and ended by a comma, with records joined by CRLF.
                            string psHotelCode = SelectHUser.UserId + "\t" + SelectHHotel.HotelCode + "\t" + SelectModel;
                            if (UserHotelCode.Contains(SelectHUser.UserId))
                            {
                                // Takes the text from the first occurrence of the user id up to
                                // the next comma, the old record, and replaces every occurrence of
                                // it with the new one; for example u1\tH1\tM1, with hotel H2
                                // selected becomes u1\tH2\tM1,.
                                string[] strql = UserHotelCode.Substring(UserHotelCode.IndexOf(SelectHUser.UserId)).Split(',');
                                UserHotelCode = UserHotelCode.Replace(strql[0], psHotelCode);
                            }
                            else if (string.IsNullOrWhiteSpace(UserHotelCode))
                            {
                                // An empty or whitespace-only file is replaced by the single new
                                // record.
                                UserHotelCode = psHotelCode + ",";
                            }
                            else
                            {
                                // A user not yet in the file gets a new record on its own line.
                                UserHotelCode = UserHotelCode + "\r\n" + psHotelCode + ",";
                            }
                            fs.SetLength(0);//然后删除文件所有字符，注意此处一定要加这段删除语句，否则写入文件的时候是在原有基础上接着写入而不是在全部删掉原有东西后写入  
                            byte[] data2write = Encoding.UTF8.GetBytes(UserHotelCode);//这两行是把字符串转换为数组  
                            fs.Write(data2write, 0, data2write.Length);//然后把数组写入文件  
                            fs.Close();
                            log.Info("写入完成:" + path);
                        }
                        catch (Exception e)
                        {
                            log.Error("文件写异常：" + e.Message,e);
                        }
                    }
                    else
                    {
                        // Every non-success result text becomes the error tip before the special
                        // cases below are checked.
                        ErrorTip = loginUser.Result;
                        if (!isExperience)
                        {
                            // This result still sets the session expiry, but opens the
                            // registration dialog modally and leaves VerifySuccess false;
                            // execution then continues to the length check below.
                            if (ErrorTip.Equals(Common.Constants.ERROR1))
                            {
                                Session.GetSession.SetSessionTime(Utils.GetTimeSpan() + loginUser.SessionInvalidTime.GetValueOrDefault() * 60);
                                VerifySuccess = false;
                                Registered registered = new Registered();
                                registered.ShowDialog();
                            }
                            // Returns false at once, skipping the length check and the
                            // version-type lookup.
                            if (ErrorTip.Equals(Common.Constants.ERROR14))
                            {
                                VerifySuccess = false;
                                return VerifySuccess;
                            }
                        }
                        else if (isExperience && ErrorTip.Equals(Common.Constants.ERROR14))
                        {
                            // In experience mode this result fills StockUsers with SiteCode taken
                            // from HotelCode, then opens the registration dialog and continues to
                            // the length check.
                            Session.GetSession.SetSessionTime(Utils.GetTimeSpan() + loginUser.SessionInvalidTime.GetValueOrDefault() * 60);
                            MELREVIO.Shared.UserCommon.StockUsers.SetStockUser(new MELREVIO.Shared.UserCommon.StockUsersInfo
                            {
                                Id = loginUser.Id,
                                UserId = loginUser.UserId,
                                HotelCode = loginUser.HotelCode,
                                Name = loginUser.Name,
                                QlyHotelCode = loginUser.BusinessSiteInfoList.First().QlyHotelCode,
                                SiteName = loginUser.BusinessSiteInfoList.First().SiteName,
                                SiteCode=loginUser.HotelCode,
                                HotelName = SiteName,
                                RolePerms = rolePerms
                            });
                            VerifySuccess = false;
                            Registered registered = new Registered();
                            registered.ShowDialog();
                        }
                        // Results exactly 22 characters long, or at least 15 characters and not
                        // that registration message, go to the service-period check; a length of
                        // at least 15 keeps the 12-character Substring below in range. Shorter
                        // results, and that message, take the else branch.
                        if ((loginUser.Result.Length == 22) || (loginUser.Result.Length >= 15 && !loginUser.Result.Equals("注册码无效，请联系软件供应商！")))
                        {
                            //餐饮服务期到期提示
                            if (Common.Constants.ERROR13.Equals(loginUser.Result.Substring(0, 12)))
                            {
                                // When the first 12 characters equal ERROR13 the login counts as
                                // successful despite the non-success result; any other long result
                                // leaves VerifySuccess as set earlier.
                                VerifySuccess = true;
                                Session.GetSession.SetSessionTime(Utils.GetTimeSpan() + loginUser.SessionInvalidTime.GetValueOrDefault() * 60);
                                MELREVIO.Shared.UserCommon.StockUsers.SetStockUser(new MELREVIO.Shared.UserCommon.StockUsersInfo
                                {
                                    Id = loginUser.Id,
                                    UserId = loginUser.UserId,
                                    HotelCode = loginUser.HotelCode,
                                    Name = loginUser.Name,
                                    QlyHotelCode = loginUser.BusinessSiteInfoList.First().QlyHotelCode,
                                    SiteName = loginUser.BusinessSiteInfoList.First().SiteName,
                                    SiteCode = loginUser.HotelCode,
                                    HotelName = SiteName,
                                    RolePerms = rolePerms
                                });
                                // The warning appears only when the user has a hotel code; Result
                                // is already known to be non-empty from the length check.
                                if (!string.IsNullOrEmpty(loginUser.Result) && !string.IsNullOrEmpty(loginUser.HotelCode))
                                {
                                    NotificationShow.ShowWarningBox(loginUser.Result);
                                }
                                // Only this path starts the renewal timer.
                                SessionDelayThread();//开启Session续时线程
                            }
                        }
                        else
                        {
                            // Short results are handled as a login with a registration notice: the
                            // session and StockUsers are set and VerifySuccess is true.
                            Session.GetSession.SetSessionTime(Utils.GetTimeSpan() + loginUser.SessionInvalidTime.GetValueOrDefault() * 60);
                            VerifySuccess = true;
                            MELREVIO.Shared.UserCommon.StockUsers.SetStockUser(new MELREVIO.Shared.UserCommon.StockUsersInfo
                            {
                                Id = loginUser.Id,
                                Name = loginUser.Name,
                                UserId = loginUser.UserId,
                                HotelCode = loginUser.HotelCode,
                                QlyHotelCode = loginUser.BusinessSiteInfoList.First().QlyHotelCode,
                                SiteName = loginUser.BusinessSiteInfoList.First().SiteName,
                                SiteCode = loginUser.HotelCode,
                                HotelName = SiteName,
                                RolePerms = rolePerms
                            });
                            //注册提示
                            if (!string.IsNullOrEmpty(loginUser.HotelCode))
                            {
                                // With a hotel code the login is turned back into a failure and
                                // the registration dialog is shown; without one the login goes
                                // ahead.
                                VerifySuccess = false;
                                Registered registered = new Registered();
                                registered.ShowDialog();
                            }
                        }
                    }
                    // Runs for every non-null login result except the early return above;
                    // VersionType becomes empty when no hotel matches the code.
                    var Hotel = SysConnect.GetHotelByRegisterCode(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = loginUser.HotelCode });
                    MELREVIO.Shared.UserCommon.StockUsers.SetVersionType(Hotel != null ? Hotel.VersionType : string.Empty);
                }
            }
            catch (Exception e)
            {
                // Only errors carrying the missing site-information text are shown as a warning
                // and swallowed; the method then returns the current VerifySuccess.
                if (e.Message.Contains("营业点信息不能为空"))
                {
                    NotificationShow.ShowWarningBox(e.Message);
                }
                else
                {
                    // A bare throw keeps the original stack trace for the caller.
                    throw;
                }
            }
            return VerifySuccess;
        }

        /// <summary>
        /// Session续时线程
        /// </summary>
        private void SessionDelayThread()
        {
            // The timer ticks on the dispatcher of the calling thread; each call creates another
            // timer and keeps no reference to it, so nothing here stops it.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += new EventHandler(TimerTick);
            // Ticks every 8 minutes.
            timer.Interval = new TimeSpan(0, 8, 0);
            timer.IsEnabled = true;
            timer.Start();
        }

        private void TimerTick(object sender, EventArgs e)
        {
            log.Info(DateTime.Now.ToString() + " Session续时");
            // The response is discarded; the request itself is the renewal the log line reports.
            SysConnect.SearchUGuest(new MELREVIO.Server.Models.User.TUGuest { Id = 1 });
        }
        /// <summary>
        /// 读取保存在本地的用户登录信息
        /// </summary>
        public void ReadLocalUserFile()
        {
            // Reads the file Login writes in the application base directory; with no file only the
            // hotel fallback at the end runs.
            string AppDoMainPath = @AppDomain.CurrentDomain.BaseDirectory;
            string path = AppDoMainPath + "\\LocalUserHotel.txt";
            if (File.Exists(path))
            {
                byte[] dates = File.ReadAllBytes(path); //读取文件中所有字符  
                string UserHotelCode = Encoding.UTF8.GetString(dates);
                // SelectHUser must be set here, because its UserId is searched for whenever the
                // file has content.
                if (UserHotelCode.Length > 0 && UserHotelCode.Contains(SelectHUser.UserId))
                {
                    string[] ql = UserHotelCode.Substring(UserHotelCode.IndexOf(SelectHUser.UserId)).Split(',');
                    // Splitting the record on tabs gives id, hotel code and mode; for u1\tH2\tM1
                    // that is [u1, H2, M1].
                    var hotelCodeByUserId = ql[0].Split('\t');

                    if (!string.IsNullOrWhiteSpace(hotelCodeByUserId[1]))
                    {
                        // A saved code matching no entry in HHotels leaves SelectHHotel unchanged.
                        var selectHotel = HHotels.Where(x => x.HotelCode == hotelCodeByUserId[1]);
                        if (selectHotel.Any()) SelectHHotel = selectHotel.FirstOrDefault();
                    }

                    // Records with only two fields keep the current mode.
                    if (hotelCodeByUserId.Count() > 2 && !string.IsNullOrWhiteSpace(hotelCodeByUserId[2]))
                    {
                        var model = hotelCodeByUserId[2].ToString();
                        SelectModel = model;
                        // Unknown mode text falls back to the first entry, PCModel; the setter
                        // then runs twice, each time updating the on-screen keyboard state.
                        if (!ModelList.Contains(model))
                        {
                            SelectModel = ModelList.FirstOrDefault();
                        }
                    }
                }
                log.Info("读取文件:" + path);
            }
            // Without a restored hotel the first entry of HHotels is chosen, or null when HHotels
            // is empty.
            if (SelectHHotel == null) SelectHHotel = HHotels.FirstOrDefault();
        }
        #endregion
        #region 属性
        /// <summary>
        /// 会员电话
        /// </summary>
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value;RaisePropertyChanged("Phone"); }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; RaisePropertyChanged("UserName"); }
        }
        /// <summary>
        /// 验证码
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set { _Code = value; RaisePropertyChanged("Code"); }
        }
        public string UserId
        {
            get
            {
                return _UserId;
            }

            set
            {
                _UserId = value;
                RaisePropertyChanged("UserId");
            }
        }
        public ObservableCollection<UserLoginModel> HUsers
        {
            get
            {
                // The lazily created collection is assigned without a change notification, so only
                // later assignments through the setter notify bindings.
                if (_hUsers != null) return _hUsers;
                _hUsers = new ObservableCollection<UserLoginModel>();
                return _hUsers;
            }

            set
            {
                _hUsers = value;
                RaisePropertyChanged("HUsers");
            }
        }

        public ObservableCollection<HHotel> HHotels
        {
            get
            {
                if (_hHotels != null) return _hHotels;
                _hHotels = new ObservableCollection<HHotel>();
                return _hHotels;
            }

            set
            {
                _hHotels = value;
                RaisePropertyChanged("HHotels");
            }
        }

        public HHotel SelectHHotel
        {
            get
            {
                return _selectHHotel;
            }

            set
            {
                _selectHHotel = value;
                RaisePropertyChanged("SelectHHotel");
            }
        }
        /// <summary>
        /// 模式集合
        /// </summary>
        public ObservableCollection<string> ModelList
        {
            // A fresh collection on every read; callers compare by string value, so the new
            // instance does not affect Contains.
            get { return new ObservableCollection<string> { PCModel, TouchModel }; }
        }

        /// <summary>
        /// 选中的模式
        /// </summary>
        public string SelectModel
        {
            get
            {
                // An empty or whitespace selection reads as PCModel, the first entry.
                if (string.IsNullOrWhiteSpace(_SelectModel)) return ModelList.FirstOrDefault();
                return _SelectModel;
            }
            set
            {
                _SelectModel = value;
                // The value must not be null, because the keyboard switch below calls Equals on
                // it; the on-screen keyboard is enabled only for TouchModel.
                RaisePropertyChanged("SelectModel");
                //是否为触摸屏
                OSKManager.SetOSKManagerState(_SelectModel.Equals(TouchModel)); 
            }
        }

        public UserLoginModel SelectHUser
        {
            get
            {
                return _selectHUser;
            }

            set
            {
                _selectHUser = value;
                RaisePropertyChanged("SelectHUser");
            }
        }
        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }
        public string ErrorTip
        {
            get
            {
                return _errorTip;
            }

            set
            {
                _errorTip = value;
                RaisePropertyChanged("ErrorTip");
            }
        }
        public bool VerifySuccess
        {
            get
            {
                return _verifySuccess;
            }

            set
            {
                _verifySuccess = value;
                RaisePropertyChanged("VerifySuccess");
            }
        } 

        #endregion
    }
}
