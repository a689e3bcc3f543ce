/*
 * Declares an internal class whose only member is a static EvtaBex field.
 */
using Ralmeno.Common;
using Ralmeno.SPDRHA.SPDRHAUtility;

namespace Ralmeno.SPDRHA.SPDR2010HAFileReceiver
{
    [AveVersion( "$Revision: 113055 $" )]
    class SPDR2007HAFileReceiverMain
    {
        private static EvtaBex mLog;
    }
}
