using System;
using System.IO;
using Common;
using Xunit;

namespace Common.Tests
{
    /// <summary>配置文件按当前工作目录读写，这些测试依次运行</summary>
    [CollectionDefinition("工作目录", DisableParallelization = true)]
    public class WorkingDirectoryCollection
    {
    }

    /// <summary>本地设置与服务地址设置文件的读写规则</summary>
    [Collection("工作目录")]
    public class ConfigTests : IDisposable
    {
        private readonly string oldDirectory;
        private readonly string dir;

        public ConfigTests()
        {
            oldDirectory = Environment.CurrentDirectory;
            dir = Path.Combine(Path.GetTempPath(), "common-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // 本地设置的路径以反斜杠拼接，不在 Windows 上时落在工作目录之外，另行删除
            string local = LocalFile();
            Environment.CurrentDirectory = oldDirectory;
            if (File.Exists(local))
            {
                File.Delete(local);
            }
            Directory.Delete(dir, true);
        }

        private static string LocalFile()
        {
            return Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName;
        }

        private static string[] Lines(string file)
        {
            return File.ReadAllText(file).Replace("\r", "").TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void LocalSetting_SetValueChangesOnlyKeysThatExist()
        {
            string file = LocalFile();
            File.WriteAllText(file, "LocalSetting.RoomSort=1\n");

            // 新键要先插入才能赋值
            LocalConfigProperties.SetValue("LocalSetting.ListPrinter", "P1");
            Assert.False(LocalConfigProperties.IsExistKey("LocalSetting.ListPrinter"));

            LocalConfigProperties.InsertProperties("LocalSetting.ListPrinter");
            Assert.Equal(string.Empty, LocalConfigProperties.GetLocalSettingListPrinter());
            LocalConfigProperties.SetValue("LocalSetting.ListPrinter", "P1");
            LocalConfigProperties.SetValue("LocalSetting.RoomSort", "2");

            Assert.Equal("P1", LocalConfigProperties.GetLocalSettingListPrinter());
            Assert.Equal(new[] { "LocalSetting.RoomSort=2", "LocalSetting.ListPrinter=P1" }, Lines(file));
        }

        [Fact]
        public void WebService_ReadsAddressAndRewritesIt()
        {
            File.WriteAllText(Constants.WebServiceConfigName, "WebService.IP=10.0.0.1\nWebService.Port=8080\n");

            Assert.Equal("10.0.0.1", ConfigProperties.GetWebServiceIp());
            Assert.Equal("8080", ConfigProperties.GetWebServicePort());
            // 没有的键读作 null
            Assert.Null(ConfigProperties.GetWebServiceTcpPort());

            ConfigProperties.SetValue("192.168.1.2", "9000", "4531");
            Assert.Equal(new[] { "WebService.IP=192.168.1.2", "WebService.Port=9000", "WebService.TcpPort=4531" },
                Lines(Constants.WebServiceConfigName));
        }

        [Fact]
        public void WebService_DefaultTcpPortAndEmptyFileRules()
        {
            File.WriteAllText(Constants.WebServiceConfigName, "WebService.IP=10.0.0.1\nWebService.Port=8080\n");
            ConfigProperties.SetDefualtTcpPort();
            Assert.Equal("4530", ConfigProperties.GetWebServiceTcpPort());
            Assert.Equal("10.0.0.1", ConfigProperties.GetWebServiceIp());

            // 已有端口时不动
            ConfigProperties.SetValue("10.0.0.1", "8080", "5000");
            ConfigProperties.SetDefualtTcpPort();
            Assert.Equal("5000", ConfigProperties.GetWebServiceTcpPort());

            // 第一行不是地址时文件被清空
            File.WriteAllText(Constants.WebServiceConfigName, "Socket.Port=1\n");
            ConfigProperties.SetDefualtTcpPort();
            Assert.Equal(string.Empty, File.ReadAllText(Constants.WebServiceConfigName));

            // 空文件时三个键都写入同一个值，之后不再改写
            ConfigProperties.SetValue("WebService.IP", "1.2.3.4");
            Assert.Equal(new[] { "WebService.IP=1.2.3.4", "WebService.Port=1.2.3.4", "WebService.TcpPort=1.2.3.4" },
                Lines(Constants.WebServiceConfigName));
            ConfigProperties.SetValue("WebService.IP", "5.6.7.8");
            Assert.Equal("1.2.3.4", ConfigProperties.GetWebServiceIp());
        }
    }
}
