using System;
using System.Collections.Generic;

namespace VxConnect.Framework
{
    /// <summary>
    /// ONVIF plugin definition
    /// </summary>
    public interface IOnvifPlugin : IPlugin
    {
        /// <summary>
        /// If init has completed
        /// </summary>
        bool InitComplete { get; }
        /// <summary>
        /// ONVIF config
        /// </summary>
        Guid EndpointUuid { get; set; }
        /// <summary>
        /// Scopes returned to discovery
        /// </summary>
        List<string> ConfigurableScopes { get; set; }
        /// <summary>
        /// Whether or not we are discoverable
        /// </summary>
        bool Discoverable { get; set; }
    }
}
