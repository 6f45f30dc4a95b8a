/*
 * Reads and writes per-machine settings kept in a properties file named by
 * Constants.LocalSettingConfigName in the process's current working directory. Every public getter
 * is a one-line wrapper that passes a fixed "LocalSetting.*" key to GetValue. GetValue returns the
 * stored value as a string, or an empty string when the key is absent. Nothing is cached: each
 * lookup builds a fresh PropertiesUtil for that path. Values come back unparsed, including the
 * print switches documented as 0 or 1 and the copy counts, so turning them into numbers or flags
 * is left to the caller.
 */
using Common.Utils;
using System.IO;

namespace Common
{
    public class LocalConfigProperties
    {        
        /// <summary>
        /// 获取本地配置：房间排序
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingRoomSort()
        {
            // Returns string.Empty, not null, when the key is missing, as every getter here does
            // through GetValue.
            return LocalConfigProperties.GetValue("LocalSetting.RoomSort");
        }
        public static string GetLocalSettingRoomEmptyLabel()
        {
            // An unset label comes back as an empty string, not as a default label.
            return LocalConfigProperties.GetValue("LocalSetting.RoomEmptyLabel");
        }
        #region 本地配置：清单是否自动打印
        /// <summary>
        /// 获取本地配置:清单是否打印（0不打印,1打印）
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingListType()
        {
            // Documented as 0 for no printing and 1 for printing, but returned as raw text, so ""
            // means unset rather than 0.
            return LocalConfigProperties.GetValue("LocalSetting.ListType");
        }

        /// <summary>
        /// 获取定清单
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingCustomizedListType()
        {
            // Reads LocalSetting.CustomizedListType, a key separate from ListType, so the two
            // settings never share a value.
            return LocalConfigProperties.GetValue("LocalSetting.CustomizedListType");
        }

        /// <summary>
        /// 获取本地配置：清单打印机
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingListPrinter()
        {
            // The printer name is returned exactly as stored; an empty string means no printer has
            // been saved.
            return LocalConfigProperties.GetValue("LocalSetting.ListPrinter");
        }
        /// <summary>
        /// 获取报表打印机
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingReportPrinter()
        {
            return LocalConfigProperties.GetValue("LocalSetting.ReportPrinter");
        }

        /// <summary>
        /// 本地配置:退房单自动打印（0不打印,1打印）
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIsDesPoitPrintPrinter()
        {
            // Reads the same LocalSetting.IsDesPoitPrint key as GetDesPointPrint, so both always
            // return the same value.
            return LocalConfigProperties.GetValue("LocalSetting.IsDesPoitPrint");
        }

        /// <summary>
        ///  获取本地配置：退房单打印机
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingBillPrintPrinter()
        {
            // Reads the same LocalSetting.BillPrint key as GetBillPrint, so both always return one
            // stored value.
            return LocalConfigProperties.GetValue("LocalSetting.BillPrint");
        }

        /// <summary>
        ///  获取本地配置：清单打印数量
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingListCopies()
        {
             // The copy count is stored as text; callers must parse it and expect "" when it is
             // unset.
             return LocalConfigProperties.GetValue("LocalSetting.ListCopies");
        }

        /// <summary>
        /// 获取本地配置:退房打印数量
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIsDesPoitCopies()
        {
            // Reads the same key as GetDesPointCopies.
            return LocalConfigProperties.GetValue("LocalSetting.IsDesPoitCopies");
        }

        /// <summary>
        ///  获取本地配置：退房单打印数量
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingBillCopies()
        {
            // Reads the same key as GetBillCopies.
            return LocalConfigProperties.GetValue("LocalSetting.BillCopies");
        }

        /// <summary>
        ///  获取本地身份证读卡器
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIdReaderCom()
        {
            // Returns the stored reader port text unchanged; an empty string means no port has
            // been saved.
            return LocalConfigProperties.GetValue("LocalSetting.IdReaderCom");
        }

        /// <summary>
        ///  会员读卡器
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingMemberReaderCom()
        {
            return LocalConfigProperties.GetValue("LocalSetting.MemberReaderCom");
        }

        /// <summary>
        ///  房卡读卡器
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingLockerReaderCom()
        {
            return LocalConfigProperties.GetValue("LocalSetting.LockerReaderCom");
        }

        /// <summary>
        ///  身份证读卡器类型
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIdReaderType()
        {
            // The reader type is free text, matched against whatever values the caller expects.
            return LocalConfigProperties.GetValue("LocalSetting.IdReaderType");
        }

        /// <summary>
        ///  会员读卡器类型
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingMemberReaderType()
        {
            return LocalConfigProperties.GetValue("LocalSetting.MemberReaderType");
        }

        /// <summary>
        ///  房卡读卡器类型
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingLockerType()
        {
            return LocalConfigProperties.GetValue("LocalSetting.LockerType");
        }
        /// <summary>
        /// 房卡读卡器启动状态
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingLockerIsActived()
        {
            // Activation switches are strings, so callers compare the stored text rather than
            // receiving a bool.
            return LocalConfigProperties.GetValue("LocalSetting.LockerIsActived");
        }
        /// <summary>
        /// 早餐卷机启动状态
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingBreakfastIsActived()
        {
            return LocalConfigProperties.GetValue("LocalSetting.BreakfastIsActived");
        }

        /// <summary>
        /// 早餐券机类型
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingBreakfastLockerType()
        {
            return LocalConfigProperties.GetValue("LocalSetting.BreakfastLockerType");
        }

        /// <summary>
        ///  开房卡是否使用会员卡
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIsReaderMember()
        {
            return LocalConfigProperties.GetValue("LocalSetting.IsReaderMember");
        }
        /// <summary>
        ///  来电弹屏
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIsRingPhone()
        {
            // Like the other switches, an unset value reads as "" and not as off.
            return LocalConfigProperties.GetValue("LocalSetting.IsRingPhone");
        }
        /// <summary>
        ///　铃声皮肤
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingRingSkin()
        {
            return LocalConfigProperties.GetValue("LocalSetting.RingSkin");
        }

        /// <summary>
        ///  过滤电话号码头部
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingTelPrefix()
        {
            // Returns the stored prefix text; an empty string means no prefix is configured.
            return LocalConfigProperties.GetValue("LocalSetting.TelPrefix");
        }

        /// <summary>
        ///  导航
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingIsNavigation()
        {
            return LocalConfigProperties.GetValue("LocalSetting.IsNavigation");
        }

        /// <summary>
        /// 无acd时是否启动读卡器
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSettingTime()
        {
            // The key read is LocalSetting.Time, even though the summary describes a reader-start
            // switch; the result is whatever is stored under that key.
            return LocalConfigProperties.GetValue("LocalSetting.Time");
        }

        public static string GetLocalSettingAutoReader()
        {
            // Reads LocalSetting.AutoReader; no summary here describes its allowed values.
            return LocalConfigProperties.GetValue("LocalSetting.AutoReader");
        }

        /// <summary>
        /// 退房是否自动打印
        /// </summary>
        /// <returns></returns>
        public static string GetDesPointPrint()
        {
            // Duplicate accessor for LocalSetting.IsDesPoitPrint, identical to
            // GetLocalSettingIsDesPoitPrintPrinter.
            return LocalConfigProperties.GetValue("LocalSetting.IsDesPoitPrint");
        }

        /// <summary>
        /// 退房打印数量
        /// </summary>
        /// <returns></returns>
        public static string GetDesPointCopies()
        {
           // Duplicate accessor for LocalSetting.IsDesPoitCopies, identical to
           // GetLocalSettingIsDesPoitCopies.
           return LocalConfigProperties.GetValue("LocalSetting.IsDesPoitCopies");
        }

        /// <summary>
        /// 退房单是否自动打印
        /// </summary>
        /// <returns></returns>
        public static string GetBillPrint()
        {
            // Duplicate accessor for LocalSetting.BillPrint, identical to
            // GetLocalSettingBillPrintPrinter.
            return LocalConfigProperties.GetValue("LocalSetting.BillPrint");
        }

        /// <summary>
        /// 退房单打印数量
        /// </summary>
        /// <returns></returns>
        public static string GetBillCopies()
        {
             // Duplicate accessor for LocalSetting.BillCopies, identical to
             // GetLocalSettingBillCopies.
             return LocalConfigProperties.GetValue("LocalSetting.BillCopies");
        }
#endregion

        /// <summary>
        /// 读取本地配置文件
        /// </summary>
        /// <returns></returns>
        private static PropertiesUtil GetProperties()
        { 
             // The path comes from Directory.GetCurrentDirectory(), so the file used depends on
             // the process's working directory at call time, not on where the executable lives.
             return new PropertiesUtil(Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName);        
        }


        /// <summary>
        /// 是否已经存在本地设置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsExistKey(string key)
        {
            // Builds a new PropertiesUtil just for this check and returns true only when the key
            // is present.
            return GetProperties().ContainsKey(key);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static PropertiesUtil InsertProperties(string key)
        {
            // Passes the key to PropertiesUtil's two-argument constructor for the same file path
            // and returns that instance; what happens with the key is decided inside
            // PropertiesUtil.
            return new PropertiesUtil(Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName, key);
        }

        /// <summary>
        /// 获取value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValue(string key)
        {
            // Builds two separate PropertiesUtil instances, one for ContainsKey and one for the
            // indexer. ToString() turns the stored object into the result, and a missing key gives
            // string.Empty.
            return GetProperties().ContainsKey(key) ? GetProperties()[key].ToString() :string.Empty;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetValue(string key, string value)
        {
            // Update is given the file path again explicitly, with the key and the new value, on a
            // freshly built PropertiesUtil.
            GetProperties().Update(Directory.GetCurrentDirectory() + "\\" + Constants.LocalSettingConfigName, key, value);
        }

    }
}
