// 补写：首次提交缺少此类。UnitClassifyMaintenance（单位类别维护）只用它的无参构造。
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows.ViewModel
{
    /// <summary>
    /// 单位类别维护
    /// </summary>
    internal class UnitClassifyMaintenanceVm : BaseViewModel
    {
    }
}
