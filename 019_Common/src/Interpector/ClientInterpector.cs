/*
 * Adds a WCF client endpoint behavior, configurable as a behavior extension, that attaches
 * ClientInterpector to each client runtime it is applied to. Before each request the inspector
 * adds the current session id as a message header. After each reply it pushes the local session
 * expiry forward and buffers the reply to check it for a session-timeout fault. On that fault it
 * clears the session, shuts the WPF application down and starts the client executable again. The
 * shared CustomShowMessage.IsLoginOpen flag keeps this from repeating once set to "true".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Description;
using System.ServiceModel.Configuration;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Common.Utils;
using MELREVIO.Server.Models.Hotel;
using log4net;
using Common.Event;
using System.Windows;
using System.Diagnostics;
using System.IO;
namespace Common.Interpector
{
    public class ClientBehavior : BehaviorExtensionElement, IEndpointBehavior
    {
        protected override object CreateBehavior()
        {
            return new ClientBehavior();
        }

        public override Type BehaviorType
        {
            get
            {
                return typeof(ClientBehavior);
            }
        }

        #region IEndpointBehavior 成员

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        /// <summary>
        /// Only the client side is hooked; the other interface members do nothing.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new ClientInterpector());
        }

        #endregion
    }

    public class ClientInterpector : IClientMessageInspector
    {
        private ILog log = LogManager.GetLogger(typeof(ClientInterpector));
        #region IClientMessageInterceptor 成员
        /// <summary>
        /// 请求消息内容记录打印方法
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private Message TraceMessage(MessageBuffer buffer)
        {
            Message msg = buffer.CreateMessage();
            // A reply counts as a session timeout only if its buffer is exactly 444 bytes, it is a
            // fault, and its text holds the zh-CN reason "ERR:2".
            if (buffer.BufferSize == 444 && msg.IsFault)
            {
                string msgstr = msg.ToString();
                if (msgstr != null && msgstr.Contains(@"<s:Text xml:lang=""zh-CN"">ERR:2</s:Text>"))
                {
                    lock (Common.Event.CustomShowMessage.IsLoginOpen)
                    {
                        // Checked and set inside the lock so that only the first timeout reply
                        // restarts the client.
                        if (CustomShowMessage.IsLoginOpen == "false")
                        {
                            log.Info("session超时,弹出登录窗口");
                            PopLoginWnd();
                            CustomShowMessage.IsLoginOpen = "true";
                        }
                    }
                }
            }
            return msg;
        }

        private void PopLoginWnd()
        {
            // The session id is removed before shutdown, then a new client process is started from
            // the application directory.
            Session.GetSession.MoveSessionId();
            Constants.IsBarmanager = true;
            Application.Current.Shutdown();
            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MELREVIO.Client.Main.exe"));
        }

        #region IClientMessageInspector 成员

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            string sessionId = Session.GetSession.SessionId();
            // The server must read a header with this exact name and namespace.
            MessageHeader header = MessageHeader.CreateHeader("sessionId", "http://service.example", sessionId);
            request.Headers.Add(header);
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // Expiry is the current time value plus SessionInvalidTime × 60. For example, 30 adds
            // 1800; a null setting adds 0. This needs a logged-in THUser.
            Session.GetSession.SetSessionTime(Common.Utils.Utils.GetTimeSpan() + (User.GetUser() as THUser).SessionInvalidTime.GetValueOrDefault() * 60);
            // CreateBufferedCopy consumes the reply, so the reply must be replaced by a message
            // created from the buffer. Int32.MaxValue sets no size limit.
            reply = TraceMessage(reply.CreateBufferedCopy(Int32.MaxValue));
        }
        #endregion
        #endregion
    }
}
