// 补写：首次提交缺少此类（Model.HotelModels.BalanceMode<T>），按调用方（041 HotelConnect、039、051、053）写出。
// 与服务端 MELREVIO.Server.Models.Utils.Balance<T> 对应：List 为账务明细，OrderAccount 为订单账务汇总（余额）。
using System.Collections.ObjectModel;

namespace Model.HotelModels
{
    /// <summary>
    /// 账务明细及余额
    /// </summary>
    public class BalanceMode<T> : ModelsBase
    {
        private ObservableCollection<T> _list;

        /// <summary>
        /// 账务明细（读时不为 null）
        /// </summary>
        public ObservableCollection<T> List
        {
            get
            {
                // The list is created on first read, so callers can Add without a null check.
                // Creating it raises no notice, and after a null is set the next read starts a
                // fresh empty list.
                if (_list == null) _list = new ObservableCollection<T>();
                return _list;
            }
            set
            {
                _list = value;
                this.RaisePropertyChanged("List");
            }
        }

        private Accounts _orderAccount;

        /// <summary>
        /// 订单账务汇总(余额)（读时不为 null，调用方在新建后直接逐项赋值）
        /// </summary>
        public Accounts OrderAccount
        {
            get
            {
                // This uses the same lazy pattern. Assigning a new Accounts raises the notice,
                // while editing members of the existing one raises only what Accounts itself
                // raises.
                if (_orderAccount == null) _orderAccount = new Accounts();
                return _orderAccount;
            }
            set
            {
                _orderAccount = value;
                this.RaisePropertyChanged("OrderAccount");
            }
        }
    }
}
