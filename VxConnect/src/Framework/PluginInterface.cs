using System;
using System.Collections.Generic;

namespace VxConnect.Framework
{
    /// <summary>
    /// Provides definition for a Vxconnect Plugin
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// A plugin may report more than one type.
        /// </summary>
        List<PluginTypes> AvailableTypes { get; }
        string Description { get; }
        string Name { get; }
        /// <summary>
        /// The name of the log in the target configuration
        /// </summary>
        string LogName { get; }
        /// <summary>
        /// Unique Identifier
        /// </summary>
        string Id { get; }
        string Version { get; }
        string MacAddress { get; }
        /// <summary>
        /// Streamserver port
        /// </summary>
        int Port { get; }
        bool Enabled { get; }
        void Init();
        /// <summary>
        /// Dispose is declared directly instead of through IDisposable, so a using block cannot
        /// take an IPlugin as it stands.
        /// </summary>
        void Dispose();
    }

    /// <summary>
    /// Unknown is first so it is the default of zero.
    /// </summary>
    public enum PluginTypes
    {
        Unknown,
        Ptz,
        Onvif
    }
}
