// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.AchievementWaiterWithDishModel），成员按调用方（009、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 服务员点菜业绩报表行
    /// </summary>
    [Serializable]
    public class AchievementWaiterWithDishModel : BaseViewModel
    {
    }
}
