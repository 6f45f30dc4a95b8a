/*
 * Exercises SetPrintLinkVM.OkAddOrEdit, which rewrites the client endpoint addresses in the test
 * assembly's configuration file. It saves the print address to PrintLink.properties only when the
 * server passes the connection check. The constructor backs up that configuration file, replaces
 * it with three endpoints, and switches to a temporary folder holding WebService.properties and
 * PrintLink.properties. Dispose restores all of this and refreshes the cached client section.
 * ServicePage answers GET requests on the user service path at port 19030, so the check passes
 * there and fails on any other port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ALMERO.Client.Main.ViewModel;
using Xunit;

// 各测试改写同一份配置与当前目录下的文件，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlmeroMain.Tests
{
    /// <summary>
    /// 厨打连接设置（SetPrintLinkVM.OkAddOrEdit，与连接设置 SetLinkVm.Link 同用 ConfigurationMethod.UpdateConfigs）：各终结点改到服务端，
    /// 厨打服务另改到厨打地址；服务端（用户服务与 TCP 端口）连得上才保存厨打地址。SetLinkVm.Link 以 WPF 的 MessageBox 报结果，Mono 下跑不了。
    /// 连接测试（ConfigurationMethod.IsAccessible）以 HTTP GET 读用户服务的地址、再连 TCP 端口，不走 WCF：Mono 的 WCF 宿主对终结点地址的 GET
    /// 答 500，故这里在本项目的端口上以 HttpListener 答那个地址（服务端的服务页），TCP 也连它
    /// </summary>
    public class SetLinkTests : IDisposable
    {
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "almero-link-" + Guid.NewGuid().ToString("N"));
        // Mono 下 OpenExeConfiguration 打开的是测试程序集的配置
        private readonly string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        /// <summary>
        /// Original text of the configuration file, written back in Dispose.
        /// </summary>
        private readonly string saved;

        public SetLinkTests()
        {
            saved = File.ReadAllText(config);
            // 先载入测试自己的客户端终结点：Mono 缓存首次读到的配置，下面换上的配置不能让后面登录的测试读到
            System.Configuration.ConfigurationManager.GetSection("system.serviceModel/client");
            File.WriteAllText(config, @"<?xml version=""1.0"" encoding=""utf-8""?><configuration><system.serviceModel><client>
  <endpoint name=""IYUUserService"" contract=""CY.Contracts.User.IYUUserService"" binding=""basicHttpBinding"" address=""http://192.0.2.1:80/MELREVIO.Server/YUserService"" />
  <endpoint name=""IDTableService"" contract=""CY.Contracts.Dining.IDTableService"" binding=""basicHttpBinding"" address=""http://192.0.2.1:80/MELREVIO.Server/DTableService"" />
  <endpoint name=""IPrintService"" contract=""Print.Contracts.PrintContracts.IPrintService"" binding=""basicHttpBinding"" address=""http://192.0.2.1:9090/PrintService"" />
</client></system.serviceModel></configuration>");
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            // The server address and both server ports point at 19030, the port ServicePage
            // listens on. The view model shows this value as Port, which the test checks first.
            File.WriteAllText("WebService.properties", "WebService.IP=127.0.0.1\nWebService.Port=19030\nWebService.TcpPort=19030\n");
            File.WriteAllText("PrintLink.properties", "PrintLink.IP=192.0.2.1\nPrintLink.Port=9090\n");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(folder, true);
            File.WriteAllText(config, saved);
            System.Configuration.ConfigurationManager.RefreshSection("system.serviceModel/client");
        }

        private string[] Addresses()
        {
            // Returns the address attribute of every endpoint element in document order, so the
            // indexes follow the three endpoints written in the constructor: user service, table
            // service, print service.
            return XDocument.Load(config).Descendants("endpoint").Select(e => (string)e.Attribute("address")).ToArray();
        }

        /// <summary>在 127.0.0.1:19030 答用户服务地址的 GET</summary>
        private static HttpListener ServicePage()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:19030/MELREVIO.Server/YUserService/");
            listener.Start();
            // Runs on a background thread so that a GetContext call still waiting cannot keep the
            // test process alive. Each request gets the same short body and is then closed.
            // Disposing the listener makes GetContext throw HttpListenerException or
            // ObjectDisposedException, and catching these ends the loop quietly.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        var page = Encoding.UTF8.GetBytes("YUserService");
                        context.Response.OutputStream.Write(page, 0, page.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void ThePrintEndpointTakesThePrintAddressAndIsSavedOnlyWhenTheServerAnswers()
        {
            // Disposing the returned listener at the end of the using block stops the service
            // page.
            using (ServicePage())
            {
                var vm = new SetPrintLinkVM { PrintConfigIP = "10.1.1.9", PrintConfigPort = "9100" };
                Assert.Equal("19030", vm.Port);
                Assert.True(vm.OkAddOrEdit());
                // Both server endpoints take their host and port from WebService.properties, and
                // the print endpoint takes the address and port set on the view model. In all
                // three, the path after the host is kept.
                Assert.Equal(new[]
                {
                    "http://127.0.0.1:19030/MELREVIO.Server/YUserService",
                    "http://127.0.0.1:19030/MELREVIO.Server/DTableService",
                    "http://10.1.1.9:9100/PrintService",
                }, Addresses());
                Assert.Contains("PrintLink.IP=10.1.1.9", File.ReadAllText("PrintLink.properties"));

                // 服务端端口错了：连接测试不过，厨打地址不保存
                vm.Port = "19031";
                vm.PrintConfigIP = "10.1.1.10";
                Assert.False(vm.OkAddOrEdit());
                // The failing call still rewrites the server endpoints with the new port, as the
                // first address shows, while PrintLink.properties keeps the address saved by the
                // first call.
                Assert.Equal("http://127.0.0.1:19031/MELREVIO.Server/YUserService", Addresses()[0]);
                Assert.Contains("PrintLink.IP=10.1.1.9", File.ReadAllText("PrintLink.properties"));
            }
        }
    }
}
