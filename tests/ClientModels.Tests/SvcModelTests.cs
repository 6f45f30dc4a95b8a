using System;
using System.Collections.Generic;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using Xunit;

namespace ClientModels.Tests
{
    /// <summary>ALMERO.SvcModel：金额换算、按 Id 判等、长度校验、列表属性的改动标记</summary>
    public class SvcModelTests
    {
        [Fact]
        public void GiftDeliveryLog_GiftValueIsFenToYuan()
        {
            Assert.Equal(10.50m, new YMGiftDeliveryLog { GiftValue = 1050 }.GiftValueDecimal);
            Assert.Equal(0m, new YMGiftDeliveryLog { GiftValue = null }.GiftValueDecimal);
        }

        [Fact]
        public void Role_EqualityIsById()
        {
            Assert.Equal(new RoleModel { Id = 7, RoleName = "前台" }, new RoleModel { Id = 7, RoleName = "收银" });
            Assert.NotEqual(new RoleModel { Id = 7 }, new RoleModel { Id = 8 });
            Assert.True(new RoleModel().Equals(new RoleModel()));
            Assert.False(new RoleModel { Id = 7 }.Equals(new RolePermModel { Id = 7 }));
            Assert.False(new RoleModel { Id = 7 }.Equals(null));

            Assert.Equal(0, new RoleModel().GetHashCode());
            Assert.Equal(new RoleModel { Id = 7 }.GetHashCode(), new RoleModel { Id = 7 }.GetHashCode());
        }

        [Fact]
        public void Link_CodeLimitIsInclusiveAndRejectionKeepsState()
        {
            var link = new LinkModel();
            Assert.Throws<ArgumentOutOfRangeException>(() => link.LinkCode = new string('L', 65));
            Assert.Null(link.LinkCode);
            Assert.False(link.IsChanged);

            link.LinkCode = new string('L', 64);
            Assert.True(link.IsChanged);
        }

        [Fact]
        public void ShiftSummary_ReceivablesListIsCreatedOnReadAndOnlyReplacingItMarksChange()
        {
            var shift = new ShiftSummaryInfoModel();
            var list = shift.ReceivablesInfoList;
            Assert.NotNull(list);
            Assert.Same(list, shift.ReceivablesInfoList);
            Assert.False(shift.IsChanged);

            shift.ReceivablesInfoList = list;
            Assert.False(shift.IsChanged);

            shift.ReceivablesInfoList = new List<ShiftReceivablesInfoModel>();
            Assert.True(shift.IsChanged);

            var other = new ShiftSummaryInfoModel();
            other.Id = null;
            Assert.True(other.IsChanged);
        }
    }
}
