/*
 * Decides whether the client may carry on, must wait for a package download or a server upgrade,
 * or should launch an external updater, by asking the remote update service a fixed series of
 * questions. Update first loads the server version and update description into static fields, then
 * checks in order: whether an update has already run, whether a package can be downloaded, whether
 * the server needs upgrading, and whether the client needs upgrading, using the version read from
 * a local config file. When the client needs upgrading, StartUpdate creates a download folder
 * named by a new GUID, copies the AutoUpdater folder into an updateClient folder, and starts that
 * copy with Base64-encoded arguments. All state is static and shared, so StartUpdate depends on
 * Update having filled u_server_version and _verSionDesCrip first.
 */
namespace ALMERO.Services.ServiceConnect
{
    using CY.Contracts.Update;
    using ALMERO.SvcModel.Update;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// 更新
    /// </summary>
    public class UpdateConnect
    {
        /// <summary>
        /// Becomes true only after Update has launched the updater, and is reset to false at the
        /// start of every Update call.
        /// </summary>
        public static bool u_update = false;
        /// <summary>
        /// MD5 receives a fresh Guid on each StartUpdate call, and DownloadSaveAddress receives the
        /// folder built from it.
        /// </summary>
        private static CYUpdateInfo updateInfo = new CYUpdateInfo();

        public static string u_server_version;
        public static string _verSionDesCrip;
        private static string _callExeName;
        /// <summary>
        /// StartUpdate reuses this field for three paths in turn; its last value, the updateClient
        /// folder, is the one passed to the updater.
        /// </summary>
        private static string updateFileDir;

        /// <summary>
        /// 判断是否进行升级
        /// </summary>
        /// <returns>返回更新失败原因</returns>
        public static string Update(string ip,string port)
        {
            u_update = false;
            try
            {
                // These two values must be loaded before StartUpdate runs, because both are used
                // to build its arguments.
                u_server_version = UserConnect.ServerVesion();//读取服务端最新包版本
                _verSionDesCrip = UserConnect.UpdateDescrip();//更新描述
            
                #region 判断是否更新过了，更新过则进行是否升级

                // An empty return means there is no blocking reason for the caller, and any
                // non-empty text is that reason. Each early return skips all the checks after it.
                if (IsUpdate())
                {
                    return "";//返回更新失败原因
                }

                #endregion

                #region 判断是否存在升级包，存在则下载升级包

                if (HasDownloadPacket())
                {
                    // After a download is started, this call returns without comparing client and
                    // server versions.
                    DownLoadPacket();
                    return "";//返回更新失败原因
                }

                #endregion
                #region 判断服务端是否升级，未升级则进行服务端升级

                if (HasUpdateForS())
                {
                    return "升级服务端";//返回更新失败原因
                }

                #endregion
                #region 判断客户端是否更新，不是最新则进行更新

                // GetClientVersions loads the config file again on each call, so the else-if
                // branch reads it a second time.
                if (HasUpdateForC(GetClientVersions()))
                {
                    StartUpdate(ip, port);//客户端升级
                    u_update = true;
                }
                else if (!GetClientVersions().Equals(u_server_version))
                {
                    // Reached when the service reports that no client upgrade is available but the
                    // versions still differ, for example a local "1.0" against a server "1.1".
                    return "版本不一致";//返回更新失败原因
                }

                #endregion
                return "";
            }
            catch (Exception)
            {
                // The bare throw rethrows the original exception with its stack, so service and
                // config-file failures reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// 判断是否更新过了
        /// </summary>
        /// <returns>返回是否更新过了</returns>
        private static bool IsUpdate()
        {
            return CommonServiceInvoke.Invoke<ICYUpdateService, bool>(client => client.IsUpdate());
        }

        /// <summary>
        /// 判断存在升级包
        /// </summary>
        /// <returns>返回存在升级包</returns>
        private static bool HasDownloadPacket()
        {
            return CommonServiceInvoke.Invoke<ICYUpdateService, bool>(client => client.HasDownloadPacket());
        }

        /// <summary>
        /// 下载升级包
        /// </summary>
        private static void DownLoadPacket()
        {
            CommonServiceInvoke.Invoke<ICYUpdateService>(client => client.DownLoadPacket());
        }

        /// <summary>
        /// 判断服务端是否可升级
        /// </summary>
        /// <returns>返回是否可升级服务端</returns>
        private static bool HasUpdateForS()
        {
            return CommonServiceInvoke.Invoke<ICYUpdateService, bool>(client => client.HasUpdateForS());
        }

        /// <summary>
        /// 判断客户端是否可升级
        /// </summary>
        /// <param name="version">用于判断客户端是否可升级的版本</param>
        /// <returns></returns>
        private static bool HasUpdateForC(string version)
        {
            return CommonServiceInvoke.Invoke<ICYUpdateService, bool>(client => client.HasUpdateForC(version));
        }


        /// <summary>
        /// 读取config中对应客户端的储存的版本
        /// </summary>
        /// <returns>返回配置文件中对应的版本</returns>
        private static string GetClientVersions()
        {
            string versions = string.Empty;
            XmlDocument xmlDoc = new XmlDocument();
            // The relative file name is resolved against the process's current working directory,
            // not the exe folder.
            xmlDoc.Load("VersionByConfig.config");

            // Only the first add element is read. If its key is not "versions", an empty string is
            // returned and sent on to HasUpdateForC.
            XmlAttributeCollection versionConfig = xmlDoc.GetElementsByTagName("add")[0].Attributes;
            if (versionConfig != null)
            {
                XmlAttribute key = versionConfig["key"];
                if ("versions".Equals(key.Value))
                {
                    versions = versionConfig["value"].Value;
                }
            }
            return versions;
        }

        public static string CallExeName
        {
            get
            {
                if (string.IsNullOrEmpty(_callExeName))
                {
                    // The name is computed once and cached. For example, C:\App\bin\Client.exe
                    // gives "Client".
                    _callExeName = Assembly.GetEntryAssembly().Location.Substring(
                                                            Assembly.GetEntryAssembly().Location.LastIndexOf(
                                                                Path.DirectorySeparatorChar) + 1).Replace(".exe", "");
                }
                return _callExeName;
            }
        }


        /// <summary>
        /// 开启更新
        /// </summary>
        /// <returns></returns>
        public static void StartUpdate(string ip, string port)
        {

            //当前客户端的地址
            string AssemblyAddress = Assembly.GetEntryAssembly().Location;
            // Example: for C:\App\bin\Client.exe, AssemblyAddress3 is C:\App\bin,
            // newAssemblyAddress is C:\App, and the download folder is C:\App\download.
            string AssemblyAddress2 = AssemblyAddress.Substring(0, AssemblyAddress.LastIndexOf(Path.DirectorySeparatorChar));

            string AssemblyAddress3 = Path.Combine(AssemblyAddress2).ToString();
             string newAssemblyAddress = AssemblyAddress3.Substring(0, AssemblyAddress3.LastIndexOf(Path.DirectorySeparatorChar));
             string diskName = Path.Combine(newAssemblyAddress).ToString().Last().ToString();
             updateFileDir = System.IO.Path.Combine(System.IO.Path.Combine(newAssemblyAddress), "download");
             // If the exe folder sits directly under a drive, newAssemblyAddress is just "C:", and
             // Path.Combine would give the drive-relative "C:download". This branch builds
             // "C:\download" instead.
             if (Path.Combine(newAssemblyAddress).ToString().Last().ToString() == ":")
                            {
                                updateFileDir = AssemblyAddress3.Substring(0, AssemblyAddress3.LastIndexOf(":")+1) + "\\download";
                            }


            #region 判断更新的目录地址是否存在
            if (!System.IO.Directory.Exists(updateFileDir))
            {
                System.IO.Directory.CreateDirectory(updateFileDir);
            }
            #endregion

            // The GUID gives every run its own subfolder, such as C:\App\download\<guid>.
            updateInfo.MD5 = Guid.NewGuid();
            updateFileDir = System.IO.Path.Combine(updateFileDir, updateInfo.MD5.ToString());


            #region 判断更新的目录地址是否存在
            if (!System.IO.Directory.Exists(updateFileDir))
            {
                System.IO.Directory.CreateDirectory(updateFileDir);
            }
            #endregion
            // Stored here because updateFileDir is overwritten just below.
            updateInfo.DownloadSaveAddress = updateFileDir;//结合成下载客户端的路径

            int j = AssemblyAddress3.LastIndexOf("\\");

            updateFileDir = AssemblyAddress3.Substring(0, j) + "\\updateClient";
            #region 判断更新客户端地址是否存在，不存在则创建
            if (!System.IO.Directory.Exists(updateFileDir))
            {
                System.IO.Directory.CreateDirectory(updateFileDir);
            }
            #endregion
            // The updater is started from the copy under updateClient, not from the AutoUpdater
            // folder next to the client exe.
            string tempAddress = System.IO.Path.Combine(updateFileDir + "\\AutoUpdater", "AutoUpdater.exe");//更新程序所在的路径，执行更新客户端的操作

            //对更新程序进行备份
            CopyDirectory(AssemblyAddress3 + "\\AutoUpdater", updateFileDir + "\\AutoUpdater");

            ProcessStartInfo startInfo = new ProcessStartInfo(tempAddress);//调用更新程序
            startInfo.UseShellExecute = true;

            // Replacing an empty description with "无" keeps the last Base64 token non-empty.
            if (string.IsNullOrEmpty(_verSionDesCrip))
            {
                _verSionDesCrip = "无";
            }

            startInfo.WorkingDirectory = tempAddress.Substring(0, tempAddress.LastIndexOf(Path.DirectorySeparatorChar));
            startInfo.Arguments =
                        "update " + Convert.ToBase64String(Encoding.UTF8.GetBytes(CallExeName)) + " " +//调用exe的名字            
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(updateFileDir)) + " " + //升级程序路径
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(AssemblyAddress3)) + " " +//调用exe的目录
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(Path.Combine(updateInfo.DownloadSaveAddress, "update"))) + " " +//更新包路径
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(u_server_version.ToString())) + " " +           //服务端最新版本
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(ip)) + " " +//服务端IP
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(port)) + " " +//端口
                         Convert.ToBase64String(Encoding.UTF8.GetBytes(_verSionDesCrip));
            // The process is started without waiting, so StartUpdate returns while the updater is
            // still running.
            System.Diagnostics.Process.Start(startInfo);
        }


        /// <summary>
        /// CopyDirectory　
        /// </summary>
        /// <param name="sourceDirName">复制源头</param>
        /// <param name="destDirName">复制新位置</param>
        public static void CopyDirectory(string sourceDirName, string destDirName)
        {
            try
            {
                // Attributes are copied from the source only when the destination folder is newly
                // created.
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                    File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
                }
                // A trailing separator is added so that plain string concatenation below forms
                // valid child paths.
                if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                    destDirName = destDirName + Path.DirectorySeparatorChar;
                foreach (string file in Directory.GetFiles(sourceDirName))
                {
                    // Any file whose name contains "Thumbs" is skipped.
                    if (!Path.GetFileName(file).Contains("Thumbs"))
                    {
                        File.Copy(file, destDirName + Path.GetFileName(file), true);
                        // Resetting copied files to Normal clears read-only, so a later File.Copy
                        // with overwrite can replace them.
                        File.SetAttributes(destDirName + Path.GetFileName(file), System.IO.FileAttributes.Normal);

                    }
                }
                foreach (string folder in Directory.GetDirectories(sourceDirName))
                {
                    // Subfolders are copied recursively, depth first, under the same rules.
                    CopyDirectory(folder, destDirName + Path.GetFileName(folder));
                }
            }
            catch (System.Exception ex)
            {
                // Any failure at any depth is replaced by this generic message, and the original
                // exception is not attached.
                throw new System.Exception("复制文件错误");
            }
        }

        public static void StartUpdateExe()
        {
            // Only forwards the request to the update service and changes no local state.
            CommonServiceInvoke.Invoke<ICYUpdateService>(client => client.StartUpdateExe());
        }





    }
}
