// 补写：首次提交缺少推送客户端（SocketClient 命名空间，项目自己的封装，原程序集不在仓库中）的 EasyClient，按调用方（041、009 的 MsgSocket.SocketClient）写出。
// 连接由 SuperSocket.ClientEngine.Core 的 AsyncTcpSession 承担，收到的数据经 SocketRequestFilter 拆包后交给 Initialize 给的处理方法。
using SuperSocket.ClientEngine;
using System;
using System.Net;
using System.Threading.Tasks;

namespace SocketClient
{
    /// <summary>
    /// TCP 客户端
    /// </summary>
    public class EasyClient
    {
        /// <summary>
        /// Current connection; ConnectAsync replaces it each time, so the handlers on the old
        /// session are detached first.
        /// </summary>
        private AsyncTcpSession session;
        private SocketRequestFilter filter;
        private Action<PackageInfo> handler;
        /// <summary>
        /// Completed by whichever of Connected, Closed or Error fires first for the current
        /// attempt; TrySetResult turns later signals into no-ops.
        /// </summary>
        private TaskCompletionSource<bool> connectTask;

        /// <summary>
        /// 已连接
        /// </summary>
        public event EventHandler Connected;

        /// <summary>
        /// 连接关闭
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// 连接出错
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// 是否连接中
        /// </summary>
        public bool IsConnected
        {
            // False before the first ConnectAsync as well as after the connection drops.
            get { return session != null && session.IsConnected; }
        }

        /// <summary>
        /// 设定拆包器与报文处理方法
        /// </summary>
        public void Initialize(SocketRequestFilter receiveFilter, Action<PackageInfo> handler)
        {
            // Should run before ConnectAsync: data that arrives while the filter or handler is
            // null is dropped, not buffered.
            this.filter = receiveFilter;
            this.handler = handler;
        }

        /// <summary>
        /// 连接服务器，连上为 true，出错或被关闭为 false
        /// </summary>
        public Task<bool> ConnectAsync(EndPoint remoteEndPoint)
        {
            var old = session;
            if (old != null)
            {
                // Handlers are removed before Close, so a Closed event from the old session cannot
                // complete the new attempt's task with false or raise Closed on this client.
                old.Connected -= Session_Connected;
                old.Closed -= Session_Closed;
                old.Error -= Session_Error;
                old.DataReceived -= Session_DataReceived;
                if (old.IsConnected)
                {
                    old.Close();
                }
            }
            if (filter != null)
            {
                // The filter is reset before the new session exists, so no data from the new
                // connection can reach it first.
                filter.Reset();
            }
            // Each attempt gets its own task; an earlier attempt's task is no longer completed by
            // this client.
            connectTask = new TaskCompletionSource<bool>();
            session = new AsyncTcpSession();
            session.Connected += Session_Connected;
            session.Closed += Session_Closed;
            session.Error += Session_Error;
            session.DataReceived += Session_DataReceived;
            // Connect returns at once; the task returned below resolves to true on Connected and
            // to false on Closed or Error.
            session.Connect(remoteEndPoint);
            return connectTask.Task;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        public void Send(ArraySegment<byte> data)
        {
            // Needs a prior ConnectAsync, because session stays null until then.
            session.Send(data);
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            // Does nothing before the first ConnectAsync.
            if (session != null)
            {
                session.Close();
            }
        }

        private void Session_Connected(object sender, EventArgs e)
        {
            // Completes the pending connect task with true, then raises the public event with this
            // client as sender.
            connectTask.TrySetResult(true);
            Connected?.Invoke(this, e);
        }

        private void Session_Closed(object sender, EventArgs e)
        {
            // After a successful connect this TrySetResult has no effect; it decides the result
            // only when the close comes before Connected.
            connectTask.TrySetResult(false);
            Closed?.Invoke(this, e);
        }

        private void Session_Error(object sender, ErrorEventArgs e)
        {
            // Like Closed, an error before connecting resolves the attempt to false; a later error
            // only raises the event.
            connectTask.TrySetResult(false);
            Error?.Invoke(this, e);
        }

        private void Session_DataReceived(object sender, DataEventArgs e)
        {
            if (filter == null || handler == null)
            {
                return;
            }
            // handler runs once for each package that Filter returns, in order; an empty result
            // means handler is not called for that read.
            foreach (var package in filter.Filter(e.Data, e.Offset, e.Length))
            {
                handler(package);
            }
        }
    }
}
