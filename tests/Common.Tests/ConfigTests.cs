/*
 * Tests the reading and rewriting of the web-service settings file, which Common resolves against
 * the current working directory. Each test instance moves the working directory into a fresh temp
 * folder in its constructor, and puts it back and deletes the folder in Dispose. The tests
 * therefore write the file under Constants.WebServiceConfigName directly and then call
 * ConfigProperties. The collection attribute keeps these tests from running together, because they
 * share the process-wide current directory.
 */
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

    /// <summary>服务地址设置文件的读写规则</summary>
    [Collection("工作目录")]
    public class ConfigTests : IDisposable
    {
        private readonly string oldDirectory;
        private readonly string dir;

        /// <summary>
        /// xUnit constructs a new instance for every test, so each test gets its own empty
        /// directory.
        /// </summary>
        public ConfigTests()
        {
            oldDirectory = Environment.CurrentDirectory;
            dir = Path.Combine(Path.GetTempPath(), "common-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        /// <summary>
        /// The directory is restored before the delete, so the folder is not the current directory
        /// while it is being removed.
        /// </summary>
        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(dir, true);
        }

        private static string[] Lines(string file)
        {
            // Strips "\r" and trailing newlines before splitting, so the comparison holds whether
            // the file was written with LF or CRLF.
            return File.ReadAllText(file).Replace("\r", "").TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void WebService_ReadsAddressAndRewritesIt()
        {
            // The IP and Port keys are present and TcpPort is absent, which makes the null read
            // below possible.
            File.WriteAllText(Constants.WebServiceConfigName, "WebService.IP=10.0.0.1\nWebService.Port=8080\n");

            Assert.Equal("10.0.0.1", ConfigProperties.GetWebServiceIp());
            Assert.Equal("8080", ConfigProperties.GetWebServicePort());
            // 没有的键读作 null
            Assert.Null(ConfigProperties.GetWebServiceTcpPort());

            // The arguments map to IP, Port and TcpPort, and the rewritten file holds exactly
            // those three lines in that order.
            ConfigProperties.SetValue("192.168.1.2", "9000", "4531");
            Assert.Equal(new[] { "WebService.IP=192.168.1.2", "WebService.Port=9000", "WebService.TcpPort=4531" },
                Lines(Constants.WebServiceConfigName));
        }

        [Fact]
        public void WebService_RewriteKeepsOtherSettings()
        {
            // Update.Url is not one of the three keys SetValue writes, so this checks that it
            // survives the rewrite.
            File.WriteAllText(Constants.WebServiceConfigName, "WebService.IP=10.0.0.1\nWebService.Port=8080\nUpdate.Url=http://10.0.0.1/update\n");

            ConfigProperties.SetValue("192.168.1.2", "9000", "4531");
            Assert.Equal("http://10.0.0.1/update", ConfigProperties.GetUpdateUrl());
            Assert.Equal("192.168.1.2", ConfigProperties.GetWebServiceIp());
        }
    }
}
