/*
 * Holds one page of rows as an ObservableCollection<T> with its PageUtil, raising change notices
 * from both setters so bound views refresh.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.BaseModel;

namespace SmsManage
{
    public class DataPage<T> : BaseViewModel
    {
        private PageUtil _pageUtil;

        public PageUtil PageUtil
        {
            get => _pageUtil;
            set
            {
                _pageUtil = value;
                RaisePropertyChanged("PageUtil");
            }
        }

        private ObservableCollection<T> _list;

        public ObservableCollection<T> List
        {
            // Created lazily, so reads never return null even before a list is assigned.
            get => _list ?? (_list = new ObservableCollection<T>());
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }


    }
}
