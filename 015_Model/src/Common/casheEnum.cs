namespace Model.Common
{
    /// <summary>
    /// The members have no explicit numbers, so each one takes its position starting at 0.
    /// Inserting or removing a member shifts every later value. Add new keys at the end.
    /// </summary>
    public enum casheEnum
    {
        /// <summary>
        /// 治安模块配置
        /// </summary>
        policeConfig,
        // 联网酒店
        IsLinkVersion,
        /// <summary>
        /// 证件模块
        /// </summary>
        CertModelList,
        /// <summary>
        /// logo
        /// </summary>
        HotelLogo,
        /// <summary>
        /// QR
        /// </summary>
        HotelQR,
        /// <summary>
        /// SkMemberType sits at 5 and StandardList at 6. These numbers hold only while the earlier
        /// members keep their order.
        /// </summary>
        SkMemberType,
        StandardList,
        /// <summary>
        /// 房型图片大小
        /// </summary>
        SelectedRoomItemSize,
        /// <summary>
        /// 抽屉开关指令
        /// </summary>
        OpenABKey,
        /// <summary>
        /// 金蝶通用设备进程id
        /// </summary>
        BProcessId,
        /// <summary>
        /// 阿里聚石塔云端 授权
        /// </summary>
        AliAuthorizedConfig,
        /// <summary>
        /// 团队 性别模板 代码
        /// </summary>
        TeamMaleTemplate,
        /// <summary>
        /// 操作员
        /// </summary>
        AllUserByHotel,
        /// <summary>
        /// 我的连锁管理客户账户信息
        /// </summary>
        LinkModel,
        /// <summary>
        /// 连锁酒店
        /// </summary>
        LinkSites,
        /// <summary>
        /// 分类商品
        /// </summary>
        Commodity1,
        /// <summary>
        /// 分类商品
        /// </summary>
        Commodity2,
        /// <summary>
        /// 分类商品
        /// </summary>
        Commodity3,
        /// <summary>
        /// 商品类型
        /// </summary>
        ComCate,
        /// <summary>
        /// Commodity1 to Commodity3 are separate keys, one per category. SalePoint follows them at
        /// 20.
        /// </summary>
        SalePoint,
        /// <summary>
        /// 公安推送 住客须知 字体
        /// </summary>
        GuestsKnowFont,
        // 以下键按调用方（003、019、040、053）补在末尾，不改前面各键的值
        /// <summary>
        /// 入住标准
        /// </summary>
        HStandradList,
        /// <summary>
        /// 连锁信息
        /// </summary>
        link,
        /// <summary>
        /// 连锁门店
        /// </summary>
        sites,
        /// <summary>
        /// 仓库商品类别
        /// </summary>
        WareHouse,
        /// <summary>
        /// 营业点
        /// </summary>
        salepoint,
        /// <summary>
        /// 阿里离线授权标志
        /// </summary>
        AuthorizedConfig,
        /// <summary>
        /// 性别模板
        /// </summary>
        MaleModel,
        /// <summary>
        /// 酒店操作员
        /// </summary>
        HUser,
        /// <summary>
        /// 治安接入配置
        /// </summary>
        Access_Security,
        /// <summary>
        /// 房态图大小
        /// </summary>
        RoomItemSize,
        /// <summary>
        /// 房态盘模式（大房态/小房态）
        /// </summary>
        RoomStateSize,
        /// <summary>
        /// 房态图大小模式
        /// </summary>
        太房态模式,
        /// <summary>
        /// 安全设置规则
        /// </summary>
        规则,
    }
}
