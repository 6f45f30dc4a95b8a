/*
 * Checks the JiangXi police API helpers: AES encryption wrapped in Base64 as the API sends it, the
 * rejection of input that is not Base64, fetching guests from a local HTTP listener without their
 * id_code reaching the log, and the mapping from police certificate codes to local types. The same
 * key pair is passed to Crypto.Create and to ApiPoliceType, so data encrypted in the test can be
 * decrypted by the client code.
 */
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using MELREVIO.Server.NewCommon.ApiPolice;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using MELREVIO.Server.NewModel.ApiPolice;
using Xunit;

namespace ServerCommon.Tests
{
    /// <summary>037 MELREVIO.Server.NewCommon：江西公安加密、证件类型</summary>
    public class NewCommonTests
    {
        [Fact]
        public void JiangXiCrypto_AesRoundTripThroughBase64AsTheApiSendsIt()
        {
            Crypto crypto = Crypto.Create(0, "UTF8", "1234567890abcdef", "fedcba0987654321");
            string json = "{\"method\":\"get\",\"order_num\":\"江西-1\"}";
            string encrypted = crypto.Encrypt(json);
            string sent = Crypto.GetBase64FromString(encrypted, Crypto.GetEncoding("UTF8"));

            string received = Crypto.GetStringFromBase64(sent, Crypto.GetEncoding("UTF8"));
            Assert.Equal(json, crypto.Decrypt(received));
        }

        [Fact]
        public void JiangXiCrypto_BadCipherTextThrowsInsteadOfReturningText()
        {
            Crypto crypto = Crypto.Create(0, "UTF8", "1234567890abcdef", "fedcba0987654321");
            // Decrypt has to raise FormatException on input that is not Base64, rather than return
            // some text.
            Assert.Throws<System.FormatException>(() => crypto.Decrypt("not-base64!"));
        }

        [Fact]
        public async Task GetCustomers_ReturnsTheGuestsWithoutLoggingThemInPlainText()
        {
            Crypto crypto = Crypto.Create(0, "UTF8", "1234567890abcdef", "fedcba0987654321");
            // The guest list gets the same two layers as the first test, so getCustomers has to
            // remove both to read the name.
            string guests = Crypto.GetBase64FromString(crypto.Encrypt("[{\"id_code\":\"360102199001011234\",\"name\":\"张三\"}]"), Crypto.GetEncoding("UTF8"));
            var appender = new log4net.Appender.MemoryAppender();
            log4net.Config.BasicConfigurator.Configure(appender);
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:19471/");
                listener.Start();
                // The task answers exactly one request, with JSON whose customers field holds the
                // wrapped guest list.
                Task serve = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("{\"customers\":\"" + guests + "\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                var api = new ApiPoliceType
                {
                    Ipaddress = new Ipaddress { ipaddress = "http://127.0.0.1:19471/" },
                    Pamram1 = new Pamram1 { pamram1 = "1234567890abcdef" },
                    Pamram2 = new Pamram2 { pamram2 = "fedcba0987654321" }
                };
                // getCustomers blocks until the reply arrives, and awaiting serve afterwards
                // surfaces any exception from the listener thread.
                var customers = new API().getCustomers(api, new requestGet { method = "get", order_num = "1" });
                await serve;
                Assert.Equal("张三", customers.Single().name);
            }
            Assert.DoesNotContain(appender.GetEvents(), e => e.RenderedMessage.Contains("360102199001011234"));
        }

        [Fact]
        public void GetIDCardType_MapsPoliceCodesToLocalTypes()
        {
            var api = new API();
            // Both 111 and 990 give 0, 414 gives 3, and a code such as 7 also yields 0.
            Assert.Equal(0, api.getIDCardType(111));
            Assert.Equal(3, api.getIDCardType(414));
            Assert.Equal(0, api.getIDCardType(990));
            Assert.Equal(0, api.getIDCardType(7));
        }
    }
}
