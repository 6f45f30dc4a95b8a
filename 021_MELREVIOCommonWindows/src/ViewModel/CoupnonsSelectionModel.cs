/*
 * Carries one chosen coupon's batch number, name and send amount between dialogs. SendAmount
 * starts at 1 and raises a change notice whenever it is set.
 */
namespace MELREVIO.CommonWindows.ViewModel
{
    using MELREVIO.Shared.BaseModel;

    public class CoupnonsSelectionModel : BaseViewModel
    {
        public string CouponBatchNo { get; set; }
        public string CouponName { get; set; }

        private int? _sendCount = 1;
        public int? SendAmount { get { return _sendCount; } set { _sendCount = value; RaisePropertyChanged("SendAmount"); } }
    }
}
