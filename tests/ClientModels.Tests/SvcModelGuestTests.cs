using System;
using ALMERO.SvcModel.Member;
using Xunit;

namespace ClientModels.Tests
{
    /// <summary>ALMERO.SvcModel：从身份证号取生日</summary>
    public class SvcModelGuestTests
    {
        [Fact]
        public void Guest_ParseCertNoToDate_ReadsBirthdayAndRejectsBadNumbers()
        {
            var birthday = new DateTime(2000, 1, 1);
            Assert.True(GuestModel.ParseCertNoToDate(" 110101199003071234 ", ref birthday));
            Assert.Equal(new DateTime(1990, 3, 7), birthday);

            Assert.True(GuestModel.ParseCertNoToDate("110101850612123", ref birthday));
            Assert.Equal(new DateTime(1985, 6, 12), birthday);

            // 号码不合法时返回 false，生日保持不变
            birthday = new DateTime(2000, 1, 1);
            Assert.False(GuestModel.ParseCertNoToDate("110101199013071234", ref birthday));
            Assert.False(GuestModel.ParseCertNoToDate("12345", ref birthday));
            Assert.False(GuestModel.ParseCertNoToDate(null, ref birthday));
            Assert.Equal(new DateTime(2000, 1, 1), birthday);
        }
    }
}
