/*
 * Tests AddPayMethodViewModel.Save. A blank name is rejected locally. Otherwise a settlement is
 * sent to UpdateorAddHSettlement with the fixed custom-method codes and the user's flags, and Save
 * returns true only for the success reply. host.Messages records the message shown for each call.
 */
using Backstage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace Backstage.Tests
{
    /// <summary>
    /// 支付方式维护的添加、编辑（AddPayMethodWindow 的“保存”调 AddPayMethodViewModel.Save）：名称必填；发给服务的总是自定义支付方式，
    /// 带上勾选的挂账、可退、积分，新的一条生成编码；服务答“失败”“已存在”时不关窗
    /// </summary>
    public class PayMethodTests
    {
        [Fact]
        public void Save_BlankNameIsRejectedWithoutCallingTheServer()
        {
            // 此时没有宿主：若去调服务，Save 会抛出
            var vm = new AddPayMethodViewModel(new THSettlement { Name = "   " });
            // The name is only spaces, so it counts as blank. No host is open, so a call to the
            // server would throw instead of returning false.
            Assert.False(vm.Save());
            Assert.Equal("名称不能为空！", vm.ErrorTip);
        }

        [Fact]
        public void Save_SendsACustomMethodAndFollowsTheServerAnswer()
        {
            using (var host = new LocalHost())
            {
                // Four replies for four saves, in order: failure, already exists, then success for
                // the new method and success for the edit.
                foreach (var reply in new[] { "失败", "已存在", "1", "1" }) BackstageHost.Replies.Enqueue(reply);

                var added = new THSettlement { Name = "抖音券", ParentCode = "其他", Isqt = 0, PaymentMethod = "X", Ischarge = 1, Isrefund = 0, Isjf = 1 };
                Assert.False(new AddPayMethodViewModel(added).Save());
                Assert.False(new AddPayMethodViewModel(added).Save());
                Assert.True(new AddPayMethodViewModel(added).Save());
                Assert.Equal(new[] { "保存失败", "支付方式已存在", "保存成功" }, host.Messages);

                var sent = BackstageHost.Settlements[2];
                // A new method gets a generated code with the custom prefix. The caller's
                // ParentCode, Isqt and PaymentMethod are replaced by the custom-method values,
                // while the three flags are kept.
                Assert.StartsWith("YW-JS-ZDY-", sent.Code);
                Assert.Equal(("抖音券", "YW-JS-ZDY", (short?)1, "ZFFS-ZDY"), (sent.Name, sent.ParentCode, sent.Isqt, sent.PaymentMethod));
                Assert.Equal(((int?)1, (int?)0, (int?)1), (sent.Ischarge, sent.Isrefund, sent.Isjf));
                // The generated code is not written back to the settlement passed in.
                Assert.Null(added.Code);

                // 编辑已有的一条：编码不变，即更新同一条
                new AddPayMethodViewModel(new THSettlement { Id = 7, Code = "YW-JS-ZDY-1", Name = "抖音券" }).Save();
                Assert.Equal("YW-JS-ZDY-1", BackstageHost.Settlements[3].Code);
            }
        }
    }
}
