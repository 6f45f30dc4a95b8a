using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ClientMain.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// 040 的 App.config：CommonServiceInvoke 以契约短名 new ChannelFactory&lt;T&gt;(typeof(T).Name) 找终结点，
        /// 所以每个终结点的 name 须是 contract 所指契约的短名、契约在 022 里；地址都在本机；SetLinkVm 探测用的
        /// MELREVIO.Server/UserService 终结点要在
        /// </summary>
        [Fact]
        public void ClientEndpointsAreFoundByShortNameAndPointAtThisMachine()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "040_MELREVIOClientMain", "App.config");
            var endpoints = XDocument.Load(path).Descendants("client").Single().Elements("endpoint").ToList();
            var contracts = typeof(MELREVIO.Server.Contracts.User.IUUserService).Assembly;

            Assert.NotEmpty(endpoints);
            foreach (var endpoint in endpoints)
            {
                var contract = contracts.GetType((string)endpoint.Attribute("contract"));
                Assert.True(contract != null && contract.IsInterface, (string)endpoint.Attribute("contract"));
                Assert.Equal(contract.Name, (string)endpoint.Attribute("name"));
                Assert.Equal("127.0.0.1", new Uri((string)endpoint.Attribute("address")).Host);
            }
            Assert.Single(endpoints, e => ((string)e.Attribute("address")).EndsWith("/MELREVIO.Server/UserService"));
            Assert.Equal(endpoints.Count, endpoints.Select(e => (string)e.Attribute("name") + "|" + (string)e.Attribute("contract")).Distinct().Count());
        }
    }
}
