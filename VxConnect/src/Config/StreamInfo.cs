/*
 * Serializable settings for one stream: identifiers, URI, source, feature flags and owning account
 * id, passed in and out of ICore's stream methods.
 */
using System;
using System.Runtime.Serialization;


namespace VxConnect.Config
{
    [Serializable]
    [DataContract]
    public class StreamInfo
    {
        /// <summary>
        /// A new stream points at a placeholder source named None, so Source is not null before one
        /// is assigned.
        /// </summary>
        public StreamInfo()
        {
            Source = new DataSources.Info { Name = "None" };
        }

#region Datamembers
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Uri { get; set; }
        [DataMember]
        public DataSources.Info Source { get; set; }
        [DataMember]
        public bool Enabled { get; set; }
        [DataMember]
        public bool LicenseExpired { get; set; }
        [DataMember]
        public bool PtzEnabled { get; set; }
        [DataMember]
        public bool LiveEnabled { get; set; }
        [DataMember]
        public bool PlaybackEnabled { get; set; }
        [DataMember]
        public bool UseMulticast { get; set; }
        [DataMember]
        public string ParentAccountId { get; set; }
#endregion

        /// <summary>
        /// Compares nine members and does not check UseMulticast or ParentAccountId. Source is
        /// compared with object.Equals, and Info has no override, so it matches only the same
        /// instance.
        /// </summary>
        protected bool Equals(StreamInfo other)
        {
            return string.Equals(Id, other.Id) && string.Equals(Name, other.Name) && string.Equals(Uri, other.Uri) && Equals(Source, other.Source) && Enabled == other.Enabled && LicenseExpired == other.LicenseExpired && PtzEnabled == other.PtzEnabled && LiveEnabled == other.LiveEnabled && PlaybackEnabled == other.PlaybackEnabled;
        }
    }
}
