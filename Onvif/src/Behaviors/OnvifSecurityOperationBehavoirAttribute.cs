/*
 * Marks a service method with its ONVIF element name, namespace and least user level. When the
 * dispatcher is built, it installs the shared operation selector on the method's endpoint and
 * registers the operation in that selector's table.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using VxConnect.Config;

namespace Onvif.Behaviors
{
    /// <summary>
    /// Names an ONVIF operation, its namespace and the least privileged user level allowed to call it
    /// (0 Administrator, 1 Operator, 2 User, 3 Anonymous: anyone).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class OnvifSecurityOperationBehavoirAttribute : Attribute, IOperationBehavior
    {
        public OnvifSecurityOperationBehavoirAttribute(string operation, string ns, int level)
        {
            Operation = operation;
            Namespace = ns;
            Level = (OnvifPluginInfo.UserLevels)level;
        }

        public string Operation { get; }

        public string Namespace { get; }

        public OnvifPluginInfo.UserLevels Level { get; }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            // Install returns the selector already on the runtime if there is one, so every
            // operation of an endpoint lands in one table. The selector takes Operation and
            // Namespace only when the request message has neither a wrapper nor a body part.
            OnvifOperationSelector.Install(dispatchOperation.Parent).Add(operationDescription, dispatchOperation, this);
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
