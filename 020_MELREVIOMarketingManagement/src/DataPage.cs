/*
 * Holds one page of results for binding: the paging details in PageUtil and the rows of type T in
 * List. Replacing either property raises a change notice so bound views pick up the new value.
 */
using System.Collections.ObjectModel;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.MarketingManagement
{
    public class DataPage<T> : BaseViewModel
    {
        /// <summary>
        /// 分页数据
        /// </summary>
        private PageUtil _pageUtil;

        /// <summary>
        /// 分页数据
        /// </summary>
        public PageUtil PageUtil
        {
            get { return _pageUtil; }
            set
            {
                _pageUtil = value;
                RaisePropertyChanged("PageUtil");
            }
        }

        /// <summary>
        /// 分页数据列表
        /// </summary>
        private ObservableCollection<T> _list;



        /// <summary>
        /// 分页数据列表
        /// </summary>
        public ObservableCollection<T> List
        {
            // The list is created empty on first read, so bindings and callers never see null
            // before a page is loaded. Creating it here raises no change notice; only the setter
            // does.
            get { return _list ?? (_list = new ObservableCollection<T>()); }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
