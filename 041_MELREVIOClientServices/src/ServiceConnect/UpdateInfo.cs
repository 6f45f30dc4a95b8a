/*
 * Serializable holder for update data. UpdateConnect uses it to carry the download folder, the
 * per-download GUID and the static download service path between the download, unzip and
 * updater-launch steps.
 */
using System;
using MELREVIO.Shared.Utils;

namespace MELREVIO.Client.Services.ServiceConnect
{
    [Serializable]
    public class UpdateInfo
    {
        public string ServerIp { get; set; } 

        public string AppName { get; set; }

        public Version AppVersion { get; set; }

        public string StringAppVersion { get; set; }

        public Version AppCVersion { get; set; }

        public  string StringAppCVersion { get; set; }

        public string DownloadAddress { get; set; }

        public string DownloadSaveAddress { get; set; }

        public byte[] UpdateZip { get; set; }

        //获取系统服务地址
        public static string Downloadservicepath = HotelConnect.DownloadServicePath(null);

        /// <summary>
        /// Holds the newly generated GUID that names each download subfolder.
        /// </summary>
        public Guid MD5 { get; set; }

        public bool Check { get; set; }
    }
}
