/*
 * Reads and writes print and hardware settings kept in the properties file named by
 * Constants.PrintConfigName. Each getter hands a fixed key to GetValue, which builds a new
 * PropertiesUtil, checks for the key and returns its string value, or an empty string when it is
 * absent. The file holds keys under two prefixes: PrintSetConfig. for printing, and
 * HardWareConfig. for reader, locker and breakfast settings. SetValue updates one key through the
 * same file name.
 */
using ALMERO.Common.Config;

namespace ALMERO.Common
{
   public class PrintSetConfig
    {
        //判断是否存在配置
       public static bool IsExistKey(string key)
        {
            // Builds a new PropertiesUtil just for this check.
            return GetProperties().ContainsKey(key);
        }

        /// <summary>
        /// 初始化GetProperties读取文件
        /// </summary>
        /// <returns></returns>
        private static PropertiesUtil GetProperties()
        {
            // The file name is passed as given, without the current-directory prefix that
            // LocalConfigProperties adds.
            return new PropertiesUtil(Constants.PrintConfigName);
        }
        /// <summary>
        /// 插入配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static PropertiesUtil InsertProperties(string key)
        {
            // Uses the two-argument constructor with the file name and key, and returns the helper
            // itself.
            return new PropertiesUtil(Constants.PrintConfigName, key);
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValue(string key)
        {
            // Two PropertiesUtil instances are created for each lookup, one for the check and one
            // for the read; a missing key gives string.Empty.
            if (GetProperties().ContainsKey(key))
            {
                return GetProperties()[key].ToString();
            }
            return string.Empty;
        }

        //获取打印类型
        public static string GetPrintType()
        {
            // As with every getter here, the value is raw text, and callers decide how to read it.
            return GetValue("PrintSetConfig.PrintType");
        }
        //账单打印机
        public static string GetBillPrint()
        {
            return GetValue("PrintSetConfig.BillPrint");
        }

        //账单打印份数
        public static string GetBillCopies()
        {
            return GetValue("PrintSetConfig.BillCopies");
        }
        //账单打印方式
        public static string GetBillPrintFormat()
        {
            return GetValue("PrintSetConfig.BillPrintFormat");
        }
        //进店打印开关
        public static string GetOrderPrint()
        {
            return GetValue("PrintSetConfig.OrderPrint");
        }
        //进店打印分数
        public static string GetOrderCopies()
        {
            return GetValue("PrintSetConfig.OrderCopies");
        }

        //订单打印方式
        public static string GetOrderPrintFormat()
        {
            return GetValue("PrintSetConfig.OrderPrintFormat");
        }
        //班次开关
        public static string GetShiftPrint()
        {
            return GetValue("PrintSetConfig.ShiftPrint");
        }
        //班次分数
        public static string GetShiftCopies()
        {
            return GetValue("PrintSetConfig.ShiftCopies");
        }

        //班次打印方式
        public static string GetShiftPrintFormat()
        {
            return GetValue("PrintSetConfig.ShiftPrintFormat");
        }

        //预约打印机
        public static string GetReservePrinter()
        {
            return GetValue("PrintSetConfig.ReservePrinter");
        }
        //预约打印份数
        public static string GetReserveCopies()
        {
            return GetValue("PrintSetConfig.ReserveCopies");
        }
        //预约打印方式
        public static string GetReservePrintFormat()
        {
            return GetValue("PrintSetConfig.ReservePrintFormat");
        }

        //报表打印机
        public static string GetReportPrinter()
        {
            return GetValue("PrintSetConfig.ReportPrinter");
        }
        //识别会员
        public static string GetIsMember()
        {
            // Keys from here down use the HardWareConfig. prefix but live in the same file as the
            // print settings.
            return GetValue("HardWareConfig.IsReaderMember");
        }
        //读卡器端口
        public static string GetMemberReaderCom()
        {
            return GetValue("HardWareConfig.MemberReaderCom");
        }
        //读卡器类型
        public static string GetMemberReaderType()
        {
            return GetValue("HardWareConfig.MemberReaderType");
        }
        public static string GetIsRoomLocker()
        {
            return GetValue("HardWareConfig.IsRoomLocker");
        }
        public static string GetLocalSettingBreakfastIsActived()
        {
            // Has the same method name as one in LocalConfigProperties, but reads
            // HardWareConfig.BreakfastIsActived from this file, not the LocalSetting key.
            return GetValue("HardWareConfig.BreakfastIsActived");
        }
       
        //锁牌机类型
        public static string GetLocalSettingBreakfastLockerType()
        {
            return GetValue("HardWareConfig.BreakfastLockerType");
        }

        /// <summary>
        /// 更新属性文件值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetValue(string key,string value)
        {
            // The file name is passed to Update again; the next read builds a new PropertiesUtil
            // rather than reusing this one.
            GetProperties().Update(Constants.PrintConfigName, key, value);
        }

    }
}
