/*
 * Copies C-style byte strings into fixed-size native buffers, runs setup and teardown helpers on
 * VxSdk export and schedule structs, zeroes the leading 24 bytes of several small structs, and
 * turns a time-of-day string into a DateTime. The CopyTextN families differ only in name. Each
 * overload picks its buffer size from the pointer type of its destination, copies at most one byte
 * less than that size, and then forces the last byte to zero. Construct methods return the pointer
 * they receive, so one expression can initialize memory and pass it on. The Delete methods free
 * the block only when the caller's flags ask for it. All methods are static and keep no state
 * between calls.
 */
using System;

internal unsafe partial class Module1
{
    /// <summary>
    /// For an a.eh destination the buffer is taken as 64 bytes: up to 63 source bytes are copied
    /// and byte 63 is then set to zero. A null src leaves the destination untouched, so whatever it
    /// held before stays there.
    /// </summary>
    internal static void CopyText1(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            // The count is one less than the buffer size so the copied text and a terminator both
            // fit. The zero written at the last index after the call does not depend on what
            // strncpy_s left there, so the final byte is zero on every non-null path. Example: a
            // 100-byte source keeps its first 63 bytes, and offset 63 is zero.
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    /// <summary>
    /// For an a.ei destination the buffer is taken as 2048 bytes. A 10-byte source fits whole and
    /// is terminated at offset 10 by strncpy_s, and offset 2047 is zeroed as well.
    /// </summary>
    internal static void CopyText1(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    /// <summary>
    /// For an a.ej destination the buffer is taken as 512 bytes, with at most 511 copied and index
    /// 511 zeroed.
    /// </summary>
    internal static void CopyText1(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    /// <summary>
    /// This a.ek size is 255, not a power of two, and the count 254 and the zeroed index 254 are
    /// both derived from it. Changing one of the three numbers without the other two would let the
    /// terminator land outside the buffer or leave the last byte unset.
    /// </summary>
    internal static void CopyText1(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    /// <summary>
    /// For an a.el destination the buffer is taken as 128 bytes: up to 127 bytes are copied and
    /// index 127 is zeroed.
    /// </summary>
    internal static void CopyText1(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    /// <summary>
    /// This is the smallest buffer, 9 bytes, so at most 8 characters survive. Example: "ABCDEFGHIJ"
    /// becomes "ABCDEFGH" followed by a zero at offset 8.
    /// </summary>
    internal static void CopyText1(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    /// <summary>
    /// The a.en size is 256, one byte more than a.ek, so a 255-byte source fits here whole but
    /// loses its last byte in the a.ek overload.
    /// </summary>
    internal static void CopyText1(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    /// <summary>
    /// For an a.eo destination the buffer is taken as 1024 bytes, with at most 1023 copied and
    /// index 1023 zeroed.
    /// </summary>
    internal static void CopyText1(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText2 repeats CopyText1 overload by overload with the same sizes. A size changed for one
    /// destination type has to be changed in every family that has an overload for that type, or
    /// the same buffer would be filled with different limits depending on which family is called.
    /// </summary>
    internal static void CopyText2(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            // As in every a.eh overload, a source of exactly 63 bytes fits with no loss, and a
            // 64-byte source drops its last byte.
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText2(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText2(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText2(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            // A 254-byte source fills this a.ek buffer up to index 253, and the terminator at 254
            // is the final byte.
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText2(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText2(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText2(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText2(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// Runs anv on s and returns the same pointer. The caller supplies the memory, so s must
    /// already point to space for a VxNewExportClip; nothing here allocates.
    /// </summary>
    internal static VxSdk.VxNewExportClip* ConstructExportClip(VxSdk.VxNewExportClip* s)
    {
        anv(s);
        return s;
    }

    /// <summary>
    /// Runs anx on s and returns the same pointer, so construction can be chained into an
    /// assignment or argument.
    /// </summary>
    internal static VxSdk.VxNewExport* ConstructExport(VxSdk.VxNewExport* s)
    {
        anx(s);
        return s;
    }

    /// <summary>
    /// Runs anx on s and frees nothing. The memory stays with the caller, who is responsible for
    /// releasing it.
    /// </summary>
    internal static void DestroyExport(VxSdk.VxNewExport* s)
    {
        anx(s);
    }

    /// <summary>
    /// Runs anx on s first, and then frees the block only if the caller's flags ask for it. The
    /// returned value is s in both cases.
    /// </summary>
    internal static void* DeleteExport(VxSdk.VxNewExport* s, uint flags)
    {
        anx(s);
        // Only bit 0 of flags is tested and other bits are ignored. flags 1 or 3 hand s and the
        // byte count 140 to delete, while 0 or 2 leave the memory allocated. After a free, the
        // returned pointer is only an address and must not be read.
        if ((flags & 1) != 0U)
            delete(s, 140U);
        return s;
    }

    /// <summary>
    /// CopyText3 carries the same eight per-type sizes as CopyText1. A null source is a no-op here
    /// too.
    /// </summary>
    internal static void CopyText3(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText3(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText3(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText3(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText3(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText3(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            // For an a.em destination, "12345678" fits exactly: eight bytes, then a zero at index
            // 8.
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText3(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText3(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// Runs aoj on s and returns s unchanged, following the same construct-and-return shape as the
    /// export helpers.
    /// </summary>
    internal static VxSdk.VxNewScheduleTrigger* ConstructScheduleTrigger(VxSdk.VxNewScheduleTrigger* s)
    {
        aoj(s);
        return s;
    }

    /// <summary>
    /// Runs aol on s and returns s. The caller must provide memory for a whole VxNewSchedule.
    /// </summary>
    internal static VxSdk.VxNewSchedule* ConstructSchedule(VxSdk.VxNewSchedule* s)
    {
        aol(s);
        return s;
    }

    /// <summary>
    /// Runs aol on s without freeing anything, so the memory stays with the caller.
    /// </summary>
    internal static void DestroySchedule(VxSdk.VxNewSchedule* s)
    {
        aol(s);
    }

    /// <summary>
    /// Runs aom on s and returns s so the call can sit inside an expression.
    /// </summary>
    internal static VxSdk.VxTimeRange* ConstructTimeRange(VxSdk.VxTimeRange* s)
    {
        aom(s);
        return s;
    }

    /// <summary>
    /// Converts a null-terminated byte string to a DateTime holding a time of day. It returns
    /// DateTime.MinValue, rather than throwing, for empty input and for text that does not match
    /// either accepted format.
    /// </summary>
    internal static DateTime ParseTime(sbyte* timeString)
    {
        string[] formats;
        // The string constructor reads bytes up to the first zero, and a null pointer gives an
        // empty string. That means a null pointer and an empty string both take the early return
        // below.
        var text = new string(timeString);
        var result = default(DateTime);
        // result still holds default(DateTime), which is DateTime.MinValue.
        if (text == string.Empty)
            return result;
        // Only two shapes are accepted, both on a 24-hour clock: seconds with no fraction, as in
        // "13:45:07", or with a millisecond part, as in "13:45:07.250". Text such as "1:45 PM" or
        // a full date and time does not match.
        formats = new string[] { "HH:mm:ss", "HH:mm:ss.fff" };
        // The bool result is ignored. On failure TryParseExact sets result to DateTime.MinValue,
        // so callers cannot tell unparseable text from empty text. Because only a time is given
        // and NoCurrentDateDefault is not set, a successful parse carries the current local date.
        // InvariantCulture keeps the colon and dot separators fixed whatever the machine's culture
        // is.
        DateTime.TryParseExact(text, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
        return result;
    }

    /// <summary>
    /// Runs aol on s, then frees the block when bit 0 of flags is set, passing a byte count of 144.
    /// It returns s either way.
    /// </summary>
    internal static void* DeleteSchedule(VxSdk.VxNewSchedule* s, uint flags)
    {
        aol(s);
        // flags 1 frees the block, and flags 0 only runs aol, leaving the caller to release the
        // memory. A freed pointer is still returned and must not be read.
        if ((flags & 1) != 0U)
            delete(s, 144U);
        return s;
    }

    /// <summary>
    /// CopyText4 has the same per-type limits as the families before it. For example, the a.ei
    /// overload keeps at most 2047 bytes.
    /// </summary>
    internal static void CopyText4(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText4(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText4(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText4(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText4(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText4(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText4(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText4(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// Writes zero to six consecutive 4-byte ints at offsets 0, 4, 8, 12, 16 and 20, clearing
    /// exactly the first 24 bytes of the struct. Any bytes past offset 24 are left as they were,
    /// and s must point to at least 24 writable bytes.
    /// </summary>
    internal static void InitFields(VxSdk.oh* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// Does the same 24-byte zeroing as InitFields and then returns s, so a freshly constructed
    /// block can be used in the same expression.
    /// </summary>
    internal static VxSdk.oh* ConstructFields(VxSdk.oh* s)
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
    /// Teardown is the same 24-byte zeroing. Nothing is freed, so the block is left cleared and
    /// still owned by the caller.
    /// </summary>
    internal static void DestroyFields(VxSdk.oh* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// CopyText5 again keys buffer size off the destination type. Passing a pointer cast to the
    /// wrong type would pick the wrong limit and could write past a smaller buffer.
    /// </summary>
    internal static void CopyText5(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText5(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText5(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText5(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            // The a.ek overload copies up to 254 bytes, so a 300-byte source keeps bytes 0 through
            // 253, and index 254 is zeroed.
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText5(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText5(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText5(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText5(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText6 follows the same pattern: skip on a null source, copy size-minus-one bytes, zero
    /// the last index.
    /// </summary>
    internal static void CopyText6(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText6(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText6(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText6(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText6(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText6(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            // Here a 3-byte source "abc" ends at offset 3 with the strncpy_s terminator, and
            // offset 8 is also zeroed.
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText6(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText6(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText7 has the same eight overloads and sizes. Only the destination's pointer type
    /// chooses among them.
    /// </summary>
    internal static void CopyText7(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText7(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText7(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText7(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText7(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText7(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText7(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText7(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText8 repeats the 64, 2048, 512, 255, 128, 9, 256 and 1024 byte limits in the same
    /// overload order.
    /// </summary>
    internal static void CopyText8(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText8(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText8(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText8(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText8(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText8(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText8(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText8(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// Like the other InitFields overloads, this clears the first 24 bytes as six int writes and
    /// leaves the rest of the struct alone.
    /// </summary>
    internal static void InitFields(VxSdk.oy* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// Zeroes the same 24 bytes as InitFields for this type and hands s back for chaining.
    /// </summary>
    internal static VxSdk.oy* ConstructFields(VxSdk.oy* s)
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
    /// This overload uses the same six-int, 24-byte zeroing as the other InitFields overloads.
    /// </summary>
    internal static void InitFields(VxSdk.oz* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// Zeroes offsets 0 through 20 in 4-byte steps and returns s unchanged.
    /// </summary>
    internal static VxSdk.oz* ConstructFields(VxSdk.oz* s)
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
    /// Teardown writes the same zeros as construction, and the memory is not released.
    /// </summary>
    internal static void DestroyFields(VxSdk.oy* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// This overload clears the same leading 24 bytes at teardown and frees nothing.
    /// </summary>
    internal static void DestroyFields(VxSdk.oz* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// CopyText9 uses the same per-type limits. A null source leaves the destination's previous
    /// content in place.
    /// </summary>
    internal static void CopyText9(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText9(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText9(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText9(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText9(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText9(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            // As in every a.em overload, at most 8 bytes are copied, so a 9-byte source loses its
            // final byte to the terminator.
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText9(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText9(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// This overload clears six 4-byte ints, offsets 0 to 20, and requires s to cover at least 24
    /// bytes.
    /// </summary>
    internal static void InitFields(VxSdk.ph* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// The same 24-byte zeroing as InitFields, returning s so construction fits in an expression.
    /// </summary>
    internal static VxSdk.ph* ConstructFields(VxSdk.ph* s)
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
    /// This overload writes the same six zero ints, and bytes after offset 24 are untouched.
    /// </summary>
    internal static void InitFields(VxSdk.pi* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// Zeroes the leading 24 bytes and returns the pointer it was given.
    /// </summary>
    internal static VxSdk.pi* ConstructFields(VxSdk.pi* s)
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
    /// Teardown repeats the 24-byte zeroing. Ownership of the memory stays with the caller.
    /// </summary>
    internal static void DestroyFields(VxSdk.ph* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// This overload clears the same 24 bytes at teardown and frees nothing.
    /// </summary>
    internal static void DestroyFields(VxSdk.pi* s)
    {
        *(int*)s = 0;
        *(int*)((IntPtr)s + 4) = 0;
        *(int*)((IntPtr)s + 8) = 0;
        *(int*)((IntPtr)s + 12) = 0;
        *(int*)((IntPtr)s + 16) = 0;
        *(int*)((IntPtr)s + 20) = 0;
    }

    /// <summary>
    /// CopyText10 mirrors the earlier families. For example, the a.eo overload keeps at most 1023
    /// bytes and zeroes index 1023.
    /// </summary>
    internal static void CopyText10(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText10(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText10(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText10(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText10(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText10(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText10(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText10(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText11 uses the same sizes. The a.eh overload truncates any source longer than 63 bytes.
    /// </summary>
    internal static void CopyText11(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText11(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText11(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText11(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            // With this a.ek limit, a source of exactly 255 bytes loses its last byte. The same
            // source fits whole through the a.en overload.
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText11(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText11(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText11(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText11(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText12 keeps the same overload set. Each one writes nothing when src is null.
    /// </summary>
    internal static void CopyText12(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText12(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText12(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText12(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText12(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText12(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText12(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText12(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText13 is again one overload per destination type with the shared limits. The a.ej
    /// overload keeps at most 511 bytes.
    /// </summary>
    internal static void CopyText13(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText13(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }

    internal static void CopyText13(a.ej* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 512U, src, 511U);
            *(sbyte*)((IntPtr)dst + 511) = 0;
        }
    }

    internal static void CopyText13(a.ek* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 255U, src, 254U);
            *(sbyte*)((IntPtr)dst + 254) = 0;
        }
    }

    internal static void CopyText13(a.el* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 128U, src, 127U);
            *(sbyte*)((IntPtr)dst + 127) = 0;
        }
    }

    internal static void CopyText13(a.em* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 9U, src, 8U);
            *(sbyte*)((IntPtr)dst + 8) = 0;
        }
    }

    internal static void CopyText13(a.en* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 256U, src, 255U);
            *(sbyte*)((IntPtr)dst + 255) = 0;
        }
    }

    internal static void CopyText13(a.eo* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 1024U, src, 1023U);
            *(sbyte*)((IntPtr)dst + 1023) = 0;
        }
    }

    /// <summary>
    /// CopyText14 has only the a.eh and a.ei overloads, using the same 64-byte and 2048-byte limits
    /// as the other families.
    /// </summary>
    internal static void CopyText14(a.eh* dst, sbyte* src)
    {
        if (src != null)
        {
            strncpy_s((sbyte*)dst, 64U, src, 63U);
            *(sbyte*)((IntPtr)dst + 63) = 0;
        }
    }

    internal static void CopyText14(a.ei* dst, sbyte* src)
    {
        if (src != null)
        {
            // A 3000-byte source keeps its first 2047 bytes here, and index 2047 is set to zero.
            strncpy_s((sbyte*)dst, 2048U, src, 2047U);
            *(sbyte*)((IntPtr)dst + 2047) = 0;
        }
    }
}
