// 补写：首次提交缺少此类（MELREVIO.Shared.Utils.MessageInspector2CrossDomain），按调用方（029 WcfClient.cs 的 ServiceHostBehavior）写出。
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace MELREVIO.Shared.Utils
{
    /// <summary>
    /// 跨域消息检查器：由 ServiceHostBehavior 挂到服务端终结点，在每个应答上加上允许跨域的 HTTP 头
    /// </summary>
    public class MessageInspector2CrossDomain : IDispatchMessageInspector
    {
        private readonly ServiceEndpoint _endpoint;

        public MessageInspector2CrossDomain(ServiceEndpoint endpoint)
        {
            _endpoint = endpoint;
        }

        /// <summary>
        /// WCF hands whatever this returns back to BeforeSendReply as correlationState for the same
        /// request; here it wraps the incoming message.
        /// </summary>
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            return new StateMessage { Message = request };
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            // The reply is null for one-way operations, so there is no response to add headers to.
            if (reply == null) return;
            HttpResponseMessageProperty property;
            // If a response property is already attached, it is reused so its status and existing
            // headers are kept; otherwise a new one is created and attached, so the headers below
            // reach the HTTP response.
            if (reply.Properties.ContainsKey(HttpResponseMessageProperty.Name))
                property = (HttpResponseMessageProperty)reply.Properties[HttpResponseMessageProperty.Name];
            else
                reply.Properties.Add(HttpResponseMessageProperty.Name, property = new HttpResponseMessageProperty());
            // Allows any origin, the three listed methods and the two listed request headers.
            property.Headers.Add("Access-Control-Allow-Origin", "*");
            property.Headers.Add("Access-Control-Allow-Methods", "GET, POST, OPTIONS");
            property.Headers.Add("Access-Control-Allow-Headers", "Content-Type, Accept");
        }
    }
}
