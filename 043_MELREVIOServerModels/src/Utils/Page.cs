// 补写：首次提交缺少 MELREVIO.Server.Models.Utils 的 Page<T>，按调用方（022 各契约、041 各服务，以它从服务端取回一页数据行）写出。
// 照 032 StockModels.PageSplit 中的同一个类写出，与本目录的 PageUtil 配对。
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
