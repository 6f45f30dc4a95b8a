/*
 * Lists the settlement entries of one account book together with their total. The constructor
 * keeps the book and calls Refresh. Refresh queries twice with one filter object, first for
 * business type "YW-DWJS-" and then for "YW-JS-ZDY", merges the results and sums Money into
 * TotalMoney.
 */
using ALMERO.SvcModel.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ServerConnect;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.UnitManagement.ViewModel
{
    public class SettlementListVM : BaseViewModel
    {

        public SettlementListVM(HAccountBook book)
        {
            _accBook = book;
            Refresh();
        }

        private HAccountBook _accBook;
        public void Refresh()
        {
            // "YW-DWJS-" is the common start of the settlement codes that SettleReceiptVM writes.
            HUnitAccount search = new HUnitAccount()
            {
                AccountBookCode = _accBook.AccountBookCode,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                BusinessType = "YW-DWJS-"
            };
            ObservableCollection<HUnitAccount> Collec = ServiceConnect.SelectUnitAcc(search);
            // The same search object is reused, so only BusinessType differs between the two
            // queries.
            search.BusinessType = "YW-JS-ZDY";
            ObservableCollection<HUnitAccount> ComCollec = ServiceConnect.SelectUnitAcc(search);

          
            // Union keeps the first list's order and drops items that the type's equality treats
            // as duplicates.
            UnitAccList = Collec.Union(ComCollec).ToObservableCollection();

            // Sum skips null amounts; e.g. 100, -30 and a null give 70.
            TotalMoney = UnitAccList.Sum(x => x.Money);
        }

        /// <summary>
        /// 消费列表
        /// </summary>
        private ObservableCollection<HUnitAccount> _UnitAccList;
        public ObservableCollection<HUnitAccount> UnitAccList
        {
            get
            {
                if (_UnitAccList == null)
                {
                    _UnitAccList = new ObservableCollection<HUnitAccount>();
                }
                return _UnitAccList;
            }
            set
            {
                _UnitAccList = value;
                RaisePropertyChanged("UnitAccList");
            }
        }

        private decimal? _TotalMoney;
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
