using System;
using System.Collections.Generic;
using SocketBase;
using Xunit;

namespace Base.Tests
{
    /// <summary>SocketBase：消息号与模块位标志、字节转十六进制</summary>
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

        [Fact]
        public void ModuleFlags_PackAndUnpackByDeclarationOrder()
        {
            var flag = PushMsgUtils.ListOfEnums2Int(new List<Enums.MsgState> { Enums.MsgState.Created, Enums.MsgState.Handled });
            Assert.Equal(0x01 + 0x08, flag);
            // 第 i+1 位选第 i 个声明值：0b101 选 Created 与 Handled
            Assert.Equal(new List<Enums.MsgState> { Enums.MsgState.Created, Enums.MsgState.Handled },
                PushMsgUtils.Int2ListOfEnums<Enums.MsgState>(0b101));
            Assert.Equal(Enums.MainMsgType.ROOM_CTRL, PushMsgUtils.Int2Enums<Enums.MainMsgType>(4));
        }

        [Fact]
        public void ToHexString_SplitsAndClampsRange()
        {
            var bytes = new byte[] { 0x00, 0x1A, 0xFF, 0x7F, 0x80 };
            Assert.Equal("001AFF7F80", bytes.ToHexString());
            Assert.Equal("7F-80", bytes.ToHexString(3, 10, '-'));
            Assert.Equal(string.Empty, bytes.ToHexString(5, 1, '-'));
            Assert.Null(((byte[])null).ToHexString());
        }
    }
}
