/*
 * Reads and writes the workstation's local settings, a properties file named by
 * Constants.LocalSettingConfigName in the current working directory. Each public getter passes a
 * fixed key to GetValue, which reads the file through a new PropertiesUtil and returns the value
 * as a string, or an empty string when the key is absent. Callers parse and interpret the text
 * themselves. SetValue writes a single key back through the same helper and path.
 */
using ALMERO.Common.Config;

namespace ALMERO.Common
{
    public class LocalConfigProperties
    {
        /// <summary>
        /// 后台设置的房间排序方式
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingRoomSort()
        {
            // As with every getter here, an absent key gives string.Empty, so callers see an empty
            // string for a setting that was never written.
            return GetValue("LocalSetting.RoomSort");
        }
        /// <summary>
        /// 后台设置的房间空房标示
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingRoomEmptyLabel()
        {
            return GetValue("LocalSetting.RoomEmptyLabel");
        }
        /// <summary>
        ///打印预览 
        /// </summary>
        public static string GetLocalSettingListType()
        {
            return GetValue("LocalSetting.ListType");
        }
        /// <summary>
        /// 打印预览 
        /// </summary>
        public static string GetLocalSettingCustomizedListType()
        {
            return GetValue("LocalSetting.CustomizedListType");
        }
        /// <summary>
        ///打印机 
        /// </summary>
        public static string GetLocalSettingListPrinter()
        {
            return GetValue("LocalSetting.ListPrinter");
        }
        /// <summary>
        /// 报表打印机
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingReportPrinter()
        {
            return GetValue("LocalSetting.ReportPrinter");
        }
        /// <summary>
        /// 自动打印机
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIsDesPoitPrintPrinter()
        {
            // Reads the same key as GetDesPointPrint further down; if the key name changes, both
            // methods have to change together.
            return GetValue("LocalSetting.IsDesPoitPrint");
        }
        /// <summary>
        /// 帐单打印机
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingBillPrintPrinter()
        {
            // Reads the same key as GetBillPrint further down.
            return GetValue("LocalSetting.BillPrint");
        }
        /// <summary>
        /// 进店卡打印份数
        /// </summary>
        public static string GetLocalSettingListCopies()
        {
            return GetValue("LocalSetting.ListCopies");
        }
        /// <summary>
        /// 进店卡打印份数
        /// </summary>
        public static string GetLocalSettingIsDesPoitCopies()
        {
            // Reads the same key as GetDesPointCopies further down.
            return GetValue("LocalSetting.IsDesPoitCopies");
        }
        /// <summary>
        /// 帐单打印份数
        /// </summary>
        public static string GetLocalSettingBillCopies()
        {
            // Reads the same key as GetBillCopies further down.
            return GetValue("LocalSetting.BillCopies");
        }

        /// <summary>
        ///  身份证读卡器端口
        /// </summary>
        public static string GetLocalSettingIdReaderCom()
        {

            // Returns the raw text of the setting; nothing here checks the port-name format.
            return GetValue("LocalSetting.IdReaderCom");
        }

        /// <summary>
        ///  会员卡读卡器端口
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingMemberReaderCom()
        {

            return GetValue("LocalSetting.MemberReaderCom");
        }

        /// <summary>
        ///  锁牌机端口
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingLockerReaderCom()
        {
            return GetValue("LocalSetting.LockerReaderCom");
        }

        /// <summary>
        ///  身份证读卡器类型
        /// </summary>
        public static string GetLocalSettingIdReaderType()
        {
            return GetValue("LocalSetting.IdReaderType");

        }

        /// <summary>
        /// 会员读卡器类型
        /// </summary>
        public static string GetLocalSettingMemberReaderType()
        {
            return GetValue("LocalSetting.MemberReaderType");
        }

        /// <summary>
        ///  锁牌机类型
        /// </summary>
        public static string GetLocalSettingLockerType()
        {
            return GetValue("LocalSetting.LockerType");
        }

        /// <summary>
        ///  锁牌机是否启用
        /// </summary>
        public static string GetLocalSettingLockerIsActived()
        {
            return GetValue("LocalSetting.LockerIsActived");
        }

        /// <summary>
        ///  早餐券是否启用
        /// </summary>
        public static string GetLocalSettingBreakfastIsActived()
        {
            return GetValue("LocalSetting.BreakfastIsActived");
        }

        /// <summary>
        ///  锁牌机类型
        /// </summary>
        public static string GetLocalSettingBreakfastLockerType()
        {
            return GetValue("LocalSetting.BreakfastLockerType");

        }

        /// <summary>
        ///  是否识别会员
        /// </summary>
        public static string GetLocalSettingIsReaderMember()
        {
            return GetValue("LocalSetting.IsReaderMember");
        }

        /// <summary>
        ///  自动拔号设置
        /// </summary>
        public static string GetLocalSettingIsRingPhone()
        {
            return GetValue("LocalSetting.IsRingPhone");
        }

        /// <summary>
        ///  自动拔号夜间设置
        /// </summary>
        public static string GetLocalSettingRingSkin()
        {
            return GetValue("LocalSetting.RingSkin");
        }
        /// <summary>
        ///  预约导航设置
        /// </summary>
        public static string GetLocalSettingIsNavigation()
        {
            return GetValue("LocalSetting.IsNavigation");
        }
        //时间
        public static string GetLocalSettingTime()
        {
            return GetValue("LocalSetting.Time");
        }

        //设置自动识读
        public static string GetLocalSettingAutoReader()
        {
            return GetValue("LocalSetting.AutoReader");
        }
        /// <summary>
        /// 自动打印
        /// </summary>
        /// <returns></returns>
        public static string GetDesPointPrint()
        {
            return GetValue("LocalSetting.IsDesPoitPrint");
        }

        public static string GetDesPointCopies()
        {
            return GetValue("LocalSetting.IsDesPoitCopies");
        }

        public static string GetBillPrint()
        {
            return GetValue("LocalSetting.BillPrint");
        }

        public static string GetBillCopies()
        {
            return GetValue("LocalSetting.BillCopies");
        }
        private static PropertiesUtil GetProperties()
        {
            // The path is the current working directory plus the configured file name, so the file
            // used depends on the directory the process is in at the time of each call; every call
            // builds a new PropertiesUtil.
            return new PropertiesUtil(System.IO.Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName);
        }

        public static bool IsExistKey(string key)
        {
            // Builds a PropertiesUtil through GetProperties just for this one check.
            return GetProperties().ContainsKey(key);
        }
        /// <summary>
        /// 初始化GetProperties读取文件
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static PropertiesUtil InsertProperties(string key)
        {
            // Uses the two-argument PropertiesUtil constructor with the same path and the given
            // key, and returns the helper itself rather than a value.
            return new PropertiesUtil(System.IO.Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName, key);
        }

        public static string GetValue(string key)
        {
            // Two separate PropertiesUtil instances are created for each lookup, one for the
            // presence check and one for the read.
            if (GetProperties().ContainsKey(key))
            {
                // The stored value goes through ToString, so a non-string entry comes back in its
                // ToString form.
                return GetProperties()[key].ToString();
            }
            return string.Empty;
        }
        public static void SetValue(string key, string value)
        {
            // The path is passed to Update explicitly and is built the same way as in
            // GetProperties; later reads build their own PropertiesUtil and do not reuse the one
            // used here.
            GetProperties().Update(System.IO.Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName, key, value);
        }
    }
}
