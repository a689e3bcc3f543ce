/*
 * A value type wrapping one SyncMethod, so assignment copies it.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    using Ralmeno.SPDRHA.SPDRHAUtility; 
	
    public struct SyncJobMethod
    {
        public SyncMethod mSyncMethod;
    }
}
