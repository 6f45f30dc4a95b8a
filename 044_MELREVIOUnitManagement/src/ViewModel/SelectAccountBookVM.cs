/*
 * Shows the account books of a protocol unit. The constructor copies the unit's name and loads, in
 * one call, the books with State "0" that match the unit's ArchivesNo and the current user's
 * hotel. SelectedAccountBook holds the chosen book, and nothing here reloads the list.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;
using System.Collections.ObjectModel;

namespace MELREVIO.UnitManagement.ViewModel
{
    public class SelectAccountBookVM : BaseViewModel
    {
        public SelectAccountBookVM(ProtocolUnitModel unit)
        {
            this.Name = unit.Name;
            // The unit must not be null, since its name and archive number are read before the
            // query.
            this.AccountBookList = ServiceConnect.SelectAccountBookForList(new HAccountBook() { State = "0", ArchivesNo = unit.ArchivesNo, HotelCode = StockUsers.GetStockUser().HotelCode });
        }


        private ObservableCollection<HAccountBook> _AccountBookList;
        public ObservableCollection<HAccountBook> AccountBookList
        {
            get { return _AccountBookList; }
            set
            {
                _AccountBookList = value;
                RaisePropertyChanged("AccountBookList");
            }
        }

        private HAccountBook _SelectedAccountBook;
        public HAccountBook SelectedAccountBook
        {
            get { return _SelectedAccountBook; }
            set
            {
                _SelectedAccountBook = value;
                RaisePropertyChanged("SelectedAccountBook");
            }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }
    }
}
