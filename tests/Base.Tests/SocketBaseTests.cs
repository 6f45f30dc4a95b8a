using SocketBase;
using Xunit;

namespace Base.Tests
{
    /// <summary>SocketBase：消息号</summary>
    public class SocketBaseTests
    {
        [Fact]
        public void GetPushMsgId_PrefixesByTypeAndIsEmptyForUnknownType()
        {
            Assert.StartsWith("msg", PushMsgUtils.GetPushMsgId(0));
            var id = PushMsgUtils.GetPushMsgId(1);
            Assert.StartsWith("pms", id);
            Assert.Equal(3 + 10 + 5, id.Length);
            Assert.StartsWith("mfw", PushMsgUtils.GetPushMsgId(3));
            Assert.Equal(string.Empty, PushMsgUtils.GetPushMsgId(4));
        }
    }
}
