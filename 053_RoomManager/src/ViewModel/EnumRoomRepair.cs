// 补写：首次提交缺少维修计划的类型与状态枚举 EnumRoomRepairType / EnumRoomRepair，按调用方（BatchRepairRoomWndViewModel 保存维修计划）写出。
// 取值按本部分的同一编码：维修类型 1（RepairPlanViewModel、RepairRecordViewModel 的 Type = 1 //维修），
// 状态 0 未开始、3 正在进行（RepairRecordViewModel 的状态查询）；原命名空间看不出，放在调用方的命名空间。只写调用到的成员。
namespace RoomManager.ViewModel
{
    /// <summary>
    /// 维修计划类型
    /// </summary>
    public enum EnumRoomRepairType : short
    {
        维修 = 1
    }

    /// <summary>
    /// 维修计划状态
    /// </summary>
    public enum EnumRoomRepair
    {
        等待排队 = 0,
        排队中 = 3
    }
}
