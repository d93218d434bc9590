/*
 * Fills fixed-size native records in place through raw pointers. The string setters copy a C
 * string into a fixed-length character field, cutting it to fit and forcing a terminator. The
 * zeroing helpers write 32-bit zeros over the start of a record. The Init and Clear wrappers pass
 * a record on to a per-type routine such as awj, awl or awn. No fields are declared here, so each
 * method works only on the memory the caller hands it, and the caller must own a record large
 * enough for every offset written. The Init forms return the pointer they received so the call can
 * sit inside an expression, while the Reset and Clear forms return nothing.
 */
using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// Copies src into the 512-byte field at offset 0 of the record. strncpy_s gets the full size
	/// 512 and a count of 511, so at most 511 bytes are taken. A 600-byte source is stored as its
	/// first 511 bytes plus a terminator, and a 10-byte source is copied whole. When src is null
	/// the field keeps its old contents, so null means keep rather than clear.
	/// </summary>
	internal unsafe static void SetSettingsAgent1(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			// The zero stored at index 511 right after this call makes the last byte a terminator
			// whatever strncpy_s left there, so readers of the field never run past its 512 bytes.
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	/// <summary>
	/// Same pattern with a 255-byte field: up to 254 bytes are copied and byte 254 is forced to
	/// zero, so the longest stored text is 254 characters.
	/// </summary>
	internal unsafe static void SetSettingsApp1(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	/// <summary>
	/// Field of 128 bytes: at most 127 characters survive, and byte 127 is always zero after a
	/// non-null call.
	/// </summary>
	internal unsafe static void SetSettingsPlate1(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	/// <summary>
	/// The font-size field holds only 9 bytes, so a source longer than 8 characters is cut. For
	/// "123456789" the stored text is "12345678", with the zero at index 8.
	/// </summary>
	internal unsafe static void SetSettingsFontSize1(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	/// <summary>
	/// Field of 256 bytes: up to 255 characters are kept, and index 255 holds the terminator.
	/// </summary>
	internal unsafe static void SetSettingsIconName1(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	/// <summary>
	/// Field of 1024 bytes: a source of 1023 characters or fewer is copied whole, and a longer one
	/// is cut at 1023.
	/// </summary>
	internal unsafe static void SetSettingsMessage1(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	/// <summary>
	/// Writes six 32-bit zeros at offsets 0, 4, 8, 12, 16 and 20, clearing exactly the first 24
	/// bytes of the record. Bytes from offset 24 on, if the type has any, are not touched. s is
	/// dereferenced with no null check, so it must point at writable memory.
	/// </summary>
	internal unsafe static void ResetSize(VxSdk.Size_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Does the same 24-byte zeroing as ResetSize, then returns the pointer it was given so the
	/// call can stand where a Size_t pointer is expected.
	/// </summary>
	internal unsafe static VxSdk.Size_t* InitSize(VxSdk.Size_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Stores the same bytes as ResetSize, so choosing one over the other changes nothing in
	/// memory.
	/// </summary>
	internal unsafe static void ClearSize(VxSdk.Size_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Model field of 64 bytes: at most 63 characters are kept, and byte 63 is forced to zero.
	/// </summary>
	internal unsafe static void SetViewConfigModel1(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	/// <summary>
	/// The largest field here, 2048 bytes: up to 2047 characters are copied, and index 2047 is the
	/// terminator.
	/// </summary>
	internal unsafe static void SetViewConfigParam1(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	/// <summary>
	/// Repeats the Agent setter with the same 512-byte limit. Each numbered variant carries its own
	/// literal sizes, so a change to a field size has to be made in every copy.
	/// </summary>
	internal unsafe static void SetSettingsAgent2(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	/// <summary>
	/// Same 255/254 limits as SetSettingsApp1.
	/// </summary>
	internal unsafe static void SetSettingsApp2(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	/// <summary>
	/// Same 128/127 limits as SetSettingsPlate1.
	/// </summary>
	internal unsafe static void SetSettingsPlate2(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	/// <summary>
	/// Same 9-byte font-size field, keeping at most 8 characters.
	/// </summary>
	internal unsafe static void SetSettingsFontSize2(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	/// <summary>
	/// Same 256/255 limits as SetSettingsIconName1.
	/// </summary>
	internal unsafe static void SetSettingsIconName2(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	/// <summary>
	/// Same 1024/1023 limits as SetSettingsMessage1.
	/// </summary>
	internal unsafe static void SetSettingsMessage2(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	/// <summary>
	/// General form of the setters, where the caller supplies the buffer size. Nothing is written
	/// unless both pointers are non-null and dstSize is positive, which also keeps dstSize - 1 from
	/// going negative before the cast to uint. With dstSize 16, up to 15 bytes are copied and
	/// dst[15] is zeroed. With dstSize 1 the count is 0 and the single byte becomes the terminator,
	/// giving an empty string.
	/// </summary>
	internal unsafe static void CopyString1(sbyte* dst, sbyte* src, int dstSize)
	{
		if (((dst != null) && (src != null)) && (dstSize > 0)) {
			// The terminator is stored at dst + dstSize - 1, the last byte the caller claims to
			// own, so dstSize must not exceed the real buffer length or this write lands outside
			// it.
			strncpy_s(dst, (uint)dstSize, src, (uint)(dstSize - 1));
			*(sbyte*)((long)dstSize + (long)dst - 1L) = 0;
		}
	}

	/// <summary>
	/// Clears the first 24 bytes of a Range_t with six int stores, like the size helpers.
	/// </summary>
	internal unsafe static void ResetRange(VxSdk.Range_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Zeroes the same 24 bytes and returns s unchanged for chaining.
	/// </summary>
	internal unsafe static VxSdk.Range_t* InitRange(VxSdk.Range_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Same stores as ResetRange, with no return value.
	/// </summary>
	internal unsafe static void ClearRange(VxSdk.Range_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same 64/63 limits as SetViewConfigModel1.
	/// </summary>
	internal unsafe static void SetViewConfigModel2(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	/// <summary>
	/// Same 2048/2047 limits as SetViewConfigParam1.
	/// </summary>
	internal unsafe static void SetViewConfigParam2(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	/// <summary>
	/// Agent setter again: at most 511 bytes, with byte 511 zeroed.
	/// </summary>
	internal unsafe static void SetSettingsAgent3(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp3(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate3(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	/// <summary>
	/// Font-size setter again: an 8-character maximum in a 9-byte field.
	/// </summary>
	internal unsafe static void SetSettingsFontSize3(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName3(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	/// <summary>
	/// Message setter again: at most 1023 bytes, with the terminator at 1023.
	/// </summary>
	internal unsafe static void SetSettingsMessage3(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	internal unsafe static void SetViewConfigModel3(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	internal unsafe static void SetViewConfigParam3(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	internal unsafe static void SetSettingsAgent4(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp4(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate4(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	internal unsafe static void SetSettingsFontSize4(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName4(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	internal unsafe static void SetSettingsMessage4(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	/// <summary>
	/// Forwards the record to aoj unchanged and adds no work of its own.
	/// </summary>
	internal unsafe static void ClearScheduleTrigger(VxSdk.VxNewScheduleTrigger* s)
	{
		aoj(s);
	}

	/// <summary>
	/// Zeroes the first 24 bytes of a VxString in six int stores. No other byte of the record is
	/// written.
	/// </summary>
	internal unsafe static void ResetString(VxSdk.VxString* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same 24-byte zeroing as ResetString, then returns the same pointer.
	/// </summary>
	internal unsafe static VxSdk.VxString* InitString(VxSdk.VxString* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Identical stores to ResetString.
	/// </summary>
	internal unsafe static void ClearString(VxSdk.VxString* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	internal unsafe static void SetViewConfigModel4(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	/// <summary>
	/// Param setter again: at most 2047 characters kept.
	/// </summary>
	internal unsafe static void SetViewConfigParam4(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	internal unsafe static void SetSettingsAgent5(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp5(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate5(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	internal unsafe static void SetSettingsFontSize5(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName5(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	internal unsafe static void SetSettingsMessage5(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	internal unsafe static void SetViewConfigModel5(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	internal unsafe static void SetViewConfigParam5(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	internal unsafe static void SetSettingsAgent6(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp6(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate6(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	internal unsafe static void SetSettingsFontSize6(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName6(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	internal unsafe static void SetSettingsMessage6(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	/// <summary>
	/// Same checks and terminator placement as CopyString1. The zero goes at dstSize - 1, so a
	/// dstSize of 1 always yields an empty string.
	/// </summary>
	internal unsafe static void CopyString2(sbyte* dst, sbyte* src, int dstSize)
	{
		if (((dst != null) && (src != null)) && (dstSize > 0)) {
			strncpy_s(dst, (uint)dstSize, src, (uint)(dstSize - 1));
			*(sbyte*)((long)dstSize + (long)dst - 1L) = 0;
		}
	}

	/// <summary>
	/// Only two ints, at offsets 0 and 4, are cleared here, so 8 bytes are zeroed instead of the 24
	/// written for the other records.
	/// </summary>
	internal unsafe static VxSdk.VxNewNotification* InitNotification(VxSdk.VxNewNotification* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		return s;
	}

	/// <summary>
	/// Clears the same 8 bytes as InitNotification but returns nothing.
	/// </summary>
	internal unsafe static void ResetNotification(VxSdk.VxNewNotification* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
	}

	/// <summary>
	/// Same two zero stores as ResetNotification.
	/// </summary>
	internal unsafe static void ClearNotification(VxSdk.VxNewNotification* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
	}

	/// <summary>
	/// Clears the first 24 bytes of a VxSdkTime, offsets 0 through 20 in steps of 4.
	/// </summary>
	internal unsafe static void ResetTime(VxSdk.VxSdkTime* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same 24-byte zeroing as ResetTime, and returns s.
	/// </summary>
	internal unsafe static VxSdk.VxSdkTime* InitTime(VxSdk.VxSdkTime* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Same stores as ResetTime.
	/// </summary>
	internal unsafe static void ClearTime(VxSdk.VxSdkTime* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	internal unsafe static void SetViewConfigModel6(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	internal unsafe static void SetViewConfigParam6(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	internal unsafe static void SetSettingsAgent7(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp7(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate7(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	internal unsafe static void SetSettingsFontSize7(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName7(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	internal unsafe static void SetSettingsMessage7(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	internal unsafe static void SetViewConfigModel7(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	internal unsafe static void SetViewConfigParam7(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	internal unsafe static void SetSettingsAgent8(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp8(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate8(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	internal unsafe static void SetSettingsFontSize8(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName8(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	internal unsafe static void SetSettingsMessage8(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	internal unsafe static void SetViewConfigModel8(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	internal unsafe static void SetViewConfigParam8(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	internal unsafe static void SetSettingsAgent9(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp9(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate9(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	internal unsafe static void SetSettingsFontSize9(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName9(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	internal unsafe static void SetSettingsMessage9(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	/// <summary>
	/// Zeroes 24 bytes of a TimeRange_t in the same six-store pattern.
	/// </summary>
	internal unsafe static void ResetTimeRange(VxSdk.TimeRange_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same zeroing as ResetTimeRange, and returns the pointer for chaining.
	/// </summary>
	internal unsafe static VxSdk.TimeRange_t* InitTimeRange(VxSdk.TimeRange_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Identical to ResetTimeRange.
	/// </summary>
	internal unsafe static void ClearTimeRange(VxSdk.TimeRange_t* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	internal unsafe static void SetViewConfigModel9(a.Sch_ViewConfigModel* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 64U, src, 63U);
			*(sbyte*)((long)dst + 63L) = 0;
		}
	}

	internal unsafe static void SetViewConfigParam9(a.Sch_ViewConfigParam* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 2048U, src, 2047U);
			*(sbyte*)((long)dst + 2047L) = 0;
		}
	}

	internal unsafe static void SetSettingsAgent10(a.Settings_Agent* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 512U, src, 511U);
			*(sbyte*)((long)dst + 511L) = 0;
		}
	}

	internal unsafe static void SetSettingsApp10(a.Settings_App* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 255U, src, 254U);
			*(sbyte*)((long)dst + 254L) = 0;
		}
	}

	internal unsafe static void SetSettingsPlate10(a.Settings_Plate* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 128U, src, 127U);
			*(sbyte*)((long)dst + 127L) = 0;
		}
	}

	internal unsafe static void SetSettingsFontSize10(a.Settings_FontSize* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 9U, src, 8U);
			*(sbyte*)((long)dst + 8L) = 0;
		}
	}

	internal unsafe static void SetSettingsIconName10(a.Settings_IconName* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 256U, src, 255U);
			*(sbyte*)((long)dst + 255L) = 0;
		}
	}

	internal unsafe static void SetSettingsMessage10(a.Settings_Message* dst, sbyte* src)
	{
		if (src != null) {
			strncpy_s((sbyte*)dst, 1024U, src, 1023U);
			*(sbyte*)((long)dst + 1023L) = 0;
		}
	}

	[SpecialName]
	internal unsafe static std.JpegCompress_t* AssignJpegPicture(std.JpegCompress_t* s, std.JpegCompress_t* @ref)
	{
		return s;
	}

	/// <summary>
	/// Third copy of the caller-sized string copy. It does nothing on a null pointer or on a
	/// dstSize of zero or below.
	/// </summary>
	internal unsafe static void CopyString3(sbyte* dst, sbyte* src, int dstSize)
	{
		if (((dst != null) && (src != null)) && (dstSize > 0)) {
			strncpy_s(dst, (uint)dstSize, src, (uint)(dstSize - 1));
			*(sbyte*)((long)dstSize + (long)dst - 1L) = 0;
		}
	}

	/// <summary>
	/// Passes the record to awh, then returns the same pointer.
	/// </summary>
	internal unsafe static VxSdk.VxInternalEvent* InitInternalEvent(VxSdk.VxInternalEvent* s)
	{
		awh(s);
		return s;
	}

	/// <summary>
	/// InitLoginInfo and ClearLoginInfo both call awj, so they differ only in that this one returns
	/// s.
	/// </summary>
	internal unsafe static VxSdk.VxLoginInfo* InitLoginInfo(VxSdk.VxLoginInfo* s)
	{
		awj(s);
		return s;
	}

	internal unsafe static void ClearLoginInfo(VxSdk.VxLoginInfo* s)
	{
		awj(s);
	}

	/// <summary>
	/// Init and Clear for bookmarks both go through awl, and only the Init form returns the
	/// pointer.
	/// </summary>
	internal unsafe static VxSdk.VxNewBookmark* InitBookmark(VxSdk.VxNewBookmark* s)
	{
		awl(s);
		return s;
	}

	internal unsafe static void ClearBookmark(VxSdk.VxNewBookmark* s)
	{
		awl(s);
	}

	/// <summary>
	/// Both device helpers call awn on the record.
	/// </summary>
	internal unsafe static VxSdk.VxNewDevice* InitDevice(VxSdk.VxNewDevice* s)
	{
		awn(s);
		return s;
	}

	internal unsafe static void ClearDevice(VxSdk.VxNewDevice* s)
	{
		awn(s);
	}

	/// <summary>
	/// Both event helpers call awt.
	/// </summary>
	internal unsafe static VxSdk.VxNewEvent* InitEvent(VxSdk.VxNewEvent* s)
	{
		awt(s);
		return s;
	}

	internal unsafe static void ClearEvent(VxSdk.VxNewEvent* s)
	{
		awt(s);
	}

	/// <summary>
	/// Hands the export-clip record to anv.
	/// </summary>
	internal unsafe static void ClearExportClip(VxSdk.VxNewExportClip* s)
	{
		anv(s);
	}

	/// <summary>
	/// Both monitor helpers call awy.
	/// </summary>
	internal unsafe static VxSdk.VxNewMonitor* InitMonitor(VxSdk.VxNewMonitor* s)
	{
		awy(s);
		return s;
	}

	internal unsafe static void ClearMonitor(VxSdk.VxNewMonitor* s)
	{
		awy(s);
	}

	/// <summary>
	/// Both rule helpers call axa.
	/// </summary>
	internal unsafe static VxSdk.VxNewRule* InitRule(VxSdk.VxNewRule* s)
	{
		axa(s);
		return s;
	}

	internal unsafe static void ClearRule(VxSdk.VxNewRule* s)
	{
		axa(s);
	}

	/// <summary>
	/// Both situation helpers call axc.
	/// </summary>
	internal unsafe static VxSdk.VxNewSituation* InitSituation(VxSdk.VxNewSituation* s)
	{
		axc(s);
		return s;
	}

	internal unsafe static void ClearSituation(VxSdk.VxNewSituation* s)
	{
		axc(s);
	}

	/// <summary>
	/// Both tag helpers call axf.
	/// </summary>
	internal unsafe static VxSdk.VxNewTag* InitTag(VxSdk.VxNewTag* s)
	{
		axf(s);
		return s;
	}

	internal unsafe static void ClearTag(VxSdk.VxNewTag* s)
	{
		axf(s);
	}

	/// <summary>
	/// Both time-table helpers call axh.
	/// </summary>
	internal unsafe static VxSdk.VxNewTimeTable* InitTimeTable(VxSdk.VxNewTimeTable* s)
	{
		axh(s);
		return s;
	}

	internal unsafe static void ClearTimeTable(VxSdk.VxNewTimeTable* s)
	{
		axh(s);
	}

	/// <summary>
	/// Both user helpers call axj, and the Init form returns s.
	/// </summary>
	internal unsafe static VxSdk.VxNewUser* InitUser(VxSdk.VxNewUser* s)
	{
		axj(s);
		return s;
	}

	internal unsafe static void ClearUser(VxSdk.VxNewUser* s)
	{
		axj(s);
	}

	/// <summary>
	/// Runs the reset on the record first and only then, when bit 0 of flags is set, releases its
	/// storage with the size 1220; with the bit clear the record is only reset and stays owned by
	/// the caller.
	/// </summary>
	internal unsafe static void* DeleteLoginInfo(VxSdk.VxLoginInfo* s, uint flags)
	{
		awj(s);
		// Only the lowest bit of flags is tested, so any other bits set in it have no effect here.
		if ((flags & 1U) != 0) {
			delete(s, 1220U);
		}
		// s is returned even when bit 0 was set and the storage released, so in that case the
		// caller must not read through the returned pointer.
		return s;
	}

	/// <summary>
	/// Zeroes the first 24 bytes of the event-service notify record.
	/// </summary>
	internal unsafe static void ResetEventSvcNotify(VxSdk.VxSdkEventSvcNotify* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same zeroing as ResetEventSvcNotify, and returns s.
	/// </summary>
	internal unsafe static VxSdk.VxSdkEventSvcNotify* InitEventSvcNotify(VxSdk.VxSdkEventSvcNotify* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Zeroes 24 bytes of the event-source notify record.
	/// </summary>
	internal unsafe static void ResetEventSourceNotify(VxSdk.VxSdkEventSourceNotify* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same stores as ResetEventSourceNotify, and returns the pointer.
	/// </summary>
	internal unsafe static VxSdk.VxSdkEventSourceNotify* InitEventSourceNotify(VxSdk.VxSdkEventSourceNotify* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Clears the first 24 bytes of the file-playback base record.
	/// </summary>
	internal unsafe static void ResetFilePlaybackBase(VxSdk.VxSdkFilePlaybackBase* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same zeroing as ResetFilePlaybackBase, and returns s.
	/// </summary>
	internal unsafe static VxSdk.VxSdkFilePlaybackBase* InitFilePlaybackBase(VxSdk.VxSdkFilePlaybackBase* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Clears 24 bytes of the file-playback notify record.
	/// </summary>
	internal unsafe static void ResetFilePlaybackNotify(VxSdk.VxSdkFilePlaybackNotify* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same as ResetFilePlaybackNotify, and returns the pointer.
	/// </summary>
	internal unsafe static VxSdk.VxSdkFilePlaybackNotify* InitFilePlaybackNotify(VxSdk.VxSdkFilePlaybackNotify* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Clears the first 24 bytes of the file-streaming base record.
	/// </summary>
	internal unsafe static void ResetFileStreamingBase(VxSdk.VxSdkFileStreamingBase* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}

	/// <summary>
	/// Same zeroing as ResetFileStreamingBase, and returns s.
	/// </summary>
	internal unsafe static VxSdk.VxSdkFileStreamingBase* InitFileStreamingBase(VxSdk.VxSdkFileStreamingBase* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
		return s;
	}

	/// <summary>
	/// Clears 24 bytes of the file-streaming notify record, with the same offsets as every other
	/// zeroing helper here.
	/// </summary>
	internal unsafe static void ResetFileStreamingNotify(VxSdk.VxSdkFileStreamingNotify* s)
	{
		*(int*)s = 0;
		*(int*)((long)s + 4L) = 0;
		*(int*)((long)s + 8L) = 0;
		*(int*)((long)s + 12L) = 0;
		*(int*)((long)s + 16L) = 0;
		*(int*)((long)s + 20L) = 0;
	}
}
