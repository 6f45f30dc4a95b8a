// 补写：首次提交缺少枚举 CardFunctionalType，按调用方（DestineViewModel 的制卡命令
// DoorLockProcess.ShowDoorLockUI(门锁信息, (int)CardFunctionalType.CheckInMake)）写出。
// 取值按 019 DoorLockNew 的 flag 说明（0:发卡 1：清卡 2：预定之前先发卡），只写调用方用到的 CheckInMake；
// 原枚举的其它成员与所在命名空间看不出，放在调用方的命名空间里。
namespace DestineManagement.ViewModel
{
    /// <summary>
    /// 房卡界面功能
    /// </summary>
    public enum CardFunctionalType
    {
        /// <summary>
        /// 发卡
        /// </summary>
        CheckInMake = 0
    }
}
