using System;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using Xunit;

namespace ClientModels.Tests
{
    /// <summary>ALMERO.SvcModel 补写部分：分页的起始行与总页数、从身份证号取生日</summary>
    public class SvcModelPagingAndGuestTests
    {
        [Fact]
        public void PageUtil_StartRowAndPageCount()
        {
            var page = new PageUtil(3) { Pagesize = 20 };
            Assert.Equal(40, page.getStartRow());
            Assert.Equal(0, new PageUtil(0).getStartRow());
            Assert.Equal(20, page.getStartRow(2));
            Assert.Equal(3, page.PageIndex);

            page.setTotalCount(45);
            Assert.Equal(45, page.TotalCount);
            Assert.Equal(3, page.PageCount);
            page.setTotalCount(40);
            Assert.Equal(2, page.PageCount);
        }

        [Fact]
        public void Guest_ParseCertNoToDate_ReadsBirthdayFrom18And15DigitNumbers()
        {
            var birthday = new DateTime(2000, 1, 1);
            Assert.True(GuestModel.ParseCertNoToDate(" 110101199003071234 ", ref birthday));
            Assert.Equal(new DateTime(1990, 3, 7), birthday);

            Assert.True(GuestModel.ParseCertNoToDate("110101850612123", ref birthday));
            Assert.Equal(new DateTime(1985, 6, 12), birthday);
        }

        [Fact]
        public void Guest_ParseCertNoToDate_LeavesBirthdayOnBadNumbers()
        {
            var birthday = new DateTime(2000, 1, 1);
            Assert.False(GuestModel.ParseCertNoToDate("110101199013071234", ref birthday));
            Assert.False(GuestModel.ParseCertNoToDate("12345", ref birthday));
            Assert.False(GuestModel.ParseCertNoToDate(null, ref birthday));
            Assert.Equal(new DateTime(2000, 1, 1), birthday);
        }
    }
}
