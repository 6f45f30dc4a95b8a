/*
 * Checks that the hardware interface settings view model reports failure when the door-lock
 * interface file cannot be downloaded. The test points WebService.properties in the working
 * directory at a loopback port nobody listens on. It then calls the private download method by
 * reflection on an object created without running its constructor. Afterwards it restores the
 * properties file and deletes the temporary folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using MELREVIO.Client.Main.ViewModel;
using Xunit;

namespace ClientMain.Tests
{
    /// <summary>硬件接口设置：门锁接口文件从服务器下载到本机</summary>
    public class HardwareInterfaceTests
    {
        [Fact]
        public void DownloadInterfaceFromServer_FailedDownloadReturnsFalse()
        {
            // 服务地址指向本机一个没有程序在听的端口，下载必然失败
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Any existing properties file is saved so that finally can write it back.
            string config = File.Exists("WebService.properties") ? File.ReadAllText("WebService.properties") : null;
            string dir = Path.Combine(Path.GetTempPath(), "lockreader-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText("WebService.properties", "WebService.IP=127.0.0.1\nWebService.Port=" + port + "\n");
            try
            {
                // GetUninitializedObject skips the constructor, so saveFilePath is the only field
                // set before the call.
                var vm = (HardwareInterfaceSettingVm)FormatterServices.GetUninitializedObject(typeof(HardwareInterfaceSettingVm));
                typeof(HardwareInterfaceSettingVm).GetField("saveFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, dir);
                var download = typeof(HardwareInterfaceSettingVm).GetMethod("DownLoadAndCopyInterfaceFromServer", BindingFlags.NonPublic | BindingFlags.Instance);
                // A failed download is reported as a false return value, not an exception.
                Assert.False((bool)download.Invoke(vm, new object[] { "1", "LockA" }));
            }
            finally
            {
                if (config == null) File.Delete("WebService.properties");
                else File.WriteAllText("WebService.properties", config);
                Directory.Delete(dir, true);
            }
        }
    }
}
