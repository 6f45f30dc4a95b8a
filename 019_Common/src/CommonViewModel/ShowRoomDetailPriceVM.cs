/*
 * Holds the tooltip model for a room-price detail view, given by the caller at construction.
 */
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.Hotel;
using Model.Common;

namespace Common.CommonViewModel
{
    public class ShowRoomDetailPriceVM : BaseViewModel
    {
        private ToolTipModel _ItemList;
        public ShowRoomDetailPriceVM(ToolTipModel list)
        {
            ItemList = list;
        }

        public ToolTipModel ItemList
        {
            // Reads never return null; if null was passed, an empty ToolTipModel is created on
            // first read.
            get { return _ItemList ?? (_ItemList = new ToolTipModel()); }
            set
            {
                _ItemList = value;
                RaisePropertyChanged("ItemList");
            }
        }
    }
}
