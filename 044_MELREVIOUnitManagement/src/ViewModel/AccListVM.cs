/*
 * View model for the unit account detail rows of one account book in the current hotel, together
 * with their total. The constructor stores the book and calls Refresh straight away. Refresh
 * queries the server and replaces both UnitAccList and TotalMoney. Both setters raise
 * PropertyChanged, so bound views update after every refresh.
 */
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;

namespace MELREVIO.UnitManagement.ViewModel
{
    /// <summary>
    /// 账户资料VM
    /// </summary>
    public class AccListVM : BaseViewModel
    {
        /// <summary>
        /// 账本记录
        /// </summary>
        private HAccountBook _accBook;
        /// <summary>
        /// 账户明细列表
        /// </summary>
        private ObservableCollection<HUnitAccount> _UnitAccList;
        /// <summary>
        /// 合计
        /// </summary>
        private decimal? _TotalMoney;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="book">账本记录</param>
        public AccListVM(HAccountBook book)
        {
            _accBook = book;
            // The view model is filled when it is created, so the constructor waits on the server
            // query.
            Refresh();
        }
        /// <summary>
        /// 刷新明细
        /// </summary>
        public void Refresh()
        {
            HUnitAccount model = new HUnitAccount();
            // The query is limited to this book, the logged-in user's hotel and the fixed business
            // type below.
            model.AccountBookCode = _accBook.AccountBookCode;
            model.HotelCode = StockUsers.GetStockUser().HotelCode;
            model.BusinessType = "YW-JS-GZ-DW";
            UnitAccList = ServiceConnect.SelectUnitAccForShow(model);
            // The total is recomputed from the list that was just loaded. Because the getter below
            // turns null into an empty collection, a null or empty result gives a total of 0.
            TotalMoney = UnitAccList.Sum(x => x.Money);
        }
        
        /// <summary>
        /// 账户明细列表
        /// </summary>
        public ObservableCollection<HUnitAccount> UnitAccList
        {
            get
            {
                // The collection is created lazily here, so bindings and the Sum above never see
                // null, even after the setter has been given null.
                if (_UnitAccList == null)
                    _UnitAccList = new ObservableCollection<HUnitAccount>();
                return _UnitAccList;
            }
            set
            {
                _UnitAccList = value;
                RaisePropertyChanged("UnitAccList");
            }
        }
        
        /// <summary>
        /// 合计
        /// </summary>
        public decimal? TotalMoney
        {
            get { return _TotalMoney; }
            set
            {
                _TotalMoney = value;
                RaisePropertyChanged("TotalMoney");
            }
        }
    }
}
