/*
 * Exercises UpdateConnect.CopyDirectory on a throwaway directory tree under the temp folder. The
 * source holds a config file, a Thumbs.db and a nested Plugins file. The target already holds an
 * older copy of the config. After the copy the test checks the overwrite, the nested file and the
 * skipped Thumbs.db, then checks the error raised for a missing source. The whole tree is deleted
 * in finally.
 */
using System;
using System.IO;
using MELREVIO.Client.Services.ServiceConnect;
using Xunit;

namespace ClientServices.Tests
{
    /// <summary>自动升级：升级目录整体复制（跳过缩略图缓存文件），失败时统一报“复制文件错误”</summary>
    public class UpdateConnectTests
    {
        [Fact]
        public void CopyDirectory_CopiesTreeWithoutThumbsAndWrapsFailures()
        {
            // A GUID suffix gives each run its own root, so leftovers from a failed run never
            // collide.
            string root = Path.Combine(Path.GetTempPath(), "041copy" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "src");
            string target = Path.Combine(root, "dst");
            Directory.CreateDirectory(Path.Combine(source, "Plugins"));
            File.WriteAllText(Path.Combine(source, "MELREVIO.exe.config"), "v2");
            // This file exists in the source so the assertion below can prove that it is skipped
            // rather than just absent.
            File.WriteAllText(Path.Combine(source, "Thumbs.db"), "x");
            File.WriteAllText(Path.Combine(source, "Plugins", "Lock.dll"), "lock");
            Directory.CreateDirectory(target);
            // The target already holds "v1", so reading "v2" later proves that existing files are
            // overwritten.
            File.WriteAllText(Path.Combine(target, "MELREVIO.exe.config"), "v1");
            try
            {
                UpdateConnect.CopyDirectory(source, target);

                Assert.Equal("v2", File.ReadAllText(Path.Combine(target, "MELREVIO.exe.config")));
                Assert.Equal("lock", File.ReadAllText(Path.Combine(target, "Plugins", "Lock.dll")));
                Assert.False(File.Exists(Path.Combine(target, "Thumbs.db")));

                // Assert.Throws needs the exact type, so the failure must be a plain Exception
                // carrying this fixed message, not a more specific IO exception.
                var ex = Assert.Throws<Exception>(() => UpdateConnect.CopyDirectory(Path.Combine(root, "missing"), Path.Combine(root, "other")));
                Assert.Equal("复制文件错误", ex.Message);
            }
            finally
            {
                // The recursive delete removes both src and dst, whatever the assertions did.
                Directory.Delete(root, true);
            }
        }
    }
}
