using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using MELREVIO.Server.NewCommon.ApiPolice;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewCommon.ThirdParty;
using MELREVIO.Server.NewCommon.Utils;
using Xunit;

namespace ServerCommon.Tests
{
    /// <summary>037 MELREVIO.Server.NewCommon：美团签名、派出所 AES、江西公安加密、证件类型、工具</summary>
    public class NewCommonTests
    {
        [Fact]
        public void BuildMeiTuanHMAC_SignsSortedParamsWithHmacSha1Base64()
        {
            var map = new SortedDictionary<string, string> { { "timestamp", "1600000000000" }, { "hotelId", "H1" }, { "roomId", "R1" } };
            string expected;
            using (var h = new HMACSHA1(Encoding.UTF8.GetBytes("secret")))
            {
                expected = Convert.ToBase64String(h.ComputeHash(Encoding.UTF8.GetBytes("hotelId=H1&roomId=R1&timestamp=1600000000000")));
            }
            Assert.Equal(expected, Authorization.buildMeiTuanHMAC(map, "secret"));
        }

        [Fact]
        public void FilterPara_DropsSignFieldsAndEmptyValues()
        {
            var map = new SortedDictionary<string, string> { { "a", "1" }, { "SIGN", "x" }, { "sign_type", "MD5" }, { "b", "" }, { "c", null }, { "d", "4" } };
            var filtered = Authorization.FilterPara(map);
            Assert.Equal("a=1&d=4", Authorization.CreateLinkString(filtered));
        }

        [Fact]
        public void EncryptUtil_RoundTripsAndNestsByTimes()
        {
            string once = EncryptUtil.AesEncrypt("身份证123");
            Assert.Equal("身份证123", EncryptUtil.AesDecrypt(once));

            string twice = EncryptUtil.AesEncrypt("身份证123", EncryptUtil.Key, 2);
            Assert.Equal(EncryptUtil.AesEncrypt(once), twice);
            Assert.Equal("身份证123", EncryptUtil.AesDecrypt(twice, EncryptUtil.Key, 2));

            Assert.Null(EncryptUtil.AesEncrypt(""));
            Assert.Null(EncryptUtil.AesDecrypt(null));
        }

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
        public void JiangXiCrypto_BadCipherTextReturnsMessageAndInputInsteadOfThrowing()
        {
            Crypto crypto = Crypto.Create(0, "UTF8", "1234567890abcdef", "fedcba0987654321");
            string result = crypto.Decrypt("not-base64!");
            Assert.EndsWith("not-base64!", result);
            Assert.NotEqual("not-base64!", result);
        }

        [Fact]
        public void ConvertToCharset_MatchesNamesIgnoringCaseAndDefaultsToUtf8()
        {
            Assert.Equal(Crypto.Charset.gb2312, Crypto.ConvertToCharset("GB2312"));
            Assert.Equal(Crypto.Charset.Unicode, Crypto.ConvertToCharset("unicode"));
            Assert.Equal(Crypto.Charset.UTF8, Crypto.ConvertToCharset("latin1"));
            Assert.Equal(Crypto.Charset.UTF8, Crypto.ConvertToCharset(null));
        }

        [Fact]
        public void GetIDCardType_MapsPoliceCodesToLocalTypes()
        {
            var api = new API();
            Assert.Equal(0, api.getIDCardType(111));
            Assert.Equal(3, api.getIDCardType(414));
            Assert.Equal(0, api.getIDCardType(990));
            Assert.Equal(0, api.getIDCardType(7));
        }

        [Fact]
        public void HashtableToDictionary_CopiesEntriesWithTypedKeysAndValues()
        {
            var table = new Hashtable { { "a", 1 }, { "b", null } };
            Dictionary<string, int?> dict = Tools.HashtableToDictionary<string, int?>(table);
            Assert.Equal(2, dict.Count);
            Assert.Equal(1, dict["a"]);
            Assert.Null(dict["b"]);
        }
    }
}
