using System;
using System.IO;
using MELREVIO.Server.Common;
using Xunit;

namespace ServerCommon.Tests
{
    /// <summary>033 MELREVIO：日志业务编号、XML 文件读写、对象转 XML</summary>
    public class ServerCommonTests
    {
        [Fact]
        public void GetBusinesstype_JoinsCategoryDigitAndSubType()
        {
            Assert.Equal("Y2-团队入住", Logtype.GetBusinesstype("入住日志", "团队入住"));
            Assert.Equal("Y7-会员充值", Logtype.GetBusinesstype("会员日志", "会员充值"));
            Assert.Equal("Y9-临时制卡", Logtype.GetBusinesstype("门锁日志", "临时制卡"));
            // 不认识的日志类为 "0"；预订日志里不认识的业务为 "Y0"
            Assert.Equal("0", Logtype.GetBusinesstype("不存在的日志", "预订"));
            Assert.Equal("Y0", Logtype.GetBusinesstype("预订日志", "不存在的业务"));
        }

        [Fact]
        public void XmlFiles_ReadsNodesAndAppendsACopyOfTheFirstRecord()
        {
            string path = Path.Combine(Path.GetTempPath(), "h4_xmlfiles_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<users><user><name>a</name><age>1</age></user></users>");
            try
            {
                var xml = new XmlFiles(path);
                Assert.Equal("a", xml.GetNodeValue("/users/user/name"));
                Assert.Equal(2, xml.GetNodeList("/users/user").Count);
                Assert.Null(xml.FindNode("/users/none"));

                xml.SaveNoteList(path, "name", "b");
                var reloaded = new XmlFiles(path);
                var users = reloaded.SelectNodes("/users/user");
                Assert.Equal(2, users.Count);
                Assert.Equal("b", users[1]["name"].InnerText);
                Assert.Equal("1", users[1]["age"].InnerText);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SerializerObjectToXmlString_WritesTheObjectsProperties()
        {
            var order = new QunarCheckOrderModel { hotelNo = "H001", channelOrderNo = "C42" };
            string xml = AlneRiaFlashCheckout.SerializerObjectToXmlString(order);
            Assert.Contains("<QunarCheckOrderModel", xml);
            Assert.Contains("<hotelNo>H001</hotelNo>", xml);
            Assert.Contains("<channelOrderNo>C42</channelOrderNo>", xml);
        }
    }
}
