/*
 * Keeps process-wide static state for the signed-in store user, the receipt printer, the receipt
 * images and a version string, and each piece has a matching getter and setter. The user and
 * printer getters create empty objects when nothing has been set; the image getter does not.
 * VerifyRolePerm checks a permission code against the stored user. VerifyByVersiontype turns a
 * version string into a MaleControlByVesersiontype. HandleVersionType parses the string into a
 * number, and the switch then turns off or on only the flags that differ from the class's
 * constructor defaults.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace MELREVIO.Shared.UserCommon {
    /// <summary>
    /// 基站用户类
    /// </summary>
    public sealed class StockUsers {

        /// <summary>
        /// Only stored and returned here. VerifyByVersiontype works on the string passed to it, not
        /// on this field, so callers must pass GetVersionType() themselves if they want the stored
        /// version.
        /// </summary>
        private static string versionType;
        /// <summary>
        /// 设置版本类型
        /// </summary>
        /// <param name="version"></param>
        public static void SetVersionType(string version) {
            versionType = version;
        }
        /// <summary>
        /// 获取版本类型
        /// </summary>
        /// <returns></returns>
        public static string GetVersionType() {
            return versionType;
        }
        /// <summary>
        /// 门店用户类属性
        /// </summary>
        private static StockUsersInfo stockUser {
            get;
            set;
        }

        /// <summary>
        /// 获取当前用户
        /// </summary>
        public static StockUsersInfo GetStockUser() {
            // Lazy creation means this getter never returns null. A caller that sets null through
            // SetStockUser gets a new empty user on the next call.
            if (stockUser == null) {
                stockUser = new StockUsersInfo();
            }
            return stockUser;
        }
        /// <summary>
        /// 设置当前用户
        /// </summary>
        /// <param name="stockUserInfo">门店用户类 <see cref="StockUsersInfo"/></param>
        public static void SetStockUser(StockUsersInfo stockUserInfo) {
            // Replaces the shared reference. All later callers see this object, and VerifyRolePerm
            // checks its RolePerms.
            stockUser = stockUserInfo;
        }

        /// <summary>
        /// 门店小票打印类属性
        /// </summary>
        private static StockPrintInfo stockPrintInfo {
            get;
            set;
        }
        /// <summary>
        /// 获取当前用户配置的小票打印机
        /// </summary>
        public static StockPrintInfo GetStockPrinter() {
            // Same lazy pattern as GetStockUser: the first call, or the first call after null was
            // set, stores a new StockPrintInfo whose Source is null.
            if (stockPrintInfo == null) {
                stockPrintInfo = new StockPrintInfo();
            }
            return stockPrintInfo;
        }
        /// <summary>
        /// 设置当前登录用户需要打印的小票
        /// </summary>
        /// <param name="stockPrint"><see cref="StockPrintInfo"/></param>
        public static void SetStockPrinter(StockPrintInfo stockPrint) {
            stockPrintInfo = stockPrint;
        }

        /// <summary>
        /// 门店小票和单子的图片(A4纸和76mm)属性
        /// </summary>
        private static StockPrintImageInfo _stockPrintImageInfo {
            get;
            set;
        }

        /// <summary>
        /// 获取门店小票和单子的图片(A4纸和76mm)配置
        /// </summary>
        public static StockPrintImageInfo GetStockPrintImageInfo() {
            // There is no lazy creation here, so this returns null until SetStockPrintImageInfo
            // has been called.
            return _stockPrintImageInfo;
        }

        /// <summary>
        /// 设置门店小票和单子的图片(A4纸和76mm)配置
        /// </summary>
        /// <param name="model"><see cref="StockPrintImageInfo"/></param>
        public static void SetStockPrintImageInfo(StockPrintImageInfo model) {
            _stockPrintImageInfo = model;
        }

        /// <summary>
        /// 验证权限
        /// </summary>
        /// <param name="code">权限编码</param>
        /// <returns>有该权限返回真，否则假</returns>
        public static bool VerifyRolePerm(string code) {
            // Reads the field directly rather than calling GetStockUser. Before any user is set
            // the answer is false, and no empty user is created.
            if (stockUser == null)
                return false;
            if (stockUser.RolePerms == null)
                return false;
            // True only when the user's RolePerms contains the exact code.
            return stockUser.RolePerms.Contains(code);
        }

        /// <summary>
        /// 获取主机名
        /// </summary>
        public static string GetHostName() {
            return Dns.GetHostName();
        }
        /// <summary>
        /// 获取主机IP
        /// </summary>
        public static string GetHostIp() {
            // Keeps only IPv4 addresses and returns the first one the DNS resolver lists. If the
            // host has none, First throws InvalidOperationException.
            return Dns.GetHostAddresses(Dns.GetHostName()).Where(c => c.AddressFamily == AddressFamily.InterNetwork).First().ToString();
        }

        /// <summary>
        /// 权限验证,情况说明V：未涉及证券功能（新版本）
        /// </summary>
        /// <param name="versiontype">版本类型</param>
        public static MaleControlByVesersiontype VerifyByVersiontype(string versiontype) {
            // A new object is built on every call. It starts with the constructor defaults, and
            // each case below changes only the flags that differ for that version, so a flag not
            // named in a case keeps its default.
            MaleControlByVesersiontype MaleControl = new MaleControlByVesersiontype();
            // Numeric strings are used as they are, and enum names are turned into their values,
            // so "V" and that member's number pick the same case.
            int type = HandleVersionType(versiontype);
            switch (type) {
                case (int)VersionTypeEnum.TGV5://定房系统
                    MaleControl.ZwzqInterFace = false;
                    MaleControl.BaseMarketingInterFace = false;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                case (int)VersionTypeEnum.G://单机版
                    MaleControl.DwMenuItems = false;
                    MaleControl.HyMenuItems = false;
                    MaleControl.KrMenuItems = false;
                    MaleControl.BaseMarketingInterFace = false;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                case (int)VersionTypeEnum.J://经济型
                    MaleControl.ZwzqInterFace = false;
                    MaleControl.BaseMarketingInterFace = false;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                // The most restrictive case: besides the interface flags shared with other
                // versions, it also hides the Yxmale area and seven menu flags.
                case (int)VersionTypeEnum.SX:
                    MaleControl.Yxmale = false;
                    MaleControl.DwMenuItems = false;
                    MaleControl.HyMenuItems = false;
                    MaleControl.KcMenuItems = false;
                    MaleControl.ZwMenuItems = false;
                    MaleControl.BgMenuItems = false;
                    MaleControl.ZffsChildItems = false;
                    MaleControl.BbMenuItems = false;
                    MaleControl.ZwzqInterFace = false;
                    MaleControl.BaseMarketingInterFace = false;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                case (int)VersionTypeEnum.DP://单人版
                    MaleControl.Yxmale = false;
                    MaleControl.DwMenuItems = false;
                    MaleControl.HyMenuItems = false;
                    MaleControl.KrMenuItems = false;
                    MaleControl.BaseMarketingInterFace = false;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                // V and V2 differ from TGV5, J and L only in setting BaseMarketingInterFace back
                // to true, which is also its constructor value.
                case (int)VersionTypeEnum.V://视窗V版
                    MaleControl.ZwzqInterFace = false;
                    MaleControl.BaseMarketingInterFace = true;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                case (int)VersionTypeEnum.V2://单机视窗V版
                    MaleControl.ZwzqInterFace = false;
                    MaleControl.BaseMarketingInterFace = true;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                case (int)VersionTypeEnum.L://常规版
                    MaleControl.ZwzqInterFace = false;
                    MaleControl.BaseMarketingInterFace = false;
                    MaleControl.AdvancedMarketingInterFace = false;
                    MaleControl.DhjfInterFace = false;
                    MaleControl.YxglzqInterFace = false;
                    MaleControl.BatchBookingOrCheckIn = false;
                    break;
                // N and VN disable nothing. They only turn on two features that are off by
                // default, so BatchBookingOrCheckIn stays true.
                case (int)VersionTypeEnum.N://房管版
                    MaleControl.ConferenceRoomManagement = true;
                    MaleControl.PriceCodeManagement = true;
                    break;
                case (int)VersionTypeEnum.VN:// 单机版_视窗v版
                    MaleControl.ConferenceRoomManagement = true;
                    MaleControl.PriceCodeManagement = true;
                    break;
                // Case labels that are stacked with no statements between them share one branch;
                // here both V5 versions only turn off ZwzqInterFace.
                case (int)VersionTypeEnum.V5:// 视窗V5版
                case (int)VersionTypeEnum.V52:// 单机视窗V5版
                    MaleControl.ZwzqInterFace = false;
                    break;
                // Both VZU versions turn on all six features that are off by default and disable
                // nothing.
                case (int)VersionTypeEnum.VZU:// 视窗V5下级
                case (int)VersionTypeEnum.VZU2:// 单机视窗V5下级
                    MaleControl.CostAndProfitAccounting = true;//成本核算
                    MaleControl.EngineeringManagement = true;//工程管理
                    MaleControl.BusinessSuperManagement = true;//商超管理
                    MaleControl.ConferenceRoomManagement = true;//会议室管理
                    MaleControl.CashierShiftMode = true;//收银交班模式
                    MaleControl.PriceCodeManagement = true;//价格码管理
                    break;
                // Any number that matches no case label also ends up here. Like N, V5 and VZU,
                // this branch leaves BatchBookingOrCheckIn true.
                case (int)VersionTypeEnum.None://0版本
                default:
                    MaleControl.ZwzqInterFace = false;
                    MaleControl.ZjMenuItems = false;
                    break;
            }
            return MaleControl;
        }

        /// <summary>
        /// 用于判断能否选择对号入住
        /// </summary>
        /// <param name="vtype">版本号下用于判断对号入住权限</param>
        public static bool IsBatchBookingOrCheckInByStock(string vtype) {
            // Following the switch, the result is false for TGV5, G, J, SX, DP, V, V2 and L, and
            // true for N, VN, V5, V52, VZU, VZU2 and any other number. A name that cannot be
            // parsed throws from HandleVersionType.
            return VerifyByVersiontype(vtype).BatchBookingOrCheckIn;
        }
        /// <summary>
        /// 公共的处理版本信息方法
        /// </summary>
        /// <param name="versiontype">枚举类型</param>
        /// <returns></returns>
        public static int HandleVersionType(string versiontype) {
            // Starts from 0. TryParse also writes 0 when it fails, so a null, empty or whitespace
            // string returns 0.
            int type = 0;
            if (!int.TryParse(versiontype, out type)) {
                try {
                    if (!string.IsNullOrWhiteSpace(versiontype)) {
                        // Enum.Parse matches member names with case sensitivity, so "v" fails
                        // where "V" succeeds. The member's value is then converted to int.
                        type = Convert.ToInt32(Enum.Parse(typeof(VersionTypeEnum), versiontype));
                    }
                }
                catch (Exception ex) {
                    // Wraps the parse failure with the bad version string in the message and keeps
                    // the original exception as the inner exception.
                    throw new Exception("版本号不对:" + versiontype, ex);
                }
            }
            return type;
        }
    }
}
