using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 特殊功能权限
    /// </summary>
    public enum HTViews
    {
        /// <summary>
        /// 前厅顶部
        /// </summary>
        TopNavHT = 1,
        /// <summary>
        /// 前厅二级菜单
        /// </summary>
        TopTwoNavHT = 2,
        /// <summary>
        /// 前厅状态栏
        /// </summary>
        BottomStatusBarHT = 3,

        /// <summary>
        /// 后台首页
        /// </summary>
        [Description("后台首页")]
        BackGroundHomePage = 4,

        /// <summary>
        /// 酒店信息
        /// </summary>
        [Description("酒店信息")]
        HotelInfoMaintenance = 5,

        /// <summary>
        /// 用户管理
        /// </summary>
        [Description("用户管理")]
        UserMainView = 6,

        /// <summary>
        /// 数据初始化
        /// </summary>
        [Description("数据初始化")]
        DataInitView = 7,

        /// <summary>
        /// 房型设置
        /// </summary>
        [Description("房型设置")]
        RoomTypeView = 8,

        /// <summary>
        /// 房间与接口
        /// </summary>
        [Description("房间与接口")]
        RoomAndLockView = 9,

        /// <summary>
        /// 会议室设置
        /// </summary>
        [Description("会议室设置")]
        ConferenceSettingView = 10,

        /// <summary>
        /// 会议时段设置
        /// </summary>
        [Description("会议时段设置")]
        ConferenceTimeView = 11,

        /// <summary>
        /// 业主信息管理
        /// </summary>
        [Description("业主信息管理")]
        HomeOwnerView = 12,

        /// <summary>
        /// 特殊门锁全局配置
        /// </summary>
        [Description("特殊门锁全局配置")]
        SpecialLockSettingView = 13,

        /// <summary>
        /// 水电气费维护
        /// </summary>
        [Description("水电气费维护")]
        WaterElectricGasInfoView = 14,

        /// <summary>
        /// 全天房计费规则
        /// </summary>
        [Description("全天房计费规则")]
        CheckInStandardView = 15,

        /// <summary>
        /// 特殊房计费规则与价格
        /// </summary>
        [Description("特殊房计费规则与价格")]
        SpecialStandardView = 16,

        /// <summary>
        /// 钟点房计费规则与价格
        /// </summary>
        [Description("钟点房计费规则与价格")]
        HourStandardView = 17,

        /// <summary>
        /// 级别与价格
        /// </summary>
        [Description("级别与价格")]
        MemberTypeView = 18,

        /// <summary>
        /// 积分规则
        /// </summary>
        [Description("积分规则")]
        AccruleView = 19,

        /// <summary>
        /// 充值赠送规则
        /// </summary>
        [Description("充值赠送规则")]
        RechargeRuleView = 20,

        /// <summary>
        /// 积分兑换规则
        /// </summary>
        [Description("积分兑换规则")]
        PointExchangeRuleView = 21,

        /// <summary>
        /// 升级规则
        /// </summary>
        [Description("升级规则")]
        MemPromotionRuleView = 22,

        /// <summary>
        /// 积分换房活动
        /// </summary>
        [Description("积分换房活动")]
        PointsExchRoomsEvent = 23,

        /// <summary>
        /// 会员积分活动
        /// </summary>
        [Description("会员积分活动")]
        MemberPointActivity = 24,

        /// <summary>
        /// 会员远期价格设置
        /// </summary>
        [Description("会员远期价格设置")]
        MemberForwardPriceSetting = 25,

        /// <summary>
        /// 全局参数
        /// </summary>
        [Description("全局参数")]
        UCGlobalSetting = 26,

        /// <summary>
        /// 租赁物品
        /// </summary>
        [Description("租赁物品")]
        LeaseMangerView = 27,

        /// <summary>
        /// 支付方式
        /// </summary>
        [Description("支付方式")]
        PayMethodMaintenance = 28,

        /// <summary>
        /// 单位信息与价格
        /// </summary>
        [Description("单位信息与价格")]
        GuaUnitManageView = 29,

        /// <summary>
        /// 单位远期价格设置
        /// </summary>
        [Description("单位远期价格设置")]
        UnitForwardPriceSetting = 30,

        /// <summary>
        /// 单位类别维护
        /// </summary>
        [Description("单位类别维护")]
        UnitClassifyMaintenance = 31,

        /// <summary>
        /// 中介信息与价格
        /// </summary>
        [Description("中介信息与价格")]
        IntermediaryView = 32,

        /// <summary>
        /// 中介远期价格设置
        /// </summary>
        [Description("中介远期价格设置")]
        MediForwardPriceSetting = 33,

        /// <summary>
        /// 智慧物联
        /// </summary>
        [Description("智慧物联")]
        WisdomWulian = 34,

        /// <summary>
        /// 客控设置
        /// </summary>
        [Description("客控设置")]
        GuestControlSetting = 35,

        /// <summary>
        /// 角色管理
        /// </summary>
        [Description("角色管理")]
        RoleMainView=36,

        /// <summary>
        /// 第三方对接配置
        /// </summary>
        [Description("第三方对接配置")]
        ThirdCofig = 37,
        /// <summary>
        /// 模拟系统
        /// </summary>
        [Description("模拟系统")]
        DataPercent = 38,
        /// <summary>
        /// PmsApi授权
        /// </summary>
        [Description("PmsApi授权")]
        ThirdAuthorization = 39,
        /// <summary>
        /// 类别设置
        /// </summary>
        [Description("类别设置")]
        GoodsCategorySetting = 40,
        /// <summary>
        /// 商品设置
        /// </summary>
        [Description("商品设置")]
        GoodsSetting =41,
        /// <summary>
        /// 话费查询
        /// </summary>
        [Description("话费查询")]
        TelephoneFeeQuery = 42,
        /// <summary>
        /// 区域设置
        /// </summary>
        [Description("区域设置")]
        AreaSetting = 43,
        /// <summary>
        /// 接口设置
        /// </summary>
        [Description("接口设置")]
        InterfaceSetting = 44,
        /// <summary>
        /// 虚拟房型
        /// </summary>
        [Description("虚拟房型设置")]
        VirtualRoomTypeView = 45,
        /// <summary>
        ///价格代码
        /// </summary>
        [Description("价格体系设置")]
        RoomPriceCodeList = 46,

    }
}
