/*
 * Holds a list of live-order price lines for display, given by the caller at construction.
 */
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.Hotel;

namespace Common.CommonViewModel
{
    internal class ShowRoomPriceVM : BaseViewModel
    {
        private ObservableCollection<THLiveOrderPrice> _ItemList;
        public ShowRoomPriceVM(ObservableCollection<THLiveOrderPrice> list)
        {
            ItemList = list;
        }

        public ObservableCollection<THLiveOrderPrice> ItemList
        {
            // Reads never return null; if the constructor received null, an empty collection is
            // created on first read.
            get { return _ItemList ?? (_ItemList = new ObservableCollection<THLiveOrderPrice>()); }
            set
            {
                _ItemList = value;
                RaisePropertyChanged("ItemList");
            }
        }
    }
}
