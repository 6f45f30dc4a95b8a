/*
 * Reads and writes the security settings file as key=value lines. Each getter passes its fixed key
 * to GetValue, which rescans the whole file on every call. Save rewrites the file with the keys
 * the selected interface type needs. It also tells the server, through HotelConnect, which type is
 * active.
 */
using log4net;
using System;
using System.IO;
using System.Text;
using MELREVIO.Client.Services.ServiceConnect;

namespace Common
{
    public class Securityproperties
    {
        public static string GetSecuritySettingIsChecked(string filePath)
        {
            return GetValue(filePath, "IsChecked");
        }
        public static string GetSecuritySettingSelectSecurityType(string filePath)
        {
            return GetValue(filePath, "SelectSecurityType");
        }
        public static string GetSecuritySettingIp(string filePath)
        {
            return GetValue(filePath, "Ip");
        }

        public static string GetSecuritySettingName(string filePath)
        {
            return GetValue(filePath, "Name");
        }
        public static string GetSecuritySettingPassWord(string filePath)
        {
            return GetValue(filePath, "PassWord");
        }
        public static string GetSecuritySettingAccessPassWordPassWord(string filePath)
        {
            return GetValue(filePath, "AccessPassWord");
        }
        public static string GetSecuritySettingFilePath(string filePath)
        {
            return GetValue(filePath, "FilePath");
        }

        public static string GetSecuritySettingHotelNo(string filePath)
        {
            return GetValue(filePath, "HotelNo");
        }


        public static string GetSecuritySettingPort(string filePath)
        {
            return GetValue(filePath, "Port");
        }

        public void Save(string filePath, Security secTypeVM, Security secVM)
        {
            // FileMode.Create truncates any existing file, so keys not written by the chosen
            // branch are gone afterwards.
            FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            // IsChecked and SelectSecurityType come from secVM, while the share address,
            // credentials and path come from secTypeVM. For these share-file types the server is
            // only told "暂未设置" with reporting disabled.
            if (secVM.SelectSecurityType == "达因公安接口" || secVM.SelectSecurityType == "达因公安接口(具体时间)")
            {
                sw.WriteLine("IsChecked=" + secVM.IsCheck.ToString());
                sw.WriteLine("SelectSecurityType=" + secVM.SelectSecurityType);
                sw.WriteLine("Ip=" + secTypeVM.Ip);
                sw.WriteLine("Name=" + secTypeVM.Name);
                sw.WriteLine("PassWord=" + secTypeVM.PassWord);
                sw.WriteLine("FilePath=" + secTypeVM.FilePath);
                SetTypetToServer("暂未设置", false);
            }
            else if (secVM.SelectSecurityType == "四川航天金穗接口")
            {
                sw.WriteLine("IsChecked=" + secVM.IsCheck.ToString());
                sw.WriteLine("SelectSecurityType=" + secVM.SelectSecurityType);
                SetTypetToServer("四川航天金穗接口", secVM.IsCheck);
            }
            else if (secVM.SelectSecurityType == "西安公安接口" || secVM.SelectSecurityType == "驻马店公安接口")
            {
                sw.WriteLine("IsChecked=" + secVM.IsCheck.ToString());
                sw.WriteLine("SelectSecurityType=" + secVM.SelectSecurityType);
                // In both cases the name sent ends up equal to the selected type, with the enabled
                // flag taken from secVM.
                string name = "西安公安接口";
                if (secVM.SelectSecurityType == "西安公安接口")
                {
                    name = "西安公安接口";
                }

                if (secVM.SelectSecurityType == "驻马店公安接口")
                {
                    name = "驻马店公安接口";
                }
                SetTypetToServer(name, secVM.IsCheck);
            }
            else if (secVM.SelectSecurityType == "浙江金铖接口")
            {
                sw.WriteLine("IsChecked=" + secVM.IsCheck.ToString());
                sw.WriteLine("SelectSecurityType=" + secVM.SelectSecurityType);
                sw.WriteLine("Ip=" + secTypeVM.Ip);
                sw.WriteLine("Name=" + secTypeVM.Name);
                sw.WriteLine("PassWord=" + secTypeVM.PassWord);
                sw.WriteLine("FilePath=" + secTypeVM.FilePath);
                sw.WriteLine("AccessPassWord=" + secTypeVM.AccessPassWord);
                SetTypetToServer("暂未设置", false);
                
            }
            else if (secVM.SelectSecurityType == "苏州公安接口")
            {
                // This branch writes nothing, so the file is left empty after truncation. It sends
                // the address, port, hotel number and enabled flag from secVM directly. Its
                // exceptions are not caught here, unlike those in SetTypetToServer.
                HotelConnect.setShuzhouApiPoliceType(new MELREVIO.Server.NewCommon.ApiPolice.ShuZhouApiPoliceType()
                    { Ipaddress = secVM.Ip, Port = secVM.Port, HotelId = secVM.HotelNo, TypeName = secVM.SelectSecurityType, IsOpen = secVM.IsCheck });
            }
            else
            {
                // Any other type, including null, leaves an empty file and reports no type set to
                // the server.
                SetTypetToServer("暂未设置", false);
            }
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// 设置第三方接口的特定接口类型
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="ischeck"></param>
        public static void SetTypetToServer(string typename,bool ischeck)
        {
            try
            {
                // Server errors are logged at Info level and swallowed, so Save carries on and the
                // file is still written.
                HotelConnect.ThirdSetsetApiPoliceType(new MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType()
                {   TypeName = typename, IsOpen = ischeck });
            }
            catch (Exception e)
            {
                LogManager.GetLogger(typeof(Securityproperties)).Info(e.Message, e);
            }
        }
        /// <summary>
        /// 获取value
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValue(string filePath, string key)
        {
            // A missing file or an absent key gives null; Convert.ToBoolean, as used by the
            // readers, turns that null into false.
            if (File.Exists(filePath) == true)
            {
                StreamReader sr = new StreamReader(filePath, Encoding.Default);
                string result = null;
                string[] fileStr = File.ReadAllLines(filePath);
                foreach (string str in fileStr)
                {
                    // Splitting into at most two parts keeps any later '=' in the value, so
                    // PassWord=a=b yields a=b. Keys are compared exactly with no trimming, lines
                    // without '=' fail the length check, and if a key repeats, the last line wins.
                    string[] temp = str.Split(new char[] { '=' }, 2);
                    if (temp[0] == key && temp.Length > 1)
                    {
                        result = temp[1];
                    }
                }
                sr.Close();
                return result;
            }
            return null;
        }

    }
}
