/*
 * Declares two enums: repair states, where -1 stands for all, and room tip kinds, ending with
 * None.
 */
using System;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 维修状态
    /// </summary>
    [Flags]
    public enum RepairState
    {
        全部 = -1,
        未开始 = 0,
        已完成 = 1,
        已取消 = 2,
        正在进行 = 3
    }

    /// <summary>
    /// 客房提示的类型
    /// </summary>
    public enum TipsType
    {
        RoomNo = 0,
        CheckTime = 1,
        Water = 2,//水电气
        Eletric = 3,
        Gas = 4,
        None = 5
    }
}
