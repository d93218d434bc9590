/*
 * Fixed-size text-copy and zeroing helpers that work on unmanaged structures through raw pointers.
 * Each CopyString method copies a null-terminated byte string into a destination buffer whose size
 * matches the number in the method's name. It caps the copy one byte below that size and then
 * writes 0 into the buffer's last byte, so a non-null source always leaves a terminated string. A
 * null source leaves the destination unchanged. The Clear, Init and Reset record methods zero six
 * consecutive 32-bit integers, and the Init forms also return the pointer they received, while
 * GetFilterSize counts how many of a snapshot filter's four criteria differ from their defaults.
 * No method keeps state, so they can be called in any order.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// Copies into a 9-byte destination. strncpy_s is given 9 as the buffer size and 8 as the
	/// maximum count, so at most 8 characters fill bytes 0 to 7, and byte 8 is then set to 0. A
	/// 12-character source therefore ends up as its first 8 characters plus a terminator, and a
	/// 3-character source is copied whole.
	/// </summary>
	internal static unsafe void CopyString9A(a.em* dst, sbyte* src)
	{
		// Only the source is tested, so callers must always supply a destination with room for the
		// full buffer size.
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	/// <summary>
	/// Same pattern for a 256-byte buffer: the count of 255 keeps index 255 free for the
	/// terminator. A 300-character source keeps its first 255 characters, and a 255-character
	/// source fits exactly.
	/// </summary>
	internal static unsafe void CopyString256A(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	/// <summary>
	/// 1024-byte version: at most 1023 characters are copied and byte 1023 is forced to 0 whatever
	/// the source length is.
	/// </summary>
	internal static unsafe void CopyString1024A(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			// Passing a count one below the buffer size means the copied text never needs the
			// final byte. That leaves room for strncpy_s's own terminator as well as the explicit
			// zero written next.
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// 64-byte variant: a source of 63 characters or fewer is copied whole, and a longer one is cut
	/// to 63 with the terminator at index 63.
	/// </summary>
	internal static unsafe void CopyString64B(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	/// <summary>
	/// 2048-byte variant using the pair 2048 and 2047, so the last byte stays reserved for the 0
	/// written after the call.
	/// </summary>
	internal static unsafe void CopyString2048B(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	/// <summary>
	/// 512-byte variant, capped at 511 characters. A 600-character source keeps indices 0 to 510
	/// and gets its terminator at 511.
	/// </summary>
	internal static unsafe void CopyString512B(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// This buffer is 255 bytes, not 256, so the cap is 254 characters and the terminator goes at
	/// index 254. A 255-character source loses its last character here, yet it would fit completely
	/// in one of the 256-byte copies.
	/// </summary>
	internal static unsafe void CopyString255B(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	/// <summary>
	/// 128-byte variant: at most 127 characters are copied, with the terminator at index 127.
	/// </summary>
	internal static unsafe void CopyString128B(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	/// <summary>
	/// Same 9-byte copy as CopyString9A, applied to the same destination type. An 8-character
	/// source fills bytes 0 to 7 exactly.
	/// </summary>
	internal static unsafe void CopyString9B(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	/// <summary>
	/// 256-byte copy. When the source is null, the destination keeps its previous contents rather
	/// than being emptied.
	/// </summary>
	internal static unsafe void CopyString256B(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	/// <summary>
	/// 1024-byte copy. A 1500-character source is cut to its first 1023 characters.
	/// </summary>
	internal static unsafe void CopyString1024B(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// 64-byte copy. For example, a 70-character source keeps 63 characters, and a 10-character
	/// source keeps all 10.
	/// </summary>
	internal static unsafe void CopyString64C(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	/// <summary>
	/// 2048-byte copy, leaving at most 2047 characters of text.
	/// </summary>
	internal static unsafe void CopyString2048C(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	/// <summary>
	/// 512-byte copy. The fixed zero at index 511 is written even when the source is much shorter,
	/// so it never shortens a string that fits.
	/// </summary>
	internal static unsafe void CopyString512C(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// 255-byte copy with the 254-character cap described for CopyString255B.
	/// </summary>
	internal static unsafe void CopyString255C(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	/// <summary>
	/// 128-byte copy. A 128-character source loses exactly one character.
	/// </summary>
	internal static unsafe void CopyString128C(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	/// <summary>
	/// 9-byte copy. The count of 8 matches the zero written to byte 8, so the two limits must be
	/// changed together.
	/// </summary>
	internal static unsafe void CopyString9C(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	/// <summary>
	/// 256-byte copy: count 255, terminator at offset 255.
	/// </summary>
	internal static unsafe void CopyString256C(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	/// <summary>
	/// 1024-byte copy: count 1023, terminator at offset 1023.
	/// </summary>
	internal static unsafe void CopyString1024C(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// Counts how many of the filter's four criteria are set. A time field counts when it differs
	/// from DateTime.MinValue, and an integer field counts when it is non-zero, so the result
	/// ranges from 0 to 4. For example, a set start time, an end time left at MinValue, an offset
	/// of 30 and a width of 0 give 0 + 1 + 1 + 0 = 2. Negative offsets or widths count too, because
	/// only inequality with zero is tested.
	/// </summary>
	internal static int GetFilterSize(CPPCli.SnapshotFilter filter)
	{
		// The count starts at 1 only when the end time is set. DateTime.MinValue acts as the unset
		// marker for both time fields.
		int num = ((filter._endTime == DateTime.MinValue) ? 0 : 1);
		if (filter._startTime != DateTime.MinValue)
		{
			num++;
		}
		// Offset and width use 0 as their unset value, so a deliberately chosen zero is
		// indistinguishable from an absent criterion.
		if (filter._offset != 0)
		{
			num++;
		}
		if (filter._width != 0)
		{
			num++;
		}
		// The fields are checked only against their defaults; a start time later than the end time
		// still adds 2.
		return num;
	}

	/// <summary>
	/// 64-byte copy. A null source returns at once with nothing written.
	/// </summary>
	internal static unsafe void CopyString64D(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	/// <summary>
	/// 2048-byte copy capped at 2047 characters.
	/// </summary>
	internal static unsafe void CopyString2048D(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	/// <summary>
	/// 512-byte copy capped at 511 characters.
	/// </summary>
	internal static unsafe void CopyString512D(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// 255-byte copy, so 254 characters at most.
	/// </summary>
	internal static unsafe void CopyString255D(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	/// <summary>
	/// 128-byte copy capped at 127 characters.
	/// </summary>
	internal static unsafe void CopyString128D(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	/// <summary>
	/// 9-byte copy. A 20-character source becomes its first 8 characters.
	/// </summary>
	internal static unsafe void CopyString9D(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	/// <summary>
	/// 256-byte copy capped at 255 characters.
	/// </summary>
	internal static unsafe void CopyString256D(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	/// <summary>
	/// 1024-byte copy capped at 1023 characters.
	/// </summary>
	internal static unsafe void CopyString1024D(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	internal static unsafe void CopyString64E(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	internal static unsafe void CopyString2048E(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	internal static unsafe void CopyString512E(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	internal static unsafe void CopyString255E(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	internal static unsafe void CopyString128E(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	internal static unsafe void CopyString9E(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	internal static unsafe void CopyString256E(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	internal static unsafe void CopyString1024E(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// Zeroes four consecutive 32-bit integers at offsets 0, 4, 8 and 12, covering the first 16
	/// bytes behind the pointer. The pointer is not tested for null, and nothing past offset 16 is
	/// written.
	/// </summary>
	internal static unsafe void ClearRect(VxSdk.VxRect* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
	}

	/// <summary>
	/// Unlike the other initializers in this class, this one writes nothing directly; it hands the
	/// pointer unchanged to Module1.zc.
	/// </summary>
	internal static unsafe void InitPixelSearch(VxSdk.VxNewPixelSearch* s)
	{
		Module1.zc(s);
	}

	/// <summary>
	/// Zeroes six 32-bit integers at offsets 0 through 20, covering the first 24 bytes behind the
	/// pointer. Bytes from offset 24 onward are left as they were.
	/// </summary>
	internal static unsafe void ClearRecord1(VxSdk.li* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Writes the same six zeros as ClearRecord1 but returns the pointer it received, so a caller
	/// can zero a record and use it in one expression.
	/// </summary>
	internal static unsafe VxSdk.li* InitRecord1(VxSdk.li* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		// The result is the input pointer itself, so the caller still owns the same memory.
		return s;
	}

	/// <summary>
	/// Same 24-byte zeroing for a different pointer type. The writes depend only on the offsets,
	/// not on the type's declared members.
	/// </summary>
	internal static unsafe void ClearRecord2(VxSdk.lj* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Zeroes 24 bytes like ClearRecord2 and returns the same pointer for chaining.
	/// </summary>
	internal static unsafe VxSdk.lj* InitRecord2(VxSdk.lj* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	/// <summary>
	/// Zeroes the first 24 bytes behind the pointer, at offsets 0, 4, 8, 12, 16 and 20.
	/// </summary>
	internal static unsafe void ClearRecord3(VxSdk.lk* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Zeroing plus return of the input pointer, matching ClearRecord3.
	/// </summary>
	internal static unsafe VxSdk.lk* InitRecord3(VxSdk.lk* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord4(VxSdk.ll* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.ll* InitRecord4(VxSdk.ll* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord5(VxSdk.lm* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.lm* InitRecord5(VxSdk.lm* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord6(VxSdk.ln* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.ln* InitRecord6(VxSdk.ln* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord7(VxSdk.lo* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.lo* InitRecord7(VxSdk.lo* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	/// <summary>
	/// Same body as ClearRecord1: the same six writes and the same 24 bytes, with no return value.
	/// </summary>
	internal static unsafe void ResetRecord1(VxSdk.li* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Identical to ClearRecord2; either can be used to zero this record type.
	/// </summary>
	internal static unsafe void ResetRecord2(VxSdk.lj* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe void ResetRecord3(VxSdk.lk* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe void ResetRecord4(VxSdk.ll* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe void ResetRecord5(VxSdk.lm* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe void ResetRecord6(VxSdk.ln* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Zeroes the first 24 bytes behind the pointer, the same as ClearRecord7.
	/// </summary>
	internal static unsafe void ResetRecord7(VxSdk.lo* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// 64-byte copy. A 63-character source fills indices 0 to 62, and the terminator sits at 63.
	/// </summary>
	internal static unsafe void CopyString64F(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	/// <summary>
	/// 2048-byte copy capped at 2047 characters.
	/// </summary>
	internal static unsafe void CopyString2048F(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	internal static unsafe void CopyString512F(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// 255-byte copy, so its limit is one character lower than the 256-byte variants.
	/// </summary>
	internal static unsafe void CopyString255F(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	internal static unsafe void CopyString128F(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	/// <summary>
	/// 9-byte copy capped at 8 characters.
	/// </summary>
	internal static unsafe void CopyString9F(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	internal static unsafe void CopyString256F(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	internal static unsafe void CopyString1024F(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// Six zero writes over 24 bytes, following the same layout as ClearRecord1.
	/// </summary>
	internal static unsafe void ClearRecord8(VxSdk.lx* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Zeroes 24 bytes and returns the same pointer.
	/// </summary>
	internal static unsafe VxSdk.lx* InitRecord8(VxSdk.lx* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord9(VxSdk.ly* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.ly* InitRecord9(VxSdk.ly* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord10(VxSdk.lz* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.lz* InitRecord10(VxSdk.lz* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord11(VxSdk.ma* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.ma* InitRecord11(VxSdk.ma* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	/// <summary>
	/// Same six writes as ClearRecord8.
	/// </summary>
	internal static unsafe void ResetRecord8(VxSdk.lx* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe void ResetRecord9(VxSdk.ly* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe void ResetRecord10(VxSdk.lz* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Same six writes as ClearRecord11.
	/// </summary>
	internal static unsafe void ResetRecord11(VxSdk.ma* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// 64-byte copy capped at 63 characters.
	/// </summary>
	internal static unsafe void CopyString64G(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	internal static unsafe void CopyString2048G(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	internal static unsafe void CopyString512G(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// 255-byte copy. A 300-character source keeps 254 characters.
	/// </summary>
	internal static unsafe void CopyString255G(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	internal static unsafe void CopyString128G(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	internal static unsafe void CopyString9G(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	internal static unsafe void CopyString256G(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	internal static unsafe void CopyString1024G(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// 64-byte copy. An empty source yields a zero at index 0 as well as at index 63.
	/// </summary>
	internal static unsafe void CopyString64H(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	internal static unsafe void CopyString2048H(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	internal static unsafe void CopyString512H(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// 255-byte copy with the terminator at index 254.
	/// </summary>
	internal static unsafe void CopyString255H(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	internal static unsafe void CopyString128H(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	internal static unsafe void CopyString9H(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	internal static unsafe void CopyString256H(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	internal static unsafe void CopyString1024H(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// 64-byte copy capped at 63 characters.
	/// </summary>
	internal static unsafe void CopyString64I(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	internal static unsafe void CopyString2048I(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	internal static unsafe void CopyString512I(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// 255-byte copy capped at 254 characters.
	/// </summary>
	internal static unsafe void CopyString255I(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	internal static unsafe void CopyString128I(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	internal static unsafe void CopyString9I(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	internal static unsafe void CopyString256I(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	internal static unsafe void CopyString1024I(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}

	/// <summary>
	/// Zeroes the first 24 bytes behind the pointer, as six 32-bit writes.
	/// </summary>
	internal static unsafe void ClearRecord12(VxSdk.mw* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Zeroes 24 bytes and returns the pointer it was given.
	/// </summary>
	internal static unsafe VxSdk.mw* InitRecord12(VxSdk.mw* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	internal static unsafe void ClearRecord13(VxSdk.mx* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	internal static unsafe VxSdk.mx* InitRecord13(VxSdk.mx* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
		return s;
	}

	/// <summary>
	/// Same body as ClearRecord12.
	/// </summary>
	internal static unsafe void ResetRecord12(VxSdk.mw* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// Same body as ClearRecord13.
	/// </summary>
	internal static unsafe void ResetRecord13(VxSdk.mx* s)
	{
		*(int*)s = 0;
		*(int*)((IntPtr)s + 4) = 0;
		*(int*)((IntPtr)s + 8) = 0;
		*(int*)((IntPtr)s + 12) = 0;
		*(int*)((IntPtr)s + 16) = 0;
		*(int*)((IntPtr)s + 20) = 0;
	}

	/// <summary>
	/// 64-byte copy. A source longer than 63 characters is shortened, not rejected.
	/// </summary>
	internal static unsafe void CopyString64J(a.eh* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((IntPtr)dst + 63) = 0;
		}
	}

	internal static unsafe void CopyString2048J(a.ei* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((IntPtr)dst + 2047) = 0;
		}
	}

	internal static unsafe void CopyString512J(a.ej* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((IntPtr)dst + 511) = 0;
		}
	}

	/// <summary>
	/// 255-byte copy with the 254-character cap.
	/// </summary>
	internal static unsafe void CopyString255J(a.ek* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((IntPtr)dst + 254) = 0;
		}
	}

	internal static unsafe void CopyString128J(a.el* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((IntPtr)dst + 127) = 0;
		}
	}

	internal static unsafe void CopyString9J(a.em* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((IntPtr)dst + 8) = 0;
		}
	}

	internal static unsafe void CopyString256J(a.en* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((IntPtr)dst + 255) = 0;
		}
	}

	/// <summary>
	/// 1024-byte copy: count 1023 and a forced zero at offset 1023, so a 2000-character source
	/// keeps 1023 characters.
	/// </summary>
	internal static unsafe void CopyString1024J(a.eo* dst, sbyte* src)
	{
		if (src != null)
		{
			Module1.strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((IntPtr)dst + 1023) = 0;
		}
	}
}
