// Declaration, not an implementation: the C++/CLI marshalling support type (namespace
// msclr.interop) that Module1 (001_part) creates.
namespace msclr.interop
{
    internal class marshal_context { }
}
