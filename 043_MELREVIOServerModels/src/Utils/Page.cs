// Stand-in: Page<T> of MELREVIO.Server.Models.Utils was missing from the first commit; the
// contracts (022) and services (041) take one page of rows back from the server in it. Written
// after its copy in StockModels.PageSplit (032), paired with this folder's PageUtil.
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.Models.Utils
{
    /// <summary>
    /// One page of query results together with the paging state that produced it. Both start as
    /// null until a query fills them.
    /// </summary>
    [Serializable]
    public sealed class Page<T>
    {
        private PageUtil _pageUtil = null;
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
        public PageUtil pageUtil
        {
            get { return _pageUtil; }
            set { _pageUtil = value; }
        }
    }
}
