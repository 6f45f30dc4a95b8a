using System;
using System.IO;
using ALMERO.Services.ServiceConnect;
using Xunit;

namespace AlmeroServices.Tests
{
    /// <summary>UpdateConnect：升级前备份升级程序目录</summary>
    public class UpdateConnectTests
    {
        [Fact]
        public void CopyDirectory_CopiesTheTreeButSkipsThumbsAndWrapsFailures()
        {
            string root = Path.Combine(Path.GetTempPath(), "almero-copy-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "AutoUpdater");
            string target = Path.Combine(root, "updateClient", "AutoUpdater");
            Directory.CreateDirectory(Path.Combine(source, "lang"));
            File.WriteAllText(Path.Combine(source, "AutoUpdater.exe"), "exe");
            File.WriteAllText(Path.Combine(source, "Thumbs.db"), "cache");
            File.WriteAllText(Path.Combine(source, "lang", "zh-CN.xml"), "<zh/>");
            try
            {
                UpdateConnect.CopyDirectory(source, target);

                Assert.Equal("exe", File.ReadAllText(Path.Combine(target, "AutoUpdater.exe")));
                Assert.Equal("<zh/>", File.ReadAllText(Path.Combine(target, "lang", "zh-CN.xml")));
                Assert.False(File.Exists(Path.Combine(target, "Thumbs.db")));

                var ex = Assert.Throws<Exception>(() => UpdateConnect.CopyDirectory(Path.Combine(root, "missing"), Path.Combine(root, "other")));
                Assert.Equal("复制文件错误", ex.Message);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
