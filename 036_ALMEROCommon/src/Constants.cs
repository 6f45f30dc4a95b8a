using System;

namespace ALMERO.Common
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public class Constants
    {
        //超时日期
        public const int TimeSpanHour = 0;
        /// <summary>
        /// 预警时间
        /// </summary>
        public const int TimeSpanMin = 8;

        /// <summary>
        /// TimeSpanHour, TimeSpanMin and TimeSpanSec are read as one period: 0 h, 8 min and 0 s
        /// gives 8 minutes. Change them together, because a caller that builds a TimeSpan from all
        /// three would otherwise get a mixed value.
        /// </summary>
        public const int TimeSpanSec = 0;

        /// <summary>
        /// 会员充值发票类型
        /// </summary>
        public const string INVOICE_TYPE_HYCZ = "会员充值";

        /// <summary>
        /// This is a const, so its value is copied into every assembly that uses it at compile
        /// time. After changing the text, rebuild every project that references it, or those
        /// projects keep the old string.
        /// </summary>
        public const string YDDDSDJ = "预订订单收订金";

        /// <summary>
        /// This is a const, so callers hold a compile-time copy. Changing the text only reaches
        /// them after they are rebuilt.
        /// </summary>
        public const string DDSK = "订单收款";

        /// <summary>
        /// 会员充值
        /// </summary>
        public const string HYCZ = "会员充值";

        /// <summary>
        /// 单位预收款
        /// </summary>
        public const string DWYSK = "单位预收款";

        /// <summary>
        /// 单位帐套收款
        /// </summary>
        public const string DWZTSK = "单位帐套收款";

        /// <summary>
        /// 单位预收款现金code
        /// </summary>
        public const string DWJS_YSKXJ = "YW-DWYSK-XJ";

        /// <summary>
        /// 单位预收款银行卡code
        /// </summary>
        public const string DWJS_YSKYHK = "YW-DWYSK-YHK";

        /// <summary>
        /// 单位预收款支票code
        /// </summary>
        public const string DWJS_YSKZP = "YW-DWYSK-ZP";

        /// <summary>
        /// 单位预收款支付宝code
        /// </summary>
        public const string DWJS_YSKAli = "YW-DWYSK-AliPay";
        /// <summary>
        /// 单位预收款微信code
        /// </summary>
        public const string DWJS_YSKWXin = "YW-DWYSK-WXinPay";
        /// <summary>
        /// 单位结算现金code
        /// </summary>
        public const string DWJSXJ = "YW-DWJS-SK-XJ";

        /// <summary>
        /// 单位结算银行卡code
        /// </summary>
        public const string DWJSYHK = "YW-DWJS-SK-YHK";

        /// <summary>
        /// 单位结算免单code
        /// </summary>
        public const string DWJSMD = "YW-DWJS-MD";

        /// <summary>
        /// 单位结算支票code
        /// </summary>
        public const string DWJSZP = "YW-DWJS-ZP";

        /// <summary>
        /// 单位结算预收款code
        /// </summary>
        public const string DWJSYSK = "YW-DWJS-YSK";

        /// <summary>
        /// 单位结算返佣金code
        /// </summary>
        public const string DWJSFY = "YW-DWJS-FY";

        /// <summary>
        /// 单位结算支付佣金CODE
        /// </summary>
        public const string DWJSZFYJ = "YW-DWJS-ZFYJ";

        /// <summary>
        /// 单位结算会员卡code
        /// </summary>
        public const string DWJSHYK = "YW-DWJS-HYK";

        /// <summary>
        /// 单位结算支付宝
        /// </summary>
        public const string DWJSAli = "YW-DWJS-SK-AliPay";

        /// <summary>
        /// 单位结算微信
        /// </summary>
        public const string DWJSWXin = "YW-DWJS-SK-WeChatPay";

        /// <summary>
        /// The refund codes mirror the DWJS collection codes with "TK" in place of "SK". Ali and
        /// WeChat refunds end in "AliPay" and "WeChatPay". The prepayment codes above end in
        /// "WXinPay" instead, so compare whole codes and never build one from another.
        /// </summary>
        public const string DWJSTKAli = "YW-DWJS-TK-AliPay";

        /// <summary>
        /// The suffix here is "WeChatPay", the same as DWJSWXin and JS_TK_WeChatPay, not the
        /// "WXinPay" used by the ZFFS and YSK codes.
        /// </summary>
        public const string DWJSTKWXin = "YW-DWJS-TK-WeChatPay";

        /// <summary>
        /// The cash refund code reuses the "XJ" suffix of the cash collection code DWJSXJ.
        /// </summary>
        public const string DWJSTKCash = "YW-DWJS-TK-XJ";

        /// <summary>
        /// The bank card refund code reuses the "YHK" suffix of DWJSYHK.
        /// </summary>
        public const string DWJSTKYHK = "YW-DWJS-TK-YHK";

        /// <summary>
        /// This generic refund code is a prefix of the four refund codes above. A StartsWith check
        /// on it matches all of them, while an equality check matches only this one.
        /// </summary>
        public const string DWJSTK = "YW-DWJS-TK";

        /// <summary>
        /// 自定义
        /// </summary>
        public const string DWJSZDY = "YW-JS-ZDY";
        /// <summary>
        /// 单位预收款现金detail
        /// </summary>
        public const string DWJS_YSKXJ_DETAIL = "预收款-现金";

        /// <summary>
        /// 单位预收款银行卡detail
        /// </summary>
        public const string DWJS_YSKYHK_DETAIL = "预收款-银行卡";

        /// <summary>
        /// 单位预收款支票detail
        /// </summary>
        public const string DWJS_YSKZP_DETAIL = "预收款-支票";

        /// <summary>
        /// 单位预收款支付宝detail
        /// </summary>
        public const string DWJS_YSKAli_DETAIL = "预收款-支付宝";
        /// <summary>
        /// 单位预收款微信detail
        /// </summary>
        public const string DWJS_YSKWXin_DETAIL = "预收款-微信";
        /// <summary>
        /// 单位结算现金detail
        /// </summary>
        public const string DWJSXJ_DETAIL = "单位结算-现金";
        /// <summary>
        /// 自定义detail
        /// </summary>
        public const string DWJSZDY_DETAIL = "单位结算-自定义";


        /// <summary>
        /// 单位结算银行卡detail
        /// </summary>
        public const string DWJSYHK_DETAIL = "单位结算-银行卡";
        /// <summary>
        /// 单位结算免单detail
        /// </summary>
        public const string DWJSMD_DETAIL = "单位结算-免单";

        /// <summary>
        /// 单位结算支票detail
        /// </summary>
        public const string DWJSZP_DETAIL = "单位结算-支票";

        /// <summary>
        /// 单位结算预收款detail
        /// </summary>
        public const string DWJSYSK_DETAIL = "单位结算-预收款";

        /// <summary>
        /// 单位结算返佣金detail
        /// </summary>
        public const string DWJSFY_DETAIL = "中介返佣";

        /// <summary>
        /// 单位结算会员卡detail
        /// </summary>
        public const string DWJSHYK_DETAIL = "单位结算-会员卡";

        /// <summary>
        /// 英文周
        /// </summary>
        [Flags]
        public enum DayOfWeek : byte
        {
            /// <summary>
            /// Each day takes its own bit, so days can be combined with |. Sunday is 1, Saturday is
            /// 64, and all seven days together are 127, which fits in the byte base type. These
            /// values do not match System.DayOfWeek, where Sunday is 0, so a cast between the two
            /// gives the wrong day.
            /// </summary>
            Sunday = 1,
            /// <summary>
            /// Monday is 1 &lt;&lt; 1 = 2. To test whether a day is in a mask, use (mask &amp;
            /// Monday) != 0.
            /// </summary>
            Monday = 1 << 1,
            Tuesday = 1 << 2,
            /// <summary>
            /// The member names Wendsday and Thusday are spelled as they stand here. Enum.Parse and
            /// ToString use these exact spellings.
            /// </summary>
            Wendsday = 1 << 3,
            Thusday = 1 << 4,
            Friday = 1 << 5,
            /// <summary>
            /// Saturday is 1 &lt;&lt; 6 = 64, which leaves the top bit of the byte (128) unused.
            /// </summary>
            Saturday = 1 << 6
        }

        /// <summary>
        /// 桌台状态
        /// </summary>
        public enum TableState : int
        {
            /// <summary>
            /// 闲
            /// </summary>
            idle = 0,
            /// <summary>
            /// 用
            /// </summary>
            use,
            /// <summary>
            /// 预订
            /// </summary>
            book,
            /// <summary>
            /// 脏
            /// </summary>
            dirty
        }

        // 补写：首次提交缺少营业来源枚举 BusinessSourceEnum，按调用方（042 AddMemberUserVM、023 ReturnGoodsVM）写出。
        // 取值照各处对 StockUser.BusinessSource 直接写的数：1 酒店（配 TSQX 权限），2 餐饮（配 CYTSQX 权限）；
        // ChuYi、CangYuan 是 023 对同两个值的叫法（ChuYi 配 TSQX，CangYuan 配 CYTSQX）。
        /// <summary>
        /// 营业来源
        /// </summary>
        public enum BusinessSourceEnum : short
        {
            PMSSource = 1,
            CYSource = 2,
            ChuYi = 1,
            CangYuan = 2
        }

        /// <summary>
        /// 提示
        /// </summary>
        public static string TOOLTIPSLEEP = "亲，拼命加载数据中，请稍候......";

        /// <summary>
        /// 设置连接
        /// </summary>
        public static string SETLINK = "设置连接不成功！1、服务端未启动；2、IP或端口错误";

        /// <summary>
        /// 异常
        /// </summary>
        public static string EXCEPTION = "程序发生异常错误,请重试或联系软件开发商";

        /// <summary>
        /// 帐户密码
        /// </summary>
        public static string UIDANDPWD = "帐户或密码不正确！";

        /// <summary>
        /// 帐户
        /// </summary>
        public static string UID = "帐户不能为空";

        /// <summary>
        /// 密码
        /// </summary>
        public static string PASSWORD = "密码不能为空";

        /// <summary>
        /// 请选择
        /// </summary>
        public static string XZ = "请选择";

        /// <summary>
        /// 请输入会员卡号
        /// </summary>
        public static string CARDNONOTNULL = "请输入会员卡号";

        /// <summary>
        /// 该会员卡号存在多张，请指定会员充值
        /// </summary>
        public static string ISEXISTCARDNO = "该会员卡号存在多张，请指定会员充值!";

        /// <summary>
        /// 会员卡接口文件不存在
        /// </summary>
        public static string MemberFileNotExists = "会员卡接口文件不存在，请检查或重新下载";

        /// <summary>
        /// 该会员卡号已失效
        /// </summary>
        public static string ISVAILD = "该会员卡号已失效!";

        /// <summary>
        /// 导出数据
        /// </summary>
        public static string TOOLEXPORTALL = "亲，数据导出中，请稍候......";

        /// <summary>
        /// 卡号已存在
        /// </summary>
        public static string CARDNONEWINPUT = "新卡号已存在，请重新输入";

        /// <summary>
        /// 卡已过期
        /// </summary>
        public static string ISOVERDUE = "该会员卡已过期";

        /// <summary>
        /// 确认注销
        /// </summary>
        public static string SETZX = "确定注销该会员卡?";

        /// <summary>
        /// 确认注册
        /// </summary>
        public static string SETZC = "确定恢复该会员卡?";

        /// <summary>
        /// 确认挂失
        /// </summary>
        public static string SETGS = "确定挂失该会员卡?";

        /// <summary>
        /// 新密码不能为空
        /// </summary>
        public static string NEWPWD = "新密码不能为空";

        /// <summary>
        /// 确认不能为空
        /// </summary>
        public static string OKNEWPWD = "确认新密码不能为空";

        /// <summary>
        /// 原密码不能为空
        /// </summary>
        public static string OLDPWD = "原密码不能为空";
        /// <summary>
        /// 新密码与原密码不能相同
        /// </summary>
        public static string SamePWD = "新密码与原密码不能相同";
        /// <summary>
        /// 试用三个月
        /// </summary>
        public static string ERROR13 = "试用期三个月，到期日为：";

        /// <summary>
        /// 注册码过期
        /// </summary>
        public static string ERROR1 = "注册码过期，请联系软件供应商！";

        /// <summary>
        /// 注册码非法
        /// </summary>
        public static string ERROR10 = "注册码非法，请联系软件供应商！";

        /// <summary>
        /// 试用过期
        /// </summary>
        public static string ERROR11 = "试用过期，请联系软件供应商！";

        /// <summary>
        /// 站点数已达上限！
        /// </summary>
        public static string ERROR14 = "站点数已达上限！";


        /// <summary>
        /// 消费项目 现金
        /// </summary>
        public static string ZFFS_XJ_Name = "现金";
        /// <summary>
        /// 消费项目 银行卡
        /// </summary>
        public static string ZFFS_YHK_Name = "银行卡";
        /// <summary>
        /// 消费项目 会员卡
        /// </summary>
        public static string ZFFS_HYK_Name = "会员卡";

        /// <summary>
        /// 消费项目 微信
        /// </summary>
        public static string ZFFS_WXin_Name = "微信";
        /// <summary>
        /// 消费项目 支付宝
        /// </summary>
        public static string ZFFS_Ali_Name = "支付宝";

        /// <summary>
        /// 餐别类型
        /// </summary>
        public static string PROM = "PROM";

        /// <summary>
        /// 会员帐户查询
        /// </summary>
        public static string HYEXACTCX = "M_HYCX";
        /// <summary>
        /// 餐别打印
        /// </summary>
        public static string PRINTYL = "P-YL";
        /// <summary>
        /// 营业点
        /// </summary>
        public static string C_SYY = "C_SYY";
        /// <summary>
        /// 会员类型
        /// </summary>
        public static string UHYLX = "UHYLX";
        /// <summary>
        /// 管理员
        /// </summary>
        public static string HYA = "HYA";
        /// <summary>
        /// 散客
        /// </summary>
        public static string UGUEST = "UGUEST";

        /// <summary>
        /// 打印驱动配置文件
        /// </summary>
        public static string PrintLinkName = "PrintLink.properties";
        /// <summary>
        /// 打印设置配置文件
        /// </summary>
        public static string PrintConfigName = "PrintSetConfig.properties";
        /// <summary>
        /// 出入库打印设置
        /// </summary>
        public static string StockPrintConfigName = "StockPrintConfig.properties";
        /// <summary>
        /// 打印机配置
        /// </summary>
        public static string LocalSettingConfigName = "LocalSetting.properties";
        /// <summary>
        /// 默认页数
        /// </summary>
        public static int PageIndex = 1;
        /// <summary>
        /// 默认每页显示条数
        /// </summary>
        public static int PageSize = 20;

        /// <summary>
        /// 成功
        /// </summary>
        public static string SUCCESS = "成功";
        /// <summary>
        /// 失败
        /// </summary>
        public static string Failure = "失败";

        /// <summary>
        /// 已存在
        /// </summary>
        public static string ERROR2 = "已存在";

        /// <summary>
        /// 不存在
        /// </summary>
        public static string ERROR3 = "不存在";

        /// <summary>
        /// 该数据已关联不能删除
        /// </summary>
        public static string ERROR8 = "该数据已关联不能删除";

        /// <summary>
        /// 酒店代码不能为空
        /// </summary>
        public static string IsNullHotelCode = "酒店代码不能为空";

        /// <summary>
        /// 已存在
        /// </summary>
        public static string Exists = "已存在";
        /// <summary>
        /// 单位类型编码
        /// </summary>
        public static string DFJF = "DFJF";
        /// <summary>
        /// 宾馆类编码
        /// </summary>
        public static string HBM = "HBM";
        /// <summary>
        /// 订单序列编号
        /// </summary>
        public static string UDDH = "UDDH";
        /// <summary>
        /// 订单来源
        /// </summary>
        public static string DDGX = "DDGX";
        /// <summary>
        /// 14,名宾馆订单关系表(由云订系统创建)
        /// </summary>
        public static string YD = "YD";
        /// <summary>
        /// 单位类型
        /// </summary>
        public static string DWLX = "DWLX";
        /// <summary>
        /// 单位类型默认客户
        /// </summary>
        public static string DwlxDefault = "DWLX0001";

        /// <summary>
        /// 角色关联菜单
        /// </summary>
        public static string DJ = "DJ";

        /// <summary>
        /// 未知
        /// </summary>
        public static string XBWZ = "未知";
        /// <summary>
        /// 男
        /// </summary>
        public static string XBN = "男";
        /// <summary>
        /// 女
        /// </summary>
        public static string XBV = "女";

        /// <summary>
        /// 储值卡支付
        /// </summary>
        public static string PROJECTKZF = "储值卡支付";
        /// <summary>
        /// 会员充值
        /// </summary>
        public static string PROJECTHYCZ = "会员充值";

        /// <summary>
        /// 现金充值
        /// </summary>
        public static string PROJECTHYXJCZ = "现金充值";

        /// <summary>
        /// 银行卡充值
        /// </summary>
        public static string PROJECTHYYHKCZ = "银行卡充值";

        /// <summary>
        /// 支付宝充值
        /// </summary>
        public static string PROJECTHYAliCZ = "支付宝充值";

        /// <summary>
        /// 微信充值
        /// </summary>
        public static string PROJECTHYWXinCZ = "微信充值";

        /// <summary>
        /// 充值赠送
        /// </summary>
        public static string PROJECTHYZS = "充值赠送";

        /// <summary>
        /// 会员升级收款
        /// </summary>
        public static string PROJECTHYSJSK = "会员卡升级收款";

        /// <summary>
        /// 会员卡充值税入银行卡
        /// </summary>
        public static string YWCZSRYHK = "YW-CZ-SR-YHK";


        /// <summary>
        /// 充值现金
        /// </summary>
        public static string YWCZCODE = "YW-CZ-SR-XJ";

        /// <summary>
        /// 充值赠送
        /// </summary>
        public static string YWCZZSCODE = "YW-CZ-SR-ZS";

        /// <summary>
        /// 充值收入支付宝code
        /// </summary>
        public static string YWCZSRAli = "YW-CZ-SR-Ali";

        /// <summary>
        /// 充值收入微信code
        /// </summary>
        public static string YWCZSRWXin = "YW-CZ-SR-WXin";

        /// <summary>
        /// 会员卡充值
        /// </summary>
        public static string CZCODE = "YW-CZ";

        /// <summary>
        /// 会员卡升级收款
        /// </summary>
        public static string YWCZHYSJSK = "YW-JS-SK-HYKSJ";

        /// <summary>
        /// 现金
        /// </summary>
        public static string ZFFS_XJ = "ZFFS-XJ";

        /// <summary>
        /// 银行卡
        /// </summary>
        public static string ZFFS_YHK = "ZFFS-YHK";

        /// <summary>
        /// 支付宝
        /// </summary>
        public static String ZFFS_AliPay = "ZFFS-AliPay";

        /// <summary>
        /// 微信
        /// </summary>
        public static String ZFFS_WXinPay = "ZFFS-WXinPay";

        /// <summary>
        /// 预授权
        /// </summary>
        public static string ZFFS_YSQ = "ZFFS-YSQ";

        /// <summary>
        /// 预授权名称
        /// </summary>
        public static string ZFFS_YSQ_Name = "预授权";

        /// <summary>
        /// 会员卡
        /// </summary>
        public static string ZFFS_HYK = "ZFFS-HYK";

        /// <summary>
        /// 其他
        /// </summary>
        public static string ZFFS_QT = "ZFFS-QT";

        /// <summary>
        /// 抹零
        /// </summary>
        public static string ZFFS_ML = "ZFFS-ML";

        /// <summary>
        /// 免单
        /// </summary>
        public static string ZFFS_MD = "ZFFS-MD";

        /// <summary>
        /// 代金
        /// </summary>
        public static string ZFFS_DJQ = "ZFFS-DJQ";
        /// <summary>
        /// 挂账到单位
        /// </summary>
        public static string ZFFS_DWGZ = "ZFFS-DWGZ";
        /// <summary>
        /// 挂账到房费
        /// </summary>
        public static string ZFFS_GFF = "ZFFS-GFF";
        /// <summary>
        /// 现金结算收款
        /// </summary>
        public static string JS_SK_XJ = "YW-JS-SK-XJ";

        /// <summary>
        /// 银行卡结算收款
        /// </summary>
        public static string JS_SK_YHK = "YW-JS-SK-YHK";

        /// <summary>
        /// 会员卡结算收款
        /// </summary>
        public static string JS_SK_HYK = "YW-JS-SK-HYK";

        /// <summary>
        /// 支付宝结算收款
        /// </summary>
        public static string JS_SK_AliPay = "YW-JS-SK-AliPay";

        /// <summary>
        /// 微信结算收款
        /// </summary>
        public static string JS_SK_WXinPay = "YW-JS-SK-WXinPay";

        /// <summary>
        /// 代金
        /// </summary>
        public static string JS_DJQ = "YW-JS-DJQ";
        /// <summary>
        /// 挂到单位
        /// </summary>
        public static string JS_GZ_DW = "YW-JS-GZ-DW";

        /// <summary>
        /// 挂账到房费
        /// </summary>
        public static string JS_GZ_FF = "YW-JS-GZ-FF";

        /// <summary>
        /// 抹零
        /// </summary>
        public static string JS_SK_ML = "YW-JS-SK-ML";

        /// <summary>
        /// 免单
        /// </summary>
        public static string JS_MD = "YW-JS-MD";

        /// <summary>
        /// 支票
        /// </summary>
        public static string JS_ZP = "YW-JS-ZP";

        /// <summary>
        /// JS_ZDY, ZDY and DWJSZDY all hold "YW-JS-ZDY". Code that switches on these values treats
        /// all three as one case, so changing one of them splits that case apart.
        /// </summary>
        public static string JS_ZDY = "YW-JS-ZDY";

        /// <summary>
        /// 支付宝退款
        /// </summary>
        public static string JS_TK_AliPay = "YW-JS-TK-AliPay";

        /// <summary>
        /// 微信退款
        /// </summary>
        public static string JS_TK_WeChatPay = "YW-JS-TK-WeChatPay";

        /// <summary>
        /// 后找款
        /// </summary>
        public static string HZW = "HZW";

        /// <summary>
        /// 后结算
        /// </summary>
        public static string HJS = "HJS";
        /// <summary>
        /// tooltip标题
        /// </summary>
        public static string TOOLTIPTITLE = "提示";
        /// <summary>
        /// tooltip内容
        /// </summary>
        public static string TOOLTIPDEL = "确定删除当前选中项?";

        /// <summary>
        /// 自动挂单
        /// </summary>
        public static string ZDY = "YW-JS-ZDY";

        /// <summary>
        /// 本店招牌
        /// </summary>
        public static string BDZP = "本店招牌";

        /// <summary>
        /// 本月新菜
        /// </summary>
        public static string BYXC = "本月新菜";

        /// <summary>
        /// 限时特价
        /// </summary>
        public static string XSTJ = "限时特价";

        /// <summary>
        /// 无
        /// </summary>
        public static string WU = "无";

        /// <summary>
        /// 请输入活动名称 
        /// </summary>
        public static string ActivityName = "请输入活动名称 ";

        /// <summary>
        /// 请输入会员类型
        /// </summary>
        public static string MemberType = "请输入会员类型";

        /// <summary>
        /// 请输入物品名称
        /// </summary>
        public static string Giftvoucher = "请输入物品名称";

        /// <summary>
        /// 请选择日期
        /// </summary>
        public static string DateTimeNULL = "请选择日期";
        /// <summary>
        /// 积分必须大于零
        /// </summary>
        public static string PointNULL = "积分必须大于零";

        /// <summary>
        /// 未到预关时间,无法预关台
        /// </summary>
        public static string CYTSQX0002 = "CYTSQX0002";
        /// <summary>
        /// 未到开台时间,无法开台
        /// </summary>
        public static string CYTSQX0003 = "CYTSQX0003";
        /// <summary>
        /// 单据状态错误,不可落台
        /// </summary>
        public static string CYTSQX0004 = "CYTSQX0004";
        /// <summary>
        /// 顾客未用餐,不可落台
        /// </summary>
        public static string CYTSQX0005 = "CYTSQX0005";
        /// <summary>
        /// 订单未结算,不可落台
        /// </summary>
        public static string CYTSQX0006 = "CYTSQX0006";
        /// <summary>
        /// 不可以退菜
        /// </summary>
        public static string CYTSQX0007 = "CYTSQX0007";
        /// <summary>
        /// 服务器异常
        /// </summary>
        public static string CYTSQX0008 = "CYTSQX0008";
        /// <summary>
        /// 暂收款错误
        /// </summary>
        public static string CYTSQX0009 = "CYTSQX0009";
        /// <summary>
        /// 未到开台时间,无法点菜
        /// </summary>
        public static string CYTSQX0010 = "CYTSQX0010";
        /// <summary>
        /// 单据异常,请检查
        /// </summary>
        public static string CYTSQX0011 = "CYTSQX0011";
        /// <summary>
        /// 单据异常,不可以退菜
        /// </summary>
        public static string CYTSQX0012 = "CYTSQX0012";
        /// <summary>
        /// 单据异常,不可以点菜
        /// </summary>
        public static string CYTSQX0013 = "CYTSQX0013";
        /// <summary>
        /// 该台不可拆台
        /// </summary>
        public static string CYTSQX0014 = "CYTSQX0014";
        /// <summary>
        /// 该台不可并台
        /// </summary>
        public static string CYTSQX0015 = "CYTSQX0015";
        /// <summary>
        /// 未到预订时间,无法抹台
        /// </summary>
        public static string CYTSQX0016 = "CYTSQX0016";
        /// <summary>
        /// 未到开台时间,无法抹台
        /// </summary>
        public static string CYTSQX0017 = "CYTSQX0017";
        /// <summary>
        /// 有未结算的订单,现在清台吗
        /// </summary>
        public static string CYTSQX0018 = "CYTSQX0018";
        /// <summary>
        /// 有未结算的订单,现在清台吗
        /// </summary>
        public static string CYTSQX0019 = "CYTSQX0019";
        /// <summary>
        /// 单位相关订单禁止清台
        /// </summary>
        public static string CYTSQX0020 = "CYTSQX0020";
        /// <summary>
        /// 待定单禁止此操作
        /// </summary>
        public static string CYTSQX0021 = "CYTSQX0021";
        /// <summary>
        /// 请删除待确定单后重试
        /// </summary>
        public static string CYTSQX0022 = "CYTSQX0022";
        /// <summary>
        /// 操作失败
        /// </summary>
        public static string CYTSQX0023 = "CYTSQX0023";
        /// <summary>
        /// 操作成功
        /// </summary>
        public static string CYTSQX0024 = "CYTSQX0024";
        /// <summary>
        /// 操作失败
        /// </summary>
        public static string CYTSQX0025 = "CYTSQX0025";
        /// <summary>
        /// 拆台成功
        /// </summary>
        public static string CYTSQX0026 = "CYTSQX0026";
        /// <summary>
        /// 并台成功
        /// </summary>
        public static string CYTSQX0027 = "CYTSQX0027";
        /// <summary>
        /// 开台成功
        /// </summary>
        public static string CYTSQX0029 = "CYTSQX0029";
        /// <summary>
        /// 换台成功
        /// </summary>
        public static string CYTSQX0031 = "CYTSQX0031";
        /// <summary>
        /// 落台成功
        /// </summary>
        public static string CYTSQX0028 = "CYTSQX0028";
        /// <summary>
        /// 加人成功
        /// </summary>
        public static string CYTSQX0030 = "CYTSQX0030";
        /// <summary>
        /// Every field from here to CYHTPZ0033 holds its own name as its value. Lookups and
        /// comparisons use the value, so renaming a field without changing its string keeps
        /// behaviour the same.
        /// </summary>
        public static string CYTSQX0032 = "CYTSQX0032";
        /// <summary>
        /// 预关台成功
        /// </summary>
        public static string CYTSQX0033 = "CYTSQX0033";
        /// <summary>
        /// These are static fields, not const. Code that assigns to them changes the value for the
        /// whole process.
        /// </summary>
        public static string CYTSQX0034 = "CYTSQX0034";
        public static string CYTSQX0035 = "CYTSQX0035";
        public static string CYTSQX0036 = "CYTSQX0036";
        public static string CYTSQX0037 = "CYTSQX0037";
        public static string CYTSQX0038 = "CYTSQX0038";
        public static string CYTSQX0039 = "CYTSQX0039";
        public static string CYTSQX0040 = "CYTSQX0040";
        public static string CYTSQX0041 = "CYTSQX0041";
        public static string CYTSQX0042 = "CYTSQX0042";
        public static string CYTSQX0043 = "CYTSQX0043";
        public static string CYTSQX0044 = "CYTSQX0044";
        public static string CYTSQX0045 = "CYTSQX0045";
        public static string CYTSQX0046 = "CYTSQX0046";
        public static string CYTSQX0047 = "CYTSQX0047";
        public static string CYTSQX0048 = "CYTSQX0048";
        public static string CYTSQX0049 = "CYTSQX0049";
        /// <summary>
        /// SMS00001 sits among the CYTSQX codes but follows its own prefix pattern.
        /// </summary>
        public static string SMS00001 = "SMS00001";
        public static string CYTSQX0050 = "CYTSQX0050";
        public static string CYTSQX0051 = "CYTSQX0051";
        public static string CYQTYY0001 = "CYQTYY0001";
        /// <summary>
        /// Codes ending in lowercase letters, such as "00yd", are separate values from codes ending
        /// in digits. Comparisons with string.Equals are case-sensitive.
        /// </summary>
        public static string CYQTYY00yd = "CYQTYY00yd";
        public static string CYQTYY0002 = "CYQTYY0002";
        public static string CYQTYY00zd = "CYQTYY00zd";
        public static string CYQTYY0003 = "CYQTYY0003";
        public static string CYQTYY0004 = "CYQTYY0004";
        public static string CYQTYY00gq = "CYQTYY00gq";
        public static string CYQTYY0005 = "CYQTYY0005";
        public static string CYQTYY00hy = "CYQTYY00hy";
        public static string CYQTYY0006 = "CYQTYY0006";
        public static string CYQTYY0007 = "CYQTYY0007";
        public static string CYQTYY00gz = "CYQTYY00gz";
        public static string CYQTYY0008 = "CYQTYY0008";
        public static string CYQTYY0009 = "CYQTYY0009";
        public static string CYQTYY0010 = "CYQTYY0010";
        public static string CYQTYY0011 = "CYQTYY0011";
        public static string CYQTYY0012 = "CYQTYY0012";
        public static string CYQTYY0014 = "CYQTYY0014";
        public static string CYQTYY00jb = "CYQTYY00jb";
        public static string CYQTYY0013 = "CYQTYY0013";
        public static string CYQTYY0015 = "CYQTYY0015";
        public static string CYQTYY0016 = "CYQTYY0016";
        public static string CYQTYY0017 = "CYQTYY0017";
        public static string CYQTYY0018 = "CYQTYY0018";
        public static string CYQTYY0019 = "CYQTYY0019";
        public static string CYQTYY00kc = "CYQTYY00kc";
        public static string CYCWGL0001 = "CYCWGL0001";
        public static string CYXFG0001 = "CYXFG0001";
        public static string CYYXGL0001 = "CYYXGL0001";
        public static string CYBBZX0001 = "CYBBZX0001";
        public static string CYKCGL0001 = "CYKCGL0001";
        public static string CYKCGL00JC = "CYKCGL00JC";
        public static string CYKCGL0002 = "CYKCGL0002";
        public static string CYKCGL0003 = "CYKCGL0003";
        public static string CYKCGL0004 = "CYKCGL0004";
        public static string CYKCGL00CR = "CYKCGL00CR";
        public static string CYKCGL0005 = "CYKCGL0005";
        public static string CYKCGL0006 = "CYKCGL0006";
        public static string CYKCGL0007 = "CYKCGL0007";
        public static string CYKCGL0008 = "CYKCGL0008";
        public static string CYKCGL00KC = "CYKCGL00KC";
        public static string CYKCGL0009 = "CYKCGL0009";
        public static string CYKCGL0010 = "CYKCGL0010";
        public static string CYKCGL0011 = "CYKCGL0011";
        public static string CYKCGL0012 = "CYKCGL0012";
        public static string CYKCGL0013 = "CYKCGL0013";
        public static string CYKCGL0014 = "CYKCGL0014";
        public static string CYKCGL0015 = "CYKCGL0015";
        public static string CYKCGL0016 = "CYKCGL0016";
        public static string CYKCGL0017 = "CYKCGL0017";
        /// <summary>
        /// The field name ends in lowercase "cs", but the value ends in uppercase "CS". Any
        /// comparison has to use "CYKCGL00CS".
        /// </summary>
        public static string CYKCGL00cs = "CYKCGL00CS";
        public static string CYKCGL0018 = "CYKCGL0018";
        public static string CYKCGL00QL = "CYKCGL00QL";
        public static string CYKCGL0019 = "CYKCGL0019";
        public static string CYKCGL0020 = "CYKCGL0020";
        public static string CYKCGL0021 = "CYKCGL0021";
        public static string CYHTPZ0001 = "CYHTPZ0001";
        public static string CYHTPZ00CT = "CYHTPZ00CT";
        public static string CYHTPZ0002 = "CYHTPZ0002";
        public static string CYHTPZ0003 = "CYHTPZ0003";
        public static string CYHTPZ0004 = "CYHTPZ0004";
        public static string CYHTPZ0005 = "CYHTPZ0005";
        public static string CYHTPZ00ZT = "CYHTPZ00ZT";
        public static string CYHTPZ0006 = "CYHTPZ0006";
        public static string CYHTPZ0007 = "CYHTPZ0007";
        public static string CYHTPZ0008 = "CYHTPZ0008";
        public static string CYHTPZ00CP = "CYHTPZ00CP";
        public static string CYHTPZ0009 = "CYHTPZ0009";
        public static string CYHTPZ0010 = "CYHTPZ0010";
        public static string CYHTPZ0011 = "CYHTPZ0011";
        public static string CYHTPZ00HY = "CYHTPZ00HY";
        public static string CYHTPZ0012 = "CYHTPZ0012";
        public static string CYHTPZ0013 = "CYHTPZ0013";
        public static string CYHTPZ0014 = "CYHTPZ0014";
        public static string CYHTPZ00GZ = "CYHTPZ00GZ";
        public static string CYHTPZ0015 = "CYHTPZ0015";
        public static string CYHTPZ00XT = "CYHTPZ00XT";
        public static string CYHTPZ0020 = "CYHTPZ0020";
        public static string CYHTPZ0021 = "CYHTPZ0021";
        public static string CYHTPZ0022 = "CYHTPZ0022";
        public static string CYHTPZ0024 = "CYHTPZ0024";
        public static string CYHTPZ0023 = "CYHTPZ0023";
        public static string CYHTPZ00SF = "CYHTPZ00SF";
        public static string CYHTPZ0025 = "CYHTPZ0025";
        public static string CYHTPZ0026 = "CYHTPZ0026";
        public static string CYHTPZ0027 = "CYHTPZ0027";
        /// <summary>
        /// The declaration order here is 0029, 0031, 0028, 0030, 0033. The values are looked up by
        /// name, so order has no effect.
        /// </summary>
        public static string CYHTPZ0029 = "CYHTPZ0029";
        public static string CYHTPZ0031 = "CYHTPZ0031";
        public static string CYHTPZ0028 = "CYHTPZ0028";
        public static string CYHTPZ0030 = "CYHTPZ0030";
        public static string CYHTPZ0033 = "CYHTPZ0033";
        /// <summary>
        /// 已做退菜请先清台。
        /// </summary>
        public static string CYTSQX0052 = "CYTSQX0052";
        /// <summary>
        /// 正在加载，请稍后...
        /// </summary>
        public static string CYTSQX0053 = "CYTSQX0053";
        /// <summary>
        /// 已入库请先查询出库菜谱。
        /// </summary>
        public static string CYTSQX0054 = "CYTSQX0054";
        /// <summary>
        /// 请先传菜，再做等菜!以便厨房有足够的时间准备
        /// </summary>
        public static string CYTSQX00WX = "CYTSQX00WX";
        /// <summary>
        /// 一号机-发送短信成功！
        /// </summary>
        public static string CYTSQX0055 = "CYTSQX0055";
        /// <summary>
        /// 短信服务到期！
        /// </summary>
        public static string CYTSQX0056 = "CYTSQX0056";
        /// <summary>
        /// 短信余额为0！
        /// </summary>
        public static string CYTSQX0057 = "CYTSQX0057";
        /// <summary>
        /// 一号机-发送短信失败！
        /// </summary>
        public static string CYTSQX0058 = "CYTSQX0058";
        /// <summary>
        /// 二号机-发送成功而且已经接收到短信！
        /// </summary>
        public static string CYTSQX0059 = "CYTSQX0059";
        /// <summary>
        /// 二号机-发送成功但短信还未接收到短信！
        /// </summary>
        public static string CYTSQX0060 = "CYTSQX0060";
        /// <summary>
        /// 发送失败,该手机未插入卡或者卡不可用！
        /// </summary>
        public static string CYTSQX0062 = "CYTSQX0062";
        /// <summary>
        /// 二号机发送短信失败！
        /// </summary>
        public static string CYTSQX0063 = "CYTSQX0063";
        /// <summary>
        /// 二号机-等待计费控制返回超时！
        /// </summary>
        public static string CYTSQX0061 = "CYTSQX0061";
        /// <summary>
        /// 当前交班信息
        /// </summary>
        public static string CYBBZX00cy = "CYBBZX00cy";
        /// <summary>
        /// 营业统计
        /// </summary>
        public static string CYBBZX00yy = "CYBBZX00yy";
        /// <summary>
        /// 营业额预估报表
        /// </summary>
        public static string CYBBZX00yj = "CYBBZX00yj";
        /// <summary>
        /// 毛利报表
        /// </summary>
        public static string CYBBZX00fl = "CYBBZX00fl";
        /// <summary>
        /// 会员消费情况表
        /// </summary>
        public static string CYBBZX00hy = "CYBBZX00hy";
        /// <summary>
        /// 单位销售情况表
        /// </summary>
        public static string CYBBZX00dw = "CYBBZX00dw";
        /// <summary>
        /// 订单统计表
        /// </summary>
        public static string CYBBZX00dd = "CYBBZX00dd";
        /// <summary>
        /// 账户报表
        /// </summary>
        public static string CYZHBB0001 = "CYZHBB0001";
        /// <summary>
        /// 财务管理-账单列表
        /// </summary>
        public static string CYCWGL00zd = "CYCWGL00zd";
        /// <summary>
        /// 财务管理-订单明细
        /// </summary>
        public static string CYCWGL00dd = "CYCWGL00dd";
        /// <summary>
        /// 财务管理-账务汇总
        /// </summary>
        public static string CYCWGL00zw = "CYCWGL00zw";
        /// <summary>
        /// 财务管理-会员列表
        /// </summary>
        public static string CYCWGL00hy = "CYCWGL00hy";
        /// <summary>
        /// 财务管理-会员消费明细
        /// </summary>
        public static string CYCWGL00hyxx = "CYCWGL00hyxx";
        /// <summary>
        /// 财务管理-会员消费汇总
        /// </summary>
        public static string CYCWGL00kxf = "CYCWGL00kxf";
        /// <summary>
        /// 挂账转单位
        /// </summary>
        public static string CYCWGL00gz = "CYCWGL00gz";
        /// <summary>
        /// 财务管理-单位挂账
        /// </summary>
        public static string CYCWGL00gzdw = "CYCWGL00gzdw";
        /// <summary>
        /// 财务管理-挂账账套
        /// </summary>
        public static string CYCWGL00zt = "CYCWGL00zt";
        /// <summary>
        /// 财务管理-单位账务
        /// </summary>
        public static string CYCWGL00dwzw = "CYCWGL00dwzw";
        /// <summary>
        /// 财务管理-挂账账单
        /// </summary>
        public static string CYCWGL00gzcx = "CYCWGL00gzcx";
        /// <summary>
        /// 财务管理-单位收款
        /// </summary>
        public static string CYCWGL00dwsk = "CYCWGL00dwsk";
        /// <summary>
        /// 财务管理-记帐
        /// </summary>
        public static string CYCWGL00jb = "CYCWGL00jb";
        /// <summary>
        /// 财务管理-记帐收款
        /// </summary>
        public static string CYCWGL00jbsj = "CYCWGL00jbsj";

        /// <summary>
        /// 营销-折扣方案
        /// </summary>
        public static string CYYXGL00zk = "CYYXGL00zk";
        /// <summary>
        /// 营销-常规储值
        /// </summary>
        public static string CYYXGL0002 = "CYYXGL0002";
        /// <summary>
        /// 常规储值活动查询
        /// </summary>
        public static string CYYXGL00cx = "CYYXGL00cx";
        /// <summary>
        /// 会员储值赠送
        /// </summary>
        public static string CYYXGL0003 = "CYYXGL0003";
        /// <summary>
        /// 优惠活动
        /// </summary>
        public static string CYYXGL00yhq = "CYYXGL00yhq";
        /// <summary>
        /// 赠送礼品
        /// </summary>
        public static string CYYXGL0004 = "CYYXGL0004";
        /// <summary>
        /// 礼品
        /// </summary>
        public static string CYYXGL00lp = "CYYXGL00lp";
        /// <summary>
        /// 膳食卡
        /// </summary>
        public static string CYYXGL0005 = "CYYXGL0005";
        /// <summary>
        /// 记账
        /// </summary>
        public static string CYYXGL0006 = "CYYXGL0006";
        /// <summary>
        /// 储值活动审核
        /// </summary>
        public static string CYYXGL0007 = "CYYXGL0007";
        /// <summary>
        /// 积分换礼品
        /// </summary>
        public static string CYYXGL0008 = "CYYXGL0008";
        /// <summary>
        /// 营销-会员列表
        /// </summary>
        public static string CYYXGL00hy = "CYYXGL00hy";
        /// <summary>
        /// 营销-会员消费明细
        /// </summary>
        public static string CYYXGL00hyxx = "CYYXGL00hyxx";
        /// <summary>
        /// 营销-会员消费汇总
        /// </summary>
        public static string CYYXGL00kxf = "CYYXGL00kxf";
        /// <summary>
        /// 营销总统计查询
        /// </summary>
        public static string CYYXGL00czzs = "CYYXGL00czzs";
        /// <summary>
        /// 积分兑换
        /// </summary>
        public static string CYYXGL00jfdh = "CYYXGL00jfdh";
        /// <summary>
        /// 生机规则
        /// </summary>
        public static string CYYXGL00sjgz = "CYYXGL00sjgz";
        /// <summary>
        /// 优惠券
        /// </summary>
        public static string CYQTYY00yhq = "CYQTYY00yhq";
        /// <summary>
        ///优惠券管理
        /// </summary>
        public static string CYQTYY00yhqgl = "CYQTYY00yhqgl";
        /// <summary>
        ///优惠券发放
        /// </summary>
        public static string CYQTYY00yhqff = "CYQTYY00yhqff";
        /// <summary>
        ///优惠券核销
        /// </summary>
        public static string CYQTYY00yhqhx = "CYQTYY00yhqhx";
        /// <summary>
        ///礼品发放
        /// </summary>
        public static string CYQTYY00lpff = "CYQTYY00lpff";

        /// <summary>
        /// KYSK holds display text, while UGUEST holds a code. The two are not interchangeable.
        /// </summary>
        public static string KYSK = "散客";

        /// <summary>
        /// 储值活动日期有交叉重叠，请检查
        /// </summary>
        public static string INVALIDACTIVITY = "储值活动日期有交叉重叠，请检查";

        /// <summary>
        /// 已存在常规储值活动
        /// </summary>
        public static string EXISTSACTIVITY = "已存在常规储值活动";

        /// <summary>
        /// 活动开始日期不能大于结束日期
        /// </summary>
        public static string CHECKDATE = "活动开始日期不能大于结束日期";
    }
}
