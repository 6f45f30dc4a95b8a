// 补写：首次提交缺少价格码设置用到的几个枚举（Common.RoomPriceCode 的 CheckInWay、IsEnable、IsDisable、ScopeType），按调用方（RoomPriceCodeSetVM）写出。
// 取值按本部件已有的编码：入住方式同 RoomPriceCodeListVM 的筛选项（1 全天房、2 钟点房、3 特殊房），
// 启用状态同其筛选项（1 启用），禁用标志 0 为未禁用（各处查询都以 IsDisable = 0 取可用记录），
// 适用范围的会员类型、单位、中介同 Common.Event.CustomTypeEnum 的 1、2、3，散客为 0。
namespace Common.RoomPriceCode
{
    /// <summary>
    /// 价格码的入住方式
    /// </summary>
    public enum CheckInWay
    {
        CheckInWholeDay = 1,
        CheckInHourRoom = 2,
        CheckInSpecialRoom = 3
    }

    /// <summary>
    /// 是否启用
    /// </summary>
    public enum IsEnable
    {
        Yes = 1
    }

    /// <summary>
    /// 是否禁用
    /// </summary>
    public enum IsDisable
    {
        No = 0
    }

    /// <summary>
    /// 价格码的适用范围
    /// </summary>
    public enum ScopeType
    {
        Guest = 0,
        MemberType = 1,
        UnitType = 2,
        MediType = 3
    }
}
