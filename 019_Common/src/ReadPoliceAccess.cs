/*
 * Reads the security settings from securitySetting.txt in the startup folder and caches them. It
 * also queries an Access database on a network share for one room's guest rows from today onward.
 * Both methods log failures and return a default value rather than throwing.
 */
using log4net;
using Model;
using Model.Common;
using System;
using System.Linq;
using System.Windows;
using System.Data;

namespace Common
{
    public class ReadPoliceAccess
    {
        static ILog log = LogManager.GetLogger(typeof(ReadPoliceFileShare));


        public static Security getSecurity()
        {
            Security sec = new Security();
            try
            {
                // Settings come from the cache when present. Otherwise each key is read from the
                // file and the result is cached under Access_Security with 480 as the lifetime
                // argument, so file edits are not seen until that entry expires.
                if (!CacheHelper.IsContains(casheEnum.Access_Security))
                {
                    string path = System.Windows.Forms.Application.StartupPath + "\\securitySetting.txt";
                    sec.IsCheck = Convert.ToBoolean(Securityproperties.GetSecuritySettingIsChecked(path));
                    sec.SelectSecurityType = Securityproperties.GetSecuritySettingSelectSecurityType(path);
                    sec.Ip = Securityproperties.GetSecuritySettingIp(path);
                    sec.Name = Securityproperties.GetSecuritySettingName(path);
                    sec.PassWord = Securityproperties.GetSecuritySettingPassWord(path);
                    sec.FilePath = Securityproperties.GetSecuritySettingFilePath(path);

                    // The AccessPassWord key is read only for this one type, the only one whose
                    // Save branch writes it.
                    if (sec.SelectSecurityType == "浙江金铖接口")
                    {
                        sec.AccessPassWord = Securityproperties.GetSecuritySettingAccessPassWordPassWord(path);
                    }
                    CacheHelper.Add(casheEnum.Access_Security, sec, 480);
                }
                else
                {
                    sec = CacheHelper.Get<Security>(casheEnum.Access_Security);
                }
            }
            catch (Exception e)
            {
                // After a failure the returned object may be only partly filled, and nothing is
                // cached.
                log.Error(e.Message);
            }

            return sec;
        }


        /// <summary>
        /// 取得人脸识别信息
        /// </summary>
        /// <param name="roomno"></param>
        /// <param name="security"></param>
        /// <returns></returns>
        public static DataSet GetGuestInfo(string roomno, Security security)
        {
            DataSet ds = new DataSet();
            try
            {
                //日期条件
               string rzsj= DateTime.Now.ToString("yyyy/MM/dd");
               // Single quotes in the room number are doubled so it stays inside the SQL string
               // literal, and null becomes empty. The date filter is a Jet #...# literal holding
               // today's date as yyyy/MM/dd, so rows with rzsj from midnight today onward match,
               // newest first.
               string safeRoomNo = (roomno ?? "").Replace("'", "''");

               var conn= new Common.Command.ConnDbForAcccess(string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\\\\{0}\\{1};Jet OLEDB:Database Password={2}",
                                                 security.Ip, security.FilePath, security.AccessPassWord));
                 ds=conn.ReturnDataSet("Select * from jb_tab where  fh = '" + safeRoomNo + "' and  rzsj >= #" + rzsj + "# order by rzsj desc ");
               
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
            // On any error the caller gets the empty DataSet created at the start.
            return ds;
        }
    }

}
