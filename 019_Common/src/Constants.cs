/*
 * Holds the fixed codes, keys and texts that the rest of the hotel program compares against. These
 * include business-item codes for payments, deposits, refunds and charges, document type codes,
 * permission and system-parameter keys, status codes with their display labels, prompt and error
 * messages, and log-category enums. Nothing here computes anything: callers match these values by
 * exact text or integer, so changing a value changes every comparison that uses it. Members
 * declared const are copied into calling assemblies when those compile, while the public static
 * fields are read at run time and any code may reassign them. A few static fields hold live,
 * shared state: the paging defaults, two flags and one BackgroundWorker.
 */
using System.ComponentModel;

namespace Common
{
    /// <summary>
    /// Not a static class, so it can be instantiated, but every field is static or const and an
    /// instance holds no data. Callers reach members as Constants.Name, and the nested enums as
    /// Constants.LogType and so on.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Advance-receipt settlement codes share the stem YW-DWYSK- plus a method suffix. They are
        /// matched as whole ordinal strings, so case and hyphens are part of each code.
        /// </summary>
        public const string DWYSKXJ = "YW-DWYSK-XJ"; //协议单位预收款结算方式编号-现金
        public const string DWYSKYHK = "YW-DWYSK-YHK";
        public const string DWYSKZP = "YW-DWYSK-ZP";
        public const string DWYSKAli = "YW-DWYSK-AliPay";
        public const string DWYSKWXin = "YW-DWYSK-WXinPay";
        /// <summary>
        /// JSGZZJ and JSGZDW hold the same text as the static fields YYXM_JS_GZ_ZJ and
        /// YYXM_JS_GZ_DW further down. String equality compares content, so either field matches
        /// the same stored code, but editing one does not change the other.
        /// </summary>
        public const string JSGZZJ = "YW-JS-GZ-ZJ";
        public const string JSGZDW = "YW-JS-GZ-DW";
        /// <summary>
        /// In the unit settlement codes, receipts carry -SK- (YW-DWJS-SK-XJ), while MD, ZP, YSK,
        /// FY, ZFYJ and HYK sit directly under YW-DWJS-. A prefix test on YW-DWJS-SK- therefore
        /// picks up the cash, bank card and two online receipt codes but not those six.
        /// </summary>
        public const string DWJSXJ = "YW-DWJS-SK-XJ"; //协议单位结算方式编号-现金
        public const string DWJSYHK = "YW-DWJS-SK-YHK";
        public const string DWJSMD = "YW-DWJS-MD";
        public const string DWJSZP = "YW-DWJS-ZP";
        public const string DWJSYSK = "YW-DWJS-YSK";
        public const string DWJSFY = "YW-DWJS-FY";  //结算返佣
        public const string DWJSZFYJ = "YW-DWJS-ZFYJ";
        public const string DWJSHYK = "YW-DWJS-HYK";
        /// <summary>
        /// The online receipt code here ends in WeChatPay, while the matching advance-receipt code
        /// above ends in WXinPay. The two spellings are different strings, so code that handles one
        /// suffix does not match the other.
        /// </summary>
        public const string DWJSAli = "YW-DWJS-SK-AliPay";
        public const string DWJSWXin = "YW-DWJS-SK-WeChatPay";
        public const string DWJSTKAli = "YW-DWJS-TK-AliPay";
        public const string DWJSTKWXin = "YW-DWJS-TK-WeChatPay";
        public const string DWJSTKCash = "YW-DWJS-TK-XJ";
        public const string DWJSTKYHK = "YW-DWJS-TK-YHK";
        /// <summary>
        /// YW-DWJS-TK is a prefix of the four refund codes above it. StartsWith(DWJSTK) is true for
        /// YW-DWJS-TK-XJ and the rest, while an equality test matches only this bare value.
        /// </summary>
        public const string DWJSTK = "YW-DWJS-TK";
        /// <summary>
        /// Despite the DWJS name, the value has no DWJS segment. It equals YYXM_JS_ZDY, the general
        /// custom-payment code, so unit settlement and front-desk settlement resolve to one custom
        /// code.
        /// </summary>
        public const string DWJSZDY = "YW-JS-ZDY";

        /// <summary>
        /// Display texts for the five advance-receipt methods, declared in the same order as the
        /// DWYSK codes: cash, bank card, cheque and two online channels. Only that order and the
        /// shared name stem tie a label to its code.
        /// </summary>
        public const string DWXJYSK = "现金预收款";  //协议单位预收款单-
        public const string DWYHKYSK = "银行卡预收款";
        public const string DWZPYSK = "支票预收款";
        public const string DWAlIPAYYSK ="支付宝预收款";
        public const string DWWXINPAYYSK = "微信预收款";

        /// <summary>
        /// Detail texts put the category first and the method after a hyphen, as in 预收款-现金. The
        /// labels just above put the method first, as in 现金预收款, so the two sets are distinct
        /// strings even for the same method.
        /// </summary>
        public const string DWYSKXJ_DETAIL = "预收款-现金";  //协议单位预收款单-
        public const string DWYSKYHK_DETAIL = "预收款-银行卡";
        public const string DWYSKZP_DETAIL = "预收款-支票";
        public const string DWYSKAli_DETAIL = "预收款-支付宝";
        public const string DWYSKWXin_DETAIL = "预收款-微信";
        public const string JSGZZJ_DETAIL = "中介挂账";
        public const string JSGZDW_DETAIL = "单位挂账";

        /// <summary>
        /// Unit settlement detail texts share the prefix 单位结算-, but DWJSFY_DETAIL does not. A
        /// prefix test on 单位结算- therefore skips DWJSFY_DETAIL and does match OTAJSFY_DETAIL below.
        /// </summary>
        public const string DWJSXJ_DETAIL = "单位结算-现金";
        public const string DWJSZDY_DETAIL = "单位结算-自定义";
        public const string DWJSYHK_DETAIL = "单位结算-银行卡";
        public const string DWJSMD_DETAIL = "单位结算-免单";
        public const string DWJSZP_DETAIL = "单位结算-支票";
        public const string DWJSYSK_DETAIL = "单位结算-预收款";
        public const string DWJSFY_DETAIL = "中介返佣";
        public const string DWJSHYK_DETAIL = "单位结算-会员卡";

        /// <summary>
        /// Agent settlement detail texts start with 中介结算-. Matching on that prefix groups these
        /// four, but not the commission text that follows.
        /// </summary>
        public const string OTAJSXJ_DETAIL = "中介结算-现金";
        public const string OTAJSYHK_DETAIL = "中介结算-银行卡";
        public const string OTAJSMD_DETAIL = "中介结算-免单";
        public const string OTAJSZP_DETAIL = "中介结算-支票";
        /// <summary>
        /// The text begins with 单位结算-, not 中介结算-. Matching on the text groups it with the unit
        /// settlement details, even though the field name starts with OTA.
        /// </summary>
        public const string OTAJSFY_DETAIL = "单位结算-佣金";//单位下的返佣


        //业务类型
        public const string KRGL = "客人管理";
        /// <summary>
        /// These labels are not unique keys: LSDW holds 协议单位, the same text as RZSCFL2, and LSYD
        /// holds 中央预订, the same text as YDZY further down.
        /// </summary>
        public const string BBGL = "报表中心";
        public const string LSDW = "协议单位";
        public const string LSYD = "中央预订";
        public const string LSKR = "客人档案";
        public const string LSBB = "集团报表";
        /// <summary>
        /// In these document type codes, each value repeats the part of its name after DJ_. They
        /// are consts, so a switch can use them as case labels, and a changed value reaches callers
        /// only when they recompile.
        /// </summary>
        public const string DJ_HFD = "HFD";
        public const string DJ_HYCZD = "HYCZD";
        public const string DJ_HYDJD = "HYDJD";
        public const string DJ_JFDHLPD = "JFDHLPD";
        public const string DJ_RZD = "RZD";
        public const string DJ_CKD = "CKD";
        public const string DJ_TEAMRZD = "TEAMRZD";
        public const string DJ_LFRZD = "LFRZD";
        public const string DJ_YJD = "YJD";
        public const string DJ_YDJD = "YDJD";
        public const string DJ_MXZD = "MXZD";
        public const string DJ_HZZD = "HZZD";
        public const string DJ_ZHZD = "ZHZD"; 
        public const string DJ_TEAMZHZD = "TEAMZHZD";
        public const string DJ_DWYSKD = "DWYSKD";
        public const string DJ_ZJYSKD = "ZJYSKD";
        public const string DJ_DWSKD = "DWSKD";
        public const string DJ_ZJSKD = "ZJSKD";
        public const string DJ_DWTKD = "DWTKD";
        public const string DJ_ZJTKD = "ZJTKD";
        public const string DJ_DWJZD = "DWJZD";
        public const string DJ_ZJJZD = "ZJJZD";
        public const string DJ_YDD = "YDD";
        /// <summary>
        /// The value drops the underscore from the name, YDDLS rather than YDD_LS. It is also
        /// longer than DJ_YDD, so an equality test on YDD does not match it.
        /// </summary>
        public const string DJ_YDD_LS = "YDDLS";
        public const string DJ_RKD = "RKD";
        public const string DJ_TEAMMXZD = "TEAMMXZD";
        public const string DJ_TEAMHZZD = "TEAMHZZD";
        /// <summary>
        /// DJ_WPLQD holds WPLQD, while the separate field named WPLQD further down holds
        /// GuestGoodsReceiveDoc. The similar names hide two different values, so pick the field
        /// whose text the caller compares against.
        /// </summary>
        public const string DJ_WPLQD = "WPLQD";
        /// <summary>
        /// 全部订单:去掉已结账订单及特殊状态订单
        /// </summary>
        public const string AllOrderName = "全部订单";
        /// <summary>
        /// 团队总账务
        /// </summary>
        public const string TeamAccountName = "团队总账务";
        /// <summary>
        /// 账务日志 时间格式
        /// </summary>
        public const string DateTimeFormatString_yyyy_MM_dd_HH_mm = "yyyy-MM-dd HH:mm";
        /// <summary>
        /// Each room inspection state holds a value equal to its own name. Being const, they can be
        /// switch case labels, unlike the static string fields later in the class.
        /// </summary>
        public const string ROOM_CHK_WAIT_STATE = "ROOM_CHK_WAIT_STATE";  //脏房待查
        public const string ROOM_CHKING_STATE = "ROOM_CHKING_STATE";       //查房中
        public const string ROOM_CHK_OK = "ROOM_CHK_OK";              //查房完成
        /// <summary>
        /// 票据号类型
        /// </summary>
        public const string INVOICE_TYPE_FZZ = "临客账务";

        /// <summary>
        /// INVOICE_TYPE_HYCZ holds the same text as HYCZ and PROJECTHYCZ below. INVOICE_TYPE_DWJS
        /// equals the 单位结算 prefix of the unit settlement details. Equal strings can therefore come
        /// from several fields.
        /// </summary>
        public const string INVOICE_TYPE_ZZ = "客人账务";

        public const string INVOICE_TYPE_HYCZ = "会员充值";
        public const string INVOICE_TYPE_DWJS = "单位结算"; 
        /// <summary>
        /// 默认换班时间：12点开始交班,8小时接班分钟数 
        /// </summary>
        public const int TimeSpanHour = 0;//交班时间 段
        /// <summary>
        /// Read as hours, minutes and seconds, the three values give a span of 0 h 8 min 0 s, which
        /// is 480 seconds. Being const, a change reaches callers only after they are recompiled.
        /// </summary>
        public const int TimeSpanMin = 8;
        public const int TimeSpanSec = 0;

        /// <summary>
        /// 订单状态
        /// </summary>
        public const string YD_XZ = "YD-XZ";
        /// <summary>
        /// Order status codes carry the prefix YD- with a hyphen and are compared as exact text, so
        /// the hyphen is part of each code.
        /// </summary>
        public const string YD_HF = "YD-HF";
        public const string YD_FJ = "YD-FJ";
        public const string YD_LF = "YD-LF";
        public const string YD_TD = "YD-TD";
        public const string YD_LXF = "YD-LXF";
        public const string YD_BZ = "YD-BZ";
        public const string YD_KR = "YD-KR";
        public const string YD_DDSS = "YD-DDSS";
        /// <summary>
        /// This value uses an underscore, YD_QXJF. A StartsWith("YD-") test covers the other order
        /// status codes but not this one.
        /// </summary>
        public const string YD_QXJF = "YD_QXJF"; 
        //职责
        public const string YD_JGM = "YD-JGM"; 

        /// <summary>
        ///价格码 
        /// </summary>
        public const int MEMBERPRICESETTING = 1;//会员卡价格码

        /// <summary>
        /// With MEMBERPRICESETTING above and MEDIPRICESETTING below, the three price-code kinds are
        /// the distinct consts 1, 2 and 3. A value such as 0 or 4 matches none of them, so callers
        /// handle it themselves.
        /// </summary>
        public const int UNITPRICESETTING = 2;//协议单位价格码

        public const int MEDIPRICESETTING = 3;//中介价格码

        /// <summary>
        /// 团队住店状态
        /// </summary>
        public const string INTEAM = "在住";
        /// <summary>
        /// ALLTEAM holds 全部, the same text as Ordertype7, GoodsType3, QBU, Orderdate7, Bookdate4,
        /// Audi1 and SettleState1. The text 全部 alone does not show which filter set it came from.
        /// </summary>
        public const string OUTTEAM = "离店";
        public const string ALLTEAM = "全部"; 

        /// <summary>
        /// 自定义
        /// </summary>
        public const string CUSTOM = "自定义";
        /// <summary>
        /// These three record IDs are compared as whole strings. They differ only in their last
        /// character, so a prefix or length check cannot tell them apart.
        /// </summary>
        public const string FRONTTDESK = "YYD171220000000010003"; //帐供系统参数前台对应ID
        public const string GUESTROOM = "YYD171220000000010002"; //帐供系统参数客房对应ID
        public const string FRONTTDESKANDGUESTROOM = "YYD171220000000010001"; //帐供系统参数前台和客房对应ID

        /// <summary>
        /// 物品领取单
        /// </summary>
        public const string WPLQD = "GuestGoodsReceiveDoc";

        /// <summary>
        /// 结算类型
        /// </summary>
        public const string TFDDSK = "退房订单收款";
        /// <summary>
        /// HYCZ holds 会员充值, the same text as INVOICE_TYPE_HYCZ and PROJECTHYCZ. DWYSK here is a
        /// text label, not part of the YW-DWYSK- code family at the top of the class.
        /// </summary>
        public const string FZZKDDSK = "非在住客订单收款";
        public const string ZZDDSK = "在住订单收款";
        public const string ZZDDSYJ = "在住订单收押金";
        public const string LSDDFJZSK = "历史订单反结账收款";
        public const string LSDDZJZSK = "历史订单走结收款";
        public const string YDDDSDJ = "预订订单收订金";
        public const string YDDDNoshowSK = "预订订单Noshow收款";
        public const string HYCZ = "会员充值";
        public const string DWYSK = "单位预收款";
        public const string ZJYSK = "中介预收款";

        /// <summary>
        /// 账套结账类型
        /// </summary>
        public const string DWZTSK = "单位帐套收款";
        /// <summary>
        /// Account-set settlement labels, separate texts from the unit and agent advance-receipt
        /// labels DWYSK and ZJYSK just above.
        /// </summary>
        public const string ZJZTSK = "中介帐套收款";
        //辅助账务

        public const string HY_HYKRZKZ = "HY_HYKRZKZ";//会员入住折扣参数

        /// <summary>
        /// Each of these parameter keys repeats its field name exactly, including the CS_ prefix
        /// and underscore. Whatever stores these parameters must use the same text.
        /// </summary>
        public const string CS_KQCSGN = "CS_KQCSGN";//开启测试功能快捷操作（切换酒店、切换日志、数据初始化、数据快捷查询）
        public const string CS_YSSYCSLJS = "CS_YSSYCSLJS";//预授权使用测试流水号(true/false)
        public const string CS_CSSJJQD = "CS_CSSJJQD";//测试数据集群大小（用于灌入测试数据）
        public const string CS_TQRZSJSS = "CS_TQRZSJSS";//提前入住时间(任意时间)
        public const string CS_YSZDXSSC = "CS_YSZDXSSC";//预离自动续时时长

        /// <summary>
        /// 储值卡支付
        /// </summary>
        public const string ZCQJG = "C_ZCQJG";

        /// <summary>
        /// 预订支付限制
        /// </summary>
        public const string YDZFBRZ = "C_YDZFBRZ"; 

        /// <summary>
        /// 单据审核
        /// </summary>
        public const int Import = 2;  //导入
        /// <summary>
        /// Import, Normal and Common are 2, 1 and 0, and Audited and Unaudited reuse 1 and 0. An
        /// int alone cannot show which group it belongs to, and Normal and Audited cannot both be
        /// case labels in one switch, because duplicate labels do not compile.
        /// </summary>
        public const int Normal = 1;  //正常
        /// <summary>
        /// Inside this class, the simple name Common resolves to this int field rather than the
        /// enclosing namespace Common. Code placed here that needs the namespace must write
        /// global::Common.
        /// </summary>
        public const int Common = 0;  //普通
        /// <summary>
        /// Audited equals Normal and Unaudited equals Common in value, so comparisons by number
        /// treat each pair as the same.
        /// </summary>
        public const int Audited = 1; //已审核
        public const int Unaudited = 0; //未审核
        //后台设置模块
        public const string HTPZ00XNFX = "HTPZ00XNFX";//系统与模块 虚拟房房态-权限管理
        //其他
        /// <summary>
        /// 房务管理-房客管理-房间维修-权限key
        /// </summary>
        public const string FWKRBM = "FW-KRBM";
        //系统更新，自动取消 200年等特殊状态订单
        public const string FTZTDX= "QT-FTZTDX";
        /// <summary>
        /// 财务往来账sql名称
        /// </summary>
        public const string ZDJYS = "CW-ZDJYS"; 
      
        /// <summary>
        /// Public and empty, so new Constants() compiles, but an instance holds nothing. The static
        /// fields that follow, such as IsChangingHotel, IsBarmanager, PageIndex and Pagesize, are
        /// process-wide and writable: a value one screen sets is what every later reader sees. With
        /// one-based paging, PageIndex 3 and Pagesize 20 cover records 41 to 60, starting at (3 −
        /// 1) × 20 + 1.
        /// </summary>
        public Constants()
        {
        }

        /// <summary>
        /// 页面会否切换
        /// </summary>
        public static bool IsChangingHotel = false;

        /// <summary>
        /// 前台，后台
        /// </summary>
        public static bool IsBarmanager = false;

        /// <summary>
        /// 当前页
        /// </summary>
        public static int PageIndex = 1;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public static int Pagesize = 20;

        /// <summary>
        /// File Name
        /// </summary>
        public static string WebServiceConfigName = "WebService.properties";
        /// <summary>
        /// Configuration file names are given without a folder, so they resolve against whatever
        /// base path the reading code joins them to. The B variant names a second, separate file,
        /// not another name for WebService.properties.
        /// </summary>
        public static string WebServiceConfigNameB = "WebServiceB.properties";
        public static string LocalSettingConfigName = "LocalSetting.properties";

        public static string OEMSettingsName = "OEMSettings.properties";

        public static string WulianSettingsName = "WulianSettings.properties";

        public static string CustomizedConfigName = "CustomizedConfig.properties";

        public static string InterfaceConfigName = "Interface.properties";

        /// <summary>
        /// The field name is spelled EROOR30 and must be referenced that way. Its room-occupied
        /// text differs from ERROR50 and RZTSOCOD, which are separate fields with their own
        /// wording.
        /// </summary>
        public static string EROOR30 = "已经住人";
        /// <summary>
        /// A static int rather than a const, so it can be changed at run time. The code gives no
        /// unit beyond the trailing comment.
        /// </summary>
        public static int ClearTime = 1; //  密码锁清卡超时通信时间


        /// <summary>
        /// ERR:1 and ERR:2 differ only in their last character, so callers matching them must
        /// compare the whole string.
        /// </summary>
        public static string ERROR_NO1= "ERR:1";
        public static string ERROR_NO2 = "ERR:2";
        /// <summary>
        /// 酒店流水号
        /// </summary>
        public static string HLS = "HLS";
        /// <summary>
        /// 酒店基础
        /// </summary>
        public static string HJD = "HJD";

        /// <summary>
        /// Like HLS and HJD above, each of these values repeats its field name exactly.
        /// </summary>
        public static string HBM = "HBM";
        public static string HJS = "HJS";
        public static string HQX = "HQX";

        /// <summary>
        /// 价格码
        /// </summary>
        public static string MEDI = "MEDI";

        /// <summary>
        /// MEDI and UNIT are short text keys, unrelated in type to the int price-code kinds
        /// MEDIPRICESETTING (3) and UNITPRICESETTING (2).
        /// </summary>
        public static string UNIT = "UNIT";

        /// <summary>
        /// 流水号
        /// </summary>
        public static string LSH = "LSH";

        /// <summary>
        /// 押金
        /// </summary>
        public static string YJ = "YJ";

        public static string DJ = "DJ";

        public static string UKR = "UKR";

        public static string RLD = "RLD";

        public static string ZT = "ZT";

        public static string WCK = "WCK";

        /// <summary>
        /// 房态类型
        /// </summary>
        public static string WGYS = "WGYS";
        /// <summary>
        /// Each room-state type key's value is its field name and begins with W. A test on the
        /// first letter therefore cannot separate them from WCK above.
        /// </summary>
        public static string WFL = "WFL";
        public static string WHP = "WHP";
        public static string WPD = "WPD";
        public static string WDP = "WDP";
        public static string WRKD = "WRKD";
        public static string WCKD = "WCKD";
        public static string WDW = "WDW";
        public static string WZW = "WZW";

        /// <summary>
        /// 组合房名称
        /// </summary>
        public static string ZHH = "ZHH";
        /// <summary>
        /// 房间类型
        /// </summary>
        public static string RFJ = "RFJ";
        /// <summary>
        /// 房间楼栋或单元
        /// </summary>
        public static string RFX = "RFX";
        /// <summary>
        /// 房间楼层
        /// </summary>
        public static string HZW = "HZW";

        /// <summary>
        /// 后台会员类型
        /// </summary>
        public static string UHYLX = "UHYLX";

        /// <summary>
        /// 积分方式
        /// </summary>
        public static string UZFFS = "UZFFS";

        /// <summary>
        /// 积分封顶规则
        /// </summary>
        public static string MJFGZ = "MJFGZ";

        /// <summary>
        /// 礼品
        /// </summary>
        public static string UZLWP = "UZLWP";

        /// <summary>
        /// 会员打赌规则
        /// </summary>
        public static string HZDF = "HZDF";

        /// <summary>
        /// 钟点房
        /// </summary>
        public static string HSTAND = "HSTAND";

        /// <summary>
        /// 酒店设施
        /// </summary>
        public static string HTSF = "HTSF";

        /// <summary>
        /// 市别、客源
        /// </summary>
        public static string YWBZXX = "YWBZXX";

        /// <summary>
        /// 订单规则
        /// </summary>
        public static string DDGX = "DDGX";

        public static string UGUEST = "UGUEST";

        /// <summary>
        /// yd
        /// </summary>
        public static string YD = "YD";

        public static string YDPF = "YDPF";

        public static string UDDH = "UDDH";

        public static string HYA = "HYA";

        /// <summary>
        /// 注册状态
        /// </summary>
        public static string ERROR0 = "失败";

        /// <summary>
        /// The numbers in these registration message names are not their order or their value.
        /// ERROR13 is declared before ERROR12, and each value is the message text itself.
        /// </summary>
        public static string ERROR1 = "注册码过期，请联系软件供应商！";

        public static string ERROR10 = "注册码非法，请联系软件供应商！";

        public static string ERROR11 = "试用过期，请联系软件供应商！";

        /// <summary>
        /// Ends with a full-width colon, so any text appended to it follows the colon directly.
        /// </summary>
        public static string ERROR13 = "试用期三个月，到期日为：";

        public static string ERROR12 = "注册码无效，请联系软件供应商！";

        public static string ERROR14 = "站点数已达上限！";

        public static string ERROR8 = "该数据已关联不能删除";

        /// <summary>
        /// 通用提示信息
        /// </summary>
        public static string ERROR9 = "该数据已存在";

        public static string SUCCESS = "成功";

        /// <summary>
        /// ERROR2 (已存在) is a substring of ERROR9 (该数据已存在), so a Contains check for ERROR2 also
        /// matches ERROR9. ERROR0 holds 失败, the same text as SMSF.
        /// </summary>
        public static string ERROR2 = "已存在";

        public static string ERROR3 = "不存在";

        public static string ERROR5 = "余额不足";

        public static string ERROR6 = "库存不足";

        public static string ERROR20 = "系统默认数据不允许删除";

        public static string ERROR50 = "该房间已入住";

        public static string ERROR7 = "可用金额不足";

        /// <summary>
        /// A fixed fallback message for unexpected errors. It holds no exception detail, so any
        /// detail must be added by the caller.
        /// </summary>
        public static string EXCEPTION = "程序发生异常错误,请重试或联系软件开发商";

        public static string VUSERID = "用户名被禁用或不存在！";

        /// <summary>
        /// Two numbered causes are packed into one line of text, separated by a full-width
        /// semicolon.
        /// </summary>
        public static string SETLINK = "设置连接不成功！1、服务端未启动；2、IP或端口错误";

                             
        /// <summary>
        /// 钟点房设置提示
        /// </summary>
        public static string ADDZDFSTARTHOURNOTNULL = "起始时间（时）不能为空";

        /// <summary>
        /// The hour-room setting prompts give one text per empty field (start hour, start minute,
        /// end hour, end minute), followed by shared name and duration prompts.
        /// </summary>
        public static string ADDZDFSTARTMINNOTNULL = "起始时间（分）不能为空";

        public static string ADDZDFENDHOURNOTNULL = "结束时间（时）不能为空";

        public static string ADDZDFENDMINNOTNULL = "结束时间（分）不能为空";

        public static string NAMENOTNULL = "名称不能为空";

        public static string TIMELENGTHERROR = "时长输入错误";

        public static string ISEXISTROOMTYPE = "该房型已设置价格";

        public static string TOOLTIPTITLE = "提示";

        public static string TOOLTIPDEL = "确定删除当前选中项?";

        /// <summary>
        /// Contains a \n escape, so the text shows as two lines: the in-use notice, then the
        /// disable question.
        /// </summary>
        public static string TOOLTIPDELUSER = "当前选中项已被使用,不能被删除!\n确定禁用当前选中项?";

        /// <summary>
        /// Waiting messages, shown as given with a trailing run of full stops and no placeholder
        /// for a count or percentage.
        /// </summary>
        public static string TOOLTIPSLEEP = "亲，拼命加载数据中，请稍候......";

        public static string TOOLEXPORTALL = "亲，数据导出中，请稍候......";

        public static string HOUR = "每小时";

        public static string HALFDAY = "半日租";

        public static string OVEROUTTIME = "超过退房时间";

        public static string FIXEDTIME = "固定时间";

        public static string TIMECOMPARE = "收半日房费时长大于全日房费时长";

        public static string SElECTWWAREHOUSE = "请选择调出仓库";

        public static string HOURNOTNULL = "按小时加收金额不能为空";

        public static string ISEXISTGOOD = "该商品不存在或为零库存销售状态";

        public static string CHECKINAFTER = "入住后";


        /// <summary>
        /// 房态缩写
        /// </summary>
        public static string VC = "VC";

        public static string VD = "VD";

        public static string OC = "OC";

        public static string OD = "OD";

        public static string OS = "OS";

        public static string OO = "OO";

        public static string YL = "YL";

        /// <summary>
        /// 入住标志类型
        /// </summary>
        public static string RZBZLX1 = "正常入住";

        /// <summary>
        /// Check-in kind labels. Stored comparisons depend on these values, not on the field names,
        /// so renaming a field leaves matching unchanged but editing a value does not.
        /// </summary>
        public static string RZBZLX2 = "钟点房";

        public static string RZBZLX3 = "特殊入住";

        public static string RZBZLX4 = "免费房";

        /// <summary>
        /// The source labels repeat texts held elsewhere: RZSCFL1 equals HY and KYHY, RZSCFL2
        /// equals LSDW, RZSCFL3 equals KYZJ, and RZSCFL4 equals SK and KYSK.
        /// </summary>
        public static string RZSCFL1 = "会员";

        public static string RZSCFL2 = "协议单位";

        public static string RZSCFL3 = "中介";

        public static string RZSCFL4 = "散客";


        /// <summary>
        /// 房态标识
        /// </summary>
        public static string FTBZ1 = "团队";

        /// <summary>
        /// The number in each room marker name is not its position: FTBZ14 is declared between
        /// FTBZ5 and FTBZ6. FTBZ4, FTBZ5 and FTBZ14 hold the same texts as XBN, XBV and XBWZ.
        /// </summary>
        public static string FTBZ2 = "联房";

        public static string FTBZ3 = "多人入住";

        public static string FTBZ4 = "男";

        public static string FTBZ5 = "女";

        public static string FTBZ14 = "未知";

        public static string FTBZ6 = "维修房";

        public static string FTBZ7 = "锁房";

        public static string FTBZ8 = "脏房";

        public static string FTBZ10 = "空房";

        public static string FTBZ11 = "预定房";

        public static string FTBZ12 = "在住脏房";

        public static string FTBZ13 = "在住干净房";

        /// <summary>
        /// 是与否
        /// </summary>
        public static string TRUE = "是";

        /// <summary>
        /// TRUE and FALSE hold the Chinese words for yes and no, not bool values. Comparing TRUE to
        /// true.ToString(), which gives True, yields false.
        /// </summary>
        public static string FALSE = "否";

        /// <summary>
        /// 押金状态
        /// </summary>
        public static string YEZT1 = "充足";

        /// <summary>
        /// The three deposit states are worded from sufficient to below warning to in arrears. No
        /// threshold is set here; the texts are labels only.
        /// </summary>
        public static string YEZT2 = "低于警告值";

        public static string YEZT3 = "欠费";

        /// <summary>
        /// 支付方法
        /// </summary>
        public static string ZFFS_XJ = "ZFFS-XJ";

        /// <summary>
        /// ZFFS_XJ, ZFFS_YHK, ZFFS_HYK, ZFFS_YSQ and ZFFS_QT hold the same texts as Paymethod2,
        /// Paymethod3, Paymethod4, Paymethod5 and Paymethod1. Either field compares equal to the
        /// stored code, but each must be edited separately.
        /// </summary>
        public static string ZFFS_YHK = "ZFFS-YHK";

        public static string ZFFS_AliPay = "ZFFS-AliPay";

        public static string ZFFS_WXinPay = "ZFFS-WXinPay";

        public static string ZFFS_AliCreditIn = "ZFFS-AliCreditIn";

        public static string ZFFS_HYK = "ZFFS-HYK";

        public static string ZFFS_YSQ = "ZFFS-YSQ";

        public static string ZFFS_QT = "ZFFS-QT";

        /// <summary>
        /// 业务项目
        /// </summary>
        public static string YW = "YW";

        /// <summary>
        /// Business-item codes under YW-JS- are hyphen-separated segments compared as whole
        /// strings. The segment after YW-JS- groups an item into a family such as SK, TK, YJ or GZ.
        /// </summary>
        public static string YYXM_JS_ZP = "YW-JS-ZP";//支票

        public static string YYXM_JS_DJJ = "YW-JS-DJJ"; //代金卷

        public static string YYXM_JS_FQ = "YW-JS-FQ"; //返现

        /// <summary>
        /// Although declared among cheque and voucher items, this code sits under YW-JS-SK-.
        /// StartsWith(YYXM_JS_SK) therefore counts it among receipt codes, as it does YWCZHYSJSK
        /// (YW-JS-SK-HYKSJ).
        /// </summary>
        public static string YYXM_JS_JFZF = "YW-JS-SK-JFZF"; //积分支付

        //结算挂账
        public static string YYXM_JS_GZ_ZJ = "YW-JS-GZ-ZJ";

        /// <summary>
        /// The first two charge codes equal the consts JSGZZJ and JSGZDW. All six start with
        /// YYXM_JS_GZ (YW-JS-GZ), so one prefix test on that value covers them.
        /// </summary>
        public static string YYXM_JS_GZ_DW = "YW-JS-GZ-DW";

        public static string YYXM_JS_GZ_GRR = "YW-JS-GZ-GRR";

        public static string YYXM_JS_GZ_GRC = "YW-JS-GZ-GRC";

        public static string YYXM_JS_GZ_GFR = "YW-JS-GZ-GFR";

        public static string YYXM_JS_GZ_GFC = "YW-JS-GZ-GFC";

        /// <summary>
        /// YW-JS-MD sits directly under YW-JS-, outside the SK, TK, YJ and GZ families, so prefix
        /// tests on those family codes leave it out.
        /// </summary>
        public static string YYXM_JS_MD = "YW-JS-MD"; //免单

        /// <summary>
        /// 单据类型-结算业务编码
        /// </summary>
        public static string YYXM_JS_TK_XJ = "YW-JS-TK-XJ"; //现金

        /// <summary>
        /// Refund codes under YW-JS-TK-. Among the YW-JS- refund codes, the online ones appear only
        /// as the const YW_JS_TK_* fields below, with the suffixes WeChatPay and AliPay.
        /// </summary>
        public static string YYXM_JS_TK_YHK = "YW-JS-TK-YHK";


        /// <summary>
        /// Online receipt codes end in AliPay and WXinPay, matching the const YW_JS_SK_* fields.
        /// The refund consts use WeChatPay instead, so receipt and refund suffixes differ.
        /// </summary>
        public static string YYXM_JS_SK_XJ = "YW-JS-SK-XJ"; //现金

        public static string YYXM_JS_SK_YHK = "YW-JS-SK-YHK";

        public static string YYXM_JS_SK_AliPay = "YW-JS-SK-AliPay";

        /// <summary>
        /// AliCreditIn appears twice as different codes: here under YW-JS-SK-, and as
        /// ZFFS_AliCreditIn under ZFFS-.
        /// </summary>
        public static string YYXM_JS_SK_AliCreditIn = "YW-JS-SK-AliCreditIn";

        public static string YYXM_JS_SK_WXinPay = "YW-JS-SK-WXinPay";

        public static string YYXM_JS_SK_HYK = "YW-JS-SK-HYK";

        /// <summary>
        /// 押金
        /// </summary>
        public static string YYXM_JS_YJ_XJ = "YW-JS-YJ-XJ"; //现金

        /// <summary>
        /// These deposit codes all start with YYXM_JS_YJ (YW-JS-YJ). A StartsWith test on that
        /// value also picks up the pre-authorisation codes AliYSQ and WxYSQ that follow.
        /// </summary>
        public static string YYXM_JS_YJ_YHK = "YW-JS-YJ-YHK";

        public static string YYXM_JS_YJ_HYDB = "YW-JS-YJ-HYDB";

        public static string YYXM_JS_YJ_YSQ = "YW-JS-YJ-YSQ";

        /// <summary>
        /// 预授权
        /// </summary>
        public static string YYXM_JS_YJ_AliYSQ = "YW-JS-YJ-AliYSQ";

        public static string YYXM_JS_YJ_AliPay = "YW-JS-YJ-AliPay";

        public static string YYXM_JS_YJ_WXinPay = "YW-JS-YJ-WXinPay";

        /// <summary>
        /// The value ends in WxYSQ, not WxAuth. Stored data and comparisons use the value, not the
        /// field name.
        /// </summary>
        public static string YYXM_JS_YJ_WxAuth = "YW-JS-YJ-WxYSQ";

        // 按调用方补写：BillPrintVisibilityConverter 在 switch 里按这些编码判断，须为常量；编码同上面的 YYXM_JS_* 与各模块所用
        public const string YW_JS_YJ_XJ = "YW-JS-YJ-XJ";
        /// <summary>
        /// Each const here holds the same text as a static field, for example YW_JS_YJ_XJ equals
        /// YYXM_JS_YJ_XJ. A const is copied into each calling assembly at its compile time, so
        /// changing one needs those callers rebuilt and the matching static field edited too, or
        /// the two drift apart.
        /// </summary>
        public const string YW_JS_YJ_YHK = "YW-JS-YJ-YHK";
        public const string YW_JS_YJ_WXinPay = "YW-JS-YJ-WXinPay";
        public const string YW_JS_YJ_AliPay = "YW-JS-YJ-AliPay";
        public const string YW_JS_SK_WXinPay = "YW-JS-SK-WXinPay";
        public const string YW_JS_SK_AliPay = "YW-JS-SK-AliPay";
        /// <summary>
        /// The refund consts use WeChatPay, while the receipt and deposit consts above use WXinPay.
        /// A case label for one suffix never matches a code with the other.
        /// </summary>
        public const string YW_JS_TK_WeChatPay = "YW-JS-TK-WeChatPay";
        public const string YW_JS_TK_AliPay = "YW-JS-TK-AliPay";

        /// <summary>
        /// 收入分类
        /// </summary>
        public static string YYXM_SR_FF_QRZ = "YW-SR-FF-QRZ";

        /// <summary>
        /// YYXM_SR_FF below (YW-SR-FF) is a prefix of all five room-fee income codes, so StartsWith
        /// on it groups them. An exact match is needed to tell FF-ZD from FF-FFZK.
        /// </summary>
        public static string YYXM_SR_FF_BRZ = "YW-SR-FF-BRZ";

        public static string YYXM_SR_FF_ZD = "YW-SR-FF-ZD";

        public static string YYXM_SR_FF_FFZK = "YW-SR-FF-FFZK";

        public static string YYXM_SR_FF_JCF = "YW-SR-FF-JCF";

        /// <summary>
        /// Same text as the const DWJSZDY, so unit settlement and front-desk settlement share one
        /// custom-payment code.
        /// </summary>
        public static string YYXM_JS_ZDY = "YW-JS-ZDY"; //自定义支付方式

        /// <summary>
        /// 收入分类
        /// </summary>
        public static string YYXM_SR_FF = "YW-SR-FF";

        /// <summary>
        /// YW-SR-XF prefixes the seven consumption codes that follow but none of the YW-SR-FF
        /// codes, so StartsWith keeps the two income groups apart.
        /// </summary>
        public static string YYXM_SR_XF = "YW-SR-XF";

        /// <summary>
        /// 交易类型
        /// </summary>
        public static string YYXM_JS_YJ = "YW-JS-YJ"; //押金

        /// <summary>
        /// These are the family prefixes for deposits, receipts, refunds and charges. YW-JS-SK also
        /// prefixes YW-JS-SK-JFZF and YW-JS-SK-HYKSJ. None of the four prefixes YW-JS-MD, YW-JS-ZP,
        /// YW-JS-DJJ, YW-JS-FQ or YW-JS-ZDY.
        /// </summary>
        public static string YYXM_JS_SK = "YW-JS-SK"; //收款结算

        public static string YYXM_JS_TK = "YW-JS-TK"; //退款

        public static string YYXM_JS_GZ = "YW-JS-GZ"; //结算挂账

        /// <summary>
        /// Each consumption sub-code is YW-SR-XF- plus a short suffix compared as exact text. The
        /// trailing comments describe the items, but only the suffix is matched.
        /// </summary>
        public static string YYXM_SR_XF_KFB = "YW-SR-XF-KFB"; //客房吧

        public static string YYXM_SR_XF_PC = "YW-SR-XF-PC"; //商品消费-泡菜

        public static string YYXM_SR_XF_HY = "YW-SR-XF-HY"; //快递消费-虎眼

        public static string YYXM_SR_XF_DH = "YW-SR-XF-DH";//对话消费-酒水

        public static string YYXM_SR_XF_CY = "YW-SR-XF-CY"; //餐饮消费

        public static string YYXM_SR_XF_KL = "YW-SR-XF-KL"; //KTV卡拉OK

        public static string YYXM_SR_XF_QT = "YW-SR-XF-QT"; //其他收入

        /// <summary>
        /// Purchasing document labels. BSTK holds the plain text 退款, not the YW-JS-TK refund code.
        /// </summary>
        public static string BSCG = "采购";

        public static string BSTH = "退货";

        public static string BSFK = "付款";

        public static string BSTK = "退款";

        public static string ZJ = "ZJ";

        /// <summary>
        /// 性别
        /// </summary>
        public static string XBWZ = "未知";

        /// <summary>
        /// The same three gender texts appear as FTBZ4, FTBZ5 and FTBZ14, so a value from either
        /// set compares equal.
        /// </summary>
        public static string XBN = "男";

        public static string XBV = "女";

        /// <summary>
        /// 客源类型
        /// </summary>
        public static string KYSK = "散客";

        /// <summary>
        /// These guest source labels repeat other fields: KYSK equals SK and RZSCFL4, KYHY equals
        /// HY and RZSCFL1, KYDW equals DW, and KYZJ equals RZSCFL3.
        /// </summary>
        public static string KYHY = "会员";

        public static string KYDW = "单位";

        public static string KYZJ = "中介";

        /// <summary>
        /// 业务编码信息
        /// </summary>
        public static string YWBZXX1 = "YW-ZJ";    //中介

        /// <summary>
        /// Two-segment codes under YW-. The field YW above holds the bare prefix, so StartsWith(YW)
        /// matches these and every other value here that begins with YW.
        /// </summary>
        public static string YWBZXX2 = "YW-CT";   //散客


        /// <summary>
        /// The nine FJFA fields hold nine distinct rate-plan texts, each ending in 房价. The text,
        /// not the field name, is what matches.
        /// </summary>
        public static string FJFASK = "散客房价";

        /// <summary>
        /// 会员房价
        /// </summary>
        public static string FJFAHY = "会员房价";

        /// <summary>
        /// 单位房价
        /// </summary>
        public static string FJFADW = "单位房价";

        /// <summary>
        /// 中介房价
        /// </summary>
        public static string FJFAZJ = "中介房价";

        /// <summary>
        /// 手工房价
        /// </summary>
        public static string FJFASGFJ = "手工房价";

        /// <summary>
        /// 活动房价
        /// </summary>
        public static string FJFAHDFJ = "活动房价";

        /// <summary>
        /// 钟点房价
        /// </summary>
        public static string FJFAZD = "钟点房价";

        /// <summary>
        /// 特殊房价
        /// </summary>
        public static string FJFATS = "特殊房价";

        /// <summary>
        /// 免费房价
        /// </summary>
        public static string FJFAMF = "免费房价";



        /// <summary>
        /// THJBBD holds 本地, the same text as the booking-source label YDBD further down.
        /// </summary>
        public static string THJBQN = "群内";

        public static string THJBSN = "市内";

        public static string THJBGN = "国内";

        public static string THJBBD = "本地";


        /// <summary>
        /// 客人入住管理 入住酒店提示信息
        /// </summary>
        public static string RZTSOCOD = "房间已有客人入住";

        /// <summary>
        /// 客人姓名不能为空
        /// </summary>
        public static string GUESTNAMENOTNULL = "请输入客人姓名";

        /// <summary>
        /// Guest form prompts, one text per required value, each worded as a request to enter it.
        /// </summary>
        public static string GUESTCERTIDNOTNULL = "请输入客人证件号";

        public static string NOTSUPPSTARND = "不支持当前入住标准";

        public static string STRSUPPSTARND = "标准不能为空";

        public static string MEMBERTYPENOTNULL = "会员类型不能为空";

        /// <summary>
        /// 积分规则
        /// </summary>
        public static string ActivityName = "请输入活动名称 ";

        /// <summary>
        /// Despite its name, MemberCardNo holds a duplicate-card message, not a card number.
        /// </summary>
        public static string MemberType = "请输入会员类型";

        public static string ExchangeType = "请选择兑换类型";

        public static string DateTimeNULL = "请选择日期";

        public static string PointNULL = "积分必须大于零";

        public static string MemberCardNo = "新卡号已存在，请重新输入";

        public static string PointType = "请选择积分方式";

        /// <summary>
        /// 赠送天数不能为空
        /// </summary>
        public static string DayMoney = "请输入天数或金额";


        /// <summary>
        /// 客源类型
        /// </summary>
        public static string BRSK = "步入散客";

        /// <summary>
        /// BRSK and bdyd hold the same text. SK, DW and HY repeat KYSK, KYDW and KYHY, so values
        /// from either set compare equal.
        /// </summary>
        public static string SK = "散客";

        public static string DW = "单位";

        public static string HY = "会员";

        public static string bdyd = "步入散客";

        /// <summary>
        /// 会员管理模块
        /// </summary>
        public static string HYGL = "会员管理";

        /// <summary>
        /// 结账状态
        /// </summary>
        public static string JZZT0 = "0";

        /// <summary>
        /// Settlement states are the strings 0 to 3, not ints. JZZT1 == "1" is true, but comparing
        /// with the int 1 needs a conversion first. The labels that follow are named by appending 1
        /// to these field names.
        /// </summary>
        public static string JZZT1 = "1";

        public static string JZZT2 = "2";

        public static string JZZT3 = "3";

        public static string JZZT01 = "走结";

        public static string JZZT11 = "未结";

        public static string JZZT21 = "反结";

        public static string JZZT31 = "已结";

        /// <summary>
        /// 入住状态
        /// </summary>
        public static string RZZT0 = "0";

        /// <summary>
        /// Stay states are also digit strings: RZZT0 to RZZT5, plus RZZTFZ with 6. The labels
        /// RZZT01 to RZZT51 are named by appending 1.
        /// </summary>
        public static string RZZT1 = "1";

        public static string RZZT2 = "2";

        public static string RZZT3 = "3";

        public static string RZZT4 = "4";

        /// <summary>
        /// 预离
        /// </summary>
        public static string RZZT5 = "5";

        public static string RZZTFZ = "6";

        public static string RZZT01 = "预订";

        public static string RZZT11 = "取消";

        public static string RZZT21 = "交预订金未到";

        /// <summary>
        /// RZZT31 holds 在住, the same text as INTEAM, and RZZT41 holds 离店, the same as OUTTEAM.
        /// </summary>
        public static string RZZT31 = "在住";

        public static string RZZT41 = "离店";

        public static string RZZT51 = "临客";

        /// <summary>
        /// 入住房间检查
        /// </summary>
        public static string OOTIP = "房间正在维修";

        /// <summary>
        /// VDTIP ends in a question, so it reads as a confirmation. OOTIP and OSTIP are plain
        /// statements.
        /// </summary>
        public static string OSTIP = "房间已锁房";

        public static string VDTIP = "房间未打扫,确定入住?";
        /// <summary>
        /// 打印提示语
        /// </summary>
        public static string YJDTIP = "是否打印押金单？";
        
        /// <summary>
        /// 打印提示语
        /// </summary>
        public static string RZDTIP = "是否打印入住单？";

        /// <summary>
        /// Each print prompt starts with 是否打印, the text ISTIP holds on its own, and ends with a
        /// full-width question mark. A StartsWith(ISTIP) test therefore matches all of them.
        /// </summary>
        public static string YDDTIP = "是否打印预订单？";

        public static string RKDTIP = "是否打印入库单？";

        public static string LFRZDTIP = "是否打印联房入住单？";

        public static string YDJDTIP = "是否打印预定金单？";

        public static string JFDHLPDTIP = "是否打印积分兑换礼品单？";

        public static string HYDJDTIP = "是否打印会员登记单？";

        public static string HYCZDTIP = "是否打印会员充值单？";

        public static string YSKDTIP = "是否打印预收款单？";

        public static string JZDTIP = "是否打印结账单？";

        public static string HFDTIP = "是否打印换房单？";

        public static string MXZDTIP = "是否打印明细账单？";

        public static string HZZDTIP = "是否打印汇总账单？";

        public static string ZHZDTIP = "是否打印综合账单？";

        public static string HPCKTIP = "是否打印货品出库账单？";

        /// <summary>
        /// 订单类型
        /// </summary>
        public static string Ordertype1 = "在住订单";

        /// <summary>
        /// The number suffixes are names, not positions: Ordertype7 (全部) is declared last, after
        /// Ordertype8 and Ordertype9.
        /// </summary>
        public static string Ordertype2 = "今日预离";

        public static string Ordertype3 = "今日到今日离";

        public static string Ordertype4 = "历史订单";

        public static string Ordertype5 = "临客订单";

        public static string Ordertype6 = "走结订单";

        public static string Ordertype8 = "线上信用住订单";

        public static string Ordertype9 = "线下信用住订单";

        public static string Ordertype7 = "全部";

        /// <summary>
        /// 房态预订类型
        /// </summary>
        public static string OrdertypeFJ = "反结订单";

        /// <summary>
        /// 营销活动
        /// </summary>
        public static string GoodsType3 = "全部";

        /// <summary>
        /// GoodsType3 (全部) is declared before GoodsType1 and GoodsType2. Code that builds a list
        /// from these must choose the order itself.
        /// </summary>
        public static string GoodsType1 = "贵重物品";

        public static string GoodsType2 = "遗留物品";

        /// <summary>
        /// 日期
        /// </summary>
        public static string QBU = "全部";

        /// <summary>
        /// Issue, recover and discard labels. QBU just above is yet another 全部 text.
        /// </summary>
        public static string FFANG = "发放";

        public static string HSHOU = "回收";

        public static string FEIQI = "废弃";

        /// <summary>
        /// Date-range numbering is by name: Orderdate13 to Orderdate21 are declared before
        /// Orderdate8 to Orderdate12. Orderdate1 (当天) and Orderdate16 (今天) are different texts.
        /// </summary>
        public static string Orderdate1 = "当天";

        public static string Orderdate2 = "昨天";

        public static string Orderdate3 = "最近三天";

        public static string Orderdate4 = "最近七天";

        public static string Orderdate5 = "本月";

        public static string Orderdate6 = "上月";

        public static string Orderdate7 = "全部";

        public static string Orderdate13 = "本周";

        public static string Orderdate14 = "下周";

        public static string Orderdate15 = "上周";

        public static string Orderdate16 = "今天";

        public static string Orderdate17 = "明天";

        public static string Orderdate18 = "后三天";

        public static string Orderdate19 = "后七天";

        public static string Orderdate20 = "下月";

        public static string Orderdate21 = "后天";

        public static string Orderdate8 = "三天";

        public static string Orderdate9 = "七天";

        public static string Orderdate10 = "十五天";

        public static string Orderdate11 = "三十天";

        public static string Orderdate12 = "九十天";

        /// <summary>
        /// 收款方式
        /// </summary>
        public static string Paymethod0 = "ZFFS-HYDB";//会员挂账

        /// <summary>
        /// Paymethod0 is ZFFS-HYDB, a different code from the member card code ZFFS-HYK held by
        /// Paymethod4. The two must not be treated as one payment method.
        /// </summary>
        public static string Paymethod1 = "ZFFS-QT";

        public static string Paymethod2 = "ZFFS-XJ";

        public static string Paymethod3 = "ZFFS-YHK";

        public static string Paymethod4 = "ZFFS-HYK";

        public static string Paymethod5 = "ZFFS-YSQ";

        /// <summary>
        /// ZFFS-Unit and ZFFS-Medi are mixed case, unlike the upper-case suffixes around them.
        /// Ordinal comparison treats ZFFS-UNIT as a different string.
        /// </summary>
        public static string Paymethod11 = "ZFFS-Unit";//单位挂账

        public static string Paymethod12 = "ZFFS-Medi";//中介挂账

        public static string Paymethod13 = "ZFFS-GRR";

        public static string Paymethod14 = "ZFFS-GRC";

        public static string Paymethod15 = "ZFFS-MD";

        public static string Paymethod16 = "ZFFS-ZP";

        public static string Paymethod17 = "ZFFS-DJQ";

        public static string Paymethod18 = "ZFFS-ZDY";
        
        public static string Paymethod19 = "ZFFS-FQ";

        /// <summary>
        /// Payment display names kept apart from the ZFFS- codes. Nothing in this class maps a code
        /// to its name.
        /// </summary>
        public static string ZFFS_XJ_Name = "现金";

        public static string ZFFS_YHK_Name = "银行卡";

        public static string ZFFS_HYK_Name = "会员卡";

        public static string ZFFS_WXin_Name = "微信";

        public static string ZFFS_Ali_Name = "支付宝";

        public static string ZFFS_YSQ_Name = "预授权";

        public static string ZFFS_QT_Name = "其他";


        /// <summary>
        /// OTa name
        /// </summary>
        public static string OTAName = "去哪儿";

        /// <summary>
        /// A code string in the OTA- style, while OTAName above is display text. The two are
        /// compared in different places and are not interchangeable.
        /// </summary>
        public static string OTAAcc = "OTA-QUNAR";

        /// <summary>
        /// Booking source labels that are not unique across the class: YDBD repeats THJBBD, and
        /// YDZY repeats LSYD.
        /// </summary>
        public static string YDBD = "本地";

        public static string YDWX = "微订房";

        public static string YDAL = "飞猪信用住";

        public static string YDQNEYF = "去哪儿预付";

        public static string YDQNEXF = "去哪儿现付";

        public static string YDYNYF = "艺龙预付";

        public static string YDYNXF = "艺龙现付";

        public static string YDXCYF = "携程预付";

        public static string YDXCXF = "携程现付";

        public static string YDXCSZ = "携程闪住";

        public static string YDGW = "官网";
        public static string YDZY = "中央预订";

        public static string YDJFHF = "积分换房";

        public static string YDMTYF = "美团预付";

        /// <summary>
        /// 单据密码权限
        /// </summary>
        public static string Audi1 = "全部";

        /// <summary>
        /// Audi2 and Audi3 correspond to the consts Unaudited and Audited only in meaning. Those
        /// consts are the ints 0 and 1, while these are texts.
        /// </summary>
        public static string Audi2 = "未审核";

        public static string Audi3 = "已审核";

        /// <summary>
        /// 结算状态
        /// </summary>
        public static string SettleState1 = "全部";

        /// <summary>
        /// SettleState2 and SettleState3 hold the same texts as JZZT11 and JZZT31.
        /// </summary>
        public static string SettleState2 = "未结";

        public static string SettleState3 = "已结";

        /// <summary>
        /// 单位类型
        /// </summary>
        public static string DWLX = "DWLX";

        /// <summary>
        /// The value is the DWLX key text followed by 0001. As a string, the leading zeros are part
        /// of the code.
        /// </summary>
        public static string DwlxDefault = "DWLX0001";

        public static string TEAMNAMENOTNULL = "团名不能为空";

        public static string CONSUMERTEM = "自定义模板";

        public static string NOROOM = "未选择房间";

        /// <summary>
        /// 获取客人信息
        /// </summary>
        public static string NOTFINDGUEST = "获取客人信息失败,请刷新重试";

        /// <summary>
        /// 黑名单操作提示
        /// </summary>
        public static string BMD = "确定恢复到白名单?";

        /// <summary>
        /// 入住天数不能小于0
        /// </summary>
        public static string DAYNUM = "入住天数不能少于0";

        /// <summary>
        /// 会员卡号不能为空
        /// </summary>
        public static string CARDNONOTNULL = "请输入会员卡号";


        /// <summary>
        /// Member card confirmations for cancel, restore and report-loss, each ending in a
        /// full-width question mark.
        /// </summary>
        public static string SETZX = "确定注销该会员卡?";

        public static string SETZC = "确定恢复该会员卡?";

        public static string SETGS = "确定挂失该会员卡?";

        public static string YWCZ = "充值";

        public static string YWCZZS = "充值赠送";

        /// <summary>
        /// NEWPWD, OKNEWPWD and OLDPWD all contain 密码不能为空, the text shared by PASSWORD and
        /// PWDNOTNULL. A Contains check on PASSWORD therefore matches all three.
        /// </summary>
        public static string NEWPWD = "新密码不能为空";

        public static string OKNEWPWD = "确认新密码不能为空";

        public static string OLDPWD = "原密码不能为空";

        public static string SamePWD = "新密码与原密码不能相同";

        /// <summary>
        /// 用户登录的账户、密码验证是否为空
        /// </summary>
        public static string UID = "帐户不能为空";

        public static string PASSWORD = "密码不能为空";

        public static string UIDANDPWD = "帐户或密码不正确！";

        /// <summary>
        /// ISEXISTCARDNO is the message for a card number found on more than one card. It asks the
        /// user to choose the member to top up.
        /// </summary>
        public static string ISEXISTCARDNO = "该会员卡号存在多张，请指定会员充值!";

        public static string ISVAILD = "该会员卡号已失效!";

        public static string ISISSUE = "该会员已发卡";

        public static string ISOVERDUE = "该会员卡已过期";


        /// <summary>
        /// 项目编号会员项目会员
        /// </summary>
        public static string PROJECTKZF = "储值卡支付";

        /// <summary>
        /// PROJECTHYCZ equals HYCZ and INVOICE_TYPE_HYCZ, and PROJECTHYZS equals YWCZZS, so equal
        /// texts reach callers from several fields.
        /// </summary>
        public static string PROJECTHYCZ = "会员充值";

        public static string PROJECTHYXJCZ = "现金充值";

        public static string PROJECTHYYHKCZ = "银行卡充值";

        public static string PROJECTHYAliCZ = "支付宝充值";

        public static string PROJECTHYWXinCZ = "微信充值";

        public static string PROJECTHYZS = "充值赠送";

        public static string PROJECTHYSJSK = "会员卡升级收款";

        /// <summary>
        /// CZCODE (YW-CZ) prefixes these five top-up income codes. It does not prefix YWCZHYSJSK,
        /// whose value starts with YW-JS-SK- despite the YWCZ name.
        /// </summary>
        public static string YWCZSRYHK = "YW-CZ-SR-YHK";

        public static string YWCZCODE = "YW-CZ-SR-XJ";

        public static string YWCZZSCODE = "YW-CZ-SR-ZS";

        /// <summary>
        /// Online top-up codes end in Ali and WXin, shorter than the AliPay and WXinPay suffixes in
        /// the YW-JS- codes, so the two sets never match each other.
        /// </summary>
        public static string YWCZSRAli = "YW-CZ-SR-Ali";
        //收入微信支付
        public static string YWCZSRWXin = "YW-CZ-SR-WXin";

        /// <summary>
        /// 会员升级收款
        /// </summary>
        public static string YWCZHYSJSK = "YW-JS-SK-HYKSJ";

        public static string CZCODE = "YW-CZ";

        /// <summary>
        ///  运营短信
        /// </summary>
        public static string SMSDF = "待发送";

        /// <summary>
        /// SMS states. SMSF holds 失败, the same text as ERROR0.
        /// </summary>
        public static string SMSYF = "已发送";

        public static string SMSF = "失败";

        public static string SMSQY = "已启用";

        public static string SMSTY = "已停用";

        public static string SMSOPEN = "确定启用当前选中项?";

        public static string SMSCLOSE = "确定停用当前选中项?";


        /// <summary>
        /// 模板提示
        /// </summary>
        public static string TEMNAMENOTNULL = "模板名字不能为空";

        /// <summary>
        /// Template prompts, one per required field: name, business and content.
        /// </summary>
        public static string TEMTYPEOTNULL = "所属业务不能为空";

        public static string ContentNULL = "模板内容不能为空";


        /// <summary>
        /// 没有权限
        /// </summary>
        public static string SMSNOT = "未开通此功能";

        /// <summary>
        /// SMSNOT and SMSYES are paired display texts, not bool values.
        /// </summary>
        public static string SMSYES = "已开通";


        /// <summary>
        /// Two deletion refusals for SMS templates: one for a template linked to a business, one
        /// for a shared template.
        /// </summary>
        public static string SMSDelete = "该模板与业务已关联，不允许删除！";

        public static string SMSDeleteCommon = "公用模板不允许删除！";

        /// <summary>
        /// 打印提示
        /// </summary>
        public static string PRINTERROR = "打印失败，请确定打印文件是否完整.详细:";

        /// <summary>
        /// Print keys here use P- with a hyphen, while PCTDY and the later print keys use P_ with
        /// an underscore. PCTDY and JZDCT both hold P_CTDY.
        /// </summary>
        public static string PRINTRZ = "P-RZ";

        public static string PRINYDD = "P-YD";

        public static string PRINRKD = "P-RKD";

        public static string PRINTHF = "P-HF";

        public static string PRINTTYPE = "P-TYPE";

        public static string PCTDY = "P_CTDY";

        public static string PRINTYL = "P-YL";

        /// <summary>
        /// The preview flag values are the strings 1 and 0. Comparing them with true.ToString() or
        /// with the int 1 does not match.
        /// </summary>
        public static string PRINTYLTRUE = "1";

        public static string PRINTYLFALSE = "0";


        /// <summary>
        /// Paper format codes are compared as text, including the space in A4 1/2 and A4 1/3.
        /// PRINTCODE76_L and PRINTCODE76_R extend PRINTCODE76, so StartsWith(PRINTCODE76) matches
        /// all three.
        /// </summary>
        public static string PRINTCODE2 = "A4 1/3";

        public static string PRINTCODE1 = "A4 1/2";

        public static string PRINTCODE76 = "76";

        public static string PRINTCODE76_L = "76_L";

        public static string PRINTCODE76_R = "76_R";

        /// <summary>
        /// RZD holds the display name 入住单, while DJ_RZD holds the code RZD. The names look alike
        /// but the values differ.
        /// </summary>
        public static string RZD = "入住单";

        public static string ISTIP = "是否打印";

        /// <summary>
        /// A marker value matched as exact upper-case text by whatever reads it.
        /// </summary>
        public static string NOPRINT = "NOPRINT";

        /// <summary>
        /// PRINTYJ and PRINTKNOW follow the P- hyphen style of PRINTRZ, not the P_ style.
        /// </summary>
        public static string PRINTYJ = "P-YJ";
        public static string PRINTKNOW = "P-KNOW";

        public static string PRINTZD = "P-ZD";
        
        public static string JZD = "结账单";

        /// <summary>
        /// 单据密码
        /// </summary>
        public static string NOAUTHORITY = "此账户无此权限";

        /// <summary>
        /// Permission keys in the TSQX family are declared out of numeric order (0053 to 0055 come
        /// between 0011 and 0012). Each value equals its field name, except TSQX00FQZCQ, whose
        /// value is TSQX00682.
        /// </summary>
        public static string TSQX0002 = "TSQX0002";

        public static string TSQX0003 = "TSQX0003";

        public static string TSQX0004 = "TSQX0004";

        public static string TSQX0005 = "TSQX0005";

        public static string TSQX0006 = "TSQX0006";

        public static string TSQX0007 = "TSQX0007";

        public static string TSQX0008 = "TSQX0008";

        public static string TSQX0009 = "TSQX0009";

        public static string TSQX0010 = "TSQX0010";

        public static string TSQX0011 = "TSQX0011";

        public static string TSQX0053 = "TSQX0053";

        public static string TSQX0054 = "TSQX0054";

        public static string TSQX0055 = "TSQX0055";

        public static string TSQX0012 = "TSQX0012";

        public static string TSQX0013 = "TSQX0013";

        public static string TSQX0014 = "TSQX0014";

        public static string TSQX0015 = "TSQX0015";

        public static string TSQX0016 = "TSQX0016";

        public static string TSQX0017 = "TSQX0017";

        public static string TSQX0018 = "TSQX0018";

        public static string TSQX0019 = "TSQX0019";

        public static string TSQX0020 = "TSQX0020";

        public static string TSQX0021 = "TSQX0021";

        public static string TSQX0022 = "TSQX0022";

        public static string TSQX0023 = "TSQX0023";

        public static string TSQX0024 = "TSQX0024";

        public static string TSQX0025 = "TSQX0025";

        public static string TSQX0026 = "TSQX0026";

        public static string TSQX0027 = "TSQX0027";

        public static string TSQX0028 = "TSQX0028";

        public static string TSQX0029 = "TSQX0029";

        public static string TSQX0030 = "TSQX0030";

        public static string TSQX0031 = "TSQX0031";

        public static string TSQX0032 = "TSQX0032";

        public static string TSQX0033 = "TSQX0033";

        public static string TSQX0034 = "TSQX0034";

        public static string TSQX0035 = "TSQX0035";

        public static string TSQX0036 = "TSQX0036";

        public static string TSQX0048 = "TSQX0048";

        public static string TSQX0050 = "TSQX0050";

        public static string TSQX0051 = "TSQX0051";

        public static string TSQX0052 = "TSQX0052";

        public static string TSQX0056 = "TSQX0056";

        public static string TSQX0057 = "TSQX0057";

        public static string TSQX0058 = "TSQX0058";

        public static string TSQX0059 = "TSQX0059";

        public static string TSQX0060 = "TSQX0060";

        public static string TSQX0061 = "TSQX0061";

        public static string TSQX0062 = "TSQX0062";

        public static string TSQX0063 = "TSQX0063";

        public static string TSQX0064 = "TSQX0064";

        public static string TSQX0065 = "TSQX0065";

        public static string TSQX0066 = "TSQX0066";

        public static string TSQX0067 = "TSQX0067";

        public static string TSQX0068 = "TSQX0068";


        //客人账务强制开房需单独密码
        public static string TSQX00FQZCQ = "TSQX00682";

        public static string TSQX0069 = "TSQX0069";

        public static string TSQX0070 = "TSQX0070";

        public static string TSQX0071 = "TSQX0071";

        public static string TSQX0072 = "TSQX0072";

        public static string TSQX0073 = "TSQX0073";

        public static string TSQX0074 = "TSQX0074";

        public static string TSQX0075 = "TSQX0075";

        public static string TSQX0076 = "TSQX0076";

        public static string TSQX0077 = "TSQX0077";

        public static string TSQX0078 = "TSQX0078";

        public static string TSQX0079 = "TSQX0079";

        public static string TSQX0080 = "TSQX0080";

        public static string TSQX0081 = "TSQX0081";

        public static string TSQX0082 = "TSQX0082";

        public static string TSQX0083 = "TSQX0083";

        public static string TSQX0084 = "TSQX0084";

        public static string TSQX0085 = "TSQX0085";

        public static string TSQX0087 = "TSQX0087";

        public static string TSQX0088 = "TSQX0088";

        public static string TSQX0089 = "TSQX0089";

        public static string TSQX0090 = "TSQX0090";

        public static string TSQX0091 = "TSQX0091";

        /// <summary>
        /// 前台权限种类
        /// </summary>
        public static string TSQX0093 = "TSQX0093";

        /// <summary>
        /// These keys end in letters rather than digits. Like the numeric keys, each value equals
        /// its field name.
        /// </summary>
        public static string TSQX00DDDC = "TSQX00DDDC";//订单导出
        public static string TSQX00DDTJ = "TSQX00DDTJ";//订单高级统计
        public static string TSQX00JBZWCX = "TSQX00JBZWCX";//基本账务查询
        public static string TSQX00JBZWHJ = "TSQX00JBZWHJ";//基本账务汇集


        /// <summary>
        /// TSQX00CSTZ and QTYY00CSTZ below share the CSTZ suffix but are different keys in two
        /// families.
        /// </summary>
        public static string TSQX00CSTZ = "TSQX00CSTZ";//测试模块


        /// <summary>
        /// 其他营销模块权限
        /// </summary>
        public static string QTYY00CSTZ = "QTYY00CSTZ";//测试模块


        /// <summary>
        /// 会员模块权限
        /// </summary>
        public static string QTYY0001 = "QTYY0001";

        /// <summary>
        /// 会员注销
        /// </summary>
        public static string QTYY0004 = "QTYY0004";

        /// <summary>
        /// 恢复
        /// </summary>
        public static string QTYY0040 = "QTYY0040";

        /// <summary>
        /// 挂失
        /// </summary>
        public static string QTYY0041 = "QTYY0041";

        /// <summary>
        /// The member and front-desk permission keys are QTYY plus a suffix, each value equal to
        /// its name. Declaration order differs from numeric order: QTYY0040 and QTYY0041 come
        /// before QTYY0002.
        /// </summary>
        public static string QTYY0002 = "QTYY0002";

        public static string QTYY0003 = "QTYY0003";

        /// <summary>
        /// 会员充值
        /// </summary>
        public static string QTYY0005 = "QTYY0005";

        /// <summary>
        /// 卡信息
        /// </summary>
        public static string QTYY0006 = "QTYY0006";

        public static string QTYY0007 = "QTYY0007";

        public static string QTYY0008 = "QTYY0008";

        public static string QTYY0009 = "QTYY0009";

        public static string QTYY0010 = "QTYY0010";

        public static string QTYY0011 = "QTYY0011";

        public static string QTYY0012 = "QTYY0012";

        public static string QTYY0013 = "QTYY0013";

        public static string QTYY0014 = "QTYY0014";

        public static string QTYY0015 = "QTYY0015";

        /// <summary>
        /// 会员活动
        /// </summary>
        public static string QTYY0016 = "QTYY0016";

        public static string QTYY0017 = "QTYY0017";

        public static string QTYY0018 = "QTYY0018";

        public static string QTYY0019 = "QTYY0019";

        public static string QTYY0020 = "QTYY0020";

        public static string QTYY0021 = "QTYY0021";

        public static string QTYY0022 = "QTYY0022";

        public static string QTYY0023 = "QTYY0023";

        public static string QTYY0024 = "QTYY0024";

        public static string QTYY0025 = "QTYY0025";

        public static string QTYY0026 = "QTYY0026";

        public static string QTYY0027 = "QTYY0027";

        public static string QTYY0028 = "QTYY0028";

        public static string QTYY0029 = "QTYY0029";

        public static string QTYY0030 = "QTYY0030";

        public static string QTYY0031 = "QTYY0031";

        public static string QTYY0032 = "QTYY0032";

        public static string QTYY0033 = "QTYY0033";

        public static string QTYY0034 = "QTYY0034";

        public static string QTYY0035 = "QTYY0035";

        public static string QTYY0036 = "QTYY0036";

        public static string QTYY0037 = "QTYY0037";

        public static string QTYY0038 = "QTYY0038";

        public static string QTYY0039 = "QTYY0039";

        public static string QTYY0042 = "QTYY0042";

        /// <summary>
        /// 验证入住
        /// </summary>
        public static string QTYY0043 = "QTYY0043";

        /// <summary>
        /// 过期订单核实
        /// </summary>
        public static string QTYY0044 = "QTYY0044";

        /// <summary>
        /// 相关订单
        /// </summary>
        public static string QTYY0045 = "QTYY0045";

        /// <summary>
        /// 商城到访
        /// </summary>
        public static string QTYY0046 = "QTYY0046";

        public static string QTYY0048 = "QTYY0048";
        public static string QTYY0049 = "QTYY0049";


        public static string QTYY0050 = "QTYY0050";

        public static string QTYY0051 = "QTYY0051";

        public static string QTYY0052 = "QTYY0052";

        public static string QTYY0053 = "QTYY0053";

        //租赁物品管理
        public static string HTPZ0043 = "HTPZ0043";
        /// <summary>
        /// These rental-item keys belong to the HTPZ family but are declared apart from the other
        /// HTPZ keys. Their place in the file has no effect on their values.
        /// </summary>
        public static string HTPZ0044 = "HTPZ0044";
        public static string HTPZ0045 = "HTPZ0045";
        public static string HTPZ0047 = "HTPZ0047";
        public static string HTPZ0056 = "HTPZ0056";
        public static string HTPZ0057 = "HTPZ0057";
        public static string HTPZ0058 = "HTPZ0058";


        /// <summary>
        /// 居住历史
        /// </summary>
        public static string QTYY0054 = "QTYY0054";

        /// <summary>
        /// 轨迹分析
        /// </summary>
        public static string QTYY0055 = "QTYY0055";

        public static string QTYY0056 = "QTYY0056";

        public static string QTYY0057 = "QTYY0057";

        public static string QTYY0058 = "QTYY0058";

        /// <summary>
        /// 单据预览权限
        /// </summary>
        public static string CWGL00ydj = "CWGL00ydj";

        /// <summary>
        /// Preview keys with lower-case suffixes. Ordinal comparison makes CWGL00ydj and CWGL00YDJ
        /// different strings.
        /// </summary>
        public static string CWGL00ysq = "CWGL00ysq";

        /// <summary>
        /// 模块权限
        /// </summary>
        public static string HTPZ0061 = "HTPZ0061";

        /// <summary>
        /// Module keys HTPZ0061 to HTPZ0065, with QTYY0064 declared in between. Each value equals
        /// its name.
        /// </summary>
        public static string HTPZ0062 = "HTPZ0062";

        public static string HTPZ0063 = "HTPZ0063";

        public static string HTPZ0064 = "HTPZ0064";

        /// <summary>
        /// 验证用户登录，并创建客人账务新增功能权限
        /// </summary>
        public static string QTYY0064 = "QTYY0064";

        public static string HTPZ0065 = "HTPZ0065";

        /// <summary>
        /// 密码锁管理
        /// </summary>
        public static string QTYY0065 = "QTYY0065";

        /// <summary>
        /// 前台营业-房务管理-房态管理权限
        /// </summary>
        public static string FWGL0002 = "FWGL0002";

        /// <summary>
        /// 平板验证密码锁权限
        /// </summary>
        public static string FWGL00fj = "FWGL00fj";

        /// <summary>
        /// 维修绑定
        /// </summary>
        public static string FWGL00wx = "FWGL00wx";

        /// <summary>
        /// 打印验证码
        /// </summary>
        public static string FWGL00dy = "FWGL00dy";

        /// <summary>
        /// 入住验证码
        /// </summary>
        public static string FWGL00rz = "FWGL00rz";

        /// <summary>
        /// 房态散客入住验证码
        /// </summary>
        public static string FWGL00fs = "FWGL00fs";

        /// <summary>
        /// 续住验证码
        /// </summary>
        public static string FWGL00cf = "FWGL00cf";

        /// <summary>
        /// 物品领取验证密钥
        /// </summary>
        public static string FWGL00wp = "FWGL00wp";

        /// <summary>
        /// 房务管理-房客管理权限
        /// </summary>
        public static string FWGL0003 = "FWGL0003";

        /// <summary>
        /// 营业报表
        /// </summary>
        public static string FWGL00bb = "FWGL00bb";

        /// <summary>
        /// 房间快照原因编辑
        /// </summary>
        public static string FWGL00kz = "FWGL00kz";

        /// <summary>
        /// 库存理-酒店管理1002权限
        /// </summary>
        public static string KCGL1002 = "KCGL1002";

        /// <summary>
        /// 酒店管理-库存管理-仓库管理权限
        /// </summary>
        public static string KCGL20ck = "KCGL20ck";

        /// <summary>
        /// Inventory keys mix digits and lower-case letters in suffixes of varying length, from
        /// KCGL2gys to KCGL40qckc. They have no fixed width and are compared whole.
        /// </summary>
        public static string KCGL2gys = "KCGL2gys";
        public static string KCGL20hp = "KCGL20hp";
        public static string KCGL2cksz = "KCGL2cksz";
        public static string KCGL1003 = "KCGL1003";
        public static string KCGL30rk = "KCGL30rk";
        public static string KCGL30th = "KCGL30th";
        public static string KCGL30db = "KCGL30db";
        public static string KCGL30xs = "KCGL30xs";
        public static string KCGL30ly = "KCGL30ly";
        public static string KCGL1004 = "KCGL1004";
        public static string KCGL40cx = "KCGL40cx";
        public static string KCGL40bg = "KCGL40bg";
        public static string KCGL40tz = "KCGL40tz";
        public static string KCGL40pc = "KCGL40pc";
        public static string KCGL40qckc = "KCGL40qckc";
        public static string KCGL40kcyj = "KCGL40kcyj";
        public static string KCGL40gqyj = "KCGL40gqyj";
        public static string KCGL50cs = "KCGL50cs";
        public static string KCGL1006 = "KCGL1006";
        public static string KCGL160fkdj = "KCGL160fkdj";
        public static string KCGL160yftj = "KCGL160yftj";
        public static string KCGL160qcyfk = "KCGL160qcyfk";

        /// <summary>
        /// 财务管理权限
        /// </summary>
        public static string CWGL0002 = "CWGL0002";
        /// <summary>
        /// Suffixes such as 00kz and 00bb recur in FWGL00kz, BBQX00kz, FWGL00bb, YXGL00bb and
        /// CWGL00bb. The family prefix is what tells these keys apart.
        /// </summary>
        public static string CWGL00dd = "CWGL00dd";
        public static string CWGL00td = "CWGL00td";
        public static string CWGL00yy = "CWGL00yy";
        public static string CWGL0003 = "CWGL0003";
        public static string CWGL00kz = "CWGL00kz";
        public static string CWGL00zj = "CWGL00zj";
        public static string CWGL00fz = "CWGL00fz";
        public static string CWGL00fp = "CWGL00fp";
        public static string CWGL0004 = "CWGL0004";
        public static string CWGLhyxx = "CWGLhyxx";
        public static string CWGLhyxf = "CWGLhyxf";
        public static string CWGL0kxf = "CWGL0kxf";
        public static string CWGL0005 = "CWGL0005";
        public static string CWGLdwxx = "CWGLdwxx";
        public static string CWGLdwzt = "CWGLdwzt";
        public static string CWGLdwcl = "CWGLdwcl";
        public static string CWGLdwcx = "CWGLdwcx";
        public static string CWGLdwsk = "CWGLdwsk";
        public static string CWGL0006 = "CWGL0006";
        public static string CWGLzjxx = "CWGLzjxx";
        public static string CWGLzjzt = "CWGLzjzt";
        public static string CWGLzjcl = "CWGLzjcl";
        public static string CWGLzjcx = "CWGLzjcx";
        public static string CWGLzjsk = "CWGLzjsk";
        public static string CWGLzjfy = "CWGLzjfy";
        public static string CWGL0OTA = "CWGL0OTA";
        public static string CWGLjbcx = "CWGLjbcx";
        public static string CWGLjbzw = "CWGLjbzw";
        public static string CWGL00bb = "CWGL00bb";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0002 = "YXGL0002";

        /// <summary>
        /// 营销管理-营销管理-预订模块权限
        /// </summary>
        public static string YXGL00yd = "YXGL00yd";

        /// <summary>
        /// 营销管理-营销管理-房价模块权限
        /// </summary>
        public static string YXGL00pf = "YXGL00pf";

        /// <summary>
        /// 营销管理-营销管理-订单权限模块权限
        /// </summary>
        public static string YXGL00yq = "YXGL00yq";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0003 = "YXGL0003";

        /// <summary>
        /// 营销管理-营销管理-营销活动-积分活动权限
        /// </summary>
        public static string YXGL00jf = "YXGL00jf";

        /// <summary>
        /// 营销管理-营销管理-营销活动-打赌活动权限
        /// </summary>
        public static string YXGL00dh = "YXGL00dh";

        /// <summary>
        /// 营销管理-营销管理-营销活动-钞票活动权限
        /// </summary>
        public static string YXGL00cz = "YXGL00cz";

        /// <summary>
        /// 营销管理-营销管理-营销活动-金条活动权限
        /// </summary>
        public static string YXGL00sj = "YXGL00sj";

        /// <summary>
        /// 营销管理-营销管理-营销活动-转发活动权限
        /// </summary>
        public static string YXGL00hf = "YXGL00hf";

        /// <summary>
        /// 营销管理-营销管理-营销活动-分享活动权限
        /// </summary>
        public static string YXGL00fj = "YXGL00fj";

        /// <summary>
        /// 营销管理-营销管理-营销活动-活动奖品权限
        /// </summary>
        public static string YXGL00hd = "YXGL00hd";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0008 = "YXGL0008";

        /// <summary>
        /// 营销管理-营销管理-会员管理-查询(积分规则)权限
        /// </summary>
        public static string YXGL00cxhd = "YXGL00cxhd";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0009 = "YXGL0009";

        /// <summary>
        /// 营销管理-营销管理-优惠券权限
        /// </summary>
        public static string YXGL00yhq = "YXGL00yhq";

        /// <summary>
        /// 营销管理-营销管理-优惠券-发放-发放权限
        /// </summary>
        public static string YXGL00ff = "YXGL00ff";

        /// <summary>
        /// 营销管理-营销管理-优惠券-发放-回收权限
        /// </summary>
        public static string YXGL00hx = "YXGL00hx";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0010 = "YXGL0010";

        /// <summary>
        /// 团队营销管理-线路营销管理-附属礼品权限
        /// </summary>
        public static string YXGL00lp = "YXGL00lp";

        /// <summary>
        /// 团队营销管理-线路营销管理-客房特权权限
        /// </summary>
        public static string YXGL00ffrz = "YXGL00ffrz";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0004 = "YXGL0004";

        /// <summary>
        /// 杂项模块中发消息下参数
        /// </summary>
        public static string YXGL00xx = "YXGL00xx";

        /// <summary>
        /// 杂项模块中发消费模块中查询
        /// </summary>
        public static string YXGL00xf = "YXGL00xf";

        /// <summary>
        /// 积分模块中查询权限是否显示的标识
        /// </summary>
        public static string YXGL00kx = "YXGL00kx";

        /// <summary>
        /// 积分模块中查询权限是否显示的标识
        /// </summary>
        public static string YXGL00jk = "YXGL00jk";

        /// <summary>
        /// 营销管理-营销管理权限
        /// </summary>
        public static string YXGL0005 = "YXGL0005";

        /// <summary>
        /// 营销管理-营销管理-单位客户管理权限
        /// </summary>
        public static string YXGLdwwh = "YXGLdwwh";

        /// <summary>
        /// 营销管理-营销管理-单位客户政务权限
        /// </summary>
        public static string YXGLdwzw = "YXGLdwzw";

        /// <summary>
        /// 营销管理-营销管理-单位客户查询权限
        /// </summary>
        public static string YXGLdwcx = "YXGLdwcx";

        /// <summary>
        /// 营销管理-营销管理-单位客户收款权限
        /// </summary>
        public static string YXGLdwsk = "YXGLdwsk";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0006 = "YXGL0006";

        /// <summary>
        /// 营销管理-营销管理-渠道客户管理权限
        /// </summary>
        public static string YXGLzjxx = "YXGLzjxx";

        /// <summary>
        /// 营销管理-营销管理-渠游客户政务权限
        /// </summary>
        public static string YXGLzjzw = "YXGLzjzw";

        /// <summary>
        /// 营销管理-营销管理-渠道客户查询权限
        /// </summary>
        public static string YXGLzjcx = "YXGLzjcx";

        /// <summary>
        /// 营销管理-营销管理-渠道客户收款权限
        /// </summary>
        public static string YXGLzjsk = "YXGLzjsk";

        /// <summary>
        /// 营销管理——》单位经营管理
        /// </summary>
        public static string YXGLfygl = "YXGLfygl";

        /// <summary>
        /// 营销管理-营销管理-分账管理
        /// </summary>
        public static string YXGL0OTA = "YXGL0OTA";

        /// <summary>
        /// 营销管理权限
        /// </summary>
        public static string YXGL0007 = "YXGL0007";

        /// <summary>
        ///营销管理权限显示业务概览
        /// </summary>
        public static string YXGL00bb = "YXGL00bb";

        /// <summary>
        /// 报表权限        
        /// </summary>
        public static string BBQX00bb = "BBQX00bb";//营业报表

        /// <summary>
        /// Report keys are BBQX00 plus a two-letter suffix, each value equal to its name, with the
        /// report named in the trailing comment.
        /// </summary>
        public static string BBQX00cy = "BBQX00cy";//促夜统计

        public static string BBQX00yy = "BBQX00yy";//营业统计

        public static string BBQX00jb = "BBQX00jb";//经办情况统计

        public static string BBQX00yj = "BBQX00yj";//押金收取明细统计

        public static string BBQX00fl = "BBQX00fl";//费类统计

        public static string BBQX00kz = "BBQX00kz";//房间快照

        public static string BBQX00hy = "BBQX00hy";//会员统计



        public static string BBQX00zj = "BBQX00zj";//客源统计

        public static string BBQX00dw = "BBQX00dw";//单位统计

        public static string BBQX00sp = "BBQX00sp";//商品统计

        public static string BBQX00dd = "BBQX00dd";//订单统计


        public static string ZHBB0001 = "ZHBB0001";


        /// <summary>
        /// Back-office keys declared out of numeric order, for example HTPZ0009 before HTPZ0007. A
        /// permission check compares the value, not the position.
        /// </summary>
        public static string HTPZ0001 = "HTPZ0001";

        public static string HTPZ0009 = "HTPZ0009";

        public static string HTPZ0007 = "HTPZ0007";

        public static string HTPZ0012 = "HTPZ0012";

        public static string HTPZ0010 = "HTPZ0010";

        public static string HTPZ0025 = "HTPZ0025";

        public static string HTPZ0015 = "HTPZ0015";

        public static string HTPZ0016 = "HTPZ0016";

        public static string HTPZ0020 = "HTPZ0020";

        public static string HTPZ0006 = "HTPZ0006";

        public static string HTPZ0017 = "HTPZ0017";

        public static string HTPZ0031 = "HTPZ0031";

        public static string HTPZ0032 = "HTPZ0032";

        public static string HTPZ0033 = "HTPZ0033";

        public static string HTPZ0034 = "HTPZ0034";

        public static string HTPZ0035 = "HTPZ0035";

        public static string HTPZ0036 = "HTPZ0036";

        public static string HTPZ0037 = "HTPZ0037";

        public static string HTPZ0038 = "HTPZ0038";

        public static string HTPZ0039 = "HTPZ0039";

        public static string HTPZ0040 = "HTPZ0040";

        public static string HTPZ0041 = "HTPZ0041";

        public static string HTPZ0042 = "HTPZ0042";

        public static string HTPZ0059 = "HTPZ0059";

        public static string HTPZ0060 = "HTPZ0060";

        public static string HTPZ0046 = "HTPZ0046";


        /// <summary>
        /// 酒店权限
        /// </summary>
        public static string KCGL0001 = "KCGL0001";

        /// <summary>
        /// 运营短信
        /// </summary>
        public static string SMS00001 = "SMS00001";

        /// <summary>
        /// 物资权限
        /// </summary>
        public static string FWGL0001 = "FWGL0001";

        /// <summary>
        /// 营销权限
        /// </summary>
        public static string YXGL0001 = "YXGL0001";

        /// <summary>
        /// 财务权限
        /// </summary>
        public static string CWGL0001 = "CWGL0001";

        /// <summary>
        /// 账户密码不能为空
        /// </summary>
        public static string PWDNOTNULL = "密码不能为空";

        /// <summary>
        /// 功能权限
        /// </summary>
        public static string LinkFD0001 = "LinkFD0001";

        /// <summary>
        /// Function link keys are Link plus a two-letter area code and four digits. LinkHY0009 is
        /// declared before LinkHY0002.
        /// </summary>
        public static string LinkYD0001 = "LinkYD0001";

        public static string LinkBB0001 = "LinkBB0001";

        public static string LinkHY0001 = "LinkHY0001";

        public static string LinkDW0001 = "LinkDW0001";

        public static string LinkKS0001 = "LinkKS0001";

        public static string LinkYX0001 = "LinkYX0001";

        public static string LinkFD0002 = "LinkFD0002";

        public static string LinkFD0003 = "LinkFD0003";

        public static string LinkFD0004 = "LinkFD0004";

        public static string LinkFD0005 = "LinkFD0005";

        public static string LinkFD0006 = "LinkFD0006";

        public static string LinkFD0007 = "LinkFD0007";

        public static string LinkBB0003 = "LinkBB0003";

        public static string LinkHY0009 = "LinkHY0009";

        public static string LinkHY0002 = "LinkHY0002";

        public static string LinkHY0003 = "LinkHY0003";

        public static string LinkHY0004 = "LinkHY0004";

        public static string LinkHY0005 = "LinkHY0005";

        public static string LinkHY0006 = "LinkHY0006";

        public static string LinkHY0007 = "LinkHY0007";

        public static string LinkHY0008 = "LinkHY0008";

        public static string LinkDW0004 = "LinkDW0004";

        public static string LinkDW0005 = "LinkDW0005";

        /// <summary>
        /// 预订状态
        /// </summary>
        public static string YDZT0 = "0"; //取消

        /// <summary>
        /// Booking states are digit strings that overlap the stay states: YDZT1 and RZZT1 are both
        /// "1". The source of a value must be known to read it.
        /// </summary>
        public static string YDZT1 = "1";  //正常

        public static string YDZT2 = "2";    //已入住

        public static string YDZT3 = "3";  //已退房

        /// <summary>
        /// The placeholder is framed by em dashes, —请选择—. A comparison must use this field, since a
        /// text typed with hyphens is a different string.
        /// </summary>
        public static string QXZ = "—请选择—";

        public static string YDYRZ = "已入住";

        public static string YDWRZ = "未入住";

        public static string YDYQX = "已取消";

        public static string YDYTF = "已退房";

        /// <summary>
        /// 预定单状态
        /// </summary>
        public static string ZSX0 = "0";//取消

        /// <summary>
        /// Booking document states are the digit strings 0, 1, 2, 4 and 5. ZSX2 is "2", equal in
        /// value to YDZT2 and RZZT2, though those belong to other state sets.
        /// </summary>
        public static string ZSX1 = "1";//正常

        public static string ZSX2 = "2";   //挂账

        public static string ZSX4 = "4";//DEL

        public static string ZSX5 = "5";//调整

        /// <summary>
        /// ZSXN4 and ZSXN6 are upper-case ASCII (DEL, NOSHOW), while the other labels are Chinese,
        /// so case matters when matching them.
        /// </summary>
        public static string ZSXN0 = "取消";

        public static string ZSXN1 = "正常";

        public static string ZSXN2 = "挂账";

        public static string ZSXN4 = "DEL";

        public static string ZSXN5 = "调整";

        public static string ZSXN6 = "NOSHOW";


        /// <summary>
        /// Pending-confirmation and refused labels, declared alongside the other ZSXN texts.
        /// </summary>
        public static string ZSXN7 = "待确认";
        public static string ZSXN8 = "拒单";
        /// <summary>
        /// A validation message for a check-in window whose start time equals its end time.
        /// </summary>
        public static string STARTENDTIME = "限制入住起始时间不能等于结束时间";

        /// <summary>
        /// Drawing path data stored as plain text, with the room state it stands for named in the
        /// trailing comment. Nothing in this class parses or checks it, so edits to the numbers
        /// change only what a reader draws.
        /// </summary>
        public static string StateKongF = "F1M14.037,23.809C14.037,23.809 16.965,23.809 16.965,23.809 16.965,23.809 16.965,38.186 16.965,38.186 16.965,38.186 23.13,38.186 23.13,38.186 23.939,38.186 24.593,38.815 24.593,39.59 24.593,40.367 23.939,40.997 23.13,40.997 23.13,40.997 8.136,40.997 8.136,40.997 7.328,40.997 6.672,40.367 6.672,39.59 6.672,38.815 7.328,38.186 8.136,38.186 8.136,38.186 14.037,38.186 14.037,38.186 14.037,38.186 14.037,23.809 14.037,23.809z M8.75,1.007C8.75,1.007 22.252,1.007 22.252,1.007 22.911,1.007 23.488,1.429 23.663,2.038 23.663,2.038 28.934,20.362 28.934,20.362 29.056,20.784 28.965,21.239 28.688,21.587 28.411,21.936 27.98,22.142 27.524,22.142 27.524,22.142 21.173,22.142 21.173,22.142 21.173,22.142 21.173,27.107 21.173,27.107 21.582,27.313 21.864,27.719 21.864,28.193 21.864,28.87 21.292,29.418 20.586,29.418 19.881,29.418 19.309,28.87 19.309,28.193 19.309,27.719 19.592,27.313 20.001,27.107 20.001,27.107 20.001,22.142 20.001,22.142 20.001,22.142 3.478,22.142 3.478,22.142 3.022,22.142 2.591,21.936 2.314,21.587 2.037,21.239 1.946,20.784 2.068,20.362 2.068,20.362 7.339,2.038 7.339,2.038 7.515,1.429 8.092,1.007 8.75,1.007z";//空房

        /// <summary>
        /// Path text of the same kind. The State fields differ only in their coordinate text.
        /// </summary>
        public static string StateLianF = "F1M23.294,20.767C23.294,20.767 23.521,20.767 23.521,20.767 23.62,20.767 23.717,20.79 23.805,20.836 24.848,21.38 26.277,21.692 27.729,21.692 29.179,21.692 30.609,21.382 31.651,20.837 31.738,20.791 31.836,20.767 31.935,20.767 31.935,20.767 32.247,20.767 32.247,20.767 32.348,20.767 32.447,20.793 32.533,20.838 35.986,21.677 39.196,23.43 41.828,25.916 41.944,26.025 42.009,26.177 42.009,26.334 42.009,26.334 42.009,28.421 42.009,28.421 42.009,28.744 41.741,29.005 41.41,29.005 41.41,29.005 14.047,29.005 14.047,29.005 13.715,29.005 13.447,28.744 13.447,28.421 13.447,28.421 13.447,26.334 13.447,26.334 13.447,26.177 13.512,26.025 13.629,25.916 16.318,23.373 19.613,21.599 23.156,20.784 23.2,20.773 23.247,20.767 23.294,20.767z M10.524,5.822C10.803,5.683 11.14,5.709 11.392,5.887 11.392,5.887 18.368,10.821 18.368,10.821 18.584,10.972 18.712,11.216 18.712,11.475 18.712,11.735 18.584,11.979 18.368,12.131 18.368,12.131 11.392,17.063 11.392,17.063 11.247,17.166 11.076,17.217 10.902,17.217 10.773,17.217 10.643,17.188 10.524,17.13 10.245,16.991 10.07,16.711 10.07,16.407 10.07,16.407 10.07,13.366 10.07,13.366 10.07,13.366 3.938,13.366 3.938,13.366 2.865,13.366 1.995,12.52 1.995,11.475 1.995,10.43 2.865,9.584 3.938,9.584 3.938,9.584 10.07,9.584 10.07,9.584 10.07,9.584 10.07,6.544 10.07,6.544 10.07,6.239 10.245,5.96 10.524,5.822z M27.729,1.992C31.286,1.992 34.168,4.968 34.168,8.639 34.168,9.392 34.046,10.112 33.822,10.786 34.208,10.963 34.476,11.363 34.476,11.825 34.476,12.455 33.982,12.965 33.373,12.965 33.366,12.965 33.36,12.963 33.353,12.963 33.125,15.965 30.695,18.969 27.729,18.969 24.761,18.969 22.331,15.965 22.103,12.963 22.097,12.963 22.091,12.965 22.083,12.965 21.474,12.965 20.98,12.455 20.98,11.825 20.98,11.363 21.248,10.963 21.634,10.786 21.411,10.112 21.288,9.392 21.288,8.639 21.288,4.968 24.171,1.992 27.729,1.992z";//脸

        public static string StateNanK = "F1M20.124,22.72C20.124,22.72 20.431,22.72 20.431,22.72 20.53,22.72 20.626,22.746 20.712,22.792 24.096,23.635 27.244,25.398 29.822,27.896 29.936,28.006 30,28.158 30,28.317 30,28.317 30,30.414 30,30.414 30,30.739 29.737,31 29.412,31 29.412,31 16.001,31 16.001,31 17.022,25.762 21.265,25.043 21.265,25.043 20.722,24.843 19.847,22.79 19.847,22.79 19.931,22.744 20.027,22.72 20.124,22.72z M11.653,22.719C11.653,22.719 11.876,22.719 11.876,22.719 11.973,22.719 12.068,22.744 12.154,22.79 12.154,22.79 11.278,24.843 10.735,25.043 10.735,25.043 14.979,25.762 16.001,31 16.001,31 2.589,31 2.589,31 2.263,31 2,30.739 2,30.414 2,30.414 2,28.317 2,28.317 2,28.158 2.064,28.006 2.178,27.896 4.815,25.34 8.044,23.556 11.518,22.735 11.561,22.725 11.608,22.719 11.653,22.719z M16.257,3.013C17.703,3.115 19.176,3.647 20.186,5.089 20.199,5.085 22.169,4.405 23.656,6.967 23.656,6.967 23.042,6.17 21.298,6.067 21.298,6.067 23.628,7.794 22.987,10.569 22.987,10.569 22.657,10.756 22.569,10.569 22.429,10.268 22.272,9.817 22.032,9.33 22.215,9.956 22.314,10.621 22.314,11.31 22.314,12.066 22.193,12.792 21.974,13.469 22.352,13.648 22.616,14.048 22.616,14.515 22.616,15.147 22.131,15.659 21.534,15.659 21.528,15.659 21.521,15.659 21.515,15.659 21.39,17.34 20.595,19.019 19.412,20.18 19.412,20.18 19.412,21.051 19.412,21.051 19.412,21.112 19.398,21.171 19.371,21.226 19.217,21.535 17.811,24.252 16.027,24.252 16.024,24.252 15.995,24.252 15.993,24.252 14.206,24.215 12.787,21.535 12.63,21.229 12.602,21.174 12.588,21.112 12.588,21.051 12.588,21.051 12.588,20.179 12.588,20.179 11.406,19.019 10.611,17.339 10.486,15.659 10.479,15.659 10.473,15.659 10.467,15.659 9.869,15.659 9.384,15.147 9.384,14.515 9.384,14.048 9.648,13.648 10.026,13.469 9.808,12.792 9.687,12.066 9.687,11.31 9.687,9.949 10.074,8.684 10.735,7.627 9.742,7.973 8.958,8.452 8.747,9.119 8.747,9.119 9.968,3.468 15.483,3.737 14.35,3.617 13.145,3.558 11.508,3.867 11.508,3.867 13.846,2.842 16.257,3.013z";//男客

        public static string StateNvF = "F1M11.537,19.576C11.738,23.236 13.709,26.154 16.114,26.154 18.509,26.154 20.474,23.264 20.691,19.626 20.697,19.63 20.705,19.63 20.712,19.635 24.096,20.493 27.243,22.287 29.821,24.831 29.936,24.943 30,25.099 30,25.261 30,25.261 30,27.396 30,27.396 30,27.727 29.736,27.994 29.411,27.994 29.411,27.994 2.588,27.994 2.588,27.994 2.263,27.994 2,27.727 2,27.396 2,27.396 2,25.261 2,25.261 2,25.099 2.064,24.944 2.178,24.831 4.814,22.229 8.044,20.413 11.517,19.577 11.524,19.576 11.53,19.576 11.537,19.576z M22.541,14.652C23.437,14.617 24.896,15.302 26.279,16.482 28.125,18.057 28.25,19.324 27.401,19.67 26.606,19.995 26.021,19.988 24.12,19.094 21.926,18.064 21.263,15.658 21.858,14.937 22.007,14.757 22.243,14.664 22.541,14.652z M9.763,14.652C10.062,14.664 10.297,14.757 10.446,14.937 11.042,15.658 10.379,18.064 8.185,19.094 6.283,19.988 5.698,19.995 4.904,19.67 4.054,19.324 4.18,18.057 6.025,16.482 7.409,15.302 8.868,14.617 9.763,14.652z M16.056,2C19.739,2 22.725,5.033 22.725,8.776 22.725,9.65 22.556,10.481 22.261,11.248 22.531,11.46 22.708,11.8 22.708,12.188 22.708,12.831 22.223,13.353 21.626,13.353 21.62,13.353 21.614,13.353 21.607,13.353 21.482,15.064 20.686,16.775 19.504,17.956 19.504,17.956 19.504,18.844 19.504,18.844 19.504,18.906 19.49,18.967 19.463,19.022 19.309,19.336 17.902,22.104 16.12,22.104 16.119,22.104 16.119,22.104 16.119,22.104 16.117,22.104 16.087,22.104 16.085,22.104 14.299,22.066 12.879,19.336 12.723,19.024 12.694,18.969 12.68,18.907 12.68,18.844 12.68,18.844 12.68,17.956 12.68,17.956 11.498,16.775 10.702,15.064 10.578,13.353 10.572,13.353 10.566,13.353 10.559,13.353 9.961,13.353 9.477,12.831 9.477,12.188 9.477,11.828 9.629,11.506 9.868,11.292 9.561,10.514 9.388,9.666 9.388,8.776 9.388,5.033 12.373,2 16.056,2z";//女客

        public static string StateQingS = "F1M10.093,11.848C10.343,11.637 10.713,11.652 10.944,11.885 10.944,11.885 19.136,20.106 19.136,20.106 19.368,20.338 19.383,20.709 19.172,20.96 19.172,20.96 16.377,24.281 16.377,24.281 14.157,27.282 13.892,28.471 13.89,28.482 13.842,28.709 13.674,28.898 13.453,28.966 13.23,29.032 12.989,28.978 12.825,28.813 12.825,28.813 11.615,27.599 11.615,27.599 11.425,27.409 11.376,27.119 11.494,26.876 11.494,26.876 12.871,24.035 12.871,24.035 12.871,24.035 10.679,25.851 10.679,25.851 10.429,26.058 10.063,26.041 9.832,25.81 9.832,25.81 9.382,25.358 9.382,25.358 9.18,25.156 9.139,24.841 9.283,24.593 9.283,24.593 10.378,22.708 10.378,22.708 10.378,22.708 8.664,23.903 8.664,23.903 8.414,24.077 8.076,24.047 7.861,23.831 7.861,23.831 7.374,23.343 7.374,23.343 7.184,23.152 7.136,22.861 7.255,22.618 7.255,22.618 8.001,21.093 8.001,21.093 8.001,21.093 6.473,21.837 6.473,21.837 6.232,21.954 5.943,21.906 5.753,21.716 5.753,21.716 4.809,20.768 4.809,20.768 4.582,20.541 4.562,20.179 4.764,19.927 4.764,19.927 6.005,18.372 6.005,18.372 6.005,18.372 4.061,19.392 4.061,19.392 3.818,19.519 3.519,19.473 3.324,19.279 3.324,19.279 2.192,18.142 2.192,18.142 2.025,17.974 1.965,17.727 2.038,17.501 2.11,17.276 2.303,17.11 2.537,17.072 2.54,17.07 4.375,16.65 9.332,12.494 9.332,12.494 10.093,11.848 10.093,11.848z M24.992,5.024C24.741,5.024 24.491,5.12 24.3,5.312 24.3,5.312 24.299,5.313 24.299,5.313 23.917,5.697 23.917,6.319 24.299,6.702 24.682,7.086 25.302,7.086 25.685,6.701 26.066,6.318 26.066,5.696 25.685,5.312 25.493,5.12 25.243,5.024 24.992,5.024z M24.989,2C26.015,1.997 27.039,2.388 27.818,3.17 29.377,4.734 29.377,7.28 27.819,8.844 27.819,8.844 21.298,12.957 21.298,12.957 21.123,13.092 20.175,13.866 20.325,14.519 20.325,14.519 21.252,15.449 21.252,15.449 22.41,16.611 21.985,17.728 21.6,18.156 21.6,18.156 20.901,18.859 20.901,18.859 20.655,19.105 20.256,19.105 20.011,18.859 20.011,18.859 12.112,10.932 12.112,10.932 11.865,10.685 11.865,10.285 12.112,10.038 12.112,10.038 12.789,9.358 12.789,9.358 13.239,8.95 14.351,8.524 15.51,9.686 15.51,9.686 16.506,10.687 16.506,10.687 17.222,10.854 18.085,9.682 18.085,9.682 18.085,9.682 18.085,9.683 18.085,9.683 18.085,9.683 22.145,3.191 22.145,3.191 22.934,2.398 23.963,2.002 24.989,2z";//擦手

        public static string StateTuanD = "F1M26.07,3.355C29.055,3.488 30.238,5.311 30.404,7.056 30.452,7.554 30.346,8.493 30.21,9.532 30.873,9.393 30.585,10.95 30.553,11.449 30.523,11.965 30.34,12.774 29.798,12.614 29.526,14.74 28.658,15.413 28.658,15.413 28.658,15.413 28.678,17.66 28.678,17.66 28.678,17.66 29.227,17.981 31.547,18.961 33.867,19.942 33.139,19.208 35.029,20.168 38.015,21.684 38.015,25.853 38.015,25.853 38.015,25.853 38.014,25.853 38.014,25.853 38.014,25.854 38.014,25.855 38.014,25.856 38.014,26.488 37.512,27 36.893,27 36.893,27 28.538,27 28.538,27 29.164,26.859 29.633,26.291 29.633,25.61 29.633,25.608 29.633,25.607 29.633,25.606 29.633,25.606 29.634,25.606 29.634,25.606 29.634,25.606 29.634,20.409 25.912,18.52 24.321,17.712 24.216,17.866 23.426,17.675 23.426,17.675 23.448,15.424 23.448,15.424 23.448,15.424 22.579,14.745 22.309,12.62 21.766,12.78 21.586,11.968 21.554,11.452 21.525,10.953 21.239,9.394 21.903,9.534 21.767,8.494 21.669,7.555 21.717,7.058 21.884,5.312 23.531,3.488 26.07,3.355z M15.168,1.01C18.449,1.157 19.75,3.16 19.932,5.079 19.985,5.625 19.868,6.658 19.719,7.8 20.448,7.647 20.131,9.358 20.096,9.907 20.063,10.475 19.861,11.364 19.265,11.187 18.968,13.524 18.013,14.264 18.013,14.264 18.013,14.264 18.035,16.734 18.035,16.734 18.035,16.734 18.639,17.086 21.188,18.164 23.738,19.243 22.938,18.436 25.016,19.49 28.297,21.156 28.297,25.739 28.297,25.739 28.297,25.74 28.297,25.741 28.297,25.742 28.297,26.437 27.745,27 27.064,27 27.064,27 3.233,27 3.233,27 2.552,27 2,26.437 2,25.742 2,25.741 2,25.74 2,25.739 2,25.739 1.999,25.739 1.999,25.739 1.999,25.739 1.999,21.156 5.282,19.49 7.358,18.435 6.559,19.291 9.109,18.212 11.658,17.135 12.262,16.759 12.262,16.759 12.262,16.759 12.286,14.275 12.286,14.275 12.286,14.275 11.331,13.53 11.035,11.193 10.437,11.37 10.24,10.478 10.204,9.91 10.172,9.361 9.859,7.648 10.588,7.802 10.438,6.658 10.331,5.627 10.384,5.08 10.567,3.161 12.378,1.157 15.168,1.01z";//团队

        /// <summary>
        /// StateWeiX has no trailing comment. Like the other State fields, its text is only stored
        /// here and read elsewhere.
        /// </summary>
        public static string StateWeiX = "F1M25.844,24.288C25.441,24.288 25.04,24.442 24.733,24.749 24.116,25.365 24.116,26.359 24.729,26.975 25.346,27.587 26.341,27.587 26.954,26.975 27.567,26.359 27.567,25.365 26.954,24.749 26.647,24.442 26.246,24.288 25.844,24.288z M22.784,17.659C22.784,17.659 28.49,23.372 28.49,23.372 28.635,23.48 28.776,23.599 28.903,23.73 30.337,25.165 30.337,27.491 28.907,28.924 27.475,30.357 25.149,30.357 23.716,28.924 23.585,28.79 23.461,28.651 23.354,28.506 23.354,28.506 16.332,21.478 16.332,21.478 16.332,21.478 18.366,19.443 18.366,19.443 19.394,19.936 20.721,19.724 21.547,18.895 21.547,18.895 22.784,17.659 22.784,17.659z M26.159,4.129C26.4,4.13 26.641,4.218 26.816,4.392 26.816,4.392 29.452,7.03 29.452,7.03 29.814,7.393 29.814,7.985 29.452,8.349 29.452,8.349 21.465,16.34 21.465,16.34 21.465,16.34 20.229,17.577 20.229,17.577 19.88,17.929 19.265,17.929 18.912,17.577 18.912,17.577 18.253,16.918 18.253,16.918 18.253,16.918 15.015,20.16 15.015,20.16 15.015,20.16 9.778,25.4 9.778,25.4 9.778,25.4 9.483,28.105 9.483,28.105 9.483,28.105 3.894,29.97 3.894,29.97 3.894,29.97 5.757,24.376 5.757,24.376 5.757,24.376 8.461,24.082 8.461,24.082 8.461,24.082 13.697,18.842 13.697,18.842 13.697,18.842 16.936,15.6 16.936,15.6 16.936,15.6 16.277,14.94 16.277,14.94 16.103,14.764 16.005,14.53 16.005,14.281 16.005,14.032 16.101,13.799 16.277,13.622 16.277,13.622 17.515,12.384 17.515,12.384 17.515,12.384 25.499,4.393 25.499,4.393 25.675,4.217 25.917,4.129 26.159,4.129z M10.575,2.033C12.344,2.192 14.07,2.948 15.424,4.3 16.882,5.76 17.629,7.647 17.704,9.557 17.704,9.557 14.96,12.303 14.96,12.303 14.432,12.831 14.141,13.534 14.141,14.281 14.141,14.706 14.236,15.115 14.414,15.488 14.414,15.488 12.38,17.522 12.38,17.522 12.38,17.522 12.231,17.374 12.231,17.374 9.523,18.226 6.447,17.577 4.305,15.432 2.493,13.624 1.752,11.147 2.071,8.789 2.071,8.789 6.521,13.237 6.521,13.237 6.521,13.237 11.821,11.816 11.821,11.816 11.821,11.816 13.243,6.514 13.243,6.514 13.243,6.514 8.803,2.072 8.803,2.072 9.39,1.993 9.985,1.979 10.575,2.033z";

        /// <summary>
        /// Blacklist and whitelist labels. The BMD prompt earlier asks to restore an entry to the
        /// whitelist.
        /// </summary>
        public static string BLACK = "黑名单";

        public static string WHITE = "白名单";
        public static string PRINTYJD = "押金单";

        /// <summary>
        /// TEAM1 and TEAM2 add 团队 to the words held by INTEAM and OUTTEAM, so they are different
        /// texts from those.
        /// </summary>
        public static string TEAM = "所有团队";

        public static string TEAM1 = "在住团队";

        public static string TEAM2 = "离店团队";

        public static string TEAM3 = "离店未结团队";

        /// <summary>
        /// Module display names. CURRENT_MODULE below is a cache key, not one of these names.
        /// </summary>
        public static string FWGL = "房务管理";

        public static string JDGL = "酒店管理";

        public static string QTYY = "前台营业";

        public static string HTPZ = "后台配置";

        public static string MAINPAGE = "回到主页";

        public static string XFG = "小飞鸽";

        public static string CWGL = "财务管理";

        public static string YXGL = "营销管理";

        public static string KCGL = "库存管理";
        //当前模块缓存
        public static string CURRENT_MODULE = "CurrentModule";

        public static string HYTPYENOTNULL = "没有可用的会员类型,请先到后台设置会员类型";

        /// <summary>
        /// A single BackgroundWorker, created when the class's static fields initialize and shared
        /// by every caller. RunWorkerAsync throws InvalidOperationException while IsBusy is true,
        /// so two features cannot start it at once. Handlers added to its events stay attached
        /// across runs until removed.
        /// </summary>
        public static System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// Top-up bonus modes, proportional and by stored-value amount. They are labels only and
        /// carry no rate.
        /// </summary>
        public static string BLZS = "比例赠送";

        public static string EDZS = "储值额度赠送";

        /// <summary>
        /// Booking date filters. Bookdate4 is another 全部.
        /// </summary>
        public static string Bookdate1 = "今日预抵";

        public static string Bookdate2 = "过期入住";

        public static string Bookdate3 = "提前入住";

        public static string Bookdate4 = "全部";

        /// <summary>
        /// HDLX3 and HDLX2 are 3 and 2, and DHLX0 and DHLX1 are 0 and 1. As static ints they can be
        /// reassigned and cannot be case labels, unlike consts.
        /// </summary>
        public static int HDLX3 = 3;

        public static int HDLX2 = 2;

        public static int DHLX0 = 0;

        public static int DHLX1 = 1;

        /// <summary>
        /// Report period labels: daily, monthly, yearly and a custom time range.
        /// </summary>
        public static string BussesReptType1 = "日报";

        public static string BussesReptType2 = "月报";

        public static string BussesReptType3 = "年报";

        public static string BussesReptType4 = "时间段";

        /// <summary>
        /// Reader model display names, each distinct and ending in 阅读器 or 读写器. They are compared as
        /// whole texts, including the Latin model codes some of them contain.
        /// </summary>
        public static string IdReaderTypePt="普天阅读器";
        public static string IdReaderTypeHs = "华视阅读器";
        public static string IdReaderTypeGt = "国腾阅读器";
        public static string IdReaderTypeXzx = "新中新阅读器";
        public static string IdReaderTypeSd = "神盾阅读器";
        public static string IdReaderTypeJl = "精伦阅读器";
        public static string IdReaderTypeHx = "华旭阅读器";
        public static string IdReaderTypeSs = "神思阅读器";
        public static string IdReaderTypeSsFinger = "神思指纹阅读器";
        public static string IdReaderTypeZa = "中安扫描阅读器";
        public static string IdReaderTypeAVA6 = "AVA6扫描阅读器";
        public static string IdReaderTypeSdICR100U = "神盾ICR100U阅读器";
        public static string IdReaderTypeDRPassport = "PPR100护照阅读器";
        public static string IdReaderTypeQ2S = "Q2多功能读写器";

        /// <summary>
        /// MemberReaderTypeQ2S and IdReaderTypeQ2S are different texts, so a card reader choice
        /// never compares equal to the identity reader one.
        /// </summary>
        public static string MemberReaderTypeMhR310 = "明华URD-R310";
        public static string MemberReaderTypeMhR330 = "明华URD-R330";
        public static string MemberReaderTypeKRF35 = "明华KRF-35";
        public static string MemberReaderTypeMHR100 = "明华SRD-U100";
        public static string MemberReaderTypeMHR010 = "明华SRD-U010";
        public static string MemberReaderTypeAdell65 = "爱迪尔-65";
        public static string MemberReaderTypeInter = "英泰通";
        public static string MemberReaderTypeQ2S = "Q2读写器";

        /// <summary>
        /// Door-lock encoder model names, two entries compared as exact text.
        /// </summary>
        public static string LockerReaderTypeBdV1 = "必达V1";
        public static string LockerReaderTypeAdx = "安达信";

        /// <summary>
        /// The port choices are COM1 to COM4 plus USB. The field SerialCom5 holds USB, not COM5.
        /// </summary>
        public static string SerialCom1 = "COM1";
        public static string SerialCom2 = "COM2";
        public static string SerialCom3 = "COM3";
        public static string SerialCom4 = "COM4";
        public static string SerialCom5 = "USB";


        /// <summary>
        /// Card operation results: success and failure texts for make, clear and read, plus a
        /// general initialization failure.
        /// </summary>
        public static string MakeCardSuccess = "制卡成功";
        public static string ClearCardSuccess = "清卡成功";
        public static string ReadCardSuccess = "读卡成功";
        public static string MakeCardError = "制卡失败";
        public static string ClearCardError = "清卡失败";
        public static string ReadCardError = "读卡失败";
        public static string InitError = "初始化失败";

        /// <summary>
        /// File-not-found messages for the door-lock, identity card and member card interfaces, one
        /// per device kind.
        /// </summary>
        public static string LockerFileNotExists = "门锁接口文件不存在，请检查或重新下载";
        public static string IDFileNotExists = "身份证接口文件不存在，请检查或重新下载";
        public static string MemberFileNotExists = "会员卡接口文件不存在，请检查或重新下载";

        /// <summary>
        /// The point-method codes 1, 2 and 3 line up by suffix with PointTypeName1 to
        /// PointTypeName3: by room fee, by room nights and by total spend.
        /// </summary>
        public static int PointTypeCode1 = 1;
        public static int PointTypeCode2 = 2;
        public static int PointTypeCode3 = 3;

        public static string PointTypeName1 = "按房费";
        public static string PointTypeName2 = "按间夜数";
        public static string PointTypeName3 = "按总消费";

        /// <summary>
        /// Column names for a commodity import, eleven entries at indexes 0 to 10. Both the field
        /// and its elements are writable, so a change made through this array is what every later
        /// reader sees.
        /// </summary>
        public static string[] excelCommodityImport ={ "名称", "类别" , "营业点", "销售点", "售价", "条码","排序","员工价","上架","可议价","备注"};

       /// <summary>
       /// A parameter key with a QJ- prefix and a hyphen, unlike the C_ keys that follow.
       /// </summary>
       public static string CYTX = "QJ-CY";


       /// <summary>
       /// Field names here do not always echo the value: TFQK holds C_QFK and FKSY holds C_SY.
       /// Search by value when tracing a stored parameter.
       /// </summary>
       public static string FZKZ = "C_HYDWFJ";//会员单位放开入住

       public static string ZDFZDTX = "C_ZDF_TX"; //钟点房提醒

       public static string ZFYXRZ = "C_ZFRZ";//中餐RZ停止提前入住系统参数代码

       public static string ZFRZTS = "C_ZFRZ_TX";//说明中文说明停止提前入住系统参数
       
       public static string TFQK = "C_QFK"; //强制欠款退房

       public static string JZLZTF = "C_JZTF"; //未结账离店是否必须退房

       public static string YDQX = "C_YDQX";//是否允许其他订单取消预订

       public static string FKSY = "C_SY"; //房卡数
        
        /// <summary>
        /// 入住操作-系统参数
        /// </summary>
       public static string TYZJ = "C_XZRZ"; //团队虚住入住

       /// <summary>
       /// More check-in parameter keys. KZSJSZ holds C_ZKZZ, again different from its field name.
       /// </summary>
       public static string KZSJSZ = "C_ZKZZ"; //开住时间设置

       public static string SoftOpening = "C_SYY"; //软件开业

       /// <summary>
       /// A digit string whose leading zeros are part of the key, so "5" does not match it.
       /// </summary>
       public static string JSRZ = "005"; //结束入住时间

       /// <summary>
       /// Holds T_HTIME, a T_ prefix where the neighbouring keys use C_.
       /// </summary>
       public static string YRJZ = "T_HTIME"; //隔夜入住结账   
        /// <summary>
        /// 参数控制
        /// </summary>
       public static string CZJJE = "C_YJ"; //房间默认押金

       /// <summary>
       /// FJZB holds C_QZMS, and FJQZMS further down holds C_FJQZMS. These are two different keys.
       /// </summary>
       public static string FJZB = "C_QZMS"; //房间祝笔

       public static string ZWDZR = "C_DZR"; //账务负责人

       public static string JBMS = "C_MS"; //费用默认

     

       public static string FJQZMS = "C_FJQZMS";
        /// <summary>
        /// 单位后台
        /// </summary>
       public static string U_XGU = "UNIT-MODIFT";//修改

       /// <summary>
       /// Unit back-office keys under UNIT-. U_XGU holds UNIT-MODIFT exactly as spelled, and
       /// lookups depend on that text.
       /// </summary>
       public static string U_Export = "UNIT-OUT";//导出

       public static string U_Gua = "UNIT-BILL";//激活挂账

       public static string U_CheckIn = "UNIT-CHECKIN";//免审核入住

        /// <summary>
        /// 会员后台
        /// </summary>
       public static string HYZS = "M_HYZS"; //会员消费赠送
        
       /// <summary>
       /// Member back-office keys are M_ plus letters, while M_Export below holds MEMBER-OUT in the
       /// UNIT- style.
       /// </summary>
       public static string FHYKJF = "M_HYJF"; //储值卡按折扣显示积分

       public static string HYKRZ = "M_HYRZ"; //会员入住免审核

       public static string HYEXACTCX = "M_HYCX"; //储值卡查询是否采用精确点击查询

       public static string M_Export = "MEMBER-OUT"; //会员数据导出

        /// <summary>
        /// 打印
        /// </summary>
       public static string JZDCT = "P_CTDY";//结账单CT打印模板(去年和今年的)

       /// <summary>
       /// JZDCT holds P_CTDY, the same text as PCTDY earlier, so the two fields name one stored
       /// key.
       /// </summary>
       public static string JZDDZMS = "P_JZDMS";//结账单的打印模式(去年和今年的)

       public static string DYKFSP = "P_DYSP";

       public static string YJDXSXSDZ = "P_DISPLAYID";//押金单显示宿泊单号

       public static string YJDXSFJ = "P_DISPLAYFJ";//押金单显示房间

       /// <summary>
       /// Staff privilege keys of three or four letters, each value equal to its field name.
       /// </summary>
       public static string TCC = "TCC";//营业员可查看超级账房休资料

       public static string TCQ = "TCQ";//营业员可强制退房

       public static string PROM = "PROM";//营业员可查看价格码


       /// <summary>
       /// Posting mode flags are strings: ZWJZ1 is "0" for single entry and ZWJZ2 is "1" for batch,
       /// as the trailing comment says.
       /// </summary>
       public static string ZWJZ1 = "0";//账务记账：  0-单笔 1-批量

       public static string ZWJZ2 = "1";

       /// <summary>
       /// ZWZC, ZWZZ and ZWHZ all hold "1", and ZWZR holds "0". A value alone cannot tell these
       /// flags apart.
       /// </summary>
       public static string ZWZR = "0";//账务转让   0-1

       public static string ZWZC = "1";

       public static string ZWZZ = "1";//账务转退

       public static string ZWHZ = "1";//账务互转  0-1

        /// <summary>
        /// 日志业务类型
        /// </summary>
        public enum Businesstype
        {
            /// <summary>
            /// Log categories with explicit values 0 to 9. 全部 is 0, so default(Businesstype) and an
            /// unassigned field read as 全部. Members have Chinese identifiers, so ToString() returns
            /// the Chinese name, for example 入住日志 for 2.
            /// </summary>
            全部 = 0,
            预订日志 = 1,
            入住日志 = 2,
            订单异动日志 = 3,
            账务日志 = 4,
            退房日志 = 5,
            其他 = 6,
            会员日志 = 7,
            离店日志 = 8,
            门锁日志 = 9,
        }

        /// <summary>
        /// Event targets start at 1, so default(EventTargetEnum), which is 0, matches no member.
        /// For it, ToString() returns "0" and Enum.IsDefined returns false.
        /// </summary>
        public enum EventTargetEnum
        {
            指定会员 = 1,
            指定单位 = 2,
            指定中介 = 3,
            全部会员 = 4,
            全部单位 = 5,
            全部中介 = 6,
            全部客户 = 7,
            全部散客 = 8,
        }

        /// <summary>
        /// Departure log actions 0 to 2. Casting 3 to LdLog gives an unnamed value, not an error.
        /// </summary>
        public enum LdLog
        {
            走结结算 = 0,
            反结账 = 1,
            撤销退房 = 2,
        }

        /// <summary>
        /// Lock log actions numbered 0 to 3 in declaration order.
        /// </summary>
        public enum LockLog
        {
            续住制卡 = 0,
            门锁清卡 = 1,
            新发卡 = 2,
            预定提前发卡 = 3,
        }

        /// <summary>
        /// Values 0 and 1 on the default int underlying type.
        /// </summary>
        public enum LogType
        {
            Y = 0,
            F = 1,
        }

        /// <summary>
        /// Member log actions 0 to 5. ToString() gives the Chinese action name.
        /// </summary>
        public enum MemberLog
        {
            制会员卡 = 0,
            补会员卡 = 1,
            会员充值 = 2,
            会员注销 = 3,
            会员挂失 = 4,
            会员恢复 = 5,
        }

        /// <summary>
        /// Every member has an explicit value, 0 to 15. Reordering the lines leaves the meaning of
        /// a stored number unchanged, but editing a value changes it.
        /// </summary>
        public enum OrderYdLog
        {
            续住 = 0,
            换房 = 1,
            更改房价 = 2,
            更改订单所属 = 3,
            更改客人信息 = 4,
            更改入住标准 = 5,
            联房 = 6,
            团队 = 7,
            退出联房 = 8,
            退出团队 = 9,
            零消费退房 = 10,
            取消自动计费 = 11,
            更改订单备注 = 12,
            修改OTA订单号 = 13,
            房卡续时 = 14,
            更改价格码 = 15,
        }

        /// <summary>
        /// The values skip 6: 房管 is 7, so (Other)6 has no name, ToString() gives "6", and
        /// Enum.IsDefined is false.
        /// </summary>
        public enum Other
        {
            交班 = 0,
            会员 = 1,
            单位 = 2,
            中介 = 3,
            账套撤销结账 = 4,
            修改接单员 = 5,
            房管 = 7,
            修改备注 = 8,
        }

        /// <summary>
        /// Starts at 1, so 0, the default, has no name.
        /// </summary>
        public enum RoomLog
        {
            房间管理 = 1,
            房间状态 = 2,
        }

        /// <summary>
        /// Maintenance plan steps 0 to 3, from drafting to cancelling.
        /// </summary>
        public enum RoomPlan
        {
            维修计划制定 = 0,
            维修计划启动 = 1,
            维修计划完成 = 2,
            维修计划取消 = 3,
        }

        /// <summary>
        /// Room state actions 0 to 3.
        /// </summary>
        public enum RoomState
        {
            置净 = 0,
            置脏 = 1,
            置维修 = 2,
            锁房 = 3,
        }

        /// <summary>
        /// The values skip 3: after 预订入住 = 2 the next is 4, so a stored 3 converts to an unnamed
        /// value.
        /// </summary>
        public enum Rzddlog
        {
            直接入住 = 0,
            团队入住 = 1,
            预订入住 = 2,
            OTA去哪儿入住 = 4,
            艺龙入住 = 5,
            携程入住 = 6,
            携程闪住 = 7,
        }

        /// <summary>
        /// Check-out kinds 0 to 4 with no gap.
        /// </summary>
        public enum TfLog
        {
            结账退房 = 0,
            走结 = 1,
            OTA去哪儿退房 = 2,
            艺龙退房 = 3,
            携程退房 = 4,
        }

        /// <summary>
        /// NoShow is an ASCII name among Chinese ones, and its ToString() gives NoShow.
        /// </summary>
        public enum YdddLog
        {
            预订 = 0,
            取消预订 = 1,
            修改预订 = 2,
            预订排房 = 3,
            预订账务 = 4,
            确认预定 = 5,
            拒绝预定 = 6,
            NoShow = 7,
        }

        /// <summary>
        /// These numbers are separate from Businesstype, where 账务日志 is 4, because the two enums are
        /// different types.
        /// </summary>
        public enum ZwLog
        {
            押金 = 0,
            收款结算 = 1,
            撤销结账 = 2,
        }
    }
}
