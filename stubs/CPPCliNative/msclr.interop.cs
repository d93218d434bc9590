// Declaration, not an implementation: the C++/CLI marshalling support type (namespace
// msclr.interop) that Module1 (CPPCli/src) creates.
namespace msclr.interop
{
    internal class marshal_context { }
}
