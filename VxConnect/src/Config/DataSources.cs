/*
 * Serializable container for a list of data source descriptions, which StreamInfo embeds and
 * ICore.GetDataSources returns. Each Info holds flags, identifiers, names and URIs, plus a list of
 * InterfaceInfo entries and a separate SelectedInterface.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VxConnect.Config
{
    [Serializable]
    [DataContract]
    public class DataSources
    {
        /// <summary>
        /// New instances start with an empty list, so entries can be added at once.
        /// DataContractSerializer does not run constructors, so a deserialized instance holds
        /// whatever list the data carries.
        /// </summary>
        public DataSources()
        {
            Collection = new List<Info>();
        }

        [DataMember]
        public List<Info> Collection { get; set; }

        [Serializable]
        [DataContract]
        public class Info
        {
            /// <summary>
            /// Same pattern as the outer constructor: DataInterfaces starts empty, but only for
            /// objects built with new.
            /// </summary>
            public Info()
            {
                DataInterfaces = new List<InterfaceInfo>();
            }

            [DataMember]
            public List<InterfaceInfo> DataInterfaces { get; set; }
            [DataMember]
            public InterfaceInfo SelectedInterface { get; set; }
            [DataMember]
            public bool IsCapturing { get; set; }
            [DataMember]
            public bool IsRecording { get; set; }
            [DataMember]
            public bool IsPtz { get; set; }
            [DataMember]
            public bool HasLive { get; set; }
            [DataMember]
            public bool HasRecorded { get; set; }
            [DataMember]
            public string Id { get; set; }
            [DataMember]
            public string Ip { get; set; }
            [DataMember]
            public string Name { get; set; }
            [DataMember]
            public string PrimaryDataInterface { get; set; }
            [DataMember]
            public string SnapshotUri { get; set; }
            [DataMember]
            public string PtzUri { get; set; }
            /// <summary>
            /// DataInterfaceCount is stored on its own and is not derived from DataInterfaces here,
            /// so whoever sets them keeps the two in step.
            /// </summary>
            [DataMember]
            public int DataInterfaceCount { get; set; }
            [DataMember]
            public int Index { get; set; }
            [DataMember]
            public int Number { get; set; }
            [DataMember]
            public string Type { get; set; }
            [DataMember]
            public string State { get; set; }
            [DataMember]
            public string SystemName { get; set; }
            [DataMember]
            public string SystemId { get; set; }
            [DataMember]
            public string HostDeviceId { get; set; }
        }

    }
}
