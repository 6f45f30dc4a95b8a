// 补写：首次提交缺少前台单据打印模型（PrintDocument.PrintModel.SettlementPrintModel：单位/中介账务结算单 DWJZD、ZJJZD），按调用方（006 的账务结算）写出。
// 行是旧名 BillInfo。CommonPrint 交给 SettlementRenderer，渲染器按 SettlementPrintModelS 取结算明细，
// 故本类就是 SettlementPrintModelS，旧名的行表存进它的 BillInfoList。
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.PrintModel
{
    /// <summary>
    /// 账务结算单
    /// </summary>
    public class SettlementPrintModel : SettlementPrintModelS
    {
        /// <summary>
        /// 结算明细（旧名的行，存在 SettlementPrintModelS.BillInfoList 里）
        /// </summary>
        public new List<BillInfo> BillInfoList
        {
            get { return base.BillInfoList?.OfType<BillInfo>().ToList(); }
            set { base.BillInfoList = value?.Cast<BillInfoS>().ToList(); }
        }
    }
}
