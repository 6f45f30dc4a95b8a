/*
 * Holds one page of items and its paging state for data binding; each setter raises a change
 * notification under the property name, so bound views pick up a replaced value.
 */
using System.Collections.ObjectModel;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows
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
            // The collection is created on first read, so List is never null.
            get { return _list ?? (_list = new ObservableCollection<T>()); }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
