// Declarations of native types, not implementations: the fixed-size character buffers of the
// native video SDK (namespace a) that Module1 (CPPCli/src) points to. Each is an unmanaged struct of
// the size that Module1's copy helpers give it; the data lives in native memory.
using System.Runtime.InteropServices;

namespace a
{
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct eh { }
    [StructLayout(LayoutKind.Sequential, Size = 2048)] internal struct ei { }
    [StructLayout(LayoutKind.Sequential, Size = 512)] internal struct ej { }
    [StructLayout(LayoutKind.Sequential, Size = 255)] internal struct ek { }
    [StructLayout(LayoutKind.Sequential, Size = 128)] internal struct el { }
    [StructLayout(LayoutKind.Sequential, Size = 9)] internal struct em { }
    [StructLayout(LayoutKind.Sequential, Size = 256)] internal struct en { }
    [StructLayout(LayoutKind.Sequential, Size = 1024)] internal struct eo { }
    [StructLayout(LayoutKind.Sequential, Size = 512)] internal struct Settings_Agent { }
    [StructLayout(LayoutKind.Sequential, Size = 255)] internal struct Settings_App { }
    [StructLayout(LayoutKind.Sequential, Size = 128)] internal struct Settings_Plate { }
    [StructLayout(LayoutKind.Sequential, Size = 9)] internal struct Settings_FontSize { }
    [StructLayout(LayoutKind.Sequential, Size = 256)] internal struct Settings_IconName { }
    [StructLayout(LayoutKind.Sequential, Size = 1024)] internal struct Settings_Message { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct Sch_ViewConfigModel { }
    [StructLayout(LayoutKind.Sequential, Size = 2048)] internal struct Sch_ViewConfigParam { }
}
