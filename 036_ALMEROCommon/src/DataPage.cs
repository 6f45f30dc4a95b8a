/*
 * Holds one page of items together with its PageUtil paging state as a bindable view model. Each
 * setter raises a property-changed notification so bound views refresh.
 */
using System.Collections.ObjectModel;

using ALMERO.SvcModel.PageSplit;

using MELREVIO.Shared.BaseModel;

namespace ALMERO.Common
{
    /// <summary>
    /// 分页数据集
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    public class DataPage<T> : BaseViewModel
    {
        /// <summary>
        /// 分页工具类
        /// </summary>
        private PageUtil _pageUtil;
        /// <summary>
        /// 集合
        /// </summary>
        private ObservableCollection<T> _list;


        /// <summary>
        /// 分页工具类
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
        /// 集合
        /// </summary>
        public ObservableCollection<T> List
        {
            // Created lazily so readers never see null; assigning null and then reading gives a
            // new empty collection without any change notification.
            get { return _list ?? (_list = new ObservableCollection<T>()); }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
