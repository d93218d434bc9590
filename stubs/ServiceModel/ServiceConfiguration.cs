// Stand-in for System.ServiceModel.ServiceConfiguration, which Mono 6.8 lacks: a minimal source definition compiled
// into the assembly that uses it (the compiler prefers it over the reference assembly's type, warning CS0436). Only the
// members the callers use. Mono's ServiceHost does not call a service's static Configure(ServiceConfiguration); the
// host's owner does, with the host's base addresses.
using System.Collections.ObjectModel;

namespace System.ServiceModel
{
    public class ServiceConfiguration
    {
        private readonly ServiceHostBase _host;

        public ServiceConfiguration(ServiceHostBase host)
        {
            _host = host;
        }

        public ReadOnlyCollection<Uri> BaseAddresses => _host.BaseAddresses;
    }
}
