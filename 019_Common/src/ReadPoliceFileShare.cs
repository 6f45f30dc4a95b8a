/*
 * Reads the first line of a guest text file on a remote share, logging on with the share account
 * from the security settings. Connect impersonates that account and keeps the context in one
 * static field shared by all callers. Each successful Connect therefore needs exactly one matching
 * DisConnect. GetGuestByRoomId builds the file path from the settings and room id, searching the
 * directory for the latest matching file for one type. ReadFirstLineFromRemoteFile then connects,
 * reads and disconnects.
 */
using log4net;
using Model;
using Model.Common;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows;

namespace Common
{
    public class ReadPoliceFileShare
    {
        static ILog log = LogManager.GetLogger(typeof(ReadPoliceFileShare));
        #region 连接了远程共享文件夹
        /// <summary>
        /// These are Win32 LogonUser logon types and providers; Connect passes the new-credentials
        /// type (9) with the default provider (0).
        /// </summary>
        const int LOGON32_LOGON_INTERACTIVE = 2;
        const int LOGON32_LOGON_NETWORK = 3;
        const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        const int LOGON32_PROVIDER_DEFAULT = 0;
        const int LOGON32_PROVIDER_WINNT50 = 3;
        const int LOGON32_PROVIDER_WINNT40 = 2;
        const int LOGON32_PROVIDER_WINNT35 = 1;

        static WindowsImpersonationContext impersonationContext;

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int LogonUser(
            string lpszUserName,//你的共享文件的账户名，不是当前登陆系统的账户名
            string lpszDomain,//IP
            string lpszPassword,//共享文件访问密码
            int dwLogonType,//登陆类型
            int dwLogonProvider,//登陆程序
            ref IntPtr phToken);//返回的令牌，表示登陆成功的访问令牌

        [DllImport("advapi32.dll", EntryPoint = "DuplicateToken", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int DuplicateToken(
            IntPtr hToken,
            int impersonationLevel,
            ref IntPtr hNewToken);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool RevertToSelf();

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);

        private static bool Connect(string userName, string domain, string password)
        {
            IntPtr userToken = IntPtr.Zero;
            IntPtr ImpersonatedToken = IntPtr.Zero;
            bool rev = false;

            // Reverting first makes the logon start from the process token rather than from any
            // impersonation still active; if the revert fails, Connect returns false.
            rev = RevertToSelf();

            // With the new-credentials logon type the account is used only for outbound network
            // access, while local access keeps the current identity. A zero result means the logon
            // failed.
            if (!rev || LogonUser(userName, domain, password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_DEFAULT, ref userToken) == 0)
            {
                if (userToken != IntPtr.Zero)
                {
                    CloseHandle(userToken);
                }
                if (ImpersonatedToken != IntPtr.Zero)
                {
                    CloseHandle(ImpersonatedToken);
                }
                return false;
            }
            // Impersonation level 2 is SecurityImpersonation, the level needed to impersonate the
            // duplicated token on this thread.
            if (DuplicateToken(userToken, 2, ref ImpersonatedToken) == 0)
            {
                CloseHandle(userToken);
                if (ImpersonatedToken != IntPtr.Zero)
                {
                    CloseHandle(ImpersonatedToken);
                }
                return false;
            }

            // The context is stored so DisConnect can undo it later; on the success path both raw
            // handles are closed after impersonation starts.
            impersonationContext = new WindowsIdentity(ImpersonatedToken).Impersonate();

            if (impersonationContext != null)
            {
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                IPrincipal proNew = Thread.CurrentPrincipal;
                IIdentity tempIdentity = proNew.Identity;

                CloseHandle(userToken);
                CloseHandle(ImpersonatedToken);
                return true;
            }
            if (userToken != IntPtr.Zero)
            {
                CloseHandle(userToken);
            }
            if (ImpersonatedToken != IntPtr.Zero)
            {
                CloseHandle(ImpersonatedToken);
            }
            return false;

        }


        private static void DisConnect()
        {
            impersonationContext.Undo();
        }


        /// <summary>
        /// 读远程文件的第一行
        /// </summary>
        /// <param name="path"></param>
        /// <param name="userName"></param>
        /// <param name="domain"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private static string ReadFirstLineFromRemoteFile(string path, string userName, string domain, string password)
        {
            bool isConnect = false;
            string line = "";
            try
            {
                // A failed connect throws here and lands in the general catch below, which logs it
                // and rethrows with a network hint. Callers therefore get an exception, not an
                // empty result.
                if (Connect(userName, domain, password))
                {
                    isConnect = true;

                    //实例化流对象
                    using (StreamReader sr = new StreamReader(path, Encoding.Default))
                    {
                        // Only the first line is returned, and an empty file gives null. A missing
                        // file is logged by the FileNotFoundException catch and gives an empty
                        // string.
                        line = sr.ReadLine();
                    }
                }
                else
                {
                    throw new Exception("无法连接！");
                }

            }
            catch (FileNotFoundException fe)
            {
                log.Error(fe.Message);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                throw new Exception("无法连接！请检查网络！");
            }
            finally
            {
                // The flag ensures DisConnect runs only after a successful Connect, even when
                // reading throws.
                if (isConnect)
                {
                    DisConnect();     //断开与远程机器的连接
                }
            }

            return line;

        }

        #endregion

        /// <summary>
        /// 取得人脸识别信息
        /// </summary>
        /// <param name="roomid"></param>
        /// <returns></returns>
        public static string GetGuestByRoomId(string roomid)
        {
            Security sec = new Security();
            sec = ReadPoliceAccess.getSecurity();
            string ip = sec.Ip;//获取ip地址
            #region 设置参数
            //获取路径
            string path = "\\\\" + ip + "\\" + sec.FilePath;

            string userName = sec.Name;//用户名
            string domain = "80";//域名/IP
            string password = sec.PassWord;//密码

            if (sec.SelectSecurityType == "达因公安接口(具体时间)")
            {
                //文件名
                string keyword = DateTime.Now.ToString("yyyyMMdd");
                // The directory search runs under the share account's identity.
                string newPath = null;
                // The directory search opens its own connection because
                // ReadFirstLineFromRemoteFile connects only around the read. If Connect fails or
                // the directory is missing, newPath stays null and the path ends in a bare
                // backslash.
                if (Connect(userName, domain, password))
                {
                    try
                    {
                        newPath = GetFileNames(path, keyword, roomid);
                    }
                    finally
                    {
                        DisConnect();
                    }
                }
                path = path + "\\" + newPath;

            }
            else
            {
                // Other types use a fixed name: room 101 maps to JN-yyyyMMdd-101.txt, with today's
                // date, under the share path.
                path = path + "\\JN-" + DateTime.Now.ToString("yyyyMMdd") + "-" + roomid + ".txt";
            }

            #endregion

            return ReadFirstLineFromRemoteFile(path, userName, domain, password);
        }

        /// <summary>
        /// 通过房间号获取文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="keyword"></param>
        /// <param name="roomid"></param>
        /// <returns></returns>
        private static string GetFileNames(string path, string keyword, string roomid)
        {
            if (!Directory.Exists(path))
            {
                return null;
            }
            // This fixed name is returned when no file matches.
            string fileName = "JN-" + DateTime.Now.ToString("yyyyMMdd") + "-" + roomid + ".txt";
            string fileTime = string.Empty;
            DirectoryInfo Folder = new DirectoryInfo(path);
            FileInfo[] Files = Folder.GetFiles("*.txt");
            for (int i = 0; i < Files.Length; i++)
            {
                FileInfo f = Files[i] as FileInfo;
                // The keyword is a plain substring match; roomid must end the name before the extension.
                string stem = Path.GetFileNameWithoutExtension(f.Name);
                // The room id must end the stem and be preceded by a non-alphanumeric character.
                // For room 101, a stem ending "-101" matches, one ending "-2101" does not, and a
                // stem equal to "101" fails the length test.
                bool roomMatch = stem.Length > roomid.Length && stem.EndsWith(roomid)
                    && !char.IsLetterOrDigit(stem[stem.Length - roomid.Length - 1]);
                if (f.Name.IndexOf(keyword) > -1 && roomMatch)
                {
                    // Characters 11 to 14 are read as hours and minutes. This fits names made of
                    // JN-, an 8-digit date, then HHmm; a shorter matching name throws here.
                    string ts = f.Name.Substring(11, 2) + ":" + f.Name.Substring(13, 2);
                    //存放的是 时间大的file    小时 分钟 相等 者保留 时间大者
                    if (fileTime == string.Empty)
                    {
                        fileTime = ts;
                        fileName = f.Name;
                    }
                    else if (Convert.ToDateTime(fileTime) <= Convert.ToDateTime(ts))
                    {
                        // Convert.ToDateTime reads the HH:mm text as a time of day. Because the
                        // test is <=, the file enumerated last wins among files with equal times.
                        fileTime = ts;
                        fileName = f.Name;
                    }
                }
            }



            return fileName;
        }
        /// <summary>
        /// Builds the same settings object as ReadPoliceAccess.getSecurity from the given file, but
        /// without caching and without AccessPassWord.
        /// </summary>
        private static Security getSecurity(string path)
        {
            Security sec = new Security();
            sec.IsCheck = Convert.ToBoolean(Securityproperties.GetSecuritySettingIsChecked(path));
            sec.SelectSecurityType = Securityproperties.GetSecuritySettingSelectSecurityType(path);
            sec.Ip = Securityproperties.GetSecuritySettingIp(path);
            sec.Name = Securityproperties.GetSecuritySettingName(path);
            sec.PassWord = Securityproperties.GetSecuritySettingPassWord(path);
            sec.FilePath = Securityproperties.GetSecuritySettingFilePath(path);
            return sec;
        }

        /// <summary>
        /// Failures are logged, then rethrown as a new exception that carries only the original
        /// message.
        /// </summary>
        private static string[] ReadText(string path)
        {
            try
            {
                return System.IO.File.ReadAllLines(path, Encoding.UTF8);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                throw new Exception(e.Message);
            }

        }

        public static string err = "";
    }

}
