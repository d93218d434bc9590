/*
 * Serializable list of network interfaces, each with description, IP and MAC address strings,
 * returned by ICore.GetNetworkInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VxConnect.Config
{
    [Serializable]
    [DataContract]
    public class NetworkInfo
    {
        /// <summary>
        /// Interfaces starts empty on construction, so a new instance serializes an empty list
        /// rather than null.
        /// </summary>
        public NetworkInfo()
        {
            Interfaces = new List<Interface>();
        }

        [DataMember]
        public List<Interface> Interfaces { get; set; }

        [Serializable]
        [DataContract]
        public class Interface
        {
#region

            [DataMember]
            public string Description { get; set; }
            [DataMember]
            public string Ip { get; set; }
            [DataMember]
            public string MacAddress { get; set; }

#endregion
        }
    }
}
