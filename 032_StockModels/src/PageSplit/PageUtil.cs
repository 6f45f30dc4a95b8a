/*
 * Holds paging state for a query: a 1-based page index, a page size, the total row count, a
 * derived page count and a sort column. getStartRow turns a page index into a zero-based row
 * offset. setTotalCount derives the page count from the current page size, so Pagesize must be set
 * before setTotalCount is called.
 */
using System;

namespace StockModels.PageSplit
{
    [Serializable]
    public sealed class PageUtil
    {
        /// <summary>
        /// Defaults to 20 rows per page unless Pagesize is set.
        /// </summary>
        private int _pagesize = 20;

        private int _pageIndex;
        public int _totalCount;
        private int _pageCount;

        private string _sortname;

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
        /// 取得查询的起終index
        /// </summary>
        /// <returns>查询的起終index结果</returns>
        public int getStartRow()
        {
            int _startRow = 0;

            if (_pageIndex > 0)
            {
                // Pages are 1-based: page 3 with size 20 starts at row 40, and page 0 or a
                // negative index gives 0.
                _startRow = (_pageIndex - 1) * _pagesize;
            }

            return _startRow;
        }

        /// <summary>
        /// 取得查询的起終index
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <returns>查询的起終index结果</returns>
        public int getStartRow(int pageIndex)
        {
            int _startRow = 0;

            // Same formula with a given index, ignoring the stored PageIndex.
            if (pageIndex > 0)
            {
                _startRow = (pageIndex - 1) * _pagesize;
            }

            return _startRow;
        }

        /// <summary>
        /// 设置总数量
        /// </summary>
        /// <param name="totalCount">总数量</param>
        public void setTotalCount(int totalCount)
        {
            _totalCount = totalCount;
            // Rounds up: 45 rows at 20 per page gives 2 plus 1 for the remainder, so 3 pages. 40
            // rows gives exactly 2, and 0 rows gives 0. A Pagesize of 0 makes the division throw
            // DivideByZeroException.
            _pageCount = (totalCount / _pagesize) + (totalCount % _pagesize == 0 ? 0 : 1); ;
        }
        #endregion
    }
}
