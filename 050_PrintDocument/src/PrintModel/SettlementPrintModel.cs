// 补写：首次提交缺少前台单据打印模型（PrintDocument.PrintModel.SettlementPrintModel：单位/中介账务结算单 DWJZD、ZJJZD），按调用方（006 的账务结算）写出。
// 行是旧名 BillInfo。
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.PrintModel
{
    /// <summary>
    /// 账务结算单
    /// </summary>
    public class SettlementPrintModel : BasePrintModelS
    {
        public string Name { get; set; } //单位/中介名称
        public string Contacts { get; set; } //联系人
        public string Phone { get; set; } //电话
        public string Address { get; set; } //地址
        public List<BillInfo> BillInfoList { get; set; } //结算明细
        public string Cashier { get; set; } //收银员
        public string PreReceivableSurplus { get; set; } //预收款余额
        public string Hang { get; set; } //挂账
        public string Receivable { get; set; } //应收
    }
}
