/*
 * Declares GetHAServerInfoMain with a revision attribute and one static EvtaBex field.
 */
using Ralmeno.SPDRHA.SPDR2010HAMessage;
using Ralmeno.SPDRHA.SPDRHAUtility;


namespace Ralmeno.SPDRHA.GetHAServerInfo
{
    [Ralmeno.Common.AveVersion("$Revision: 107039 $")]
    class GetHAServerInfoMain
    {
        private static Ralmeno.Common.EvtaBex mLog;
    }
}
