using System;
using System.Runtime.Serialization;

namespace VxConnect.Config
{
    /// <summary>
    /// Provides Log Levels
    /// Wrapper for NLog.LogLevel, for framework updates
    /// Trace, Debug, Info, Warn, Error, Fatal, Off
    /// </summary>
    [Serializable]
    [DataContract]
    public enum LogLevels
    {
        [EnumMember]
        Trace,
        [EnumMember]
        Debug,
        [EnumMember]
        Info,
        [EnumMember]
        Warn,
        [EnumMember]
        Error,
        [EnumMember]
        Fatal,
        [EnumMember]
        Off,
        [EnumMember]
        NoChange
    }
}
