// Stand-in for the system's PTZ controller REST endpoint: not the real system. Placeholder until
// the PTZ endpoint is served.
namespace CPPCli
{
    internal static class PtzServer
    {
        internal static void Start(SystemData system)
        {
        }
    }
}
