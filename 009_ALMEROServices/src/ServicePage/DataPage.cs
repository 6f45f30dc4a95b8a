/*
 * Holds one page of query results: the items as an ObservableCollection and the paging state as a
 * PageUtil, with each setter raising a change notification under its property's name.
 */
using System.Collections.ObjectModel;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.Services.ServicePage
{
    public class DataPage<T> : BaseViewModel
    {
        private PageUtil _pageUtil;

        public PageUtil PageUtil
        {
            get { return _pageUtil; }
            set
            {
                _pageUtil = value;
                RaisePropertyChanged("PageUtil");
            }
        }

        private ObservableCollection<T> _list;

        public ObservableCollection<T> List
        {
            // Readers never get null: the first read creates and stores an empty collection
            // without raising a notification.
            get { return _list ?? (_list = new ObservableCollection<T>()); }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
