using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using System.Xml.Serialization;
using Onvif.Security;
using Onvif.Security.DigestAuth;
using VxConnect.Config;
using VxConnect.Framework;

namespace Onvif.Behaviors
{
    /// <summary>
    /// Selects an ONVIF endpoint's operation by the request's body element (clients send actions the contracts do not
    /// declare), authenticates the caller by WS-UsernameToken PasswordDigest or HTTP Digest against the accounts' users,
    /// puts "account\user" into the message property "UserName" and routes a call the caller may not make to the
    /// contract's UnauthorizedAccessFault (WS-UsernameToken given) or UnauthorizedAccessDigestFault (then answered 401
    /// with a digest challenge). Mono runs the message inspectors before the selector and dispatches the message the
    /// inspector hands back, .NET may select first: whichever runs first does the work.
    /// </summary>
    internal class OnvifOperationSelector : IDispatchOperationSelector, IDispatchMessageInspector, IErrorHandler
    {
        public const string UserNameProperty = "UserName";
        private const string OperationProperty = "OnvifOperation";
        private const string Realm = "VxConnect";
        private static readonly XmlSerializer SecuritySerializer = new XmlSerializer(typeof(OnvifSecurity));

        private readonly Dictionary<string, Operation> _operations = new Dictionary<string, Operation>();
        private readonly DigestAuthenticationManager _digest = new DigestAuthenticationManager();

        private class Operation
        {
            public string Name;
            public string Action;
            public string Element;
            public string Namespace;
            public OnvifPluginInfo.UserLevels Level;
        }

        private OnvifOperationSelector()
        {
            _digest.Initialize(Plugin.Instance?.LocalIp ?? string.Empty, Realm);
        }

        /// <summary>Puts the selector on the endpoint once; returns the one it has.</summary>
        public static OnvifOperationSelector Install(DispatchRuntime runtime)
        {
            if (runtime.OperationSelector is OnvifOperationSelector selector)
                return selector;
            selector = new OnvifOperationSelector();
            runtime.OperationSelector = selector;
            runtime.MessageInspectors.Add(selector);
            // Mono sends a FaultException without a declared fault contract as an internal error; the handler sends it as thrown.
            if (runtime.ChannelDispatcher != null && !runtime.ChannelDispatcher.ErrorHandlers.Any(handler => handler is OnvifOperationSelector))
                runtime.ChannelDispatcher.ErrorHandlers.Add(selector);
            // Mono does not apply the service's AddressFilterMode.Any and puts the endpoints of one binding on one channel
            // dispatcher: a prefix filter keeps them apart and lets subscriptions be addressed below the event endpoint.
            runtime.EndpointDispatcher.AddressFilter = new PrefixEndpointAddressMessageFilter(runtime.EndpointDispatcher.EndpointAddress);
            return selector;
        }

        /// <summary>Registers an operation under its request's body element (wrapper or first body part).</summary>
        public void Add(OperationDescription description, DispatchOperation dispatch, OnvifSecurityOperationBehavoirAttribute attribute)
        {
            var body = description.Messages[0].Body;
            var part = body.Parts.FirstOrDefault();
            var operation = new Operation
            {
                Name = dispatch.Name,
                Action = dispatch.Action,
                Element = body.WrapperName ?? part?.Name ?? attribute.Operation,
                Namespace = body.WrapperName != null ? body.WrapperNamespace : part?.Namespace ?? attribute.Namespace,
                Level = attribute.Level
            };
            _operations[operation.Namespace + "|" + operation.Element] = operation;
            if (!_operations.ContainsKey(operation.Element))
                _operations[operation.Element] = operation;
        }

        public string SelectOperation(ref Message message)
        {
            if (!message.Properties.ContainsKey(OperationProperty))
                Prepare(ref message);
            return (string)message.Properties[OperationProperty];
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            if (!request.Properties.ContainsKey(OperationProperty))
                Prepare(ref request);
            return request.Properties[OperationProperty];
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (reply == null || (string)correlationState != "UnauthorizedAccessDigestFault")
                return;
            var response = new HttpResponseMessageProperty { StatusCode = System.Net.HttpStatusCode.Unauthorized };
            response.Headers[DigestAuthenticationManager.DigestAuthenticationHeaderName] = _digest.GenerateDigestHeader();
            // Mono answers every fault message with 500, so the fault goes back as a plain message with the same body.
            var fault = reply.CreateBufferedCopy(int.MaxValue).CreateMessage();
            reply = Message.CreateMessage(fault.Version, fault.Version.Addressing == AddressingVersion.None ? null : fault.Headers.Action, fault.GetReaderAtBodyContents());
            reply.Properties[HttpResponseMessageProperty.Name] = response;
        }

        public bool HandleError(Exception error)
        {
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            if (error is FaultException faultException)
                fault = Message.CreateMessage(version, faultException.CreateMessageFault(),
                    version.Addressing == AddressingVersion.None ? null : "http://www.w3.org/2005/08/addressing/soap/fault");
        }

        private void Prepare(ref Message request)
        {
            var buffer = request.CreateBufferedCopy(int.MaxValue);
            var copy = buffer.CreateMessage();
            Operation operation = null;
            if (!copy.IsEmpty)
            {
                var reader = copy.GetReaderAtBodyContents();
                reader.MoveToContent();
                if (!_operations.TryGetValue(reader.NamespaceURI + "|" + reader.LocalName, out operation))
                    _operations.TryGetValue(reader.LocalName, out operation);
            }
            request = buffer.CreateMessage();

            var security = ReadSecurity(request);
            var user = Authenticate(request, security, out var userName);
            if (operation == null || (operation.Level != OnvifPluginInfo.UserLevels.Anonymous && (user == null || user.OnvifUserLevel > operation.Level)))
            {
                operation = _operations.Values.First(op => op.Name == (security == null ? "UnauthorizedAccessDigestFault" : "UnauthorizedAccessFault"));
                var refused = Message.CreateMessage(request.Version, operation.Action,
                    XmlReader.Create(new StringReader($"<{operation.Element} xmlns=\"{operation.Namespace}\"/>")));
                refused.Headers.CopyHeadersFrom(request);
                refused.Properties.CopyProperties(request.Properties);
                request = refused;
            }
            request.Headers.Action = operation.Action;
            request.Properties[OperationProperty] = operation.Name;
            var index = request.Headers.FindHeader("Security", OnvifSecurity.Wsse);
            try
            {
                if (index >= 0)
                    request.Headers.UnderstoodHeaders.Add(request.Headers[index]);
            }
            catch (NotImplementedException)
            {
                // Mono has no UnderstoodHeaders and checks no mustUnderstand header
            }

            var properties = OperationContext.Current?.IncomingMessageProperties;
            if (userName != null)
            {
                request.Properties[UserNameProperty] = userName;
                if (properties != null)
                    properties[UserNameProperty] = userName;
            }
            // Mono gives the endpoint's address as Via; a subscription's own address (event_service/{id}) is in To.
            if (request.Headers.To != null && properties != null)
                properties.Via = request.Headers.To;
        }

        private static OnvifSecurity ReadSecurity(Message request)
        {
            var index = request.Headers.FindHeader("Security", OnvifSecurity.Wsse);
            if (index < 0)
                return null;
            using (var reader = request.Headers.GetReaderAtHeader(index))
                return (OnvifSecurity)SecuritySerializer.Deserialize(reader);
        }

        /// <summary>
        /// The user whose name ("user" or "prefix\user") and password match the request's credentials, with its
        /// "prefix\user" name; null if none does.
        /// </summary>
        private UserInfo Authenticate(Message request, OnvifSecurity security, out string userName)
        {
            userName = null;
            try
            {
                var name = security != null ? security.UsernameToken?.Username : _digest.GetUsernameFromAuthHeader(request);
                if (string.IsNullOrEmpty(name))
                    return null;
                foreach (var account in Core.Instance.GetAccounts() ?? new List<AccountInfo>())
                {
                    foreach (var user in account.Users ?? new List<UserInfo>())
                    {
                        if (name != user.Username && name != account.StreamPrefix + "\\" + user.Username)
                            continue;
                        // one manager checks every request, and its SHA1 is not thread safe
                        lock (_digest)
                        {
                            if (security != null ? !_digest.ValidateRequestWSSecurity(request, security, user.Password) : !_digest.ValidateRequestSecurity(request, user.Password))
                                continue;
                        }
                        userName = account.StreamPrefix + "\\" + user.Username;
                        return user;
                    }
                }
            }
            catch (Exception ex)
            {
                Plugin.Log.Debug("Credentials refused: {0}", ex.Message);
            }
            return null;
        }
    }
}
