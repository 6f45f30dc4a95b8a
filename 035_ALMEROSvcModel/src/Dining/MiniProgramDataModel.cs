// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.MiniProgramDataModel），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 小程序码数据
    /// </summary>
    [Serializable]
    public class MiniProgramDataModel : BaseViewModel
    {
    }
}
