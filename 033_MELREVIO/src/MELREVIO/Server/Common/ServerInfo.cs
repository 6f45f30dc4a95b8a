/*
 * Holds process-wide static values: an install folder and update flag that start as null and 0, a
 * fixed hotel code, and the executable name, version and directory copied once from Utils.Utils
 * when the type initializes.
 */
using MELREVIO.Server.Common.Utils;
using System;

namespace MELREVIO.Server.Common
{
    public class ServerInfo
    {
        /// <summary>
        /// 服务器执行程序文件夹
        /// </summary>
        public static string ServerInstallPath = null;
        /// <summary>
        /// 升级表示
        /// </summary>
        public static int UPDATE_STATE = 0;

        public static string GP_HOTEL_CODE = "0001";

        /// <summary>
        /// 执行程序名称
        /// </summary>
        public static string CallExeName = Utils.Utils.CallExeName;
        /// <summary>
        /// 程序版本
        /// </summary>
        public static Version CURRENTVERSION = Utils.Utils.CurrentVersion;
        /// <summary>
        /// 程序目录
        /// </summary>
        public static string APPLICATIONDIRECTORY = Utils.Utils.CurrentApplicationDirectory;

    }
}
