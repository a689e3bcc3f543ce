using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// Only mReady has an explicit value, so the rest follow as 1, 2 and 3.
    /// </summary>
    public enum DBStatusInSP
    {
        mReady = 0,//Database is operational.
        mOffLine,//Database is marked offline.
        mAttached,//Database is was attached.
        mDetached //Database detached.

    }//end enum 

    /// <summary>
    /// The values run 0 to 6 in declaration order, so inserting a member shifts every later value.
    /// </summary>
    public enum DBStatusInSqlServer
    {
        mNormal = 0,
        mMirroring,
        mWitness,
        mPrincipal,
        mReadonlyAndStandby,
        mNonexistence,
        mUnknown
    }//end enum 
}
