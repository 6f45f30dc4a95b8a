/*
 * Compares the client's version with the server at startup. Depending on what an IUpdateService
 * channel reports, it returns, asks the server to download a package, restarts into a server
 * upgrade, prepares a client upgrade, or stops on a version mismatch. For a client upgrade, the
 * package goes into a new GUID-named folder under a download folder beside the application folder.
 * It is unzipped when the asynchronous WebClient download completes, and a copied AutoUpdater.exe
 * is started with Base64-encoded arguments. The static updateInfo and updateFileDir fields carry
 * paths between these steps, so StartUpdate() depends on StartDownloadUpdateFile() having already
 * set updateInfo.DownloadSaveAddress. The parameterless methods take the download root from
 * HotelConnect.DownloadServicePath, while the ip/port overloads build the service address from
 * their arguments.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using MELREVIO.Client.Services.Common;
using MELREVIO.Server.Contracts.FilesDownload;
using GalaSoft.MvvmLight.Messaging;
using System.Reflection;


namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 客户端自动升级
    /// 需求说明：
    /// 1、升级文件放在每次不同的文件夹中，（解压文件夹=当前系统路径的上级文件夹+download+guid)
    /// 2、升级辅助应用复制到程序的上级文件夹中
    /// 3、每次都需要重新启动升级辅助应用
    /// 
    /// 方法描述
    /// 1、Update()检查服务器是否升级、下载、可升级
    /// 2、StartDownloadUpdateFile()设置下载路径并下载升级包
    /// 3、解压文件
    /// 4、执行辅助升级器执行升级逻辑操作
    /// 
    /// </summary>
    public class UpdateConnect
    {

        /// <summary>
        /// Holds the server version text from UserConnect.ServerVesion, set at the start of each
        /// Update call. It is compared with CurrentVersion as strings and passed to the updater, so
        /// it must be set before either StartUpdate runs, or its ToString call throws.
        /// </summary>
        public static string u_server_version;
        /// <summary>
        /// Update description passed as the last updater argument. Only Update(ip, port) refreshes
        /// it, and both StartUpdate overloads replace null or empty with "无" so the final Base64
        /// argument is never an empty string.
        /// </summary>
        public static string _verSionDesCrip = null;
        /// <summary>
        /// Shared between calls. StartDownloadUpdateFile and StartUpdate(ip, port) write
        /// DownloadSaveAddress and MD5 here, and the download completion handler and both
        /// StartUpdate overloads read them back.
        /// </summary>
        static UpdateInfo updateInfo = new UpdateInfo();
        /// <summary>
        /// Set to true when a download is started and again when one completes successfully. The
        /// DownloadUpdateFile overloads return its value.
        /// </summary>
        static bool saveHUpdateLog = false;
        /// <summary>
        /// Path used as scratch space and overwritten by each method that uses it, so its value
        /// after a call depends on which method ran last.
        /// </summary>
        static string updateFileDir;
        public bool UpdateFinished = false;

        /// <summary>
        /// Reset to false at the start of each Update call and set to true once a client upgrade
        /// has been started.
        /// </summary>
        public static bool u_update = false;

        public UpdateConnect()
        {
        }        

        #region 自动更新方法
        /// <summary>
        /// 自动升级方法
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public static void Update(string ip, string port)
        {
            // The checks below run in a fixed order, and only the first one that holds acts. For
            // example, when IsUpdate and HasUpdateForC are both true, the method just returns and
            // nothing is prepared.
            u_update = false;
            ChannelFactory<IUpdateService> updateFac = null;
            try
            {
                // Both values are fetched before the update channel is opened. If either call
                // fails, the outer catch sees updateFac as null, so there is nothing to abort.
                u_server_version = UserConnect.ServerVesion();
                _verSionDesCrip = UserConnect.UpdateDescrip();
                // The channel factory is built from the endpoint configuration named
                // "UpdateService" in the application's config file.
                updateFac = new ChannelFactory<IUpdateService>("UpdateService");
                IUpdateService updateService = updateFac.CreateChannel();

                //断点--1--检查版本号如果有新版本返回不在进行版本更新（升级时关闭辅助应用程序）-可升级
                if (updateService.IsUpdate())
                {
                    return;
                }
                //断点--2--检查待升级包存在下载文件
                else if (updateService.HasDownloadPacket())
                {
                    // Asks the server to download the package and returns at once, without waiting
                    // and without running the later version checks.
                    updateService.DownLoadPacket();
                    return;
                }
                else if (updateService.HasUpdateForS())//待更新包
                {
                    // The splash screen is closed through the MvvmLight messenger before the
                    // Yes/No prompt. The OpenSplashScreen message afterwards only runs when the
                    // user answers No, because Yes kills the process.
                    Messenger.Default.Send<string>("CloseSplashScreen");
                    if (MessageBox.Show("检查到服务器有新的版本，是否升级？\r\n注：升级需要30秒左右，届时软件将不能使用。", "系统提示", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, MessageBoxOptions.DefaultDesktopOnly) == MessageBoxResult.Yes)
                    {
                        // After the server is asked to start its updater, the client process is
                        // killed immediately, so nothing after this point in the method runs.
                        updateService.StartUpdateExe();
                        u_update = true;
                        Process.GetCurrentProcess().Kill();

                    }
                    Messenger.Default.Send<string>("OpenSplashScreen");
                  
                }
                else if (updateService.HasUpdateForC(CurrentVersion.ToString())) //客服端需要更新方法
                {
                    UpdateInfo updateInfo = new UpdateInfo();
                    // StartUpdate(ip, port) creates a fresh download folder and launches the
                    // updater with ip and port, but it does not download update.zip itself.
                    StartUpdate(ip, port);
                    u_update = true;
                }
                else if (!(CurrentVersion.ToString().Equals(u_server_version)))
                {
                    Messenger.Default.Send<string>("CloseSplashScreen");
                    String error = String.Format("服务端与客户端的版本不一致(当前客户端版本为：{0}--服务端版本为{1})，请升级确保软件稳定运行", CurrentVersion, u_server_version);
                    MessageBox.Show("服务端与客户端的版本不一致，请联系软件提供商", "系统提示", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
                    Process.GetCurrentProcess().Kill();
                }
                try
                {
                    // A faulted ChannelFactory cannot be closed normally in WCF, so it is aborted
                    // instead. If Close itself throws, the factory is aborted as well.
                    if (updateFac.State != CommunicationState.Faulted)
                    {
                        updateFac.Close();
                    }
                    else
                    {
                        updateFac.Abort();
                    }
                }
                catch (System.Exception)
                {
                    updateFac.Abort();
                }
            }
            catch (System.Exception)
            {
                // updateFac is still null when the exception came from UserConnect or from the
                // factory constructor. Otherwise the factory is aborted before the exception is
                // rethrown unchanged.
                if (updateFac != null)
                {
                    updateFac.Abort();
                }
                throw;
            }
        }

        /// <summary>
        /// 自动升级方法
        /// </summary>
        public static void Update()
        {
            // Runs the same check sequence as Update(ip, port). The differences are that it does
            // not refresh _verSionDesCrip and that it handles a client update by downloading the
            // package with StartDownloadUpdateFile().
            u_update = false;
            ChannelFactory<IUpdateService> updateFac = null;
            try
            {
                u_server_version = UserConnect.ServerVesion();
                updateFac = new ChannelFactory<IUpdateService>("UpdateService");
                IUpdateService updateService = updateFac.CreateChannel();

                //断点--1--检查版本号如果有新版本返回不在进行版本更新（升级时关闭辅助应用程序）-可升级
                if (updateService.IsUpdate())
                {
                    return;
                }
                //断点--2--检查待升级包存在下载文件
                else if (updateService.HasDownloadPacket())
                {
                    updateService.DownLoadPacket();
                    return;
                }
                else if (updateService.HasUpdateForS())//待更新包
                {
                    Messenger.Default.Send<string>("CloseSplashScreen");
                    if (MessageBox.Show("检查到服务器有新的版本，是否升级？\r\n注：升级需要30秒左右，届时软件将不能使用。", "系统提示", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, MessageBoxOptions.DefaultDesktopOnly) == MessageBoxResult.Yes)
                    {
                        updateService.StartUpdateExe();
                        u_update = true;
                        Process.GetCurrentProcess().Kill();

                    }
                    Messenger.Default.Send<string>("OpenSplashScreen");

                }
                else if (updateService.HasUpdateForC(CurrentVersion.ToString())) //客服端需要更新方法
                {
                    UpdateInfo updateInfo = new UpdateInfo();
                    // This only starts the asynchronous download. Unzipping happens later in
                    // wc_DownloadFileCompleted, and StartUpdate() is not called here.
                    StartDownloadUpdateFile();
                    u_update = true;
                }
                else if (!(CurrentVersion.ToString().Equals(u_server_version)))
                {
                    Messenger.Default.Send<string>("CloseSplashScreen");
                    String error = String.Format("服务端与客户端的版本不一致(当前客户端版本为：{0}--服务端版本为{1})，请升级确保软件稳定运行", CurrentVersion, u_server_version);
                    MessageBox.Show("服务端与客户端的版本不一致，请联系软件提供商", "系统提示", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
                    Process.GetCurrentProcess().Kill();
                }
                try
                {
                    if (updateFac.State != CommunicationState.Faulted)
                    {
                        updateFac.Close();
                    }
                    else
                    {
                        updateFac.Abort();
                    }
                }
                catch (System.Exception)
                {
                    updateFac.Abort();
                }
            }
            catch (System.Exception)
            {
                if (updateFac != null)
                {
                    updateFac.Abort();
                }
                throw;
            }
        }


       

        /// <summary>
        /// 自动升级方法开始下载第一步---设置下载路径
        /// </summary>
        public static bool StartDownloadUpdateFile()
        {
            // appDir is the folder of the entry assembly. For C:\Apps\Hotel\Client.exe it is
            // C:\Apps\Hotel, and the download root becomes C:\Apps\download.
            string appDir = Assembly.GetEntryAssembly().Location.Substring(0, Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar));
            updateFileDir = Path.Combine(Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))), "download");
            // When appDir's parent is a bare drive such as "C:" (for an app in C:\Hotel),
            // Path.Combine would give the drive-relative "C:download". The root is therefore built
            // as "C:\download" instead.
            if (Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))).ToString().Last().ToString() == @":") //系统盘符
            {
                updateFileDir = appDir.Substring(0, appDir.LastIndexOf(@":") + 1) + @"\download";
            }
            if (!Directory.Exists(updateFileDir))
            {
                Directory.CreateDirectory(updateFileDir);
            }
            // Each call creates a new GUID-named subfolder such as C:\Apps\download\<guid>, so two
            // calls never reuse a folder. The GUID is kept in updateInfo.MD5 and the folder path
            // in DownloadSaveAddress.
            updateInfo.MD5 = Guid.NewGuid();
            updateFileDir = Path.Combine(updateFileDir, updateInfo.MD5.ToString());
            if (!Directory.Exists(updateFileDir))
            {
                Directory.CreateDirectory(updateFileDir);
            }
            updateInfo.DownloadSaveAddress = updateFileDir;
            return DownloadUpdateFile();

        }
        /// <summary>
        /// 自动升级方法开始下载第二步---下载升级包
        /// </summary>
        public static bool DownloadUpdateFile()
        {
            // The download runs asynchronously, so true is returned as soon as the request is
            // started, not when the file has arrived. Success or failure only shows up in
            // wc_DownloadFileCompleted.
            WebClient wc = new WebClient();

            // Every call overwrites the static service path with HotelConnect's value. The package
            // is fetched from that path plus "/update.zip" and saved as update.zip inside
            // DownloadSaveAddress, so the save folder must be set first.
            UpdateInfo.Downloadservicepath = HotelConnect.DownloadServicePath(null);

            wc.DownloadFileAsync(new Uri(UpdateInfo.Downloadservicepath + "/" + "update" + ".zip"), Path.Combine(updateInfo.DownloadSaveAddress, "update" + ".zip"));
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            saveHUpdateLog = true;
            return saveHUpdateLog;
        }


        /// <summary>
        /// 自动升级方法下载完成后解压文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            using (e.UserState as WebClient)
            {
                // This handler serves both DownloadUpdateFile overloads. A cancelled or failed
                // download just returns: nothing is unzipped and saveHUpdateLog keeps its earlier
                // value.
                if (e.Cancelled || e.Error != null)
                {
                    return;
                }
                saveHUpdateLog = true;

                //断点--9--解压文件至指定路径

                //解压文件代码
                UnZipFile(Path.Combine(updateInfo.DownloadSaveAddress, "update" + ".zip"), Path.Combine(updateInfo.DownloadSaveAddress, "update"));
            }
        }




        /// <summary>
        /// 自动升级方法启动升级辅助应用程序
        /// </summary>
        public static void StartUpdate()
        {
            // Launches the updater for a package fetched by StartDownloadUpdateFile(). It reads
            // updateInfo.DownloadSaveAddress and u_server_version, so both must already be set.
            string appDir = Assembly.GetEntryAssembly().Location.Substring(0, Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar));
            string UpdateDriverLetter = Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))).ToString().Last().ToString();
            updateFileDir = Path.Combine(Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))), "download");//DownLoadFilePath
            UpdateDriverLetter = Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))).ToString().Last().ToString();
            // The updater folder becomes the parent folder plus Update, for example
            // C:\Apps\Update, or C:\Update when appDir sits directly on a drive. This replaces the
            // download path computed just above.
            updateFileDir = Path.Combine(Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))), "Update");
            if (UpdateDriverLetter == ":") //系统盘符
            {
                updateFileDir = appDir.Substring(0, appDir.LastIndexOf(@":") + 1) + @"\Update";
            }
            if (!Directory.Exists(updateFileDir))
            {
                Directory.CreateDirectory(updateFileDir);
            }

            if (string.IsNullOrEmpty(_verSionDesCrip))
            {
                _verSionDesCrip = "无";
            }

            String Updatercopypath = Path.Combine(updateFileDir + @"\AutoUpdater", "AutoUpdater.exe");//升级辅助应用程序路径
            // AutoUpdater is copied from appDir\AutoUpdater into that folder and started from the
            // copy, so the running updater executable is outside appDir.
            CopyDirectory(appDir + @"\AutoUpdater", updateFileDir + @"\AutoUpdater");
            ProcessStartInfo psi = new ProcessStartInfo(Updatercopypath);
            
            psi.UseShellExecute = true;
            // The working directory is the copy's own folder, found by cutting the executable path
            // at its last separator.
            psi.WorkingDirectory = Updatercopypath.Substring(0, Updatercopypath.LastIndexOf(Path.DirectorySeparatorChar));

            // Each value is UTF-8 encoded and then Base64 encoded, which contains no spaces, so
            // paths with spaces still arrive as single arguments. The order after "update" is
            // caller name, updater folder, appDir, extracted package folder, server version and
            // description.
            psi.Arguments = "update "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(CallExeName)) + " "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(updateFileDir)) + " "//待复制文件
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(appDir)) + " "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(Path.Combine(updateInfo.DownloadSaveAddress, "update"))) + " "//相对于复制文件目标镜像
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(u_server_version.ToString())) + " "
                +Convert.ToBase64String(Encoding.UTF8.GetBytes(_verSionDesCrip));
            Process.Start(psi);
        }


        /// <summary>
        /// 自动升级方法直接复制文件夹
        /// </summary>
        public static void CopyDirectory(string sourceDirName, string destDirName)
        {
            try
            {
                // Folder attributes are copied from the source only when the destination is
                // created here; a destination that already exists keeps its own attributes.
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                    File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
                }
                // A trailing separator is added if missing, so file and subfolder names can be
                // appended by plain concatenation.
                if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                    destDirName = destDirName + Path.DirectorySeparatorChar;

                string[] files = Directory.GetFiles(sourceDirName);
                foreach (string file in files)
                {
                    // Files whose name contains "Thumbs" anywhere are skipped. Every other file
                    // overwrites any existing copy at the destination.
                    if (!Path.GetFileName(file).Contains(@"Thumbs"))
                    {
                        File.Copy(file, destDirName + Path.GetFileName(file), true);
                        // Copied files are set to Normal, which clears read-only so a later copy
                        // with overwrite onto the same file is not refused.
                        File.SetAttributes(destDirName + Path.GetFileName(file), FileAttributes.Normal);
                    }
                }
                string[] dirs = Directory.GetDirectories(sourceDirName);
                foreach (string dir in dirs)
                {
                    // Subfolders are copied depth-first by recursion, following the same rules.
                    CopyDirectory(dir, destDirName + Path.GetFileName(dir));
                }
            }
            catch
            {
                // Any failure, at any depth of the recursion, is replaced by a new Exception with
                // a fixed message, and the original exception is not attached to it.
                throw new Exception("复制文件错误");
            }
        }

        


        #region 属性，方法
        private static string _callExeName;

        /// <summary>
        ///被调用的程序名
        /// </summary>
        public static string CallExeName
        {
            get
            {
                if (string.IsNullOrEmpty(_callExeName))
                {
                    // Computed on first read and then cached. For example,
                    // C:\Apps\Hotel\Client.exe gives "Client". Replace removes every ".exe"
                    // occurrence in the file name.
                    _callExeName = Assembly.GetEntryAssembly().Location.Substring(Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar) + 1).Replace(@".exe", "");
                }
                return _callExeName;
            }

        }

        /// <summary>
        /// 当前版本
        /// </summary>
        public static Version CurrentVersion
        {
            get
            {
                // Re-read from the config file on every access and parsed by Version, so ToString
                // gives the normalized form. For example, "1.02" becomes "1.2" before it is
                // compared with the server version string.
                return new Version(Versions());
            }
        }

        /// <summary>
        /// 读取配置文件中的版本号
        /// </summary>
        /// <returns></returns>
        static string Versions()
        {
            // Only the first add element of VersionByConfig.config is read. Its value is used only
            // when its key is "versions"; otherwise an empty string is returned.
            System.Xml.XmlAttributeCollection attrCollection = ConfigUtil.Load("VersionByConfig.config").GetElementsByTagName("add")[0].Attributes;
            string versionCollection = string.Empty;

            if (attrCollection != null)
            {
                System.Xml.XmlAttribute att = attrCollection["key"];

                if ("versions".Equals(att.Value))
                {
                    versionCollection = attrCollection["value"].Value;
                }
            }
            return versionCollection;
        }
        #endregion        
        
        #endregion

        #region 自动更新方法（自动执行和自动完成升级(即软件的升级任务是由自动升级程序完成的用户无需关心升级过程和最终结果)，
        #region
        /// <summary>
        ///自动解压文件方法
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="targetDir"></param>
        public static void UnZipFile(string zipFilePath, string targetDir)
        {
            // Extracts the archive into targetDir with SharpZipLib's FastZip. Any extraction error
            // propagates to the caller, which here is the download completion handler.
            FastZip fZip = new FastZip(new FastZipEvents());
            fZip.ExtractZip(zipFilePath, targetDir, "");
        }
        #endregion


        /// <summary>
        /// 自动升级方法开始下载第一步---设置下载路径
        /// </summary>
        /// <param name="appDir"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public static bool StartDownloadUpdateFile(string appDir, string ip, string port)
        {
            updateInfo.DownloadSaveAddress = appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar)).ToString();           
            return DownloadUpdateFile(ip, port);

        }


        /// <summary>
        /// 自动升级方法开始下载第二步---下载升级包
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public static bool DownloadUpdateFile(string ip, string port)
        {
            WebClient wc = new WebClient();

            UpdateInfo.Downloadservicepath = "http://" + ip + ":" + port + "/MELREVIO.Server/DownloadService";
           
            wc.DownloadFileAsync(new Uri(UpdateInfo.Downloadservicepath + @"/update.zip"), Path.Combine(updateInfo.DownloadSaveAddress, "update.zip"));
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            saveHUpdateLog = true;
            return saveHUpdateLog;
        }

        /// <summary>
        /// 自动升级方法启动升级辅助应用程序
        /// </summary>
        public static void StartUpdate(string ip, string port)
        {
            // Prepares a new GUID download folder the same way StartDownloadUpdateFile() does and
            // stores it in updateInfo, but downloads nothing. The updater is given that folder's
            // update subpath.
            string appDir = Assembly.GetEntryAssembly().Location.Substring(0, Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar));
            string UpdateDriverLetter = Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))).ToString().Last().ToString();
            updateFileDir = Path.Combine(Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))), "download");//DownLoadFilePath
            if (Path.Combine(appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar))).ToString().Last().ToString() == @":") //系统盘符
            {
                updateFileDir = appDir.Substring(0, appDir.LastIndexOf(@":") + 1) + @"\download";
            }
            if (!Directory.Exists(updateFileDir))
            {
                Directory.CreateDirectory(updateFileDir);
            }
            updateInfo.MD5 = Guid.NewGuid();
            updateFileDir = Path.Combine(updateFileDir, updateInfo.MD5.ToString());
            if (!Directory.Exists(updateFileDir))
            {
                Directory.CreateDirectory(updateFileDir);
            }
            updateInfo.DownloadSaveAddress = updateFileDir;
            int mylastIndex = appDir.LastIndexOf(@"\");

            updateFileDir = appDir.Substring(0, mylastIndex) + @"\updateClient";
            if (!Directory.Exists(updateFileDir))
            {
                Directory.CreateDirectory(updateFileDir);
            }
            String Updatercopypath = Path.Combine(updateFileDir + @"\AutoUpdater", "AutoUpdater.exe");

            CopyDirectory(appDir + @"\AutoUpdater", updateFileDir + @"\AutoUpdater");
            ProcessStartInfo psi = new ProcessStartInfo(Updatercopypath);

            psi.UseShellExecute = true;
            if (string.IsNullOrEmpty(_verSionDesCrip))
            {
                _verSionDesCrip = "无";
            }

            psi.WorkingDirectory = Updatercopypath.Substring(0, Updatercopypath.LastIndexOf(Path.DirectorySeparatorChar));

            // Uses the same Base64 encoding as StartUpdate(), with ip and port inserted before the
            // description, giving eight values after "update".
            psi.Arguments = "update "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(CallExeName)) + " "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(updateFileDir)) + " "//待复制文件
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(appDir)) + " "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(Path.Combine(updateInfo.DownloadSaveAddress, "update"))) + " "//相对于复制文件目标镜像
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(u_server_version.ToString())) + " "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(ip)) + " "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(port)) + " "
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(_verSionDesCrip));
            Process.Start(psi);
        }
        #endregion

    }
}
