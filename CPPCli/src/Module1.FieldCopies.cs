/*
 * Copies C strings into fixed-size byte buffers, zeroes the leading ints of several VxSdk structs,
 * returns pointer arguments unchanged, and formats a DateTime as an unmanaged UTC timestamp
 * string. Each copy helper is bound to one buffer type with its own capacity: a.eh 64, a.ei 2048,
 * a.ej 512, a.ek 255, a.el 128, a.em 9, a.en 256, a.eo 1024. The helpers skip a null source, copy
 * at most capacity minus one bytes, then write zero into the last byte so the buffer ends in a
 * terminator. The same eight helpers recur in many sets with identical bodies, so changing one
 * capacity means changing every set.
 */
using System;
using System.Runtime.InteropServices;
using msclr.interop;

internal unsafe partial class Module1
{
    /// <summary>
    /// Copies src into a 64-byte a.eh buffer. A null src returns before any write, so dst keeps
    /// whatever it held.
    /// </summary>
    internal static void acv(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        // A count of 63 leaves the last byte for the terminator, so a 100-byte source keeps only
        // its first 63 bytes. The zero then written at index 63 ends the buffer in a terminator
        // whatever strncpy_s did.
        strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    /// <summary>
    /// Copy for the 2048-byte a.ei buffer: at most 2047 bytes are taken from src, and index 2047 is
    /// then set to zero.
    /// </summary>
    internal static void acw(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    /// <summary>
    /// Copy for the 512-byte a.ej buffer: up to 511 source bytes, terminator at index 511.
    /// </summary>
    internal static void acx(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek is sized 255, one byte less than a.en, so at most 254 bytes are copied and index 254 is
    /// the last one written.
    /// </summary>
    internal static void acy(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    /// <summary>
    /// Copy for the 128-byte a.el buffer: up to 127 bytes, terminator at index 127.
    /// </summary>
    internal static void acz(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em holds only 9 bytes, so at most 8 characters survive. A 12-character source keeps its
    /// first 8, followed by a zero at index 8.
    /// </summary>
    internal static void ada(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    /// <summary>
    /// Copy for the 256-byte a.en buffer: up to 255 bytes, terminator at index 255.
    /// </summary>
    internal static void adb(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    /// <summary>
    /// Copy for the 1024-byte a.eo buffer: up to 1023 bytes, terminator at index 1023.
    /// </summary>
    internal static void adc(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Returns its argument unchanged, so the caller gets back the same pointer it passed.
    /// </summary>
    internal static std.dn* ade(std.dn* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity on an std.o pointer. Nothing is read or written through it.
    /// </summary>
    internal static std.o* adg(std.o* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns s. _Right is never read, so nothing from it reaches s.
    /// </summary>
    internal static std.dn* adh(std.dn* s, std.dy* _Right)
    {
        return s;
    }

    /// <summary>
    /// Identity on a pointer-to-pointer.
    /// </summary>
    internal static sbyte** adj(sbyte** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Takes both arguments and does nothing with either of them.
    /// </summary>
    internal static void adk(std.dn* s, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Returns _Ptr as given.
    /// </summary>
    internal static sbyte* adl(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// If _Ptr is null, nothing is written. Otherwise the int-sized value at t is stored into the
    /// slot at _Ptr. s is never read.
    /// </summary>
    internal static void adm(std.dn* s, sbyte** _Ptr, sbyte** t)
    {
        if (_Ptr == null) return;
        *(int*)_Ptr = *(int*)t;
    }

    /// <summary>
    /// Returns s unchanged.
    /// </summary>
    internal static std.dn* adp(std.dn* s)
    {
        return s;
    }

    /// <summary>
    /// Identity on std.dy.
    /// </summary>
    internal static std.dy* acp(std.dy* s)
    {
        return s;
    }

    /// <summary>
    /// Identity on the nested _Bxty pointer.
    /// </summary>
    internal static std.dk._Bxty* adq(std.dk._Bxty* s)
    {
        return s;
    }

    /// <summary>
    /// Same pass-through as adp, for std.dn.
    /// </summary>
    internal static std.dn* adr(std.dn* s)
    {
        return s;
    }


    /// <summary>
    /// Identity on std.dy, matching acp.
    /// </summary>
    internal static std.dy* adt(std.dy* s)
    {
        return s;
    }

    /// <summary>
    /// Does nothing with the std.dy or the slot it is given.
    /// </summary>
    internal static void adu(std.dy* _Al, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Returns _Val unchanged, like adj.
    /// </summary>
    internal static sbyte** adv(sbyte** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same as adm with an std.dy first argument. A null _Ptr skips the write; otherwise the
    /// int-sized value at s goes into *_Ptr.
    /// </summary>
    internal static void adw(std.dy* _Al, sbyte** _Ptr, sbyte** s)
    {
        if (_Ptr == null) return;
        *(int*)_Ptr = *(int*)s;
    }

    /// <summary>
    /// Overload of adp that also takes _Right. It ignores _Right and returns s.
    /// </summary>
    internal static std.dn* adp(std.dn* s, std.dn* _Right)
    {
        return s;
    }


    /// <summary>
    /// Does nothing.
    /// </summary>
    internal static void adx(std.dy* s, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Stores the int-sized value at t into the slot at _Ptr, unless _Ptr is null. s is not used.
    /// </summary>
    internal static void ady(std.dy* s, sbyte** _Ptr, sbyte** t)
    {
        if (_Ptr == null) return;

        *(int*)_Ptr = *(int*)t;
    }

    /// <summary>
    /// Formats dateTime as an ISO-8601 UTC string and returns it as an unmanaged ANSI byte string.
    /// </summary>
    internal static sbyte* adz(DateTime dateTime)
    {
        // Converts to UTC first so the literal Z suffix is correct. A value whose Kind is
        // Unspecified is treated as local by ToUniversalTime and shifted accordingly.
        dateTime = dateTime.ToUniversalTime();
        // The invariant culture keeps the separators and digits fixed. The pattern always gives 24
        // characters: date, T, time, a three-digit millisecond part padded with zeros, and Z.
        string str = dateTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", System.Globalization.CultureInfo.InvariantCulture);

        new marshal_context();
        // StringToHGlobalAnsi allocates unmanaged memory holding the ANSI text plus a terminator.
        // The pointer refers to that block, which is released with Marshal.FreeHGlobal.
        return (sbyte*)Marshal.StringToHGlobalAnsi(str).ToPointer();
    }

    /// <summary>
    /// Second set of buffer copies; aea to aeh mirror acv to adc capacity for capacity. This one
    /// targets the 64-byte a.eh.
    /// </summary>
    internal static void aea(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    /// <summary>
    /// 2048-byte a.ei copy, same limits as acw.
    /// </summary>
    internal static void aeb(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void aec(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// 255-byte a.ek copy: at most 254 bytes, zero at index 254.
    /// </summary>
    internal static void aed(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void aee(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// 9-byte a.em copy: 8 characters plus the terminator.
    /// </summary>
    internal static void aef(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void aeg(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    /// <summary>
    /// 1024-byte a.eo copy, mirroring adc.
    /// </summary>
    internal static void aeh(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Third set of copies, identical in body to the first. a.eh, 64 bytes.
    /// </summary>
    internal static void aei(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    internal static void aej(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void aek(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek copy with the 255-byte limit.
    /// </summary>
    internal static void ael(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void aem(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em copy limited to 8 characters.
    /// </summary>
    internal static void aen(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void aeo(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    /// <summary>
    /// a.eo copy limited to 1023 bytes.
    /// </summary>
    internal static void aep(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }
    /// <summary>
    /// Writes zero to the first six ints, 24 bytes, of a VxSdk.hq. Any bytes past offset 24 are
    /// left as they were.
    /// </summary>
    internal static void aeq(VxSdk.hq* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }
    /// <summary>
    /// Same 24-byte zeroing as aeq, but it returns s so the reset can be used inside an expression.
    /// </summary>
    internal static VxSdk.hq* aer(VxSdk.hq* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
        return s;
    }
    /// <summary>
    /// Another 24-byte zeroing of VxSdk.hq, identical to aeq.
    /// </summary>
    internal static void aes(VxSdk.hq* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }
    /// <summary>
    /// Fourth set of fixed-capacity copies, beginning with the 64-byte a.eh.
    /// </summary>
    internal static void aet(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    internal static void aeu(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void aev(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek copy: 254 bytes at most.
    /// </summary>
    internal static void aew(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void aex(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em copy: 8 bytes at most.
    /// </summary>
    internal static void aey(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void aez(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    /// <summary>
    /// a.eo copy: 1023 bytes at most.
    /// </summary>
    internal static void afa(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// General copy in which the caller passes the buffer size instead of relying on a typed
    /// buffer. It returns without writing if dst or src is null, or if dstSize is zero or negative.
    /// </summary>
    internal static void afb(sbyte* dst, sbyte* src, int dstSize)
    {
        // The dstSize check keeps dst[dstSize - 1] from indexing before the buffer and keeps
        // dstSize - 1 from wrapping to a huge uint count.
        if (dst == null || src == null || dstSize <= 0) return;
        // With dstSize 16, at most 15 bytes are copied and dst[15] becomes zero. With dstSize 1,
        // the count is 0 and only the terminator is written. The strncpy_s result is discarded.
        _ = strncpy_s(dst, (uint)dstSize, src, (uint)(dstSize - 1));
        dst[dstSize - 1] = 0;
    }


    /// <summary>
    /// Passes s to afd and returns the same pointer, which allows chaining.
    /// </summary>
    internal static unsafe VxSdk.VxNewMarker* yy(VxSdk.VxNewMarker* s)
    {
        afd(s); return s;
    }


    /// <summary>
    /// Zeroes only the first two ints, 8 bytes, of a VxSdk.VxNewPrivilege, then returns s.
    /// </summary>
    internal static unsafe VxSdk.VxNewPrivilege* zd(VxSdk.VxNewPrivilege* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        return s;
    }

    /// <summary>
    /// Same 8-byte zeroing as zd, without a return value.
    /// </summary>
    internal static unsafe void afe(VxSdk.VxNewPrivilege* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
    }

    /// <summary>
    /// Fifth set of copies. From here on, the strncpy_s return value is discarded with _, and the
    /// explicit zero in the last byte still terminates the buffer.
    /// </summary>
    internal static void afg(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    internal static void afh(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void afi(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek, 255-byte capacity.
    /// </summary>
    internal static void afj(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void afk(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em, 9-byte capacity.
    /// </summary>
    internal static void afl(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void afm(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    /// <summary>
    /// a.eo, 1024-byte capacity.
    /// </summary>
    internal static void afn(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Same body as afb: a sized copy guarded against null pointers and a non-positive size.
    /// </summary>
    internal static void afo(sbyte* dst, sbyte* src, int dstSize)
    {
        if (dst == null || src == null || dstSize <= 0) return;
        _ = strncpy_s(dst, (uint)dstSize, src, (uint)(dstSize - 1));
        dst[dstSize - 1] = 0;
    }


    /// <summary>
    /// Forwards s to yk and does nothing else.
    /// </summary>
    internal static unsafe void afp(VxSdk.VxNewClip* s)
    {
        yk(s);
    }

    /// <summary>
    /// Zeroes the first 24 bytes of a VxSdk.ih.
    /// </summary>
    internal static void afr(VxSdk.ih* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }
    /// <summary>
    /// 24-byte zeroing of VxSdk.ih that returns s.
    /// </summary>
    internal static VxSdk.ih* afs(VxSdk.ih* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
        return s;
    }
    /// <summary>
    /// Zeroes the first 24 bytes of a VxSdk.ii.
    /// </summary>
    internal static void aft(VxSdk.ii* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }
    /// <summary>
    /// Returns s after zeroing the first 24 bytes of the VxSdk.ii.
    /// </summary>
    internal static VxSdk.ii* afu(VxSdk.ii* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
        return s;
    }
    /// <summary>
    /// Repeats afr's 24-byte zeroing on VxSdk.ih.
    /// </summary>
    internal static void afv(VxSdk.ih* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }
    /// <summary>
    /// Repeats aft's 24-byte zeroing on VxSdk.ii.
    /// </summary>
    internal static void afw(VxSdk.ii* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }
    /// <summary>
    /// Sixth set of copies, a.eh at 64 bytes.
    /// </summary>
    internal static void afx(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    internal static void afy(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void afz(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek copy; the limit is 254 bytes, not 255.
    /// </summary>
    internal static void aga(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void agb(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em copy keeps at most 8 characters.
    /// </summary>
    internal static void agc(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void agd(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    internal static void age(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Seventh set, again matching acv to adc in capacities.
    /// </summary>
    internal static void agf(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    internal static void agg(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void agh(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek, 254 bytes copied at most.
    /// </summary>
    internal static void agi(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void agj(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em, 8 bytes copied at most.
    /// </summary>
    internal static void agk(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void agl(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    internal static void agm(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Third sized copy, identical to afb and afo.
    /// </summary>
    internal static void agn(sbyte* dst, sbyte* src, int dstSize)
    {
        if (dst == null || src == null || dstSize <= 0) return;
        _ = strncpy_s(dst, (uint)dstSize, src, (uint)(dstSize - 1));
        dst[dstSize - 1] = 0;
    }


    /// <summary>
    /// Passes s to afd. Unlike yy, it returns nothing.
    /// </summary>
    internal static unsafe void agq(VxSdk.VxNewMarker* s)
    {
        afd(s);
    }


    /// <summary>
    /// Zeroes the first 24 bytes of a VxSdk.ja.
    /// </summary>
    internal static unsafe void agr(VxSdk.ja* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }

    /// <summary>
    /// Same zeroing of VxSdk.ja, returning s.
    /// </summary>
    internal static unsafe VxSdk.ja* ags(VxSdk.ja* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
        return s;
    }

    /// <summary>
    /// Repeats the 24-byte zeroing on VxSdk.ja.
    /// </summary>
    internal static unsafe void agt(VxSdk.ja* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }

    /// <summary>
    /// Eighth set of copies, starting with the 64-byte a.eh.
    /// </summary>
    internal static void agu(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }
    internal static void agv(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void agw(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek copy, capped at 254 bytes.
    /// </summary>
    internal static void agx(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void agy(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em copy, capped at 8 bytes.
    /// </summary>
    internal static void agz(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void aha(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    internal static void ahb(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Ninth set, a.eh at 64 bytes.
    /// </summary>
    internal static unsafe void ahc(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }

    internal static void ahd(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }

    internal static void ahe(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }

    /// <summary>
    /// a.ek at 255 bytes, with the terminator at index 254.
    /// </summary>
    internal static void ahf(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }

    internal static void ahg(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }

    /// <summary>
    /// a.em at 9 bytes, with the terminator at index 8.
    /// </summary>
    internal static void ahh(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }

    internal static void ahi(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }

    internal static void ahj(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }
    /// <summary>
    /// Tenth set, same eight capacities.
    /// </summary>
    internal static void ahk(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }

    internal static void ahl(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }

    internal static void ahm(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }

    /// <summary>
    /// a.ek copy, 254-byte limit.
    /// </summary>
    internal static void ahn(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }

    internal static void aho(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }

    /// <summary>
    /// a.em copy, 8-byte limit.
    /// </summary>
    internal static void ahp(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }

    internal static void ahq(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }

    /// <summary>
    /// a.eo copy, 1023-byte limit.
    /// </summary>
    internal static void ahr(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Zeroes the first 24 bytes of a VxSdk.jx.
    /// </summary>
    internal static void ahs(VxSdk.jx* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }

    /// <summary>
    /// Same VxSdk.jx zeroing, returning s.
    /// </summary>
    internal static VxSdk.jx* aht(VxSdk.jx* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
        return s;
    }

    /// <summary>
    /// Repeats the VxSdk.jx zeroing.
    /// </summary>
    internal static void ahu(VxSdk.jx* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }

    /// <summary>
    /// Eleventh set of copies, a.eh at 64 bytes.
    /// </summary>
    internal static void ahv(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }

    internal static void ahw(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }
    internal static void ahx(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }
    /// <summary>
    /// a.ek copy, 254 bytes at most.
    /// </summary>
    internal static void ahy(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }
    internal static void ahz(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
    /// <summary>
    /// a.em copy, 8 bytes at most.
    /// </summary>
    internal static void aia(a.em* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 9, src, 8);
        ((sbyte*)dst)[8] = 0;
    }
    internal static void aib(a.en* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 256, src, 255);
        ((sbyte*)dst)[255] = 0;
    }
    internal static void aic(a.eo* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 1024, src, 1023);
        ((sbyte*)dst)[1023] = 0;
    }

    /// <summary>
    /// Zeroes the first 24 bytes of a VxSdk.kf.
    /// </summary>
    internal static void aid(VxSdk.kf* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }

    /// <summary>
    /// Same VxSdk.kf zeroing, returning s.
    /// </summary>
    internal static VxSdk.kf* aie(VxSdk.kf* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
        return s;
    }

    /// <summary>
    /// Repeats the VxSdk.kf zeroing.
    /// </summary>
    internal static void aif(VxSdk.kf* s)
    {
        ((int*)s)[0] = 0;
        ((int*)s)[1] = 0;
        ((int*)s)[2] = 0;
        ((int*)s)[3] = 0;
        ((int*)s)[4] = 0;
        ((int*)s)[5] = 0;
    }

    /// <summary>
    /// Twelfth set of copies, a.eh at 64 bytes.
    /// </summary>
    internal static void aig(a.eh* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 64, src, 63);
        ((sbyte*)dst)[63] = 0;
    }

    internal static void aih(a.ei* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 2048, src, 2047);
        ((sbyte*)dst)[2047] = 0;
    }

    internal static void aii(a.ej* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 512, src, 511);
        ((sbyte*)dst)[511] = 0;
    }

    /// <summary>
    /// a.ek copy with the 255-byte buffer.
    /// </summary>
    internal static void aij(a.ek* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 255, src, 254);
        ((sbyte*)dst)[254] = 0;
    }

    /// <summary>
    /// a.el copy: up to 127 bytes, then a zero at index 127.
    /// </summary>
    internal static void aik(a.el* dst, sbyte* src)
    {
        if (src == null) return;
        _ = strncpy_s((sbyte*)dst, 128, src, 127);
        ((sbyte*)dst)[127] = 0;
    }
}
