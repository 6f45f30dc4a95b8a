using System;
using System.IO;
using System.Linq;
using ALMERO.Common;
using ALMERO.Common.Config;
using Xunit;

namespace AlmeroCommon.Tests
{
    /// <summary>配置文件按当前工作目录读写，这些测试依次运行</summary>
    [CollectionDefinition("工作目录", DisableParallelization = true)]
    public class WorkingDirectoryCollection
    {
    }

    /// <summary>properties 文件：解析、保存与更新，WebService / 打印 / 本地设置的读取规则</summary>
    [Collection("工作目录")]
    public class ConfigTests : IDisposable
    {
        private readonly string oldDirectory;
        private readonly string dir;

        public ConfigTests()
        {
            oldDirectory = Environment.CurrentDirectory;
            dir = Path.Combine(Path.GetTempPath(), "almero-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(dir, true);
        }

        private static string[] Lines(string file)
        {
            return File.ReadAllText(file).Replace("\r", "").TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void PropertiesUtil_ReadsJavaStyleLines()
        {
            File.WriteAllText("a.properties",
                "WebService.IP=127.0.0.1\n" +
                "Socket.Port : 4530\n" +
                "Name 张三\n" +
                "Path\\=Key=v=1\n" +
                "# 注释\n" +
                "# 注释\n" +
                "Empty=\n");

            var p = new PropertiesUtil("a.properties");

            Assert.Equal("127.0.0.1", p["WebService.IP"]);
            Assert.Equal("4530", p["Socket.Port"]);
            Assert.Equal("张三", p["Name"]);
            // 反斜杠转义的 '=' 留在键里，值从第一个未转义的分隔符之后开始
            Assert.Equal("v=1", p["Path\\=Key"]);
            Assert.Equal("", p["Empty"]);
            // 重复的注释行以追加 '#' 区分
            Assert.Equal("", p["# 注释"]);
            Assert.True(p.ContainsKey("# 注释#"));
            Assert.Equal(new[] { "WebService.IP", "Socket.Port", "Name", "Path\\=Key", "# 注释", "# 注释#", "Empty" }, p.Keys.Cast<string>());
        }

        [Fact]
        public void PropertiesUtil_SaveAndUpdateKeepOrderAndComments()
        {
            File.WriteAllText("b.properties", "# 服务器\nWebService.IP=10.0.0.1\nWebService.Port=80\n");
            var p = new PropertiesUtil("b.properties");

            p.Update("b.properties", "WebService.Port", "8080");
            Assert.Equal(new[] { "# 服务器", "WebService.IP=10.0.0.1", "WebService.Port=8080" }, Lines("b.properties"));

            // 不存在的键：文件原样写回
            p.Update("b.properties", "WebService.TcpPort", "4530");
            Assert.Equal(new[] { "# 服务器", "WebService.IP=10.0.0.1", "WebService.Port=80" }, Lines("b.properties"));

            p.Save("c.properties");
            Assert.Equal(Lines("b.properties"), Lines("c.properties"));
        }

        [Fact]
        public void PropertiesUtil_RepeatedKeyOrMissingFileThrows()
        {
            File.WriteAllText("d.properties", "Key=1\nKey=2\n");
            Assert.Throws<ArgumentException>(() => new PropertiesUtil("d.properties"));
            Assert.Throws<FileNotFoundException>(() => new PropertiesUtil("none.properties"));

            File.WriteAllText("e.properties", "");
            Assert.True(new PropertiesUtil().PropertiesFileEmpty("e.properties"));
            Assert.False(new PropertiesUtil().PropertiesFileEmpty("d.properties"));
            // 打不开的文件（含不存在的）视为被占用
            Assert.True(PropertiesUtil.IsFileInUse("none.properties"));
            Assert.False(PropertiesUtil.IsFileInUse("d.properties"));
        }

        [Fact]
        public void ConfigProperties_ReadsWebServiceSettings()
        {
            File.WriteAllText("WebService.properties", "WebService.IP=192.168.1.5\nWebService.Port=8000\nSocket.Port=2012\n");

            Assert.Equal("192.168.1.5", ConfigProperties.GetWebServiceIp());
            Assert.Equal("8000", ConfigProperties.GetWebServicePort());
            Assert.Equal("2012", ConfigProperties.GetSocketPort());
            // 缺少的键返回 null
            Assert.Null(ConfigProperties.GetWebServiceTcpPort());

            ConfigProperties.SetValue("192.168.1.6", "8001", "4531");
            Assert.Equal(new[] { "WebService.IP=192.168.1.6", "WebService.Port=8001", "WebService.TcpPort=4531" }, Lines("WebService.properties"));
        }

        [Fact]
        public void ConfigProperties_DefaultTcpPortAndEmptyFileRules()
        {
            // 有 IP、端口而无 TCP 端口：保留前两行并补上默认 4530
            File.WriteAllText("WebService.properties", "WebService.IP=10.1.1.1\nWebService.Port=80\n");
            ConfigProperties.SetDefualtTcpPort();
            Assert.Equal(new[] { "WebService.IP=10.1.1.1", "WebService.Port=80", "WebService.TcpPort=4530" }, Lines("WebService.properties"));

            // 首行不是 IP：文件被清空
            File.WriteAllText("WebService.properties", "Socket.Port=2012\nWebService.Port=80\n");
            ConfigProperties.SetDefualtTcpPort();
            Assert.Equal("", File.ReadAllText("WebService.properties"));

            // 只在文件为空时写入，三个键同一个值
            ConfigProperties.SetValue("WebService.IP", "1.2.3.4");
            Assert.Equal(new[] { "WebService.IP=1.2.3.4", "WebService.Port=1.2.3.4", "WebService.TcpPort=1.2.3.4" }, Lines("WebService.properties"));
            ConfigProperties.SetValue("WebService.IP", "5.6.7.8");
            Assert.Equal("1.2.3.4", ConfigProperties.GetWebServiceIp());

            File.Delete("WebService.properties");
            Assert.Throws<FileNotFoundException>(() => ConfigProperties.GetWebServiceIp());
        }

        [Fact]
        public void PrintSettings_ReadAndUpdateTheirFiles()
        {
            File.WriteAllText(Constants.PrintConfigName, "PrintSetConfig.BillCopies=2\nHardWareConfig.IsReaderMember=1\nLocalSetting.IsReaderMember=0\n");
            Assert.Equal("2", PrintSetConfig.GetBillCopies());
            Assert.Equal("1", PrintSetConfig.GetIsMember());
            // 缺少的键返回空串
            Assert.Equal("", PrintSetConfig.GetReportPrinter());
            PrintSetConfig.SetValue("PrintSetConfig.BillCopies", "3");
            Assert.Equal("3", PrintSetConfig.GetBillCopies());
            Assert.True(PrintSetConfig.IsExistKey("LocalSetting.IsReaderMember"));

            File.WriteAllText(Constants.PrintLinkName, "PrintLink.IP=1.1.1.1\nOther=x\n");
            PrintLink.SetValue("10.0.0.9", "9090");
            Assert.Equal("10.0.0.9", PrintLink.GetPrintLinkIp());
            Assert.Equal("9090", PrintLink.GetPrintLinkProt());
            Assert.False(PrintLink.IsExistKey("Other"));
        }

        [Fact]
        public void LocalSetting_ReadsFileInWorkingDirectory()
        {
            string file = Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName;
            File.WriteAllText(file, "LocalSetting.IdReaderType=IdCardA\nLocalSetting.BillPrint=1\n");

            Assert.Equal("IdCardA", LocalConfigProperties.GetLocalSettingIdReaderType());
            Assert.Equal(LocalConfigProperties.GetBillPrint(), LocalConfigProperties.GetLocalSettingBillPrintPrinter());
            Assert.Equal("", LocalConfigProperties.GetLocalSettingIdReaderCom());

            LocalConfigProperties.SetValue("LocalSetting.BillPrint", "0");
            Assert.Equal("0", LocalConfigProperties.GetBillPrint());

            LocalConfigProperties.InsertProperties("LocalSetting.RoomSort");
            Assert.True(LocalConfigProperties.IsExistKey("LocalSetting.RoomSort"));
            Assert.Equal("", LocalConfigProperties.GetLocalSettingRoomSort());
        }
    }
}
