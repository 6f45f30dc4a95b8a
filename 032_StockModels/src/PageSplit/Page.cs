/*
 * Pairs one page of items with the PageUtil that describes it. Both start null and are only stored
 * and returned, with no checks linking the list size to the page settings.
 */
using System;
using System.Collections.Generic;

namespace StockModels.PageSplit
{
    [Serializable]
    public sealed class Page<T>
    {
        private StockModels.PageSplit.PageUtil _pageUtil = null;
        private IList<T> _list = null;

        /// <summary>
        /// 列表数据
        /// </summary>
        public IList<T> List
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// 分页信息
        /// </summary>
        public StockModels.PageSplit.PageUtil pageUtil
        {
            get { return _pageUtil; }
            set { _pageUtil = value; }
        }
    }
}
