/*
 * Exercises reading and saving WebService.properties against a file in a fresh temporary
 * directory, which is made the working directory because the settings are located through it.
 */
using System;
using System.IO;
using ALMERO.Common.Config;
using Xunit;

namespace AlmeroCommon.Tests
{
    /// <summary>服务地址设置文件 WebService.properties（餐饮客户端启动时读、连接设置 SetLinkVm.Link 保存），按当前工作目录读写</summary>
    public class ConfigTests : IDisposable
    {
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "almero-config-" + Guid.NewGuid().ToString("N"));

        public ConfigTests()
        {
            Directory.CreateDirectory(dir);
            // xUnit builds a new instance for each test, so every test gets its own directory and
            // file.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // The old working directory is restored first, because Windows will not delete a
            // directory that is current.
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WebService_KeyWrittenTwiceReadsTheLaterValue()
        {
            File.WriteAllText("WebService.properties", "WebService.IP=127.0.0.1\nWebService.Port=80\nWebService.IP=192.168.1.2\n");

            Assert.Equal("192.168.1.2", ConfigProperties.GetWebServiceIp());
            Assert.Equal("80", ConfigProperties.GetWebServicePort());
        }

        [Fact]
        public void WebService_SavingTheAddressKeepsTheReaderSettings()
        {
            File.WriteAllText("WebService.properties", "WebService.IP=127.0.0.1\nWebService.Port=80\nWebService.TcpPort=4530\nLocalSetting.IsReaderMember=1\n");

            ConfigProperties.SetValue("192.168.1.2", "9000", "4531");

            Assert.Equal("192.168.1.2", ConfigProperties.GetWebServiceIp());
            Assert.Equal("9000", ConfigProperties.GetWebServicePort());
            Assert.Equal("4531", ConfigProperties.GetWebServiceTcpPort());
            // The reader flag is not among SetValue's arguments, so it must survive the rewrite.
            Assert.Equal("1", ConfigProperties.GetLocalSettingIsReaderMember());
        }
    }
}
