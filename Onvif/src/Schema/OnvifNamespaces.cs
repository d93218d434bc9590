// XML namespaces of the ONVIF / WS-* schemas used by the project's generated contracts and types.
namespace Onvif
{
    /// <summary>
    /// Each constant is an XML namespace URI, and XML names match on the exact string, so any
    /// change in case, version segment or trailing slash makes elements in that namespace stop
    /// matching.
    /// </summary>
    internal static class OnvifNamespaces
    {
        public const string Tt = "http://www.onvif.org/ver10/schema";
        public const string Tds = "http://www.onvif.org/ver10/device/wsdl";
        public const string Trt = "http://www.onvif.org/ver10/media/wsdl";
        public const string Tptz = "http://www.onvif.org/ver20/ptz/wsdl";
        public const string Timg = "http://www.onvif.org/ver20/imaging/wsdl";
        public const string Tev = "http://www.onvif.org/ver10/events/wsdl";
        public const string Wsnt = "http://docs.oasis-open.org/wsn/b-2";
        public const string Wstop = "http://docs.oasis-open.org/wsn/t-1";
        /// <summary>
        /// Wsnt and Wstop are the OASIS WS-BaseNotification and WS-Topics namespaces, Wsa is
        /// WS-Addressing 1.0 and Wsrf is WS-ResourceFramework.
        /// </summary>
        public const string Wsa = "http://www.w3.org/2005/08/addressing";
        public const string Wsrf = "http://docs.oasis-open.org/wsrf/r-2";
    }
}
