using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Onvif.Behaviors
{
    /// <summary>
    /// Puts the ONVIF operation selector and authentication on a contract's endpoint (see OnvifOperationSelector).
    /// Mono does not apply contract behaviours given as attributes; there the operations' attributes install it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class OnvifSecurityContractBehaviorAttribute : Attribute, IContractBehavior
    {
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            OnvifOperationSelector.Install(dispatchRuntime);
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }
    }
}
