/*
 * Generic page-result holder: pairs a PageUtil with an observable list of items and calls
 * RaisePropertyChanged with the property's name whenever either one is replaced.
 */
#region

using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.BaseModel;

#endregion

namespace MELREVIO.CommonBusiness
{
    /// <summary>
    ///     分页类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataPage<T> : BaseViewModel
    {
        private PageUtil _pageUtil;

        /// <summary>
        ///     split page util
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

        private ObservableCollection<T> _list;

        /// <summary>
        ///     return sql list
        /// </summary>
        public ObservableCollection<T> List
        {
            // Created lazily on first read, so List never returns null and callers can add or
            // clear without a check; assigning null makes the next read create a fresh empty
            // collection.
            get { return _list ?? (_list = new ObservableCollection<T>()); }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}
