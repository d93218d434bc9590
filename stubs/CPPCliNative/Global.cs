// Declarations of native types, not implementations: the C++ runtime's exception records (global
// namespace) that Module1 (CPPCli/src) passes to native entry points. Unmanaged structs; their
// layout is native.
internal struct _s__ThrowInfo { }
internal struct __std_exception_data { }
internal struct _EXCEPTION_POINTERS { }
