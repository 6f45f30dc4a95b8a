using System;
using StockModels.PageSplit;
using Xunit;

namespace ClientModels.Tests
{
    /// <summary>StockModels：分页计算</summary>
    public class StockModelsTests
    {
        [Fact]
        public void PageUtil_GivesStartRowAndPageCount()
        {
            var page = new PageUtil(3);
            Assert.Equal(40, page.getStartRow());

            page.setTotalCount(45);
            Assert.Equal(45, page.TotalCount);
            Assert.Equal(3, page.PageCount);

            Assert.Equal(20, page.getStartRow(2));
            Assert.Equal(3, page.PageIndex);

            Assert.Equal(0, new PageUtil(0).getStartRow());
            Assert.Equal(0, new PageUtil(5).getStartRow(-1));
            page.setTotalCount(0);
            Assert.Equal(0, page.PageCount);
            page.Pagesize = 0;
            Assert.Throws<DivideByZeroException>(() => page.setTotalCount(5));
        }
    }
}
