/*
 * Defines a lock-interface type in the test assembly itself and has ProxyObject load that
 * assembly. It then invokes a method by name and checks the results for a known method, an unknown
 * method and a missing file.
 */
using System.IO;
using MELREVIO.CommonWindows.InterfaceFile;
using Xunit;

namespace LockNameSpace
{
    /// <summary>测试用的门锁接口：门锁接口文件都以这个类型名公开方法</summary>
    public class LockInterfaceInvoke
    {
        /// <summary>
        /// Echoes the port argument back, so the test can see that Invoke passes its argument array
        /// through.
        /// </summary>
        public string ReadCard(string port) => "card@" + port;
    }
}

namespace CommonWindows.Tests
{
    /// <summary>MELREVIO.CommonWindows：门锁接口文件的加载与调用</summary>
    public class DoorLockTests
    {
        [Fact]
        public void ProxyObject_LoadsLockInterfaceAndInvokesByName()
        {
            var proxy = new ProxyObject();
            // The test assembly is the one that contains LockNameSpace.LockInterfaceInvoke, and a
            // successful load returns "Success".
            Assert.Equal("Success", proxy.LoadAssembly(typeof(LockNameSpace.LockInterfaceInvoke).Assembly.Location));
            Assert.Equal("card@COM3", proxy.Invoke("ReadCard", new object[] { "COM3" }));
            // An unknown method name yields an empty string rather than an exception.
            Assert.Equal("", proxy.Invoke("NoSuchMethod", new object[0]));
        }

        [Fact]
        public void ProxyObject_MissingFileIsReportedAndNothingIsInvoked()
        {
            var proxy = new ProxyObject();
            // A missing file returns the message text instead of throwing. The Invoke that follows
            // still returns "", so nothing is called.
            Assert.Equal("门锁接口文件不存在，请检查或重新下载", proxy.LoadAssembly(Path.Combine(Path.GetTempPath(), "no-such-lock.dll")));
            Assert.Equal("", proxy.Invoke("ReadCard", new object[] { "COM3" }));
        }
    }
}
