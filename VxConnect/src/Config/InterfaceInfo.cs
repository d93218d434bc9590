/*
 * Serializable description of one stream interface of a data source: encoding, endpoint, frame
 * rate, bitrate, resolution and multicast test settings. Three nested enums give its render type,
 * format and protocol.
 */
using System;
using System.Runtime.Serialization;

namespace VxConnect.Config
{
    [Serializable]
    [DataContract]
    public class InterfaceInfo
    {
        [DataMember]
        public bool SupportsMulticast { get; set; }
        [DataMember]
        public string DataEncodingId { get; set; }
        /// <summary>
        /// DataEndpoint and ResolutionX are public fields, not properties. DataMember serializes
        /// them the same way, but code that reflects over properties only will not see them.
        /// </summary>
        [DataMember]
        public string DataEndpoint;
        [DataMember]
        public string MulticastTestIp { get; set; }
        [DataMember]
        public float Framerate { get; set; }
        [DataMember]
        public int Bitrate { get; set; }
        [DataMember]
        public int ResolutionX;
        [DataMember]
        public int ResolutionY { get; set; }
        [DataMember]
        public int MulticastTestPort { get; set; }
        [DataMember]
        public RenderTypes RenderType { get; set; }
        [DataMember]
        public StreamFormats Format { get; set; }
        [DataMember]
        public StreamProtocols Protocol { get; set; }


        /// <summary>
        /// Each nested enum lists Unknown first, so Unknown has the value zero and is what an unset
        /// member holds; for example, new InterfaceInfo().Format is StreamFormats.Unknown.
        /// </summary>
        [DataContract]
        public enum RenderTypes
        {
            [EnumMember]
            Unknown,
            [EnumMember]
            Evo,
            [EnumMember]
            Optera180,
            [EnumMember]
            Optera270,
            [EnumMember]
            Optera360,
            [EnumMember]
            Standard
        }

        [DataContract]
        public enum StreamFormats
        {
            [EnumMember]
            Unknown,
            [EnumMember]
            H264,
            [EnumMember]
            H265,
            [EnumMember]
            Mpeg4,
            [EnumMember]
            Jpeg,
            [EnumMember]
            G711
        }

        [DataContract]
        public enum StreamProtocols
        {
            [EnumMember]
            Unknown,
            [EnumMember]
            MjpegPull,
            [EnumMember]
            RtspRtp
        }
    }
}
