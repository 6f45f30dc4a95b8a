/*
 * Holds paging state for a query: a page index, a page size defaulting to 20, a total row count
 * and a page count derived from it. setTotalCount fills both count fields, and getStartRow turns a
 * page index into a zero-based row offset.
 */
using System;
using System.ServiceModel;

namespace MELREVIO.Server.Models.Utils
{
    [Serializable]
    public sealed class PageUtil
    {
        private int _pageIndex;
        public int _totalCount;
        private int _pageCount;
        /// <summary>
        /// Must be nonzero before setTotalCount is called, because that method divides by it.
        /// </summary>
        private int _pagesize = 20;

        public PageUtil(int pageIndex)
        {
            this._pageIndex = pageIndex;
        }

        /// <summary>
        /// Callers that set PageIndex in an object initializer use this one (added: it was
        /// missing); PageIndex starts at 0, which getStartRow treats as page 1.
        /// </summary>
        public PageUtil()
        {
        }

        public int PageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        public int Pagesize
        {
            get { return _pagesize; }
            set { _pagesize = value; }
        }

        public int getStartRow()
        {
            int start = 0;
            if (_pageIndex > 0)
            {
                // Example: page 3 with a size of 20 gives (3 - 1) * 20 = 40, while a page of zero
                // or below gives 0.
                start = (_pageIndex - 1) * _pagesize;
            }
            return start;
        }

        public int getStartRow(int pageIndex)
        {
            int start = 0;
            if (pageIndex > 0)
            {
                start = (pageIndex - 1) * _pagesize;
            }
            return start;
        }

        public void setTotalCount(int totalCount)
        {
            this._totalCount = totalCount;
            // Rounds up: 45 rows at 20 per page give 2 + 1 = 3 pages. The TotalCount setter does
            // not update PageCount; only this method does.
            _pageCount = (totalCount / _pagesize) + ((totalCount % _pagesize == 0) ? 0 : 1);
        }
    }
}
