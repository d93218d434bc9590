/*
 * Maps a Nonce element with no namespace, reading its EncodingType attribute and its text content
 * into Value.
 */
using System;
using System.Xml.Serialization;

namespace Onvif.Security
{
    [XmlRoot("Nonce", Namespace = "")]
    [Serializable]
    public class Nonce
    {
        [XmlAttribute("EncodingType")]
        public string EncodingType { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
