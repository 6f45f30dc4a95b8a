/*
 * Holds the shared values that a hotel front-desk server compares against and shows to users: log
 * category enums, document-type codes, accounting item codes, status codes, payment result codes
 * and Chinese messages. Nothing here runs logic. Every member is a compile-time const, a static
 * field or a nested enum. Const values are copied into calling code when it is compiled, so
 * changing one needs its callers rebuilt. The static fields are read at run time and can be
 * reassigned by any code. Several different names hold the same value, so a stored value alone
 * cannot tell which constant produced it.
 */
namespace MELREVIO.Server.Common
{
    /// <summary>
    /// No member depends on an instance; everything is reached through the type name, e.g.
    /// Constants.OpenRoom or Constants.TfLog.走结.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// 智慧酒店记账卡
        /// </summary>
        public const string DWJSYSK = "YW-DWJS-YSK";
        #region 事件类型
        public const string EVENT = "EVENT";
        public const string EVRULE = "EVRULE";
        /// <summary>
        /// These values equal their own identifiers, so nameof(Constants.OpenRoom) yields the same
        /// text as the constant.
        /// </summary>
        public const string OpenRoom = "OpenRoom";
        public const string CloseRoom = "CloseRoom";
        public const string ChangeRoom = "ChangeRoom";


        /// <summary>
        /// Members have Chinese identifiers, so ToString() returns the Chinese word itself; for
        /// example, YdddLog.取消预订.ToString() gives "取消预订". NoShow is the only Latin name.
        /// </summary>
        public enum YdddLog    //预订动态日志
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
        /// Values run without gaps from 0 to 15, so casting any int in that range yields a named
        /// member. Because each value is written explicitly, adding a member does not renumber the
        /// others.
        /// </summary>
        public enum OrderYdLog //订单异动日志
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
            更改价格码 = 15
        }
        public enum Rzddlog    //入住动态日志
        {
            直接入住 = 0,
            团队入住 = 1,
            预订入住 = 2,
            /// <summary>
            /// No member has the value 3. (Rzddlog)3 still compiles and runs, but it names nothing,
            /// and Enum.IsDefined returns false for it.
            /// </summary>
            OTA去哪儿入住 = 4,
            艺龙入住 = 5,
            携程入住 = 6,
            携程闪住 = 7
        }
        public enum TfLog    //退房日志
        {
            结账退房 = 0,
            走结 = 1,
            OTA去哪儿退房 = 2,
            艺龙退房 = 3,
            携程退房 = 4
        }
        public enum ZwLog    //账务日志
        {
            押金 = 0,
            收款结算 = 1,
            撤销结账 = 2
        }
        /// <summary>
        /// Writing int here changes nothing, since int is already the default underlying type of
        /// the other enums. 全部 = 0 is also what default(Businesstype) yields.
        /// </summary>
        public enum Businesstype : int 
        {
            全部 = 0,
            预订日志 = 1,
            入住日志 = 2,
            订单异动日志 = 3,
            账务日志 = 4,
            退房日志 = 5,
            其他 = 6,
            会员日志 = 7,
            离店日志 = 8,
            门锁日志 = 9
        }

        public enum RoomLog    //房间日志
        {
            /// <summary>
            /// Starts at 1, so default(RoomLog), such as an unset field of this type, is 0 and
            /// matches no member.
            /// </summary>
            房间管理 = 1,
            房间状态 = 2
        }

        public enum RoomState   //房态日志
        {
            置净 = 0,
            置脏 = 1,
            置维修 = 2,
            锁房 = 3
        }
        public enum RoomPlan    //房间计划日志
        {
            维修计划制定 = 0,
            维修计划启动 = 1,
            维修计划完成 = 2,
            维修计划取消 = 3
        }
        public enum MemberLog    //会员日志
        {
            制会员卡 = 0,
            补会员卡 = 1,
            会员充值 = 2,
            会员注销 = 3,
            会员挂失 = 4,
            会员恢复 = 5
        }
        public enum LogType    //日志类型，Y预订类型日志，F非预订类型日志
        {
            /// <summary>
            /// The letters from Z onward run backwards through the alphabet as their values rise (Z
            /// = 2 … R = 9), so a member's number cannot be read from its letter.
            /// </summary>
            Y = 0,
            F = 1,
            // 各日志大类的“其他”编号，值即大类编号（见 Logtype.GetBusinesstype）
            Z = 2,
            V = 3,
            W = 4,
            X = 5,
            U = 6,
            T = 7,
            S = 8,
            R = 9
        }
        
        /// <summary>
        /// Value 6 is skipped: 修改接单员 is 5 and 房管 is 7, so (Other)6 has no name.
        /// </summary>
        public enum Other
        {
            交班 = 0,
            会员 = 1,
            单位 = 2,
            中介 = 3,
            账套撤销结账 = 4,
            修改接单员 = 5,
            房管=7,
            修改备注 = 8
        }

        public enum LdLog //离店动态日志
        {
            走结结算 = 0,
            反结账 = 1,
            撤销退房 = 2
        }

        public enum LockLog //门锁动态
        {
            续住制卡 = 0,
            门锁清卡 = 1,
            新发卡 = 2,
            预定提前发卡 = 3,
            临时制卡 = 4
        }

        /// <summary>
        /// Document-type codes. Each value is its name without the DJ_ prefix, except DJ_YDD_LS,
        /// whose value YDDLS has no underscore.
        /// </summary>
        public const string DJ_HFD = "HFD";
        public const string DJ_HYCZD = "HYCZD";
        public const string DJ_HYDJD = "HYDJD";
        public const string DJ_JFDHLPD = "JFDHLPD";
        public const string DJ_RZD = "RZD";
        public const string DJ_TEAMRZD = "TEAMRZD";
        public const string DJ_LFRZD = "LFRZD";
        public const string DJ_YJD = "YJD";
        public const string DJ_YDJD = "YDJD";
        public const string DJ_MXZD = "MXZD";
        public const string DJ_HZZD = "HZZD";
        public const string DJ_ZHZD = "ZHZD";
        public const string DJ_TEAMZHZD = "TEAMZHZD";
        public const string DJ_JFHFD = "JFHFD";
        public const string DJ_NSZD = "NSZD";
        public const string DJ_DWYSKD = "DWYSKD";
        public const string DJ_ZJYSKD = "ZJYSKD";
        public const string DJ_DWJZD = "DWJZD";
        public const string DJ_ZJJZD = "ZJJZD";
        public const string DJ_YDD = "YDD";
        public const string DJ_YDD_LS = "YDDLS";
        public const string DJ_SKD = "SKD";
        public const string DJ_DWSKD = "DWSKD";
        public const string DJ_ZJSKD = "ZJSKD";
        public const string DJ_TKD = "TKD";
        public const string DJ_DWTKD = "DWTKD";
        public const string DJ_ZJTKD = "ZJTKD";
        public const string DJ_TEAMMXZD = "TEAMMXZD";
        public const string DJ_TEAMHZZD = "TEAMHZZD";
        public const string DJ_TCD = "TCD";
        /// <summary>
        /// A code of the same kind without the DJ_ prefix; the print code PRINTZCJ further down is
        /// built from the same letters.
        /// </summary>
        public const string ZCJ = "ZCJ";
        // 库房支持
        public const string DJ_RKD = "RKD";
        public const string DJ_CKD = "CKD";
        public const string DJ_THD = "THD";
        public const string DJ_DBD = "DBD";
        public const string DJ_TZD = "TZD";

        public const string DJ_LYD = "LYD";//领用单
        #endregion

        /// <summary>
        /// Integer selectors 1 to 3. None is 0, so an int left at its default matches none of them.
        /// </summary>
        public const int MEMBERPRICESETTING = 1;
        public const int UNITPRICESETTING = 2;
        public const int MEDIPRICESETTING = 3;

        /// <summary>
        /// 默认前台特定
        /// </summary>
        public const string FRONTTDESK = "YYD171220000000010003";
        /// <summary>
        /// 客房部
        /// </summary>
        public const string GUESTROOM = "YYD171220000000010002";
        /// <summary>
        /// 前台客房部
        /// </summary>
        public const string FRONTTDESKANDGUESTROOM = "YYD171220000000010001";

        /// <summary>
        /// 退房订单收款
        /// </summary>
        public const string TFDDSK = "退房订单收款";
        /// <summary>
        /// 非在住客订单收款
        /// </summary>
        public const string FZZKDDSK = "非在住客订单收款";
        /// <summary>
        /// 在住订单收款
        /// </summary>
        public const string ZZDDSK = "在住订单收款";
        /// <summary>
        /// 在住订单收押金
        /// </summary>
        public const string ZZDDSYJ = "在住订单收押金";
        /// <summary>
        /// Plain Chinese labels like the four summarised ones above. Any comparison against stored
        /// text needs them to match character for character.
        /// </summary>
        public const string LSDDFJZSK = "历史订单反结账收款"; 
        public const string LSDDZJZSK = "历史订单走结收款"; 
        public const string YDDDSDJ = "预订订单收订金"; 
        public const string YDDDNoshowSK = "预订订单Noshow收款";
        public const string HYCZ = "会员充值";
        public const string DWYSK = "单位预收款";
        public const string ZJYSK = "中介预收款";
        public const string DWZTSK = "单位帐套收款";
        public const string ZJZTSK = "中介帐套收款";
        public const string HY_HYKRZKZ = "HY_HYKRZKZ";
        public const string CS_KQCSGN = "CS_KQCSGN";
        public const string CS_YSSYCSLJS = "CS_YSSYCSLJS";
        public const string CS_CSSJJQD = "CS_CSSJJQD";
        public const string CS_TQRZSJSS = "CS_TQRZSJSS";
        public const string CS_YSZDXSSC = "CS_YSZDXSSC";
        /// <summary>
        /// From here on the fields are static, not const. Their values are read at run time, so
        /// editing one takes effect without rebuilding dependants, but any code can also overwrite
        /// them while the process runs.
        /// </summary>
        public static string DbConfigName = "DB.config";
        public static string BDbConfigName = "DBB.config";
        public static string ConfigName = "Config.properties";
        public static string BConfigName = "ConfigB.properties";
        public static string DefaultId = "System";
        public static string Quanneng = "QUANNENG";
        public static string Jindun = "JINDUN";
        public static string Yitian = "YITIAN";
        public static string Free = "FREE";
        public static string EROOR30 = "已经住人";
        /// <summary>
        /// The numbers in these message names are neither sequential nor in file order (ERROR13
        /// sits between ERROR11 and ERROR12), so members must be looked up by exact name.
        /// </summary>
        public static string ERROR0 = "失败";
        public static string ERRORSHIFT0 = "交班失败";
        public static string ERROR50 = "该房间已入住";
        /// <summary>
        /// Holds Chinese text. Success further down differs from this name only in case and holds
        /// the Latin status code "SUCCESS", so the two are not interchangeable.
        /// </summary>
        public static string SUCCESS = "成功";
        public static string ERROR1 = "注册码过期，请联系软件供应商！";
        public static string ERROR10 = "注册码非法，请联系软件供应商！";
        public static string ERROR11 = "试用过期，请联系软件供应商！";
        /// <summary>
        /// Ends with a colon, so the message is only complete once a value is appended after it.
        /// </summary>
        public static string ERROR13 = "试用期三个月，到期日为：";
        public static string ERROR12 = "注册码无效，请联系软件供应商！";
        public static string ERROR14 = "站点数已达上限！";
        public static string ERROR2 = "已存在";
        public static string ERROR3 = "该数据不存在";
        public static string ERROR21 = "该酒店不允许删除公用模板！";
        public static string ERROR15 = "会员积分失败";
        public static string ERROR16 = "写入会员积分日志失败";
        /// <summary>
        /// These numbers are stored as strings, so callers must parse them before any arithmetic or
        /// numeric comparison.
        /// </summary>
        public static string Probation = "30";
        public static string Expired = "15";
        public static string ERROR20 = "系统默认数据不允许删除";
        /// <summary>
        /// Static readonly, unlike its neighbours: it is fixed once the type is initialised and
        /// cannot be reassigned afterwards.
        /// </summary>
        public static readonly string RemoteUrl = @"E:/svn/GoldenEggs_CSharp/trunk/melrevio/Server/MELREVIO.Server/";
        public static string ERROR4 = "不能超出";
        public static string ERROR5 = "余额不足";
        public static string ERROR6 = "库存不足";
        public static string ERROR7 = "可用金额不足";
        public static string ERROR8 = "退款金额不能大于收款总额";
        public static string ERROR22 = "已使用,不允许删除";
        public static string JOB = "JOB";
        public static string VC = "VC";
        public static string VD = "VD";
        public static string OC = "OC";
        public static string OD = "OD";
        public static string OS = "OS";
        public static string OO = "OO";
        public static string YD = "YD";
        /// <summary>
        /// There is no FTBZ9, and FTBZ14 is declared between FTBZ5 and FTBZ6. Each label is
        /// identified by its name, not by its position or number.
        /// </summary>
        public static string FTBZ1 = "团队";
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
        public static string RZBZLX1 = "正常入住";
        public static string RZBZLX2 = "钟点房";
        public static string RZBZLX3 = "特殊入住";
        public static string RZBZLX4 = "免费房";
        public static string RZSCFL1 = "会员";
        public static string RZSCFL2 = "协议单位";
        public static string RZSCFL3 = "中介";
        public static string RZSCFL4 = "散客";
        public static string RZSCFL5 = "单位";
        public static string TRUE = "是";
        public static string FALSE = "否";
        public static string YEZT1 = "充足";
        public static string YEZT2 = "低于警告值";
        public static string YEZT3 = "欠费";
        /// <summary>
        /// Payment-method codes, all sharing the "ZFFS-" prefix.
        /// </summary>
        public static string ZFFS1 = "ZFFS-XJ";//现金
        public static string ZFFS2 = "ZFFS-YHK";//银行卡
        public static string ZFFS3 = "ZFFS-HYK";//会员卡
        public static string ZFFS4 = "ZFFS-QT";//其他
        public static string ZFFS_OTA = "ZFFS-OTA";//OTA
        public static string ZFFS_WXinPay = "ZFFS-WXinPay"; //微信
        public static string ZFFS_AliPay = "ZFFS-AliPay";//支付宝
        /// <summary>
        /// Accounting item codes made of hyphen-separated segments. A more specific code extends a
        /// shorter one; for example, YYXM10 "YW-JS-SK-XJ" begins with YYXM33 "YW-JS-SK".
        /// </summary>
        public static string YYXM1 = "YW-JS-ZP";
        public static string YYXM2 = "YW-JS-DJJ";
        public static string YYXM3 = "YW-JS-GZ-ZJ";
        public static string YYXM4 = "YW-JS-GZ-DW";
        public static string YYXM5 = "YW-JS-GZ-GRR";
        public static string YYXM6 = "YW-JS-GZ-GRC";
        public static string YYXM38 = "YW-JS-SK-AliCreditIn";
        public static string YYXM39 = "YW-JS-SK-AliPay";
        public static string YYXM_JS_SK_WXinPay = "YW-JS-SK-WXinPay";
        public static string YYXM7 = "YW-JS-MD";
        public static string YYXM8 = "YW-JS-TK-XJ";
        public static string YYXM9 = "YW-JS-TK-YHK";
        public static string YYXM_TK_ALIPAY = "YW-JS-TK-AliPay";
        public static string YYXM_TK_WECHATPAY = "YW-JS-TK-WeChatPay";
        public static string YYXM10 = "YW-JS-SK-XJ";
        public static string YYXM11 = "YW-JS-SK-YHK";
        public static string YYXM12 = "YW-JS-SK-HYK";
        public static string YYXM50 = "YW-JS-SK-HYKSJ";
        /// <summary>
        /// Sits under "YW-DWJS" rather than "YW-JS", so it does not start with YYXM33 even though
        /// YYXM12 ends in the same HYK segment.
        /// </summary>
        public static string DWYYXM12 = "YW-DWJS-HYK";
        public static string YYXM13 = "YW-JS-YJ-XJ";
        public static string YYXM14 = "YW-JS-YJ-YHK";
        public static string YYXM15 = "YW-JS-YJ-HYDB";
        public static string YYXM16 = "YW-JS-YJ-YSQ";
        //添加支付宝押金
        public static string YYXM_JS_YJ_AliPay = "YW-JS-YJ-AliPay";
        //添加微信押金
        public static string YYXM_JS_YJ_WXinPay = "YW-JS-YJ-WXinPay";
        public static string YYXM17 = "YW-SR-FF-QRZ";
        public static string YYXM18 = "YW-SR-FF-BRZ";
        public static string YYXM19 = "YW-SR-FF-ZD";//钟点费
        public static string YYXM20 = "YW-SR-FF-FFZK";//房费折扣
        public static string YYXM21 = "YW-SR-FF-JCF";//加床费
        public static string YYXM22 = "YW-JS-ZDY";//充值金额
        /// <summary>
        /// YYXM30 to YYXM35 are the shorter parent codes. "YW-SR-FF" begins YYXM17 to YYXM21 and
        /// YYXM37. "YW-JS-YJ" begins YYXM13 to YYXM16, YYXM40 and the two added deposit codes.
        /// "YW-SR-XF" begins YYXM23 to YYXM29.
        /// </summary>
        public static string YYXM30 = "YW-SR-FF";
        public static string YYXM31 = "YW-JS-YJ";
        public static string YYXM32 = "YW-SR-XF";
        /// <summary>
        /// "YW-JS-SK" begins YYXM10 to YYXM12, YYXM38, YYXM39, YYXM50 and YYXM_JS_SK_WXinPay.
        /// "YW-JS-TK" begins YYXM8, YYXM9 and the two TK codes. "YW-JS-GZ" begins YYXM3 to YYXM6.
        /// </summary>
        public static string YYXM33 = "YW-JS-SK";
        public static string YYXM34 = "YW-JS-TK";
        public static string YYXM35 = "YW-JS-GZ";
        /// <summary>
        /// Same value as YYXM22, and JSGZZJ and JSGZDW below repeat YYXM3 and YYXM4, so an equality
        /// check cannot tell the members of each pair apart.
        /// </summary>
        public static string YYXM36 = "YW-JS-ZDY";
        public static string YYXM23 = "YW-SR-XF-KFB";
        public static string YYXM24 = "YW-SR-XF-PC";
        public static string YYXM25 = "YW-SR-XF-HY";
        public static string YYXM26 = "YW-SR-XF-DH";
        public static string YYXM27 = "YW-SR-XF-CY";
        public static string YYXM28 = "YW-SR-XF-KL";
        public static string YYXM29 = "YW-SR-XF-QT";
        public static string YYXM_DJ_YHK = "YW-JS-DJ-YHK";
        public static string YYXM37 = "YW-SR-FF-NOSHOW";
        /// <summary>
        /// Unlike the surrounding item codes, this one does not start with "YW-", so it falls under
        /// none of the parent codes above.
        /// </summary>
        public static string YYXM_QUNAR_YDJ = "OTA-YDJ-QUNAR";//OTA预订金yue
        public static string YYXM40 = "YW-JS-YJ-AliYSQ";
        public static string JSGZZJ = "YW-JS-GZ-ZJ";
        public static string JSGZDW = "YW-JS-GZ-DW";
        public static string DWJSFY = "YW-DWJS-FY";
        public static string DWJS = "YW-DWJS";
        public static string DWJSTK = "YW-DWJS-TK";
        public static string JSGZZJ_DETAIL = "中介挂账";
        public static string DWJSFY_DETAIL = "中介返佣";
        public static string DWJSTK_ALIPAY = "YW-DWJS-TK-AliPay";
        public static string DWJSTK_WXinPAY = "YW-DWJS-TK-WeChatPay";

        #region 通用状态
        /// <summary>
        /// Status codes stored as strings "0" to "5", with no ZSX3. They must be compared as
        /// strings, because "1" never equals the int 1.
        /// </summary>
        public static string ZSX0 = "0";
        public static string ZSX1 = "1";
        public static string ZSX2 = "2";
        public static string ZSX4 = "4";
        public static string ZSX5 = "5";

        #endregion

        public static string UPDATE_PACKET = "update.zip";
        /// <summary>
        /// Unlike the status codes above, these are ints, so they compare numerically.
        /// </summary>
        public static int UPDATE_STATE0 = 0;
        public static int UPDATE_STATE1 = 1;
        public static int UPDATE_STATE2 = 2;
        public static string RZTSOCOD = "房间已有客人入住";
        //提示语
        public static string GUESTNAMENOTNULL = "请输入客人姓名";
        public static string GUESTCERTIDNOTNULL = "请输入客人证件号";
        public static string NOTSUPPSTARND = "不支持当前入住标准";
        public static string UPDATERESERVEERROR = "更新预订信息错误";
        public static string GETRESERVEERROR = "未获取到预订单号";
        public static string RZTNOCOUNT = "必须有一间房进行入住";
        public static string INSERTGUESTF = "客人信息填写有误";
        public static string JZZT0 = "0";
        public static string JZZT1 = "1";
        public static string JZZT2 = "2";
        public static string JZZT3 = "3";
        public static string RZZT0 = "0";
        public static string RZZT1 = "1";
        public static string RZZT2 = "2";
        public static string RZZT3 = "3";
        public static string RZZT4 = "4";
        public static string RZZT5 = "5";
        /// <summary>
        /// Continues the RZZT sequence with "6", following RZZT5.
        /// </summary>
        public static string RZZTFZ = "6";
        /// <summary>
        /// Several groups reuse the same digits: ZWJZ2, ZWZC, ZWZZ, ZWHZ, JZZT1 and RZZT1 all hold
        /// "1". Which group a stored value belongs to must therefore come from context, not from
        /// the value.
        /// </summary>
        public static string ZWJZ1 = "0";
        public static string ZWJZ2 = "1";
        public static string ZWZR = "0";
        public static string ZWZC = "1";
        public static string ZWZZ = "1";
        public static string ZWHZ = "1";

        public static string OOTIP = "房间正在维修";
        public static string OSTIP = "房间已锁房";


        /// <summary>
        /// These key-like values equal their own names, like the event constants at the top.
        /// </summary>
        public static string UDDH = "UDDH";//订单更新时判断是否存在附账  0 不存在   1 存在
        public static string DDGX = "DDGX";//订单更新时判断是否进行了操作,用于维护订单所属历史表
        public static string BC = "BC";

        public static string DWLX = "DWLX";
        public static string PRC = "PRC";

        /// <summary>
        /// Businessdetail1 and Businessdetail2 bracket a number. For example, Businessdetail1 + 30
        /// + Businessdetail2 gives "自动计费,超过设定时间【30】分钟".
        /// </summary>
        public static string Businessdetail1="自动计费,超过设定时间【";
        public static string Businessdetail2 = "】分钟";
        public static string Businessdetail3 = "日No.";
        public static string Businessdetail4 = "房费";
        public static string Businessdetail9 = "日房费";
        public static string Businessdetail5 = "自动加收";
        public static string Businessdetail6 = "半日租";
        public static string Businessdetail7 = "超时加收钟点房费";
        /// <summary>
        /// A single hyphen, used as a separator wherever it is concatenated.
        /// </summary>
        public static string Businessdetail8 = "-";


        //会员档案

        public static string GETGUESTERROR = "获取客人档案失败,请关闭窗口重试";
        public static string GETMEMBERERROR = "获取会员档案失败,请关闭窗口重试";
        public static string SAVEGUESTERROR = "保存客人信息失败,请关闭窗口重试";
        public static string SAVEMEMBERERROR = "保存会员信息失败,请关闭窗口重试";
        public static string CARDNONOTNULL = "请输入会员卡号";
        public static string CARDNOALREADY = "会员卡已存在";
        public static string UPDATEGUESTERROR = "更新客人信息失败,请关闭窗口重试";
        public static string UPDATEMEMBERERROR = "更新会员信息失败,请关闭窗口重试";
        //充值
        public static string YWCZSRYHK="YW-CZ-SR-YHK";//YW-CZ-SR-YHK 会员-充值-收入-银行卡收款
        public static string YWCZ = "YW-CZ-SR-XJ";
        public static string YWCZSRAli = "YW-CZ-SR-Ali";
        public static string YWCZSRWXin = "YW-CZ-SR-WXin";
        public static string YWCZZS = "YW-CZ-SR-ZS";
        //积分调整
        public static string HYSJKCKF="会员升级扣除卡费";
        //充值管理
        public static string YHKCZ = "银行卡充值";
        public static string DYWCZ = "现金充值";
        public static string AliCZ = "支付宝充值";
        public static string WXinCZ = "微信充值";
        public static string DYWCZZS = "充值赠送";
        //密码更改
        public static string OLDPWD="二次输入新密码不一致";
        public static string OLDPWDERROR = "原密码输入错误";
        //升级明细
        public static string GETPROMATIONLOG = "获取升级明细失败!请关闭重试";
        public static string GETPOINTERROR = "获取积分明细失败!请关闭重试";
        public static string GETCHAGNEDCARDERROR = "获取换卡明细失败!请关闭重试";
        public static string GETCUSTERROR = "获取消费明细失败!请关闭重试";
        public static string GETRECHERROR = "获取充值明细失败!请关闭重试";
        public static string GETPOINTEXLOG = "获取积分兑换明细失败!请关闭重试";
        public static string INSERTCHANGEDERROR = "插入换卡日志失败,请关闭重试";
        public static string INSERTPROERROR = "插入升级日志失败,请关闭重试";
        public static string INSERTPOINTERROR = "插入积分日志失败,请关闭重试";
        public static string INSERTRECHERROR = "插入充值日志失败!请关闭重试";
        public static string INSERTPOINTEXERROR = "插入兑换日志失败!请关闭重试";

        public static string KZF = "储值卡支付";

        public static string GETDATEERROR = "获取数据失败,请关闭重试";
        public static string SMSERROR = "短信生成失败";
        /// <summary>
        /// Booking codes share the "YD-" prefix. YDLXF and YDQXJF below carry the same trailing
        /// note but different values.
        /// </summary>
        public static string YDHF="YD-HF";//预订预充值
        public static string YDFJ = "YD-FJ";

        public static string QJCY = "QJ-CY";     //请假餐费

        public static string YDLXF = "YD-LXF";//预订取消费
        public static string YDQXJF = "YD-QXJF";//预订取消费
        public static string CONSTANT_TYPE_0 = "0";
        public static string YSSJ = "T_HTIME";
        public static string ZKZZ = "C_ZKZZ";
        public static string KYZZ = "QT_KYZZ";
        public static string INVALIDACTIVITY = "储值活动日期有交叉重叠，请检查";
        public static string EXISTSACTIVITY = "已存在常规储值活动";
        //支付宝当面付
        public static string AliAppkey = string.Empty;
        public static string AliAppSecret = string.Empty;
        public static string AliSessionKey = string.Empty;
        public static string AliVendor = string.Empty;
        public static string AliParterId = string.Empty;
        public static string AliUrl = string.Empty;
        public static string AliBusinessAccount = string.Empty;
        public static string AliPrivateKey = string.Empty;
        public static string AliSecretsKey = string.Empty;
        public static string AliMerchantAppid = string.Empty;
        public static string AlipayPubkey = string.Empty;




        /// <summary>
        /// 节日正常保避周末时间
        /// </summary>
        public static string Jbbb = "20161106";
        /// <summary>
        /// 节日应约日期
        /// </summary>
        public static string Yyrb = "20161221";
        //打印
        public static string NOPRINT = "NOPRINT";
        /// <summary>
        /// Most print codes use "P-", but PCTDY holds "P_CTDY" with an underscore, so a prefix
        /// check on "P-" misses it. NOPRINT has no prefix at all.
        /// </summary>
        public static string PRINTKNOW = "P-KNOW";
        public static string PRINTZD = "P-ZD";
        public static string PZDTMDY = "P-ZDTMDY";
        public static string PCTDY = "P_CTDY";
        public static string PRINYDD = "P-YD";
        public static string PRINTRZ = "P-RZ";
        public static string PRINTHF = "P-HF";
        public static string PRINTYJ = "P-YJ";
        public static string PRINTSK = "P-SK";
        public static string PRINTTK = "P-TK";
        public static string PRINTZCJ = "P-ZCJ";
        // 当面付
        public static string REFUND = "REFUND";
        public static string NOTPAY = "NOTPAY";
        public static string CLOSED = "CLOSED";
        public static string REVOKED = "REVOKED";
        public static string USERPAYING = "USERPAYING";
        public static string PAYERROR = "PAYERROR";
        public static string SYSTEMERROR = "SYSTEMERROR";
        public static string ORDERNOTEXIST = "ORDERNOTEXIST";

        /// <summary>
        /// The Latin result code "SUCCESS". Its Chinese counterpart is SUCCESSMSG, not the SUCCESS
        /// field declared earlier.
        /// </summary>
        public static string Success = "SUCCESS";

        public static string FAIL = "FAIL";
        
        // 状态码  当面付业务查询
        public static string SUCCESSMSG = "查询成功";
        public static string REFUNDMSG = "转入退款";
        public static string NOTPAYMSG = "未支付";
        public static string CLOSEDMSG = "已关闭";
        public static string REVOKEDMSG = "已撤销（刷卡支付）";
        public static string USERPAYINGMSG = "用户支付中";
        public static string PAYERRORMSG = "支付失败(其他原因，如银行返回失败)";
        /// <summary>
        /// These two failure texts have no matching result-code name above; each covers a whole
        /// query or call failing rather than a specific payment state.
        /// </summary>
        public static string FAILBLLSEARCH = "业务查询失败";
        public static string FAILCOMMUNICATION = "通信失败";

        //房间清扫描时长
        public static string FJQZMS = "C_FJQZMS";


    }
}
