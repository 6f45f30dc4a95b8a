using Model;

namespace Common.Event
{
    /// <summary>
    /// 自定义客户类型
    /// </summary>
    enum CustomTypeEnum
    {
        /// <summary>
        /// 会员类型
        /// </summary>
        会员类型 = 1,
        /// <summary>
        /// 单位
        /// </summary>
        单位 = 2,
        /// <summary>
        /// 中介
        /// </summary>
        中介 = 3,
        /// <summary>
        /// 会员
        /// </summary>
        会员 = 4,
    }
}

namespace Common
{
    /// <summary>
    /// Connected is the default value (0) of an unassigned field.
    /// </summary>
    public enum DeviceStatus
    {
        Connected,
        Off
    }

    public enum ThemeEnum
    {
        Experession_Dark,
        Office_Black,
        Office_Blue,
        Office_Silver,
        Summer,
        Transparent,
        Vista,
        Windows7,
        Windows8,
        Windows8Touch
    }
}
