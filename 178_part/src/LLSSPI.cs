/*
 * Keeps a natively constructed NTLM object, allocated as a 44-byte block, together with a
 * need-more-data flag and a header held as a zero-terminated byte string; Terminate hands cleanup
 * to Reset.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public partial class LLSSPI
{
    public unsafe LLSSPI()
    {
        myHeader = null;
        LLNTLM* ptr = (LLNTLM*)Module.@new(44u);
        bool flag = false;
        LLNTLM* result;
        try
        {
            if (ptr != null)
            {
                result = Module.ConstructNtlm(ptr);
            }
            else
            {
                result = null;
            }
            flag = true;
        }
        finally
        {
            // Only false when ConstructNtlm threw, so the raw block is freed rather than leaked.
            if (!flag)
            {
                Module.delete(ptr);
            }
        }
        um_ntlm = result;
    }

    public void Terminate()
    {
        Reset();
    }

    public void SetNeedMoreData([MarshalAs(UnmanagedType.U1)] bool mndVal)
    {
        fNeedMoreData = mndVal;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool GetNeedMoreData()
    {
        return fNeedMoreData;
    }

    public unsafe string GetHeader()
    {
        // While myHeader is still null, as after construction, this returns an empty string.
        return new string(myHeader);
    }

    public void __dtor()
    {
        GC.SuppressFinalize(this);
        Finalize();
    }

    private bool fNeedMoreData;

    private unsafe LLNTLM* um_ntlm;

    private unsafe sbyte* myHeader;
}
