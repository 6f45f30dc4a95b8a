/*
 * A bindable page of results that pairs paging state with an observable item list; replacing
 * either one raises a property change so bound views refresh.
 */
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using StockModels.PageSplit;

namespace ALMERO.StockManage
{
    public class DataPage<T> : BaseViewModel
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
            // The list is created empty on first read, so bindings and callers never get null even
            // before a list is assigned.
            get { return _list ?? (_list = new ObservableCollection<T>()); }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
