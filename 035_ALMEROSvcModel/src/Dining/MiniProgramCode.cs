// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.MiniProgramCode），成员按调用方（009、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 小程序码查询条件
    /// </summary>
    [Serializable]
    public class MiniProgramCode : BaseViewModel
    {
    }
}
