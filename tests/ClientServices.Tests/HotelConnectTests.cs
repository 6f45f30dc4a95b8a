/*
 * A self-hosted WCF service that shares the client's contract name stands in for the real service,
 * so the test can check what HotelConnect sends for each message query and how it fails. Every
 * SearchHMsg call appends its filter to the static Received list and returns the static Reply. The
 * test opens the host, sets Reply, clears Received, then makes three queries and compares the
 * recorded filters in call order. After the host is disposed, one more call must raise a
 * CommunicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

namespace ClientServices.Tests
{
    /// <summary>
    /// 本机宿主上的 IHMsgService：契约名与客户端契约相同，只实现 HotelConnect 所调的 SearchHMsg，
    /// 记下收到的查询条件并返回预设的行
    /// </summary>
    [ServiceContract(Name = "IHMsgService")]
    public interface IHMsgServiceHost
    {
        [OperationContract]
        List<THMsg> SearchHMsg(THMsg hMsg);
    }

    public class HMsgServiceHost : IHMsgServiceHost
    {
        /// <summary>
        /// WCF may run the operation on a thread other than the test's, so writes to this list and
        /// the test's reads both lock on it.
        /// </summary>
        public static readonly List<THMsg> Received = new List<THMsg>();
        /// <summary>
        /// The test replaces this before any call, and every call returns whatever it holds,
        /// whatever filter was sent.
        /// </summary>
        public static List<THMsg> Reply = new List<THMsg>();

        public List<THMsg> SearchHMsg(THMsg hMsg)
        {
            lock (Received)
            {
                Received.Add(hMsg);
            }
            return Reply;
        }

    }

    /// <summary>HotelConnect 经 CommonServiceInvoke 走 WCF：消息（床卡）查询的条件分支、连不上时的异常</summary>
    public class HotelConnectTests
    {
        [Fact]
        public void HMsgQueries_CallTheServiceWithTheFilterOfEachBranch()
        {
            // Open is handed the service type, the contract type and the address path that the
            // client's configuration points at.
            var host = LocalHost.Open(typeof(HMsgServiceHost), typeof(IHMsgServiceHost), "IHMsgService");
            try
            {
                HMsgServiceHost.Reply = new List<THMsg> { new THMsg { RoomNo = "8101", MsgContent = "查房" } };
                // Received must be cleared before the first call, because the indexes 0..2 below
                // assume the three queries are the only entries.
                HMsgServiceHost.Received.Clear();

                // 未处理，含回复：状态不等于已处理
                List<THMsg> pending = HotelConnect.SearchUnHandleHMsg(2, true);
                Assert.Equal("8101", pending.Single().RoomNo);
                Assert.Equal("查房", pending.Single().MsgContent);
                // 未处理，不含回复：另加主类型不等于回复
                HotelConnect.SearchUnHandleHMsg(2, false);
                // 已处理，不含回复：状态等于已处理
                HotelConnect.SearchHandleHMsg(6, false);

                THMsg q1, q2, q3;
                // The three filters are taken in call order: q1 is SearchUnHandleHMsg(2, true), q2
                // is SearchUnHandleHMsg(2, false) and q3 is SearchHandleHMsg(6, false).
                lock (HMsgServiceHost.Received) (q1, q2, q3) = (HMsgServiceHost.Received[0], HMsgServiceHost.Received[1], HMsgServiceHost.Received[2]);
                // 已处理 = 8（SocketBase.Enums.MsgState.Handled），回复 = 1：服务端与 041 所用的数
                Assert.Equal(8, q1.CondStateInequal);
                // The first argument of both query methods becomes TargetModule, as q3 shows with
                // 6.
                Assert.Equal(2, q1.TargetModule);
                Assert.Null(q1.CondMainInequal);
                Assert.Null(q1.MsgState);

                Assert.Equal(8, q2.CondStateInequal);
                Assert.Equal(1, q2.CondMainInequal);

                Assert.Equal(8, q3.MsgState);
                Assert.Null(q3.CondStateInequal);
                Assert.Equal(1, q3.CondMainInequal);
                Assert.Equal(6, q3.TargetModule);
            }
            finally
            {
                // The host is closed before the last assertion, so that call has no endpoint to
                // reach.
                host.Dispose();
            }

            // 宿主关闭后同一调用把通信异常原样抛给调用方
            Assert.ThrowsAny<CommunicationException>(() => HotelConnect.SearchHandleHMsg(6, true));
        }
    }
}
