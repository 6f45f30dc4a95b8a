using MELREVIO.Server.Models.Utils;
using Xunit;

namespace ServerModels.Tests
{
    /// <summary>MELREVIO.Server.Models：分页计算</summary>
    public class ServerModelsTests
    {
        [Fact]
        public void PageUtil_StartRowIsOneBasedAndPageCountRoundsUp()
        {
            var page = new PageUtil(3);
            Assert.Equal(40, page.getStartRow());
            Assert.Equal(0, new PageUtil(0).getStartRow());
            Assert.Equal(0, page.getStartRow(-1));
            Assert.Equal(20, page.getStartRow(2));

            page.setTotalCount(45);
            Assert.Equal(3, page.PageCount);
            page.setTotalCount(40);
            Assert.Equal(2, page.PageCount);
            page.setTotalCount(0);
            Assert.Equal(0, page.PageCount);
        }
    }
}
