// 补写：首次提交缺少 ALMERO.SvcModel.PageSplit.PageUtil，按调用方（餐饮各模块查询时带上页码、每页条数，
// 服务端按它取一页并回填总数）写出，照 StockModels.PageSplit（032）里同一模型。
using System;

namespace ALMERO.SvcModel.PageSplit
{
    /// <summary>
    /// 分页信息，每页默认 20 条，页码从 1 开始。
    /// </summary>
    [Serializable]
    public sealed class PageUtil
    {
        private int _pagesize = 20;

        private int _pageIndex;
        /// <summary>
        /// 总数量
        /// </summary>
        public int _totalCount;
        private int _pageCount;

        private string _sortname;

        /// <summary>
        /// 不带页码：调用方用对象初始化器设 PageIndex、Pagesize
        /// </summary>
        public PageUtil()
        {
        }

        /// <summary>
        /// page构造函数
        /// </summary>
        /// <param name="pageIndex">页码</param>
        public PageUtil(int pageIndex)
        {
            _pageIndex = pageIndex;
        }

        #region access
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        /// <summary>
        /// 总数量
        /// </summary>
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int Pagesize
        {
            get { return _pagesize; }
            set { _pagesize = value; }
        }

        /// <summary>
        /// 排序列
        /// </summary>
        public string SortName
        {
            get { return _sortname; }
            set { _sortname = value; }
        }
        #endregion

        #region method
        /// <summary>
        /// 取得查询的起始行（从 0 起）；页码 0 或负数按第 1 页算。
        /// </summary>
        public int getStartRow()
        {
            return getStartRow(_pageIndex);
        }

        /// <summary>
        /// 取得指定页的起始行（从 0 起），不改 PageIndex。
        /// </summary>
        /// <param name="pageIndex">页码</param>
        public int getStartRow(int pageIndex)
        {
            int _startRow = 0;

            if (pageIndex > 0)
            {
                // 第 3 页、每页 20 条时为 40
                _startRow = (pageIndex - 1) * _pagesize;
            }

            return _startRow;
        }

        /// <summary>
        /// 设置总数量，同时算出总页数（不足一页按一页算）；先设好 Pagesize 再调用。
        /// </summary>
        /// <param name="totalCount">总数量</param>
        public void setTotalCount(int totalCount)
        {
            _totalCount = totalCount;
            _pageCount = (totalCount / _pagesize) + (totalCount % _pagesize == 0 ? 0 : 1);
        }
        #endregion
    }
}
