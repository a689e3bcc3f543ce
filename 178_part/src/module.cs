/*
 * Declares native routines for allocation, string length, buffer copies and construction or
 * destruction of NTLM, KString and web-auth objects, plus managed helpers working directly on raw
 * memory. The string-reference helpers fill a 12-byte block of three ints: offset 0 the text
 * pointer, offset 4 set to 1, offset 8 the length.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal class Module
{
    /// <summary>
    /// Each extern below carries this attribute, which skips the runtime's unmanaged-code
    /// permission stack walk on every call.
    /// </summary>
    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe uint strlen(sbyte* p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void delete(void* p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void DestroyWebAuthType(LLWebAuthType* p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void DeleteArray(void* p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe KString* AssignKString(KString* p0, KString* p1);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void DestroyNtlm(LLNTLM* p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    internal static extern unsafe LLNTLM* ConstructNtlm(LLNTLM* p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void* @new(uint p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void* NewArray(uint p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void DestroyKString(KString* p0);

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int CopyBuffer(void* p0, uint p1, void* p2);

    /// <summary>
    /// The empty form leaves pointer and length at zero.
    /// </summary>
    [SpecialName]
    internal static unsafe KString.KStringRef* InitStringRef(KString.KStringRef* s)
    {
        *(int*)((byte*)s + 4) = 1;
        *(int*)s = 0;
        *(int*)((byte*)s + 8) = 0;
        return s;
    }

    [SpecialName]
    internal static unsafe KString.KStringRef* InitStringRef(KString.KStringRef* s, sbyte* str)
    {
        *(int*)((byte*)s + 4) = 1;
        *(int*)s = (int)str;
        // str must be non-null and zero-terminated; for "abc" strlen returns 3, which is stored at
        // offset 8. The text is not copied, only its address kept.
        uint num = strlen(str);
        *(int*)((byte*)s + 8) = (int)num;
        return s;
    }

    /// <summary>
    /// Returns s unchanged; nothing is read from other.
    /// </summary>
    internal static unsafe LLWebAuthType* AssignWebAuthType(LLWebAuthType* s, LLWebAuthType* other)
    {
        return s;
    }

    /// <summary>
    /// Like AssignWebAuthType, leaves s untouched and ignores other.
    /// </summary>
    internal static unsafe KBSF* AssignKbsf(KBSF* s, KBSF* other)
    {
        return s;
    }

    /// <summary>
    /// Reads the single byte at offset 4 of the object ConstructNtlm set up.
    /// </summary>
    internal static unsafe byte GetNtlmFlag(LLNTLM* s)
    {
        return *((byte*)s + 4);
    }
}
