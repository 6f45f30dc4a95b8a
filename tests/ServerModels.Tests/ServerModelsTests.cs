using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Server.NewModel.GuestControl;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

namespace ServerModels.Tests
{
    /// <summary>MELREVIO.Server.Models：分页计算、按 Id 判等</summary>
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

        [Fact]
        public void THDept_EqualsAndHashFollowId()
        {
            var a = new THDept { Id = 7 };
            var b = new THDept { Id = 7 };
            Assert.True(a.Equals(b));
            Assert.False(a.Equals(new THDept { Id = 8 }));
            Assert.False(a.Equals(new THEmpl { Id = 7 }));
            Assert.False(a.Equals(null));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.Equal(0, new THDept().GetHashCode());
        }
    }

    /// <summary>MELREVIO.Server.NewModel：账目汇总、内宾终端报文</summary>
    public class ServerNewModelTests
    {
        [Fact]
        public void AccountsTypeVM_SumsByNameAndDropsZeroTotals()
        {
            var vm = new AccountsTypeVM(new List<AccountsDetailVM>
            {
                new AccountsDetailVM { DetailName = "房费", Money = 2 },
                new AccountsDetailVM { DetailName = "餐费", Money = 4 },
                new AccountsDetailVM { DetailName = "房费", Money = 3 },
                new AccountsDetailVM { DetailName = "押金", Money = 1 },
                new AccountsDetailVM { DetailName = "押金", Money = -1 },
            });
            Assert.Equal("房费:5、餐费:4", vm.Describe);
            Assert.Equal(9m, vm.TotalMoney);
            Assert.Equal(2, vm.AccountsDetails.Count);

            // 全部相抵：没有描述
            Assert.Null(new AccountsTypeVM(new List<AccountsDetailVM>
            {
                new AccountsDetailVM { DetailName = "房费", Money = 5 },
                new AccountsDetailVM { DetailName = "房费", Money = -5 },
            }).Describe);
        }

        [Fact]
        public void Message_BuildsFixedLayoutBody()
        {
            var body = new Message().GetMessageBody(Cmmand.设置房态, "abc", "AB", "1", "FFDD");
            Assert.Equal("03" + "0003" + "00000000000000004142" + "01" + "FFDD", body);

            // 11 ASCII bytes give 22 hex digits: longer than 20, kept whole.
            var longTag = new Message().GetMessageBody(Cmmand.心跳检测, "", "ABCDEFGHIJK", "12", "");
            Assert.Equal("02" + "0000" + "4142434445464748494a4b" + "12", longTag);
        }
    }
}
