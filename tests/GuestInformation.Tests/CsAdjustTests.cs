/*
 * Tests the checks that CsAdjustViewModel.Save runs before a storage-time adjustment. Each case
 * builds a view model around a guest with a set balance and calls Save through a helper that
 * captures the prompts shown. Every case expects false and exactly one message. Each case fills in
 * one more valid field than the one before, so it passes the earlier checks and stops at the next
 * one.
 */
using System.Collections.Generic;
using Common.Event;
using GuestInformation.ViewModel;
using MELREVIO.Server.Models.User;
using Xunit;

namespace GuestInformation.Tests
{
    /// <summary>
    /// 039 存时调整（CsAdjustViewModel.Save）：保存前的校验，任一条不过即提示并返回 false，不调服务
    /// </summary>
    public class CsAdjustTests
    {
        /// <summary>
        /// Wraps a guest whose TotalStorageTime is balance. add and reduce pick the adjustment
        /// type, and a null value reaches the empty-value check.
        /// </summary>
        private static CsAdjustViewModel Vm(decimal balance, bool add, bool reduce, decimal? value, string remark)
        {
            return new CsAdjustViewModel(new TUGuest { ArchivesNo = "A1", TotalStorageTime = balance })
            {
                AddStoreTime = add,
                ReduceStoreTime = reduce,
                StoreTimeValue = value,
                Remark = remark
            };
        }

        /// <summary>调用 Save 并取它弹出的提示</summary>
        private static (bool saved, List<string> messages) Save(CsAdjustViewModel vm)
        {
            var messages = new List<string>();
            // ShowMessage is static and shared by every test in the assembly. The previous handler
            // is kept and put back in finally, so later tests are not captured into this list even
            // if Save throws.
            var old = CustomShowMessage.ShowMessage;
            CustomShowMessage.ShowMessage = (s, e) => messages.Add(e.Message);
            try
            {
                return (vm.Save(), messages);
            }
            finally
            {
                CustomShowMessage.ShowMessage = old;
            }
        }

        [Fact]
        public void Save_ChecksTypeValueRemarkSignAndBalance_InThatOrder()
        {
            var r = Save(Vm(5m, false, false, null, null));
            Assert.False(r.saved);
            Assert.Equal(new[] { "未选择存时类型!" }, r.messages);

            r = Save(Vm(5m, true, false, null, null));
            Assert.False(r.saved);
            Assert.Equal(new[] { "存时值不允许为空!" }, r.messages);

            r = Save(Vm(5m, true, false, 1m, "  "));
            Assert.False(r.saved);
            Assert.Equal(new[] { "备注不允许为空!" }, r.messages);

            // A negative value with a valid type and remark gets past the earlier checks and is
            // rejected by the sign check.
            r = Save(Vm(5m, true, false, -1m, "调整"));
            Assert.False(r.saved);
            Assert.Equal(new[] { "存时值必须为数字!" }, r.messages);

            // Reducing 2.5 from a balance of 2 passes every earlier check and fails only on the
            // balance.
            r = Save(Vm(2m, false, true, 2.5m, "调整"));
            Assert.False(r.saved);
            Assert.Equal(new[] { "累计存时不足!" }, r.messages);
        }
    }
}
