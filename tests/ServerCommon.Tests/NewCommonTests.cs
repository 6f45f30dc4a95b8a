using MELREVIO.Server.NewCommon.ApiPolice;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using Xunit;

namespace ServerCommon.Tests
{
    /// <summary>037 MELREVIO.Server.NewCommon：江西公安加密、证件类型</summary>
    public class NewCommonTests
    {
        [Fact]
        public void JiangXiCrypto_AesRoundTripThroughBase64AsTheApiSendsIt()
        {
            // Both the encryptor and the decryptor use this one instance, so the round trip shows
            // the two directions agree for the same settings.
            Crypto crypto = Crypto.Create(0, "UTF8", "1234567890abcdef", "fedcba0987654321");
            string json = "{\"method\":\"get\",\"order_num\":\"江西-1\"}";
            string encrypted = crypto.Encrypt(json);
            // The API sends the cipher text wrapped in Base64 once more. The receiver must unwrap
            // it with the same encoding before decrypting.
            string sent = Crypto.GetBase64FromString(encrypted, Crypto.GetEncoding("UTF8"));

            string received = Crypto.GetStringFromBase64(sent, Crypto.GetEncoding("UTF8"));
            Assert.Equal(json, crypto.Decrypt(received));
        }

        [Fact]
        public void JiangXiCrypto_BadCipherTextThrowsInsteadOfReturningText()
        {
            Crypto crypto = Crypto.Create(0, "UTF8", "1234567890abcdef", "fedcba0987654321");
            // The input is not Base64. Decrypt must raise FormatException rather than return some
            // text.
            Assert.Throws<System.FormatException>(() => crypto.Decrypt("not-base64!"));
        }

        [Fact]
        public void GetIDCardType_MapsPoliceCodesToLocalTypes()
        {
            var api = new API();
            // 111 maps to 0 and 414 to 3. Unknown codes such as 990 and 7 also give 0, the same as
            // 111.
            Assert.Equal(0, api.getIDCardType(111));
            Assert.Equal(3, api.getIDCardType(414));
            Assert.Equal(0, api.getIDCardType(990));
            Assert.Equal(0, api.getIDCardType(7));
        }
    }
}
