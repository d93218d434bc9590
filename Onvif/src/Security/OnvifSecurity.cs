/*
 * Maps the WS-Security header of an ONVIF SOAP request to objects for XmlSerializer. The Security
 * root holds one UsernameToken with user name, password, nonce and creation time. The time sits in
 * the wsu utility namespace and the others in wsse.
 */
using System.Xml.Serialization;

namespace Onvif.Security
{
    /// <summary>
    /// The WS-Security header of an ONVIF request with its UsernameToken (PasswordDigest: Base64(SHA1(nonce + created + password))).
    /// </summary>
    [XmlRoot("Security", Namespace = Wsse)]
    public class OnvifSecurity
    {
        public const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        [XmlElement("UsernameToken", Namespace = Wsse)]
        public Token UsernameToken { get; set; }

        /// <summary>
        /// Created is bound to the Wsu namespace rather than Wsse; changing either binding stops it
        /// from being read.
        /// </summary>
        public class Token
        {
            [XmlElement("Username", Namespace = Wsse)]
            public string Username { get; set; }

            [XmlElement("Password", Namespace = Wsse)]
            public Password PassWord { get; set; }

            [XmlElement("Nonce", Namespace = Wsse)]
            public Nonce Nonce { get; set; }

            [XmlElement("Created", Namespace = Wsu)]
            public string Created { get; set; }
        }

        public class Password
        {
            /// <summary>
            /// Type is an unqualified attribute. In WS-Security it names whether Value is plain
            /// text or a digest.
            /// </summary>
            [XmlAttribute("Type")]
            public string Type { get; set; }

            [XmlText]
            public string Value { get; set; }
        }
    }
}
