using System.Collections.Generic;
using Backstage.ViewModel;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace Backstage.Tests
{
    /// <summary>
    /// 支付方式维护的添加、编辑（AddPayMethodViewModel.Save）：名称必填；发给服务的总是自定义支付方式，
    /// 新的一条生成编码；服务答“失败”“已存在”时不关窗
    /// </summary>
    public class PayMethodTests
    {
        private static (bool saved, List<string> messages) Save(AddPayMethodViewModel vm)
        {
            var messages = new List<string>();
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
        public void Save_BlankNameIsRejectedWithoutCallingTheServer()
        {
            // 此时没有宿主：若去调服务，Save 会抛出
            var vm = new AddPayMethodViewModel(new THSettlement { Name = "   " });
            var r = Save(vm);
            Assert.False(r.saved);
            Assert.Equal("名称不能为空！", vm.ErrorTip);
            Assert.Empty(r.messages);
        }

        [Fact]
        public void Save_SendsACustomMethodAndFollowsTheServerAnswer()
        {
            var host = LocalHost.Open(typeof(SettlementHost), (typeof(ISettlementHost), "IHSettlementService"));
            try
            {
                SettlementHost.Received.Clear();
                SettlementHost.Replies.Clear();
                foreach (var reply in new[] { "失败", "已存在", "1", "1" }) SettlementHost.Replies.Enqueue(reply);

                var added = new THSettlement { Name = "抖音券", ParentCode = "其他", Isqt = 0, PaymentMethod = "X", Ischarge = 1 };
                foreach (var expected in new[] { (false, "保存失败"), (false, "支付方式已存在"), (true, "保存成功") })
                {
                    var r = Save(new AddPayMethodViewModel(added));
                    Assert.Equal(expected.Item1, r.saved);
                    Assert.Equal(new[] { expected.Item2 }, r.messages);
                }

                var sent = SettlementHost.Received[2];
                Assert.StartsWith("YW-JS-ZDY-", sent.Code);
                Assert.Equal("YW-JS-ZDY", sent.ParentCode);
                Assert.Equal((short)1, sent.Isqt);
                Assert.Equal("ZFFS-ZDY", sent.PaymentMethod);
                Assert.Equal(1, sent.Ischarge);
                Assert.Null(added.Code);

                // 编辑已有的一条：编码不变，即更新同一条
                Save(new AddPayMethodViewModel(new THSettlement { Id = 7, Code = "YW-JS-ZDY-1", Name = "抖音券" }));
                Assert.Equal("YW-JS-ZDY-1", SettlementHost.Received[3].Code);
            }
            finally
            {
                host.Close();
            }
        }
    }
}
