/*
 * States an index entry can take; the backup main inserts its job, site and web entries as New.
 */
namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public enum IndexStateType
    {
        NoChanged,
        New,
        Error,
        LastError
    }
}
