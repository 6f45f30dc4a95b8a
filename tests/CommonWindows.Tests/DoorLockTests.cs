using System.IO;
using MELREVIO.CommonWindows.InterfaceFile;
using Xunit;

namespace LockNameSpace
{
    /// <summary>测试用的门锁接口：门锁接口文件都以这个类型名公开方法</summary>
    public class LockInterfaceInvoke
    {
        public string ReadCard(string port) => "card@" + port;
    }
}

namespace CommonWindows.Tests
{
    /// <summary>MELREVIO.CommonWindows：门锁接口文件的加载与调用、接口目录拷贝</summary>
    public class DoorLockTests
    {
        [Fact]
        public void ProxyObject_LoadsLockInterfaceAndInvokesByName()
        {
            var proxy = new ProxyObject();
            Assert.Equal("Success", proxy.LoadAssembly(typeof(LockNameSpace.LockInterfaceInvoke).Assembly.Location));
            Assert.Equal("card@COM3", proxy.Invoke("ReadCard", new object[] { "COM3" }));
            Assert.Equal("", proxy.Invoke("NoSuchMethod", new object[0]));
        }

        [Fact]
        public void ProxyObject_MissingFileIsReportedAndNothingIsInvoked()
        {
            var proxy = new ProxyObject();
            Assert.Equal("门锁接口文件不存在，请检查或重新下载", proxy.LoadAssembly(Path.Combine(Path.GetTempPath(), "no-such-lock.dll")));
            Assert.Equal("", proxy.Invoke("ReadCard", new object[] { "COM3" }));
        }

        [Fact]
        public void CopyDirectory_CopiesSubfoldersAndOverwrites()
        {
            var root = Path.Combine(Path.GetTempPath(), "cw-tests-" + Path.GetRandomFileName());
            var src = Path.Combine(root, "src");
            var dst = Path.Combine(root, "dst");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            Directory.CreateDirectory(dst);
            File.WriteAllText(Path.Combine(src, "a.txt"), "new");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(dst, "a.txt"), "old");
            try
            {
                DoorLock.CopyDirectory(src, dst);
                Assert.Equal("new", File.ReadAllText(Path.Combine(dst, "a.txt")));
                Assert.Equal("b", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
