/*
 * Defines a WCF behavior that can be applied as an attribute or added to an endpoint. Among the
 * endpoint and operation hooks, only the endpoint's dispatch hook does any work: it registers a
 * MessageInspector2CrossDomain on the service side. On a client endpoint, or at operation level,
 * the behavior has no effect.
 */
using System;
using System.Windows;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;


namespace MELREVIO.Shared.Utils
{
    class StateMessage
    {
        public Message Message;
    }
    public class ServiceHostBehavior : Attribute, IEndpointBehavior, IOperationBehavior
    {

        #region IEndpointBehavior 接口 方法实现

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }


        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Each call adds a new inspector, built with this endpoint, to the dispatch runtime,
            // so every incoming message on this service endpoint passes through it.
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new MessageInspector2CrossDomain(endpoint));
        }


        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }
        #endregion


        #region IOperationBehavior 接口 方法实现
        public void Validate(OperationDescription operationDescription)
        {
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        #endregion

    }
}
