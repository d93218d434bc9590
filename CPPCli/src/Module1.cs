/*
 * Declares the native-interop surface and struct-copy helpers of a mixed managed/native module.
 * Fixed-address static fields hold start-up and exit bookkeeping, and extern declarations bind to
 * Kernel32, the C and C++ runtime libraries and VxSdk.dll. The remaining static methods copy or
 * initialise VxSdk structs in place through raw pointers. Each copy helper walks its struct as a
 * byte layout: character fields are copied with strncpy_s, and scalar fields by direct load and
 * store. Each returns the destination pointer, so a call can be used like a constructor
 * expression. Callers must supply destination memory at least as large as the layout being
 * written.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using VxSdk;
using a;
using b;

[assembly: AssemblyVersion("1.0.7516.29034")]

#pragma warning disable 109

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address for the life of the app
	/// domain, so native code can hold pointers to them; dropping the attribute lets the field move
	/// and invalidates such pointers.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe Progress InitializedVtables;

	[FixedAddressValueType]
	internal static unsafe int Uninitialized;

	[FixedAddressValueType]
	internal static unsafe Progress InitializedNative;

	[FixedAddressValueType]
	internal static unsafe int Initialized;

	[FixedAddressValueType]
	internal static unsafe Progress InitializedPerProcess;

	[FixedAddressValueType]
	internal static unsafe bool IsDefaultDomain;

	[FixedAddressValueType]
	internal static unsafe Progress InitializedPerAppDomain;

	/// <summary>
	/// A pointer to a run of parameterless unmanaged function pointers; with
	/// __onexitbegin_app_domain and __exit_list_size_app_domain it describes one list of callbacks,
	/// so the three must be kept consistent.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal unsafe static void* AtExitLock;

	/// <summary>
	/// Paired with AtExitLock; the count is plain int, so any increments and decrements must happen
	/// under whatever serialises access to that lock.
	/// </summary>
	[FixedAddressValueType]
	internal static int AtExitLockRefCount;

	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// EncodePointer and DecodePointer are inverse Kernel32 calls: a value produced by
	/// EncodePointer is only meaningful again after DecodePointer in the same process. The
	/// ReliabilityContract lets them be called inside constrained execution regions.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// SetLastError = true on these imports makes the marshaller save the thread's last Win32 error
	/// after each call, so Marshal.GetLastWin32Error reports it rather than a value overwritten by
	/// the runtime.
	/// </summary>
	[DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Arguments follow the Win32 order: code page, flags, UTF-16 source, source length,
	/// destination buffer, destination size in bytes, default character and used-default flag. A
	/// destination size of zero returns the byte count needed instead of converting.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// These vcruntime entries let managed frames take part in native C++ exception handling:
	/// sizing, throwing, filtering, detecting rethrow and registering or unregistering the
	/// exception object being handled.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// The path is passed as a zero-terminated narrow string (sbyte*), so a managed string must be
	/// converted to bytes before the call. The SDK reports success or failure only through the
	/// returned VxResult.Value.
	/// </summary>
	[DllImport("VxSdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern VxResult.Value VxSetLogPath(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("VxSdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern VxResult.Value VxSetLogLevel(VxLogLevel.Value p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void delete(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void ThrowLengthError(sbyte* p0);

	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowOutOfRange(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowBadAlloc();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// strncpy_s takes the destination size and a maximum count; every copy helper below passes a
	/// count one less than the field size.
	/// </summary>
	[DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void DeleteArray(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	/// <summary>
	/// The second argument is a pointer to a pointer, so the SDK hands back the system object by
	/// writing into storage the caller owns; that storage must be valid before the call.
	/// </summary>
	[DllImport("VxSdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern VxResult.Value VxSystemLogin(VxLoginInfo* p0, IVxSystem** p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	/// <summary>
	/// The argument is a delay in milliseconds.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	/// <summary>
	/// Layout: a 64-byte character field at offset 0 followed by an int at offset 64, so the struct
	/// spans at least 68 bytes.
	/// </summary>
	[SpecialName]
	internal unsafe static VxCollectionFilter* CopyCollectionFilter(VxCollectionFilter* s, VxCollectionFilter* @ref)
	{
		if (@ref != null)
		{
			// With count 63 into a 64-byte field, strncpy_s copies at most 63 characters and
			// terminates, so a 70-character source ends up as its first 63 characters. The
			// explicit zero at byte 63 keeps the field's last byte a terminator whatever strncpy_s
			// left there.
			strncpy_s((sbyte*)s, 64u, (sbyte*)@ref, 63u);
			*((sbyte*)s + 63) = 0;
		}
		*(int*)((byte*)s + 64) = *(int*)((byte*)@ref + 64);
		return s;
	}

	/// <summary>
	/// Layout: a 64-byte field at offset 0, then a 2048-byte field at offset 64, so source and
	/// destination each cover at least 2112 bytes; no scalar fields are copied.
	/// </summary>
	[SpecialName]
	internal unsafe static VxKvObject* CopyKvObject(VxKvObject* s, VxKvObject* @ref)
	{
		if (@ref != null)
		{
			strncpy_s((sbyte*)s, 64u, (sbyte*)@ref, 63u);
			*((sbyte*)s + 63) = 0;
		}
		ei* ptr = (ei*)((byte*)@ref + 64);
		ei* ptr2 = (ei*)((byte*)s + 64);
		if (ptr != null)
		{
			// Same bounding at the larger size: at most 2047 characters are copied and byte 2047
			// of the field is forced to zero.
			strncpy_s((sbyte*)ptr2, 2048u, (sbyte*)ptr, 2047u);
			*((sbyte*)ptr2 + 2047) = 0;
		}
		return s;
	}

	/// <summary>
	/// Layout: two 64-byte text fields at offsets 0 and 64, then three ints at 128, 132 and 136, so
	/// at least 140 bytes are read and written.
	/// </summary>
	[SpecialName]
	internal unsafe static VxInternalEvent* CopyInternalEvent(VxInternalEvent* s, VxInternalEvent* @ref)
	{
		if (@ref != null)
		{
			strncpy_s((sbyte*)s, 64u, (sbyte*)@ref, 63u);
			*((sbyte*)s + 63) = 0;
		}
		eh* ptr = (eh*)((byte*)@ref + 64);
		eh* ptr2 = (eh*)((byte*)s + 64);
		if (ptr != null)
		{
			strncpy_s((sbyte*)ptr2, 64u, (sbyte*)ptr, 63u);
			*((sbyte*)ptr2 + 63) = 0;
		}
		*(int*)((byte*)s + 128) = *(int*)((byte*)@ref + 128);
		*(int*)((byte*)s + 132) = *(int*)((byte*)@ref + 132);
		*(int*)((byte*)s + 136) = *(int*)((byte*)@ref + 136);
		return s;
	}

	/// <summary>
	/// A single byte at offset 0 pushes every text field to an odd offset. The fields are 512 bytes
	/// at 1, 64 at 513, 512 at 577, 64 at 1089 and 64 at 1153. The last one ends at 1217, and the
	/// ushort sits at 1218, the next 2-byte-aligned offset; byte 1217 is padding and is not copied.
	/// </summary>
	[SpecialName]
	internal unsafe static VxLoginInfo* CopyLoginInfo(VxLoginInfo* s, VxLoginInfo* @ref)
	{
		*(byte*)s = *(byte*)@ref;
		sbyte* ptr = (sbyte*)((byte*)@ref + 1);
		ej* ptr2 = (ej*)((byte*)s + 1);
		if (ptr != null)
		{
			// The 512-byte fields take at most 511 characters, with byte 511 of the field forced
			// to zero.
			strncpy_s((sbyte*)ptr2, 512u, ptr, 511u);
			*((sbyte*)ptr2 + 511) = 0;
		}
		sbyte* ptr3 = (sbyte*)((byte*)@ref + 513);
		eh* ptr4 = (eh*)((byte*)s + 513);
		if (ptr3 != null)
		{
			strncpy_s((sbyte*)ptr4, 64u, ptr3, 63u);
			*((sbyte*)ptr4 + 63) = 0;
		}
		sbyte* ptr5 = (sbyte*)((byte*)@ref + 577);
		ej* ptr6 = (ej*)((byte*)s + 577);
		if (ptr5 != null)
		{
			strncpy_s((sbyte*)ptr6, 512u, ptr5, 511u);
			*((sbyte*)ptr6 + 511) = 0;
		}
		sbyte* ptr7 = (sbyte*)((byte*)@ref + 1089);
		eh* ptr8 = (eh*)((byte*)s + 1089);
		if (ptr7 != null)
		{
			strncpy_s((sbyte*)ptr8, 64u, ptr7, 63u);
			*((sbyte*)ptr8 + 63) = 0;
		}
		sbyte* ptr9 = (sbyte*)((byte*)@ref + 1153);
		eh* ptr10 = (eh*)((byte*)s + 1153);
		if (ptr9 != null)
		{
			strncpy_s((sbyte*)ptr10, 64u, ptr9, 63u);
			*((sbyte*)ptr10 + 63) = 0;
		}
		*(ushort*)((byte*)s + 1218) = *(ushort*)((byte*)@ref + 1218);
		return s;
	}

	/// <summary>
	/// The default form zeroes all four ints, 16 bytes in total, giving an empty rectangle value.
	/// </summary>
	internal unsafe static VxRect* ConstructRect(VxRect* s)
	{
		*(int*)s = 0;
		*(int*)((byte*)s + 4) = 0;
		*(int*)((byte*)s + 8) = 0;
		*(int*)((byte*)s + 12) = 0;
		return s;
	}

	/// <summary>
	/// The copy form moves the same four ints one by one; the result matches a 16-byte block copy.
	/// </summary>
	[SpecialName]
	internal unsafe static VxRect* ConstructRect(VxRect* s, VxRect* @ref)
	{
		*(int*)s = *(int*)@ref;
		*(int*)((byte*)s + 4) = *(int*)((byte*)@ref + 4);
		*(int*)((byte*)s + 8) = *(int*)((byte*)@ref + 8);
		*(int*)((byte*)s + 12) = *(int*)((byte*)@ref + 12);
		return s;
	}

	/// <summary>
	/// Same layout and copy rule as CopyCollectionFilter: one 64-byte text field and an int at
	/// offset 64.
	/// </summary>
	[SpecialName]
	internal unsafe static VxMonitorPosition* CopyMonitorPosition(VxMonitorPosition* s, VxMonitorPosition* @ref)
	{
		if (@ref != null)
		{
			strncpy_s((sbyte*)s, 64u, (sbyte*)@ref, 63u);
			*((sbyte*)s + 63) = 0;
		}
		*(int*)((byte*)s + 64) = *(int*)((byte*)@ref + 64);
		return s;
	}

	/// <summary>
	/// Layout: a byte at 0, a 64-byte field at 1 and a 255-byte field at 65 ending at 320. Five
	/// 64-byte fields follow at 320, 384, 448, 512 and 576, ending at 640. No scalar field follows
	/// the text.
	/// </summary>
	[SpecialName]
	internal unsafe static VxNewBookmark* CopyNewBookmark(VxNewBookmark* s, VxNewBookmark* @ref)
	{
		*(byte*)s = *(byte*)@ref;
		sbyte* ptr = (sbyte*)((byte*)@ref + 1);
		eh* ptr2 = (eh*)((byte*)s + 1);
		if (ptr != null)
		{
			strncpy_s((sbyte*)ptr2, 64u, ptr, 63u);
			*((sbyte*)ptr2 + 63) = 0;
		}
		sbyte* ptr3 = (sbyte*)((byte*)@ref + 65);
		ek* ptr4 = (ek*)((byte*)s + 65);
		if (ptr3 != null)
		{
			// For the 255-byte field the count is 254, so at most 254 characters are kept and byte
			// 254 of the field becomes the terminator.
			strncpy_s((sbyte*)ptr4, 255u, ptr3, 254u);
			*((sbyte*)ptr4 + 254) = 0;
		}
		sbyte* ptr5 = (sbyte*)((byte*)@ref + 320);
		eh* ptr6 = (eh*)((byte*)s + 320);
		if (ptr5 != null)
		{
			strncpy_s((sbyte*)ptr6, 64u, ptr5, 63u);
			*((sbyte*)ptr6 + 63) = 0;
		}
		sbyte* ptr7 = (sbyte*)((byte*)@ref + 384);
		eh* ptr8 = (eh*)((byte*)s + 384);
		if (ptr7 != null)
		{
			strncpy_s((sbyte*)ptr8, 64u, ptr7, 63u);
			*((sbyte*)ptr8 + 63) = 0;
		}
		sbyte* ptr9 = (sbyte*)((byte*)@ref + 448);
		eh* ptr10 = (eh*)((byte*)s + 448);
		if (ptr9 != null)
		{
			strncpy_s((sbyte*)ptr10, 64u, ptr9, 63u);
			*((sbyte*)ptr10 + 63) = 0;
		}
		sbyte* ptr11 = (sbyte*)((byte*)@ref + 512);
		eh* ptr12 = (eh*)((byte*)s + 512);
		if (ptr11 != null)
		{
			strncpy_s((sbyte*)ptr12, 64u, ptr11, 63u);
			*((sbyte*)ptr12 + 63) = 0;
		}
		sbyte* ptr13 = (sbyte*)((byte*)@ref + 576);
		eh* ptr14 = (eh*)((byte*)s + 576);
		if (ptr13 != null)
		{
			strncpy_s((sbyte*)ptr14, 64u, ptr13, 63u);
			*((sbyte*)ptr14 + 63) = 0;
		}
		return s;
	}

	/// <summary>
	/// The default form hands s to yk and returns the same pointer, keeping both overloads usable
	/// as expressions.
	/// </summary>
	internal unsafe static VxNewClip* ConstructNewClip(VxNewClip* s)
	{
		yk(s);
		return s;
	}

	/// <summary>
	/// The copy form moves four 64-byte text fields at offsets 0, 64, 128 and 192. Each is bounded
	/// to 63 characters plus terminator, and nothing beyond offset 256 is touched.
	/// </summary>
	[SpecialName]
	internal unsafe static VxNewClip* ConstructNewClip(VxNewClip* s, VxNewClip* @ref)
	{
		if (@ref != null)
		{
			strncpy_s((sbyte*)s, 64u, (sbyte*)@ref, 63u);
			*((sbyte*)s + 63) = 0;
		}
		sbyte* ptr = (sbyte*)((byte*)@ref + 64);
		eh* ptr2 = (eh*)((byte*)s + 64);
		if (ptr != null)
		{
			strncpy_s((sbyte*)ptr2, 64u, ptr, 63u);
			*((sbyte*)ptr2 + 63) = 0;
		}
		sbyte* ptr3 = (sbyte*)((byte*)@ref + 128);
		eh* ptr4 = (eh*)((byte*)s + 128);
		if (ptr3 != null)
		{
			strncpy_s((sbyte*)ptr4, 64u, ptr3, 63u);
			*((sbyte*)ptr4 + 63) = 0;
		}
		sbyte* ptr5 = (sbyte*)((byte*)@ref + 192);
		eh* ptr6 = (eh*)((byte*)s + 192);
		if (ptr5 != null)
		{
			strncpy_s((sbyte*)ptr6, 64u, ptr5, 63u);
			*((sbyte*)ptr6 + 63) = 0;
		}
		return s;
	}

	/// <summary>
	/// Layout: a byte at 0, then ten 64-byte fields at offsets 1, 65 … 577, stepping by 64. The
	/// last field ends at 641. Two ints follow at 644 and 648, 644 being the first 4-aligned offset
	/// after 641, so bytes 641–643 are padding and are not copied.
	/// </summary>
	[SpecialName]
	internal unsafe static VxNewDevice* CopyNewDevice(VxNewDevice* s, VxNewDevice* @ref)
	{
		*(byte*)s = *(byte*)@ref;
		sbyte* ptr = (sbyte*)((byte*)@ref + 1);
		eh* ptr2 = (eh*)((byte*)s + 1);
		if (ptr != null)
		{
			strncpy_s((sbyte*)ptr2, 64u, ptr, 63u);
			*((sbyte*)ptr2 + 63) = 0;
		}
		sbyte* ptr3 = (sbyte*)((byte*)@ref + 65);
		eh* ptr4 = (eh*)((byte*)s + 65);
		if (ptr3 != null)
		{
			strncpy_s((sbyte*)ptr4, 64u, ptr3, 63u);
			*((sbyte*)ptr4 + 63) = 0;
		}
		sbyte* ptr5 = (sbyte*)((byte*)@ref + 129);
		eh* ptr6 = (eh*)((byte*)s + 129);
		if (ptr5 != null)
		{
			strncpy_s((sbyte*)ptr6, 64u, ptr5, 63u);
			*((sbyte*)ptr6 + 63) = 0;
		}
		sbyte* ptr7 = (sbyte*)((byte*)@ref + 193);
		eh* ptr8 = (eh*)((byte*)s + 193);
		if (ptr7 != null)
		{
			strncpy_s((sbyte*)ptr8, 64u, ptr7, 63u);
			*((sbyte*)ptr8 + 63) = 0;
		}
		sbyte* ptr9 = (sbyte*)((byte*)@ref + 257);
		eh* ptr10 = (eh*)((byte*)s + 257);
		if (ptr9 != null)
		{
			strncpy_s((sbyte*)ptr10, 64u, ptr9, 63u);
			*((sbyte*)ptr10 + 63) = 0;
		}
		sbyte* ptr11 = (sbyte*)((byte*)@ref + 321);
		eh* ptr12 = (eh*)((byte*)s + 321);
		if (ptr11 != null)
		{
			strncpy_s((sbyte*)ptr12, 64u, ptr11, 63u);
			*((sbyte*)ptr12 + 63) = 0;
		}
		sbyte* ptr13 = (sbyte*)((byte*)@ref + 385);
		eh* ptr14 = (eh*)((byte*)s + 385);
		if (ptr13 != null)
		{
			strncpy_s((sbyte*)ptr14, 64u, ptr13, 63u);
			*((sbyte*)ptr14 + 63) = 0;
		}
		sbyte* ptr15 = (sbyte*)((byte*)@ref + 449);
		eh* ptr16 = (eh*)((byte*)s + 449);
		if (ptr15 != null)
		{
			strncpy_s((sbyte*)ptr16, 64u, ptr15, 63u);
			*((sbyte*)ptr16 + 63) = 0;
		}
		sbyte* ptr17 = (sbyte*)((byte*)@ref + 513);
		eh* ptr18 = (eh*)((byte*)s + 513);
		if (ptr17 != null)
		{
			strncpy_s((sbyte*)ptr18, 64u, ptr17, 63u);
			*((sbyte*)ptr18 + 63) = 0;
		}
		sbyte* ptr19 = (sbyte*)((byte*)@ref + 577);
		eh* ptr20 = (eh*)((byte*)s + 577);
		if (ptr19 != null)
		{
			strncpy_s((sbyte*)ptr20, 64u, ptr19, 63u);
			*((sbyte*)ptr20 + 63) = 0;
		}
		*(int*)((byte*)s + 644) = *(int*)((byte*)@ref + 644);
		*(int*)((byte*)s + 648) = *(int*)((byte*)@ref + 648);
		return s;
	}

	/// <summary>
	/// Layout: a byte at 0 and a 64-byte field at 1 ending at 65. The int is read at 68, the next
	/// 4-aligned offset, so bytes 65–67 are skipped.
	/// </summary>
	[SpecialName]
	internal unsafe static VxNewDataObject* CopyNewDataObject(VxNewDataObject* s, VxNewDataObject* @ref)
	{
		*(byte*)s = *(byte*)@ref;
		sbyte* ptr = (sbyte*)((byte*)@ref + 1);
		eh* ptr2 = (eh*)((byte*)s + 1);
		if (ptr != null)
		{
			strncpy_s((sbyte*)ptr2, 64u, ptr, 63u);
			*((sbyte*)ptr2 + 63) = 0;
		}
		*(int*)((byte*)s + 68) = *(int*)((byte*)@ref + 68);
		return s;
	}

	/// <summary>
	/// Only the 64-byte field at offset 0 is written; any other bytes of the destination keep their
	/// previous contents.
	/// </summary>
	[SpecialName]
	internal unsafe static VxNewDrawing* CopyNewDrawing(VxNewDrawing* s, VxNewDrawing* @ref)
	{
		if (@ref != null)
		{
			strncpy_s((sbyte*)s, 64u, (sbyte*)@ref, 63u);
			*((sbyte*)s + 63) = 0;
		}
		return s;
	}

	/// <summary>
	/// Layout: a 64-byte text field at offset 0 followed by two ints at offsets 64 and 68, at least
	/// 72 bytes in all.
	/// </summary>
	[SpecialName]
	internal unsafe static VxNewDeviceAssignment* CopyNewDeviceAssignment(VxNewDeviceAssignment* s, VxNewDeviceAssignment* @ref)
	{
		if (@ref != null)
		{
			strncpy_s((sbyte*)s, 64u, (sbyte*)@ref, 63u);
			*((sbyte*)s + 63) = 0;
		}
		*(int*)((byte*)s + 64) = *(int*)((byte*)@ref + 64);
		*(int*)((byte*)s + 68) = *(int*)((byte*)@ref + 68);
		return s;
	}
}
