// 补写：首次提交缺少此类（Model.DepotModels.SupplierSchedule），按调用方（041 WareHouseConnect 的
// SelectTWAccountsPayable/SearchWSupplierSchedule、007 SupplierSettlementViewModel）写出。
// 007 把表格行既按 SupplierSchedule 又按 TWSupplierSchedule 取用（obj as TWSupplierSchedule），
// 所以它是往来明细表 TWSupplierSchedule 加上供应商名称的一行。
using MELREVIO.Server.Models.Depot;

namespace Model.DepotModels
{
    /// <summary>
    /// 供应商结款/账期一行：往来明细加供应商名称
    /// </summary>
    public class SupplierSchedule : TWSupplierSchedule
    {
        private string _supplierTitle;

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierTitle
        {
            get { return _supplierTitle; }
            set
            {
                _supplierTitle = value;
                RaisePropertyChanged("SupplierTitle");
            }
        }
    }
}
