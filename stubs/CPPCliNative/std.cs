// Declarations of native types, not implementations: the C++ standard library's types
// (namespace std) that Module1 (CPPCli/src) points to. Unmanaged structs; their layout is native.
namespace std
{
    internal struct dn { }
    internal struct dy { }
    internal struct o { }
    internal struct dk
    {
        internal struct _Bxty { }
    }
    internal struct JpegCompress_t { }
}
