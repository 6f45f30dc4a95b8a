using System;
using System.IO;
using Common;
using Xunit;

namespace Common.Tests
{
    /// <summary>公安接口设置文件：按接口类型写入的字段与读回的规则</summary>
    [Collection("工作目录")]
    public class PoliceSettingTests : IDisposable
    {
        private readonly string file;

        public PoliceSettingTests()
        {
            file = Path.Combine(Path.GetTempPath(), "securitySetting-" + Guid.NewGuid().ToString("N") + ".txt");
        }

        public void Dispose()
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        private static Security Connection()
        {
            return new Security { Ip = "192.168.0.9", Name = "police", PassWord = "a=b", FilePath = "share\\in", AccessPassWord = "acc" };
        }

        [Fact]
        public void Save_WritesOnlyTheFieldsOfTheChosenInterface()
        {
            new Securityproperties().Save(file, Connection(), new Security { IsCheck = true, SelectSecurityType = "达因公安接口" });

            Assert.Equal("True", Securityproperties.GetSecuritySettingIsChecked(file));
            Assert.Equal("达因公安接口", Securityproperties.GetSecuritySettingSelectSecurityType(file));
            Assert.Equal("192.168.0.9", Securityproperties.GetSecuritySettingIp(file));
            Assert.Equal("police", Securityproperties.GetSecuritySettingName(file));
            // 值里的 '=' 保留，只按第一个 '=' 分开
            Assert.Equal("a=b", Securityproperties.GetSecuritySettingPassWord(file));
            Assert.Equal("share\\in", Securityproperties.GetSecuritySettingFilePath(file));
            // 这个接口不写 Access 密码
            Assert.Null(Securityproperties.GetSecuritySettingAccessPassWordPassWord(file));

            new Securityproperties().Save(file, Connection(), new Security { IsCheck = true, SelectSecurityType = "浙江金铖接口" });
            Assert.Equal("acc", Securityproperties.GetSecuritySettingAccessPassWordPassWord(file));

            // 重写文件：只留下启用与类型
            new Securityproperties().Save(file, Connection(), new Security { IsCheck = false, SelectSecurityType = "四川航天金穗接口" });
            Assert.Equal("False", Securityproperties.GetSecuritySettingIsChecked(file));
            Assert.Null(Securityproperties.GetSecuritySettingIp(file));
            Assert.Null(Securityproperties.GetSecuritySettingAccessPassWordPassWord(file));

            // 未知接口什么也不写
            new Securityproperties().Save(file, Connection(), new Security { IsCheck = true, SelectSecurityType = "其他" });
            Assert.Null(Securityproperties.GetSecuritySettingIsChecked(file));

            // 文件不存在时读作 null
            File.Delete(file);
            Assert.Null(Securityproperties.GetSecuritySettingSelectSecurityType(file));
        }
    }
}
