/*
 * Bindable row for one room: room number, name, balance text, RoomManageInfo text, a CanSelected
 * flag, an AccountsOrder and a nullable decimal Ff. The constructor starts AccOrder as a new
 * AccountsOrder and Ff at 0, so a fresh row shows zero rather than null.
 */
namespace Model.UserModels
{
    public class CheckOutRoomModel : ModelsBase
    {
        private string _RoomNo;
        private string _Name;
        private string _BalanceNum;
        private string _RoomManageInfo;
        private bool _CanSelected;
        private AccountsOrder _AccOrder;
        private decimal? _ff;

        public string RoomNo
        {
            get { return _RoomNo; }
            set { _RoomNo = value; RaisePropertyChanged("RoomNo"); }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged("Name"); }
        }
        /// <summary>
        /// BalanceNum is a string, so callers format and parse the amount themselves.
        /// </summary>
        public string BalanceNum
        {
            get { return _BalanceNum; }
            set { _BalanceNum = value; RaisePropertyChanged("BalanceNum"); }
        }
        public string RoomManageInfo
        {
            get { return _RoomManageInfo; }
            set { _RoomManageInfo = value; RaisePropertyChanged("RoomManageInfo"); }
        }
        public bool CanSelected
        {
            get { return _CanSelected; }
            set { _CanSelected = value; RaisePropertyChanged("CanSelected"); }
        }
        public AccountsOrder AccOrder
        {
            get { return _AccOrder; }
            set { _AccOrder = value; RaisePropertyChanged("AccOrder"); }
        }
        /// <summary>
        /// This wraps the public auto-property _room_service_state_code. Writing that member
        /// directly skips PropertyChanged, so views bound to RoomServiceStateCode would not
        /// refresh.
        /// </summary>
        public string RoomServiceStateCode
        {
            get { return _room_service_state_code; }
            set { _room_service_state_code = value; RaisePropertyChanged("RoomServiceStateCode"); }
        }
        public string _room_service_state_code { get; set; }
        public decimal? Ff
        {
            get { return _ff; }
            set { _ff = value; RaisePropertyChanged("Ff"); }
        }

        public CheckOutRoomModel()
        {
            _AccOrder=new AccountsOrder ();
            _ff = 0;
        }

    }
}
