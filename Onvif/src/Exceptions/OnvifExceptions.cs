/*
 * Builds ONVIF SOAP 1.2 faults as FaultException subclasses. Each subclass fixes three things and
 * hands them to the one protected base constructor: whether the top code is Sender or Receiver,
 * the ONVIF subcode, and the reason text with the operation name appended. The base constructor
 * nests the FaultCode objects, adding a second-level subcode only when the subclass or its caller
 * passes one. Callers throw these directly, and WCF turns them into fault replies.
 */
using System.ServiceModel;

namespace Onvif.Exceptions
{
    /// <summary>
    /// ONVIF SOAP 1.2 faults: env:Sender or env:Receiver with the ONVIF subcode (ter:...) and, when given, a
    /// second-level subcode such as ter:NoProfile. The reason names the operation that raised the fault.
    /// </summary>
    public abstract class OnvifFaultException : FaultException
    {
        public const string SoapNamespace = "http://www.w3.org/2003/05/soap-envelope";
        public const string ErrorNamespace = "http://www.onvif.org/ver10/error";

        /// <summary>
        /// Example: OnvifInvalidArgValException("GetProfile", "NoProfile") gives code Sender,
        /// subcode ter:InvalidArgVal, sub-subcode ter:NoProfile and reason "Argument Value Invalid:
        /// GetProfile". A null or empty detailSubcode ends the chain at the ONVIF subcode.
        /// </summary>
        protected OnvifFaultException(bool sender, string subcode, string detailSubcode, string reason)
            : base(new FaultReason(reason), new FaultCode(sender ? "Sender" : "Receiver", SoapNamespace,
                new FaultCode(subcode, ErrorNamespace, string.IsNullOrEmpty(detailSubcode) ? null : new FaultCode(detailSubcode, ErrorNamespace))))
        {
        }
    }

    public class OnvifActionNotSupportedException : OnvifFaultException
    {
        /// <summary>
        /// ActionNotSupported and Action pass sender false, so their top code is Receiver; the
        /// other subclasses use Sender.
        /// </summary>
        public OnvifActionNotSupportedException(string action, string subcode = null)
            : base(false, "ActionNotSupported", subcode, $"Optional Action Not Implemented: {action}") { }
    }

    public class OnvifActionException : OnvifFaultException
    {
        public OnvifActionException(string action, string subcode = null)
            : base(false, "Action", subcode, $"Action failed: {action}") { }
    }

    public class OnvifInvalidArgValException : OnvifFaultException
    {
        public OnvifInvalidArgValException(string action, string subcode = null)
            : base(true, "InvalidArgVal", subcode, $"Argument Value Invalid: {action}") { }
    }

    public class OnvifOperationProhibitedException : OnvifFaultException
    {
        public OnvifOperationProhibitedException(string action, string subcode = null)
            : base(true, "OperationProhibited", subcode, $"Operation Prohibited: {action}") { }
    }

    public class OnvifTooManyScopesException : OnvifFaultException
    {
        /// <summary>
        /// The subcode is OperationProhibited with TooManyScopes fixed as the second level, so
        /// callers cannot pass one.
        /// </summary>
        public OnvifTooManyScopesException(string action)
            : base(true, "OperationProhibited", "TooManyScopes", $"Too many scopes: {action}") { }
    }

    public class OnvifNotAuthorizedException : OnvifFaultException
    {
        /// <summary>
        /// The reason here is fixed and names no operation.
        /// </summary>
        public OnvifNotAuthorizedException(string subcode)
            : base(true, "NotAuthorized", subcode, "Sender not Authorized") { }
    }
}
