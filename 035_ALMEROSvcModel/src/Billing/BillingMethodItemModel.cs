// 补写：首次提交缺少此类（ALMERO.SvcModel.Billing.BillingMethodItemModel），成员按调用方（009、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Billing
{
    /// <summary>
    /// 计费方式条目（计费方式查询结果的一行）
    /// </summary>
    [Serializable]
    public class BillingMethodItemModel : BaseViewModel
    {
    }
}
