// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.AchievementCookDetailModel），成员按调用方（009、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 厨师业绩明细报表行
    /// </summary>
    [Serializable]
    public class AchievementCookDetailModel : BaseViewModel
    {
    }
}
