// Declaration of a native type, not an implementation: the C++ runtime's start-up progress state
// (namespace b) that Module1 (CPPCli/src) keeps in its fixed-address fields.
namespace b
{
    internal enum Progress { }
}
