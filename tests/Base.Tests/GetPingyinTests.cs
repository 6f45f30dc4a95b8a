using MELREVIO.Shared.Utils;
using Xunit;

namespace Base.Tests
{
    public class GetPingyinTests
    {
        [Fact]
        public void Convert_GivesInitialsOfChineseAndKeepsOtherCharacters()
        {
            var py = new GetPingyin();
            Assert.Equal("ZS", py.Convert("张三", false));
            Assert.Equal("BJFD", py.Convert("北京饭店"));
            Assert.Equal("A1栎b", py.Convert("啊1栎b", false));
            Assert.Equal(string.Empty, py.Convert(null, false));
        }
    }
}
