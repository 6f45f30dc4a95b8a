/*
 * Creates a client proxy for a WCF service contract T from an endpoint URL and a binding name,
 * building a new ChannelFactory on each call and returning the channel it creates. CreateBinding
 * picks the binding from a fixed set of names, and the one-argument overload uses wsHttpBinding.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MELREVIO.Server.Common
{
    public class InvokeContext
    {
        /// <summary>
        /// 根据服务URL创建一个WCF服务
        /// </summary>
        /// <typeparam name="T">WCF服务的类型</typeparam>
        /// <param name="url">WCF服务URL</param>
        /// <returns></returns>
        public static T CreateWCFServiceByURL<T>(string url)
        {
            return CreateWCFServiceByURL<T>(url, "wsHttpBinding");
        }

        /// <summary>
        /// 根据服务URL创建一个WCF服务[可以选择客户端Binding类型]
        /// </summary>
        /// <typeparam name="T">WCF服务的类型</typeparam>
        /// <param name="url">WCF服务URL</param>
        /// <param name="bing">客户端Binding类型名称</param>
        /// <returns></returns>
        public static T CreateWCFServiceByURL<T>(string url, string bing)
        {
            // A null or empty url is rejected with NotSupportedException before any WCF object is
            // built.
            if (string.IsNullOrEmpty(url))
            {
                throw new NotSupportedException("this url isn`t Null or Empty!");
            }
            EndpointAddress address = new EndpointAddress(url);

            ChannelFactory<T> factory = new ChannelFactory<T>(CreateBinding(bing), address);
            return factory.CreateChannel();
        }
        /// <summary>
        /// Matches the name case-insensitively through ToLower, so "NetTcpBinding" and
        /// "nettcpbinding" pick the same binding. A name outside the seven listed leaves the result
        /// null, and a null name throws NullReferenceException at the first ToLower.
        /// </summary>
        private static Binding CreateBinding(string binding)
        {
            Binding serviceBinding = null;
            if (binding.ToLower() == "basichttpbinding")
            {
                BasicHttpBinding httpBind = new BasicHttpBinding();
                // Raises the buffer, pool and received-message sizes and the string-content quota
                // to int.MaxValue, and sets all four timeouts to 10 minutes.
                httpBind.MaxBufferSize = int.MaxValue;
                httpBind.MaxBufferPoolSize = int.MaxValue;
                httpBind.MaxReceivedMessageSize = int.MaxValue;
                httpBind.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                httpBind.CloseTimeout = new TimeSpan(0, 10, 0);
                httpBind.OpenTimeout = new TimeSpan(0, 10, 0);
                httpBind.ReceiveTimeout = new TimeSpan(0, 10, 0);
                httpBind.SendTimeout = new TimeSpan(0, 10, 0);
                httpBind.Name = "BasicHttpBinding_IService1";
                serviceBinding = httpBind;
            }
            else if (binding.ToLower() == "netnamedpipebinding")
            {
                // This and the other non-HTTP-basic branches only raise MaxReceivedMessageSize to
                // 65,535,000 bytes, keeping the binding's other defaults unless set below.
                serviceBinding = new NetNamedPipeBinding
                {
                    MaxReceivedMessageSize = 65535000
                };
            }
            else if (binding.ToLower() == "netpeertcpbinding")
            {
                serviceBinding = new NetPeerTcpBinding
                {
                    MaxReceivedMessageSize = 65535000
                };

            }
            else if (binding.ToLower() == "nettcpbinding")
            {
                // Turns off security for TCP, unlike the named-pipe, peer, dual and federation
                // branches, which keep their default security.
                serviceBinding = new NetTcpBinding
                {
                    MaxReceivedMessageSize = 65535000,
                    Security = { Mode = SecurityMode.None }
                };
            }
            else if (binding.ToLower() == "wsdualhttpbinding")
            {
                serviceBinding = new WSDualHttpBinding
                {
                    MaxReceivedMessageSize = 65535000
                };
            }
            else if (binding.ToLower() == "wsfederationhttpbinding")
            {
                serviceBinding = new WSFederationHttpBinding
                {
                    MaxReceivedMessageSize = 65535000
                };
            }
            else if (binding.ToLower() == "wshttpbinding")
            {
                // Uses SecurityMode.None while also setting both the message and transport client
                // credential types to Windows.
                serviceBinding = new WSHttpBinding(SecurityMode.None)
                {
                    MaxReceivedMessageSize = 65535000,
                    Security = { Message = { ClientCredentialType = MessageCredentialType.Windows }, Transport = { ClientCredentialType = HttpClientCredentialType.Windows } }
                };
            }
            return serviceBinding;
        }
    }
}
