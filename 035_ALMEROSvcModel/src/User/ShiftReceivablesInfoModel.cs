// 补写：首次提交缺少此类（ALMERO.SvcModel.User.ShiftReceivablesInfoModel），按调用方（009 FrontConnect，022 IYUAccountsService，027 ShiftWindowViewVM、QueryShiftWindowViewVM、QueryShiftAccountViewVM，035 YUShift、ShiftSummaryInfoModel、SinglePrintModel）写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 交班收款明细（补写：原工程缺此类；营业汇总按业务类型分的一行：笔数与金额，
    /// 只含调用方用到的成员）
    /// </summary>
    [Serializable]
    public class ShiftReceivablesInfoModel : BaseViewModel
    {
        /// <summary>
        /// 业务类型编码
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// 业务类型名称
        /// </summary>
        public string BusinessTypeName { get; set; }

        /// <summary>
        /// 班次号
        /// </summary>
        public string ClassNo { get; set; }

        /// <summary>
        /// 笔数
        /// </summary>
        public int? CountNumber { get; set; }

        /// <summary>
        /// 金额合计
        /// </summary>
        public decimal? TotalMoney { get; set; }
    }
}
