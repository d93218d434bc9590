using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Onvif.Behaviors
{
    /// <summary>
    /// Client side of the notifications sent to a subscriber's consumer endpoint: logs each message sent and each reply
    /// (their action only, so no message body is read).
    /// </summary>
    public class OnvifClientMessageInspector : IEndpointBehavior, IClientMessageInspector
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            Plugin.Log.Trace("Notify to {0}: {1}", channel.RemoteAddress, request.Headers.Action);
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            Plugin.Log.Trace("Notify reply: {0}", reply?.Headers.Action);
        }
    }
}
