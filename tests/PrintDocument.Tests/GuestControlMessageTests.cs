/*
 * Pins the fixed-width layout of a guest-control reply body so that a command code does not shift
 * the later fields.
 */
using MELREVIO.Server.NewModel.GuestControl;
using Xunit;

namespace PrintDocument.Tests
{
    /// <summary>
    /// 客控命令报文体（014，经 050 引用）：命令码、长度、标签、房态各占定长
    /// </summary>
    public class GuestControlMessageTests
    {
        [Fact]
        public void GetMessageBody_ReplyCommandCodeIsTwoHexDigits()
        {
            // 协议版本协商应答 0x81 写作 "81"，后面的字段不移位
            string body = new Message().GetMessageBody(Cmmand.协议版本协商应答, "ab", "A", "1", "");
            // Expected widths are 2, 4, 20 and 2 characters; a command code written with more or
            // fewer digits would move every field after it.
            Assert.Equal("81" + "0002" + "00000000000000000041" + "01", body);
        }
    }
}
