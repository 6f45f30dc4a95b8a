/*
 * Pairs a page of T items with its paging state for binding; each setter passes its property name
 * to RaisePropertyChanged.
 */
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using StockModels.PageSplit;

namespace ALMERO.StockManage.ServicePage
{
    public class StockDataPage<T> : BaseViewModel
    {
        private PageUtil _pageUtil;

        private ObservableCollection<T> _list;

        public PageUtil PageUtil
        {
            get { return _pageUtil; }
            set
            {
                _pageUtil = value;
                RaisePropertyChanged("PageUtil");
            }
        }
        public ObservableCollection<T> List
        {
            get
            {
                // Never returns null: a missing collection, even after List is set to null, is
                // replaced by a new empty one without a change notice.
                return _list ?? (_list = new ObservableCollection<T>());
            }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
