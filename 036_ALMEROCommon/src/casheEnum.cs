namespace ALMERO.Common
{
    /// <summary>
    /// Cache entry keys; names are used as listed, and the numeric values follow declaration order,
    /// so inserting an entry shifts the ones after it.
    /// </summary>
    public enum casheEnum
    {
        /// <summary> 单位联系方式配置</summary>
        policeConfig,
        /// <summary>套房是否连房标志</summary>
        IsLinkVersion,
        /// <summary>单据模板列表</summary>
        CertModelList,
        /// <summary> 酒店LOGO</summary>
        HotelLogo,
         /// <summary>酒店微信支付二维码</summary>
        HotelQR,
        /// <summary>单位会员类型名称列表</summary>
        SkMemberType,
        /// <summary> 制定价格类型名称列表</summary>
        StandardList,
        /// <summary> 房间套房集合缓存</summary>
        SelectedRoomItemSize,
        /// <summary> 兑换的密钥</summary>
        OpenABKey,
        /// <summary> 账户中心 修改 B申请 B反馈的密钥</summary>
        BProcessId,
         /// <summary> 支付宝授权参数配置</summary>
        AliAuthorizedConfig,
         /// <summary> 团队男客开房间数</summary>
        TeamMaleTemplate,
         /// <summary>账户中心查的该单位目前存在的账户账号</summary>
        AllUserByHotel,
         /// <summary>外连模块值</summary>
        LinkModel,
         /// <summary>消息id</summary>
        MsgIdList
    }
}
