namespace MELREVIO.Server.NewModel.Common
{
    using System;
    /// <summary>
    /// 操作类型
    /// </summary>
    [FlagsAttribute]
    public enum OperationEnum
    {
        /// <summary>
        /// Despite the Flags attribute, these are sequential values, not bits. Delete (3) equals
        /// Add|Update, so test with ==, never with HasFlag.
        /// </summary>
        Add = 1,
        Update = 2,
        Delete = 3,
        Search = 4,
        // Edit and Remote are used by the park interface (033 Park.cs); the numbers are the next free ones.
        Edit = 5,
        Remote = 6
    }
    #region  中间库枚举

    /// <summary>
    /// 门禁房卡系统中间库接口对应系统类型（枚举）
    /// </summary>
    [FlagsAttribute]
    public enum ItvSystemTypeEnum
    {
        拼联科技 = 1,
        /// <summary>
        /// Zero is the default value of this enum, so an uninitialized field reads as this member.
        /// </summary>
        拾光 = 0,
        品为道 = 2,
        /// <summary>
        /// Flags combinations overlap here: 3 equals 1|2. Compare values directly.
        /// </summary>
        德徕=3,
        乐视=4,
        // 好彩头 and 明腾 are matched by name (TypeName) in 033 TvSystem.cs; the numbers are the next free ones.
        好彩头 = 5,
        明腾 = 6,
    }
    #endregion
    /// <summary>
    /// 导航系统中间库接口对应系统类型（枚举）
    /// </summary>
    [FlagsAttribute]
    public enum NaviGationSystemTypeEnum
    {
        欧维客 = 1,
        // DS, ROOMCONTROl and 退房 are passed by 019 DoorLockNew and 051 AccountsProcessVm; the numbers are the next free ones.
        DS = 2,
        ROOMCONTROl = 3,
        退房 = 4
    }
    /// <summary>
    /// 停车场收费系统中间库接口对应系统类型（枚举）
    /// </summary>
    [FlagsAttribute]
    public enum ParkSystemTypeEnum
    {
        zalvitec = 1,
        // DralaVan is matched by name (TypeName) in 033 Park.cs; the number is the next free one.
        DralaVan = 2
    }
    /// <summary>
    /// 远程门禁接口
    /// </summary>
    [FlagsAttribute]
    public enum LockMobileEnum
    {
        必达 = 1,
        去呼呼 = 2,
        英泰通网络门锁 = 3,
        门丁 = 4,
        美团点评 = 5,
        锁掌柜 = 6,
        果加 = 7,
        云柚 = 8,
        电堂 = 9,
        /// <summary>
        /// The comment carries the full name, which is longer than the member name.
        /// </summary>
        力枫=10,//上海力枫
        通通锁 = 11,
        蛋贝 = 12,
        天乾地坤= 13,
        安伴 = 14
    }
    /// <summary>
    /// 证件类型
    /// </summary>
    [FlagsAttribute]
    public enum CertificatesTypeEnum
    {
        /// <summary>
        /// These codes are used as exact values, not bit flags. For example, 11 equals 1|2|8 and is
        /// still a single type.
        /// </summary>
        身份证 = 11,
        一代身份证 = 1,
        户口簿 =13 ,
        军官证 = 90,
        警官证 = 91,
        士兵证 = 92,
        其他证件 = 99,
        /// <summary>
        /// Code 10 covers a guest with no document.
        /// </summary>
        未携带证件 = 10,
        // 社会保障将 and 港澳通行证 are used by 037 ShuZhouApiPoliceType, which sends the number
        // (ToString("d")) to the police system. No caller shows their codes, so these are the next
        // free numbers and must be checked against that system's code table.
        社会保障将 = 100,
        港澳通行证 = 101
    }

    /// <summary>
    /// 民族类型
    /// </summary>
    [FlagsAttribute]
    public enum NationEnum
    {
        /// <summary>
        /// Members are numbered 1 to 56 in sequence. Combining them as flags gives meaningless
        /// values, so store and compare single members only.
        /// </summary>
        汉族 = 1,
        蒙古族 = 2,
        回族 = 3,
        藏族 = 4,
        维吾尔族 = 5,
        苗族 = 6,
        彝族 = 7,
        壮族 = 8,
        布依族 = 9,
        朝鲜族 = 10,
        满族 = 11,
        侗族 = 12,
        瑶族 = 13,
        白族 = 14,
        土家族 = 15,
        哈尼族 = 16,
        哈萨克族 = 17,
        傣族 = 18,
        黎族 = 19,
        傈僳族 = 20,
        佤族 = 21,
        畲族 = 22,
        高山族 = 23,
        拉祜族 = 24,
        水族 = 25,
        东乡族 = 26,
        纳西族 = 27,
        景颇族 = 28,
        柯尔克孜族 = 29,
        土族 = 30,
        达斡尔族 = 31,
        仫佬族 = 32,
        羌族 = 33,
        布朗族 = 34,
        撒拉族 = 35,
        毛难族 = 36,
        仡佬族 = 37,
        锡伯族 = 38,
        阿昌族 = 39,
        普米族 = 40,
        塔吉克族 = 41,
        怒族 = 42,
        乌孜别克族 = 43,
        俄罗斯族 = 44,
        鄂温克族 = 45,
        德昂族 = 46,
        保安族 = 47,
        裕固族 = 48,
        京族 = 49,
        塔塔尔族 = 50,
        独龙族 = 51,
        鄂伦春族 = 52,
        赫哲族 = 53,
        门巴族 = 54,
        珞巴族 = 55,
        基诺族 = 56
    }

    /// <summary>
    /// 电子签名
    /// </summary>
    [FlagsAttribute]
    public enum ESignEnum
    {
        汉王ESP1331=1
    }

    /// <summary>
    /// 来客宝往酒店系统传送的分类
    /// </summary>
    [FlagsAttribute]
    public enum GuestTypeSystemEnum
    {
        /// <summary>
        /// Each value identifies a target hotel system and must stay stable. Add new members at the
        /// end with new numbers.
        /// </summary>
        天翔园 = 1,
        丽都 = 2,
        盛园 = 3,
        菲尔德 = 4,
        众亿鑫 = 5,
        拾光 = 6,
        中科金马 = 7,
        品为道 = 8,
        泰格方舟 = 9,
        广州合敏源信息科技 = 10,
        肯特 = 11,
        evlelix = 12,
        河东 = 13,
        肯天 = 14,
        浩泰 = 15,
        致远 = 16,
        比特 = 17,
        摩根 = 18,
        智能飞科 = 19,
        岭博爱瑟菲 = 20,
        宿猫 = 21,
        智慧酒店 = 22,
        淳阳 = 23,
        威控 = 24,
        康晟 = 25,
        伯图康卓 = 26,
        尊宝 = 27,
        杰龙先创 = 28
    }

    /// <summary>
    /// 财务系统接口类型（枚举）
    /// </summary>
    [FlagsAttribute]
    public enum FinancialSystemTypeEnum
    {
        用友 = 1,
        // 用友通 is matched by name (TypeName) in 033 FinancialDocking.cs; the number is the next free one.
        用友通 = 2
    }

}
